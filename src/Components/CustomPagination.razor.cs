/*
 * Holds pagination state for a Blazor component: the current page is kept as a string, and the
 * page count is derived from TotalItems and ItemsPerPage. Every navigation path (previous, next,
 * direct selection and a typed jump) updates CurrentPage first and then calls ChangePage.
 * ChangePage turns the 1-based page into a zero-based item offset and raises OnPageChanged.
 * CurrentPage is computed from StartIndex only during initialization.
 */
using Blazorise;
using Microsoft.AspNetCore.Components;
using System.Reflection.Metadata;
namespace com.seltenex.UI.Components
{
    public partial class CustomPagination
    {

        [Parameter] public int StartIndex { get; set; }
        [Parameter] public int ItemsPerPage { get; set; } = 10;
        [Parameter] public int TotalItems { get; set; }
        [Parameter] public EventCallback<int> OnPageChanged { get; set; }
        /// <summary>
        /// Rounds up so that a partial last page counts: 25 items at 10 per page gives 3 pages.
        /// </summary>
        private int TotalPages => (int)Math.Ceiling((decimal)TotalItems / ItemsPerPage);

        private const string PREVIOUS = "previous";
        private const string NEXT = "next";

        /// <summary>
        /// Page is stored as text and compared as text in IsActive and IsPageNavigationDisabled.
        /// </summary>
        private string CurrentPage = "1";
        protected override void OnInitialized()
        {
            // Integer division maps an offset to its page: StartIndex 25 with 10 per page gives 2
            // + 1 = page 3.
            CurrentPage = ((StartIndex / ItemsPerPage) + 1).ToString();
        }

        private bool IsActive(string page)
        {
            return CurrentPage == page;
        }

        private bool IsPageNavigationDisabled(string navigation)
        {
            if (navigation.Equals(PREVIOUS)) return CurrentPage.Equals("1");
            // With zero items TotalPages is 0, so "1" never equals it and Next stays enabled, though
            // Next itself does nothing then.
            if (navigation.Equals(NEXT)) return CurrentPage.Equals(TotalPages.ToString());
            // Any value other than previous or next is never disabled.
            return false;
        }

        private async Task Previous()
        {
            int current = int.Parse(CurrentPage);
            if (current > 1)
            {
                CurrentPage = (current - 1).ToString();
                await ChangePage(int.Parse(CurrentPage));
            }
        }

        private async Task Next()
        {
            int current = int.Parse(CurrentPage);
            // Stops at the last page, so Next cannot move past TotalPages.
            if (current < TotalPages)
            {
                CurrentPage = (current + 1).ToString();
                await ChangePage(int.Parse(CurrentPage));
            }
        }

        private async Task SetActive(string page)
        {
            // Takes the page label unchecked; a non-numeric label makes int.Parse throw.
            CurrentPage = page;
            await ChangePage(int.Parse(CurrentPage));
        }

        private async Task HandlePageJump(ChangeEventArgs e)
        {
            // Non-numeric input is ignored; numbers outside 1..TotalPages are clamped, and with zero
            // pages to page 1.
            if (int.TryParse(e.Value?.ToString(), out int newPage))
            {
                if (newPage > TotalPages)
                {
                    CurrentPage = Math.Max(TotalPages, 1).ToString();
                }
                else if (newPage < 1)
                {
                    CurrentPage = "1";
                }
                else
                {
                    CurrentPage = newPage.ToString();
                }

                await ChangePage(int.Parse(CurrentPage));
            }
        }

        private async Task ChangePage(int newPage)
        {
            // Page 3 at 10 per page yields offset 20, the index of that page's first item.
            int newStartIndex = (newPage - 1) * ItemsPerPage;
            await OnPageChanged.InvokeAsync(newStartIndex);
        }

    }
}
