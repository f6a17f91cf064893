// Stand-in for Blazorise's Pagination (Blazorise needs a paid licence): only what CustomPagination calls.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Blazorise
{
    public class Pagination : ComponentBase
    {
        [Parameter] public string? Class { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", $"pagination {Class}");
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }
}
