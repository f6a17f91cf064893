using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Radzen;

namespace com.seltenex.UI.Tests
{
    /// <summary>
    /// Registers what a host app gives the components: Radzen's services and its configuration.
    /// bUnit's JS interop stands in for the browser.
    /// </summary>
    public abstract class LibraryContext : BunitContext
    {
        protected LibraryContext(string language = "en")
        {
            JSInterop.Mode = JSRuntimeMode.Loose;
            Services.AddRadzenComponents();
            Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?> { ["AppMetadata:Language"] = language })
                .Build());
        }
    }
}
