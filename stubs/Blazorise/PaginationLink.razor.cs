// Stand-in for Blazorise's PaginationLink (Blazorise needs a paid licence): only what CustomPagination calls.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Blazorise
{
    public class PaginationLink : ComponentBase
    {
        [Parameter] public string Page { get; set; } = string.Empty;
        [Parameter] public EventCallback<string> Clicked { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Renders a button, where Blazorise renders an anchor; the pager tests click it by
            // finding button.
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "page-link");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Clicked.InvokeAsync(Page)));
            builder.AddContent(4, ChildContent);
            builder.CloseElement();
        }
    }
}
