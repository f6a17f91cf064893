/*
 * Renders a pager as a list: a previous button, a PaginationInput child for typing a page number,
 * and a next button. The current page is held as a string and recomputed from StartIndex each time
 * parameters arrive. Each user action works out a target page, sets CurrentPage locally, then
 * ChangePage turns that page into a zero-based start index and raises OnPageChanged. The page
 * count comes from TotalItems and ItemsPerPage.
 */
using com.seltenex.UI.Components.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;


namespace com.seltenex.UI.Components
{
    public class Pagination : LORLELIXBaseComponent
    {
        [Parameter]
        public int ItemsPerPage { get; set; } = 10;

        [Parameter]
        public int StartIndex { get; set; }

        [Parameter]
        public int TotalItems { get; set; }

        [Parameter]
        public EventCallback<int> OnPageChanged { get; set; }

        [Inject]
        private IConfiguration Config { get; set; } = default!;

        string CurrentPage = "1";
        /// <summary>
        /// Dividing as decimal keeps the fraction so the ceiling rounds up. For example, 23 items
        /// at 10 per page gives 2.3, which becomes 3 pages, and 0 items gives 0 pages. ItemsPerPage
        /// must not be zero.
        /// </summary>
        private int TotalPages => (int)Math.Ceiling((decimal)TotalItems / ItemsPerPage);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", "pagination gap-2");

            builder.OpenElement(2, "li");
            // Previous is greyed out only on page 1. Previous itself also refuses to go below 1.
            builder.AddAttribute(3, "class", "page-item " + (CurrentPage == "1" ? "disabled" : ""));
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "page-link");
            builder.AddAttribute(7, "aria-label", "Previous");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Previous));
            builder.AddMarkupContent(9, "<span aria-hidden=\"true\">&laquo;</span>");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<PaginationInput>(10);
            builder.AddComponentParameter(11, "CurrentPage", CurrentPage);
            builder.AddComponentParameter(12, "TotalPages", TotalPages);
            builder.AddComponentParameter(13, "OnPageJump", EventCallback.Factory.Create<ChangeEventArgs>(this, HandlePageJump));
            builder.CloseComponent();

            builder.OpenElement(14, "li");
            // With 0 total pages, CurrentPage "1" never equals "0", so Next stays enabled, but
            // clicking it does nothing because 1 < 0 is false.
            builder.AddAttribute(15, "class", "page-item " + (IsActive(TotalPages.ToString()) ? "disabled" : ""));
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "class", "page-link");
            builder.AddAttribute(19, "aria-label", "Next");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Next));
            builder.AddMarkupContent(21, "<span aria-hidden=\"true\">&raquo;</span>");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            // Integer division maps any index within a page to that page. For example, StartIndex
            // 25 with 10 per page gives 2 + 1 = page "3".
            var calculatedPage = ((StartIndex / ItemsPerPage) + 1).ToString(); // +1 karena mulai dari 0

            // CurrentPage is reassigned only when the parent's StartIndex points to a different
            // page than the one already shown.
            if (CurrentPage != calculatedPage)
            {
                CurrentPage = calculatedPage;
                StateHasChanged();
            }
        }

        private bool IsActive(string page) => CurrentPage == page;

        #region constant variables

        private const string PREVIOUS = "previous";
        private const string NEXT = "next";

        #endregion

        private bool IsPageNavigationDisabled(string navigation)
        {
            if (navigation.Equals(PREVIOUS))
            {
                return CurrentPage.Equals("1");
            }
            else if (navigation.Equals(NEXT))
            {
                return CurrentPage.Equals(TotalPages.ToString());
            }

            return false;
        }

        private async Task Previous()
        {
            var currentPageInt = int.Parse(CurrentPage);
            if (currentPageInt > 1)
            {
                CurrentPage = (currentPageInt - 1).ToString();
                await ChangePage(int.Parse(CurrentPage));
            }
        }

        private async Task Next()
        {
            var currentPageInt = int.Parse(CurrentPage);
            if (currentPageInt < TotalPages)
            {
                CurrentPage = (currentPageInt + 1).ToString();
                await ChangePage(int.Parse(CurrentPage));
            }
        }

        private async Task SetActive(string page)
        {
            CurrentPage = page;
            await ChangePage(int.Parse(CurrentPage));
        }

        private async Task HandlePageJump(ChangeEventArgs e)
        {
            // Empty or non-numeric input fails TryParse and is ignored, so no page change is
            // raised.
            if (int.TryParse(e.Value?.ToString(), out int parsedPage))
            {
                // Out-of-range input is clamped to 1..TotalPages rather than ignored, so typing 99
                // with 5 pages jumps to page 5.
                if (parsedPage > TotalPages)
                {
                    // Math.Max keeps the target at page 1 when TotalPages is 0.
                    CurrentPage = Math.Max(TotalPages, 1).ToString();
                }
                else if (parsedPage < 1)
                {
                    CurrentPage = "1";
                }
                else
                {
                    CurrentPage = parsedPage.ToString();
                }
                
                await ChangePage(int.Parse(CurrentPage));
            }
        }

        private async Task ChangePage(int newPage)
        {
            // Converts a one-based page number back to a zero-based start index. For example, page
            // 3 at 10 per page sends 20 to the parent.
            var newStartIndex = (newPage - 1) * ItemsPerPage;
            await OnPageChanged.InvokeAsync(newStartIndex);
        }
    }
}
