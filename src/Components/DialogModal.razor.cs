/*
 * Opens a dialog through Dialog.Open, placing the body in a stack. It uses either the Title and
 * Body captured at initialization or a title and body passed in by the caller. The dialog's CSS
 * class, overlay-click closing and close button are read from the current parameters at each Open
 * call. Close closes the dialog and then awaits the optional Callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;

using Radzen;
using Radzen.Blazor;

namespace com.seltenex.UI.Components
{
    public class DialogModal : LORLELIXBaseComponent
    { 
        [Inject]
        private IConfiguration Config { get; set; } = default!;

        [Parameter]
        public string? ModalCssClass { get; set; }

        [Parameter]
        public bool CloseOnOverlay { get; set; }

        [Parameter]
        public string? Title { get; set; }

        [Parameter]
        public RenderFragment? Body { get; set; }

        [Parameter]
        public bool ShowCloseButton { get; set; } = true;

        [Parameter]
        public EventCallback Callback { get; set; }

        #region Private Section
        /// <summary>
        /// Copied in OnInitialized only, so later changes to Title or Body do not reach the
        /// parameterless Open.
        /// </summary>
        private string? _title;
        private RenderFragment? _body;

        #endregion

        protected override void OnInitialized()
        {
            _title = Title;
            _body = Body;
        }

        /// <summary>
        /// Open a modal with default title
        /// </summary>
        public void Open()
        { 

            // Each render of the dialog content wraps the stored body in a RadzenStack with a
            // 1.5rem gap; every overload uses this same layout.
            Dialog.Open(_title, ds => builder =>
                {
                    builder.OpenComponent<RadzenStack>(0);
                    builder.AddComponentParameter(1, "Gap", "1.5rem");
                    builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(3, _body)));
                    builder.CloseComponent();
                },
                new DialogOptions() { CssClass = ModalCssClass, CloseDialogOnOverlayClick = CloseOnOverlay, ShowClose=ShowCloseButton }
            );
        }

        /// <summary>
        /// Open a modal with custom title, uses default body from caller
        /// </summary>
        public void Open(string title)
        { 
            // Only the title differs from the parameterless overload; the body is still the one
            // captured at initialization.
            Dialog.Open(title, ds => builder =>
                {
                    builder.OpenComponent<RadzenStack>(4);
                    builder.AddComponentParameter(5, "Gap", "1.5rem");
                    builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(7, _body)));
                    builder.CloseComponent();
                },
                new DialogOptions() { CssClass = ModalCssClass, CloseDialogOnOverlayClick = CloseOnOverlay, ShowClose = ShowCloseButton }
                );
        }

        /// <summary>
        /// Open a modal with custom title and custom body
        /// </summary>
        public void Open(string title, RenderFragment body)
        {
            // The closure captures the given body, so the dialog shows that fragment instead of
            // Body.
            Dialog.Open(title, ds => builder =>
                {
                    builder.OpenComponent<RadzenStack>(8);
                    builder.AddComponentParameter(9, "Gap", "1.5rem");
                    builder.AddAttribute(10, "ChildContent", (RenderFragment)(content => content.AddContent(11, body)));
                    builder.CloseComponent();
                },
                new DialogOptions() { CssClass = ModalCssClass, CloseDialogOnOverlayClick = CloseOnOverlay, ShowClose = ShowCloseButton }
                );
        }
  
        public async Task Close()
        {
            // Closes without a result value; the Callback runs after the close request, and only
            // if a handler was supplied.
            Dialog.Close();

            // The callback is awaited, so its exceptions reach the caller of Close.
            if(Callback.HasDelegate)
                await Callback.InvokeAsync();
        }


    }
}
