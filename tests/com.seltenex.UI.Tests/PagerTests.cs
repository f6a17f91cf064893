/*
 * Tests Pagination and CustomPagination with the same parameters: both report the start index of
 * the chosen page through OnPageChanged, ten items a page going by the reported numbers, and their
 * page box clamps typed pages to the range and ignores text that is not a number.
 */
using com.seltenex.UI.Components;
using Microsoft.AspNetCore.Components;

namespace com.seltenex.UI.Tests
{
    public class PagerTests : LibraryContext
    {
        /// <summary>
        /// Start indexes reported by the pager under test, in order; the page-jump test clears it
        /// between the two pagers.
        /// </summary>
        private readonly List<int> _reported = [];

        /// <summary>
        /// Parameters are given by name so one helper serves both pager types.
        /// </summary>
        private IRenderedComponent<TPager> RenderPager<TPager>(int totalItems, int startIndex = 0) where TPager : IComponent =>
            Render<TPager>(ps =>
            {
                ps.TryAdd("TotalItems", totalItems);
                ps.TryAdd("StartIndex", startIndex);
                ps.TryAdd("OnPageChanged", EventCallback.Factory.Create<int>(this, _reported.Add));
            });

        [Fact]
        public void Pagination_MovesAndReportsStartIndex_AndFollowsParentStartIndex()
        {
            var cut = RenderPager<Pagination>(25);
            Assert.Contains("disabled", cut.FindAll("li")[0].ClassName);

            cut.Find("button[aria-label=Next]").Click();
            Assert.Equal([10], _reported);
            Assert.Equal("2", cut.Find("input").GetAttribute("value"));

            // A StartIndex set by the parent moves the pager: 20 is page 3 of 25 items, the last,
            // so Next is disabled.
            cut.Render(ps => ps.Add(p => p.StartIndex, 20));
            Assert.Equal("3", cut.Find("input").GetAttribute("value"));
            Assert.Contains("disabled", cut.FindAll("li")[^1].ClassName);

            cut.Find("button[aria-label=Previous]").Click();
            Assert.Equal([10, 10], _reported);
        }

        [Fact]
        public void CustomPagination_NumberedPage_Next_AndEllipsis()
        {
            var cut = RenderPager<CustomPagination>(100);
            var desktop = cut.Find("ul.pagination");
            // 100 items make 10 pages; on page 1 the list shows 1, 2, an ellipsis and 10.
            Assert.Equal(["«", "1", "2", "…", "10", "»"], desktop.QuerySelectorAll("li").Select(li => li.TextContent.Trim()));

            desktop.QuerySelectorAll("li")[2].QuerySelector("button")!.Click();
            Assert.Equal([10], _reported);
            Assert.Equal("2", cut.Find("ul.pagination li.active").TextContent.Trim());

            cut.Find("ul.pagination li:last-child").Click();
            Assert.Equal([10, 20], _reported);
            // On page 3 the neighbours 2 and 4 show, with the gap to 10 as an ellipsis.
            Assert.Equal(["«", "1", "2", "3", "4", "…", "10", "»"], cut.Find("ul.pagination").QuerySelectorAll("li").Select(li => li.TextContent.Trim()));

            cut.FindAll("ul.pagination li").Single(li => li.TextContent.Trim() == "10").QuerySelector("button")!.Click();
            Assert.Equal([10, 20, 90], _reported);
            // Page 10, start index 90, shows 1, a gap, 9 and 10, and » is disabled.
            Assert.Equal(["«", "1", "…", "9", "10", "»"], cut.Find("ul.pagination").QuerySelectorAll("li").Select(li => li.TextContent.Trim()));
            Assert.Contains("disabled", cut.Find("ul.pagination li:last-child").ClassName);
        }

        [Fact]
        public void PageJump_ClampsOutOfRange_AndIgnoresNonNumbers_OnBothPagers()
        {
            AssertPageJump(RenderPager<Pagination>(25));
            _reported.Clear();
            AssertPageJump(RenderPager<CustomPagination>(25));
        }

        private void AssertPageJump<TPager>(IRenderedComponent<TPager> cut) where TPager : IComponent
        {
            cut.Find("input").Change("2");
            cut.Find("input").Change("99");
            cut.Find("input").Change("-4");
            cut.Find("input").Change("abc");
            // 2 gives start 10; 99 is clamped to page 3, start 20; -4 to page 1, start 0; abc
            // reports nothing.
            Assert.Equal([10, 20, 0], _reported);
            Assert.Equal("1", cut.Find("input").GetAttribute("value"));
        }
    }
}
