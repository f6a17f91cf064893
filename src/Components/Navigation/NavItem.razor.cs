/*
 * Renders one navigation entry: a div wrapping a NavLink styled nav-item that links to Route and
 * shows Name as its text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace com.seltenex.UI.Components.Navigation;

public class NavItem : ComponentBase
{
    [Parameter] public required string Name { get; set; }
    [Parameter] public required string Route { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.OpenComponent<NavLink>(1);
        builder.AddAttribute(2, "class", "nav-item");
        builder.AddAttribute(3, "href", Route);
        // Name is passed as a ChildContent fragment that has its own builder, so sequence number 5
        // does not clash with the outer numbering.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(content => content.AddContent(5, Name)));
        builder.CloseComponent();
        builder.CloseElement();
    }
}
