using com.seltenex.UI.Components.ProgressViewer;
using com.seltenex.UI.Example.Components;
using com.seltenex.UI.Extensions;
using Microsoft.Extensions.FileProviders;
using Radzen;

var builder = WebApplication.CreateBuilder(args);
// Serves the library's _content/ files when run from the build output, in any environment.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddRadzenComponents();
builder.Services.AddClientContext();
builder.Services.AddStaticBundles();
builder.Services.AddSingleton<IProgressViewerConfig>(
    builder.Configuration.GetSection("ProgressHub").Get<ProgressHubConfig>()!);

var app = builder.Build();
app.UseWebOptimizer();
// Bootstrap, Bootstrap Icons and inputmask, installed by `npm --prefix example ci`.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/node_modules"
});
// Routing comes after the files above, or the page's catch-all route would answer for them.
app.UseRouting();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();

/// <summary>
/// The progress hub's address, read from appsettings.json.
/// </summary>
public class ProgressHubConfig : IProgressViewerConfig
{
    public string SignalRHubUri { get; set; } = "";
}
