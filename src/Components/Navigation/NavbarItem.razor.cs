/*
 * Renders a coloured button that navigates when clicked instead of acting as a link. The click
 * callback passes Route to the injected NavigationManager, and ForceLoad true makes the browser
 * reload the page instead of routing client-side.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace com.seltenex.UI.Components.Navigation;

public class NavbarItem : ComponentBase
{
    [Parameter] public string Route { get; set; }
    [Parameter] public string Color { get; set; }
    [Parameter] public bool ForceLoad { get; set; }
    [Parameter] public RenderFragment Icon { get; set; }

    [Inject]
    private NavigationManager NavManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "class", "btn text-white d-flex align-items-center justify-content-center gap-2 fw-normal");
        // Color is placed into the inline CSS exactly as given, so it must be a valid CSS colour
        // value.
        builder.AddAttribute(2, "style", $"background-color: {Color};");
        builder.AddAttribute(3, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => NavManager.NavigateTo(Route, ForceLoad)));
        builder.AddContent(4, Icon);
        builder.CloseElement();
    }
}
