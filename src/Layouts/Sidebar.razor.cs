/*
 * Renders the caller's NavSideMenu inside three nested sidebar wrapper divs. After the first
 * render it imports a JavaScript module and calls its initSidebar. The module reference is kept so
 * DisposeAsync can release it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Microsoft.Extensions.Configuration;

namespace com.seltenex.UI.Layouts
{
    public class Sidebar : LORLELIXBaseComponent, IAsyncDisposable
    { 
        [Inject]
        private IConfiguration Config { get; set; } = default!;

        [Parameter]
        public RenderFragment NavSideMenu { get; set; }  

        private IJSObjectReference? _module;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sidebar");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "sidebar-wrap");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "inside-sidebar-wrap");
            builder.AddContent(6, NavSideMenu);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only on the first render, so initSidebar is called once per component instance,
            // after the wrapper divs have been rendered.
            if (firstRender)
            {
                _module = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/com.seltenex.UI/js/Sidebar.js");
                await _module.InvokeVoidAsync("initSidebar");
            }
        }

        public async ValueTask DisposeAsync()
        {
            // The reference is null when the component is disposed before the import has finished.
            if (_module is not null)
                await _module.DisposeAsync();
        }
    }
}
