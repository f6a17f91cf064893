using com.seltenex.UI.Components.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Radzen;
using Radzen.Blazor;

namespace com.seltenex.UI.Components
{
    public class VersionFooter : LORLELIXBaseComponent
    {
        [Parameter]
        public string? AppVersion { get; set; }

        [Inject]
        private IConfiguration Config { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenFooter>(0);
            builder.AddComponentParameter(1, "class", "rz-p-2 rz-w-100");
            // position: fixed keeps the footer pinned to the bottom of the window while the page
            // content scrolls underneath it.
            builder.AddComponentParameter(2, "Style", "border: none; background-color: transparent; position: fixed; bottom: 0; left: 0;");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(footer =>
            {
                footer.OpenComponent<RadzenStack>(4);
                footer.AddComponentParameter(5, "AlignItems", AlignItems.Center);
                footer.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<RadzenText>(7);
                    stack.AddComponentParameter(8, "TextAlign", TextAlign.Center);
                    stack.AddComponentParameter(9, "TextStyle", TextStyle.Body2);
                    // AppVersion is passed as an argument to the "version" language entry rather
                    // than shown on its own.
                    stack.AddComponentParameter(10, "Text", Lang("version", AppVersion ?? "0.0.0.0"));
                    stack.CloseComponent();
                }));
                footer.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
