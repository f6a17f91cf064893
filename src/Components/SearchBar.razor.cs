/*
 * Shows a search icon overlaid on a Radzen text box, both inside a Radzen stack. Query is bound
 * two-way through Value, ValueChanged and ValueExpression. Each Change event from the text box
 * forwards the current Query to the parent through InputChanges.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Radzen.Blazor;

namespace com.seltenex.UI.Components
{
    public class SearchBar : Core.LORLELIXBaseComponent
    {
        [Parameter]
        public string Query { get; set; } = string.Empty;

        [Parameter]
        public EventCallback<string> InputChanges { get; set; }

        [Inject]
        private IConfiguration Config { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "class", "rz-w-100 rz-w-sm-fit-content");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<RadzenIcon>(3);
                content.AddComponentParameter(4, "Icon", "search");
                content.AddComponentParameter(5, "class", "rz-pl-4");
                // The icon is absolutely positioned over the text box. The rz-pl-8 padding on the
                // text box leaves room so typed text does not sit under the icon.
                content.AddComponentParameter(6, "Style", "position: absolute; top: 50; start: 0; transform: translateY(40%);");
                content.CloseComponent();

                content.OpenComponent<RadzenTextBox>(7);
                content.AddComponentParameter(8, "class", "rz-pl-8");
                content.AddComponentParameter(9, "Change", EventCallback.Factory.Create<string>(this, OnInputChangeAsync));
                // Immediate makes the Radzen text box update as the user types rather than only
                // when it loses focus.
                content.AddComponentParameter(10, "Immediate", true);
                content.AddComponentParameter(11, "Placeholder", Lang("search_placeholder"));
                content.AddComponentParameter(12, "Style", "width: 100%;");
                content.AddComponentParameter(13, "Value", Query);
                // Writes each new value into Query, so Query holds what the user typed when
                // OnInputChangeAsync reads it.
                content.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Query = value));
                // ValueExpression tells the Radzen component which property the value is bound to.
                content.AddComponentParameter(15, "ValueExpression", (Expression<Func<string>>)(() => Query));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Ignores the string argument of the Change event and sends the bound Query field instead.
        /// </summary>
        private async Task OnInputChangeAsync()
        {
            await InputChanges.InvokeAsync(Query);
        }
    }
}
