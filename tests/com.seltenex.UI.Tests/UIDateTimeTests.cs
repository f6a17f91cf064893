/*
 * Checks UIDateTime showing a UTC time in the zone the browser reports, or by the browser's offset
 * when the zone name is unknown.
 */
using com.seltenex.UI.Components;
using com.seltenex.UI.Extensions;

namespace com.seltenex.UI.Tests
{
    public class UIDateTimeTests : LibraryContext
    {
        [Theory]
        [InlineData("Asia/Tokyo", "2026-01-15 09:30")]
        [InlineData("Nowhere/Unknown", "2026-01-15 02:30")]
        public void ShowsUtcTimeInTheBrowsersZone_FallingBackToItsOffset(string zone, string expected)
        {
            Services.AddClientContext();
            // As in JavaScript's getTimezoneOffset, -120 means two hours ahead of UTC, so 00:30
            // UTC shows as 02:30; Tokyo gives 09:30.
            JSInterop.Setup<int>("getTimezoneOffsetMinutes").SetResult(-120);
            JSInterop.Setup<string>("getTimezoneName").SetResult(zone);

            var cut = Render<UIDateTime>(ps => ps
                .Add(p => p.DateTimeValue, new DateTime(2026, 1, 15, 0, 30, 0, DateTimeKind.Utc))
                .Add(p => p.Format, "yyyy-MM-dd HH:mm"));
            cut.WaitForAssertion(() => Assert.Equal(expected, cut.Markup));
        }
    }
}
