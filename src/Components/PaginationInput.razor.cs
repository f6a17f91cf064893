using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.seltenex.UI.Components
{
    /// <summary>
    /// Page number box of the pagers: shows the current page out of TotalPages and reports
    /// the typed page, which the parent parses and clamps.
    /// </summary>
    public class PaginationInput : ComponentBase
    {
        [Parameter]
        public string CurrentPage { get; set; } = "1";

        [Parameter]
        public int TotalPages { get; set; }

        [Parameter]
        public EventCallback<ChangeEventArgs> OnPageJump { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", "page-item d-flex align-items-center gap-2");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "number");
            builder.AddAttribute(4, "class", "form-control");
            builder.AddAttribute(5, "style", "width: 5rem;");
            builder.AddAttribute(6, "min", 1);
            builder.AddAttribute(7, "max", TotalPages);
            builder.AddAttribute(8, "value", CurrentPage);
            builder.AddAttribute(9, "onchange", OnPageJump);
            builder.CloseElement();
            builder.AddContent(10, $"/ {TotalPages}");
            builder.CloseElement();
        }
    }
}
