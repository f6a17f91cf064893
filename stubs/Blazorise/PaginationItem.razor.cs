// Stand-in for Blazorise's PaginationItem (Blazorise needs a paid licence): only what CustomPagination calls.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Blazorise
{
    public class PaginationItem : ComponentBase
    {
        [Parameter] public bool Active { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object>? Attributes { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.AddMultipleAttributes(1, Attributes);
            builder.AddAttribute(2, "class", "page-item" + (Active ? " active" : "") + (Disabled ? " disabled" : ""));
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }
}
