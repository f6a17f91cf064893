/*
 * Renders a text-variant button that switches between light and dark themes, keeping the choice in
 * a browser cookie through a JavaScript module. After the first render the module is imported, the
 * cookie is read into _isDark and the theme is applied. Each click then flips _isDark, writes the
 * cookie and applies the theme again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Microsoft.Extensions.Configuration;
using Radzen.Blazor;

namespace com.seltenex.UI.Components
{
    public class DarkModeToggle : LORLELIXBaseComponent, IAsyncDisposable
    {
        [Inject]
        private IConfiguration Config { get; set; } = default!;

        /// <summary>
        /// Starts false, so the first render shows the light-theme icon until the cookie has been
        /// read.
        /// </summary>
        private bool _isDark = false;
        private IJSObjectReference? _module;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenButton>(0);
            builder.AddComponentParameter(1, "ButtonStyle", _isDark ? ButtonStyle.Light : ButtonStyle.Success);
            builder.AddComponentParameter(2, "Icon", _isDark ? "bedtime" : "sunny");
            builder.AddComponentParameter(3, "Variant", Variant.Text);
            builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleTheme));
            builder.CloseComponent();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _module = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/com.seltenex.UI/js/Darkmode.js");
                var theme = await _module.InvokeAsync<string>("getCookie");
                // Any cookie value other than "true", including a missing one, means light.
                _isDark = theme == "true";

                await _module.InvokeVoidAsync("applyTheme");

                // Needed because the cookie is read after the first render; without it the icon
                // would stay on the light default.
                StateHasChanged();
            }
        }

        private async Task ToggleTheme()
        {
            _isDark = !_isDark;
            // A click before the module has loaded only flips the icon, and nothing is saved.
            if (_module is not null)
            {
                // Writes "true" or "false", the same strings the first-render read compares
                // against.
                await _module.InvokeAsync<string>("setCookie", _isDark.ToString().ToLower());
                await _module.InvokeVoidAsync("applyTheme");
            }
        }
        public async ValueTask DisposeAsync()
        {
            if (_module is not null)
                await _module.DisposeAsync();
        }
    }
}
