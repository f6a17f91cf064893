/*
 * Tests how DecimalInput parses, clamps and formats its text, its rejection of unknown group
 * separators, and SearchBar passing each typed text to InputChanges.
 */
using com.seltenex.UI.Components;

namespace com.seltenex.UI.Tests
{
    public class InputTests : LibraryContext
    {
        [Fact]
        public void DecimalInput_ParsesByGroupSeparatorCulture_ClampsToRange_AndReformatsOnBlur()
        {
            var values = new List<decimal>();
            // A dot as group separator makes the comma the decimal mark, so 5 shows as 5,00 with
            // two Digits.
            var cut = Render<DecimalInput>(ps => ps
                .Add(p => p.GroupSeparator, ".")
                .Add(p => p.Digits, 2)
                .Add(p => p.Min, 1m)
                .Add(p => p.Max, 1000m)
                .Add(p => p.Value, 5m)
                .Add(p => p.ValueChanged, values.Add));
            Assert.Equal("5,00", cut.Find("input").GetAttribute("value"));

            cut.Find("input").Focus();
            cut.Find("input").Input("12,5");
            cut.Find("input").Input("1.234,5");
            cut.Find("input").Input("-3");
            // 12,5 gives 12.5; 1.234,5 gives 1234.5, clamped to Max 1000; -3 is clamped to Min 1.
            Assert.Equal([12.5m, 1000m, 1m], values);

            cut.Find("input").Input("987,654");
            cut.Find("input").Blur();
            // The value keeps all three decimals; only the text shown after blur is cut to two.
            Assert.Equal(987.654m, values[^1]);
            Assert.Equal("987,65", cut.Find("input").GetAttribute("value"));
        }

        [Fact]
        public void DecimalInput_RejectsOtherGroupSeparators()
        {
            Assert.Throws<ArgumentException>(() => Render<DecimalInput>(ps => ps.Add(p => p.GroupSeparator, " ")));
        }

        [Fact]
        public void SearchBar_SendsEachEditToInputChanges()
        {
            var queries = new List<string>();
            var cut = Render<SearchBar>(ps => ps.Add(p => p.InputChanges, queries.Add));
            Assert.Equal("Search...", cut.Find("input").GetAttribute("placeholder"));

            cut.Find("input").Input("stock");
            Assert.Equal(["stock"], queries);
        }
    }
}
