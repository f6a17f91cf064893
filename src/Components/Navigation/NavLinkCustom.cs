/*
 * Renders one sidebar navigation entry as hand-written Blazor render-tree code. It draws a
 * horizontal Radzen stack holding a square colored icon button and, beside it, a collapsible panel
 * with the entry's uppercase link and an optional submenu. Nested content is passed as
 * RenderFragment lambdas, and each lambda must close every component or element it opens at its
 * own nesting level.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Configuration;
using Radzen;
using Radzen.Blazor;

namespace com.seltenex.UI.Components.Navigation;

public class NavLinkCustom : LORLELIXBaseComponent
{
    [Parameter] public required string Name { get; set; }
    [Parameter] public required string Route { get; set; }
    [Parameter] public string Color { get; set; }
    [Parameter] public string Icon { get; set; }
    [Parameter] public RenderFragment? Submenu { get; set; }
    [Inject] private IConfiguration Config { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 37 are fixed literals, one per source position, so Blazor's
        // diffing can pair frames across renders; they must stay unique and unchanged when lines
        // move.
        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "Orientation", Orientation.Horizontal);
        builder.AddComponentParameter(2, "AlignItems", AlignItems.Stretch);
        builder.AddComponentParameter(3, "Gap", "0");
        builder.AddComponentParameter(4, "class", "sidebar-content rz-p-0 rz-m-0");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(sidebar =>
        {
            sidebar.OpenComponent<RadzenStack>(6);
            sidebar.AddComponentParameter(7, "class", "rz-my-2 rz-mr-4 sidebar-btn");
            sidebar.AddAttribute(8, "ChildContent", (RenderFragment)(buttonArea =>
            {
                buttonArea.OpenComponent<RadzenButton>(9);
                buttonArea.AddComponentParameter(10, "Variant", Variant.Flat);
                buttonArea.AddComponentParameter(11, "Icon", Icon);
                buttonArea.AddComponentParameter(12, "Size", ButtonSize.Large);
                // A null Color interpolates as an empty string, leaving the background-color
                // declaration empty; the 50px square matches the 50px title row.
                buttonArea.AddComponentParameter(13, "Style", $"background-color: {Color}; width: 50px; height: 50px;");
                buttonArea.CloseComponent();
            }));
            sidebar.CloseComponent();
            sidebar.AddMarkupContent(14, "\r\n   ");
            sidebar.OpenElement(15, "div");
            sidebar.AddAttribute(16, "class", "collapse collapse-horizontal sidebar-items");
            sidebar.OpenComponent<RadzenStack>(17);
            sidebar.AddComponentParameter(18, "class", "rz-h-100 rz-m-2");
            sidebar.AddComponentParameter(19, "Style", "width: 200px;");
            sidebar.AddAttribute(20, "ChildContent", (RenderFragment)(items =>
            {
                // Main menu link
                items.OpenComponent<RadzenStack>(21);
                items.AddComponentParameter(22, "Orientation", Orientation.Horizontal);
                items.AddComponentParameter(23, "AlignItems", AlignItems.Center);
                items.AddComponentParameter(24, "Style", "height: 50px; cursor: pointer;");
                items.AddComponentParameter(25, "class", "submenu-title");
                items.AddAttribute(26, "ChildContent", (RenderFragment)(title =>
                {
                    title.OpenComponent<RadzenLink>(27);
                    title.AddComponentParameter(28, "Path", Route);
                    // An empty Route is the root path, a prefix of every URL, so All keeps it from
                    // highlighting on every page; other routes use Prefix, so Route "orders" stays
                    // active on "orders/5".
                    title.AddComponentParameter(29, "Match", Route == string.Empty ? NavLinkMatch.All : NavLinkMatch.Prefix);
                    // Jika menu punya submenu maka di disabled
                    title.AddComponentParameter(30, "Style", Submenu != null ? "pointer-events: none;" : "");
                    title.AddAttribute(31, "ChildContent", (RenderFragment)(link =>
                    {
                        // ToUpper follows the current culture, so the label's casing can vary by
                        // locale.
                        link.AddContent(32, Name.ToUpper());
                    }));
                    title.CloseComponent();
                }));
                items.CloseComponent();

                // Submenu - collapsed by default
                if (Submenu != null)
                {
                    items.OpenElement(33, "div");
                    items.AddAttribute(34, "class", "submenu-item collapse");
                    items.OpenComponent<RadzenStack>(35);
                    items.AddAttribute(36, "ChildContent", (RenderFragment)(submenu =>
                    {
                        // Passing the RenderFragment to AddContent renders the parent's submenu
                        // markup inside this stack.
                        submenu.AddContent(37, Submenu);
                    }));
                    items.CloseComponent();
                    items.CloseElement();
                }
            }));
            sidebar.CloseComponent();
            sidebar.CloseElement();
        }));
        builder.CloseComponent();
    }
}
