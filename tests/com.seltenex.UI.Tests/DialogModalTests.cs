/*
 * Checks that each Open overload of DialogModal shows a dialog in the RadzenDialog host, with its
 * title and either the default or its own body, and that Close removes one dialog and calls
 * Callback once.
 */
using com.seltenex.UI.Components;
using Microsoft.AspNetCore.Components;
using Radzen.Blazor;

namespace com.seltenex.UI.Tests
{
    public class DialogModalTests : LibraryContext
    {
        [Fact]
        public async Task EachOpenOverload_OpensDialogWithItsTitle_AndCloseRaisesCallback()
        {
            // Dialogs opened through Radzen's DialogService appear only where a RadzenDialog is
            // rendered, so the assertions read this host.
            var host = Render<RadzenDialog>();
            var closed = 0;
            var cut = Render<DialogModal>(ps => ps
                .Add(p => p.Title, "Default title")
                .Add(p => p.Body, "<p>default body</p>")
                .Add(p => p.Callback, () => closed++));

            await cut.InvokeAsync(() => cut.Instance.Open());
            await cut.InvokeAsync(() => cut.Instance.Open("Custom title"));
            await cut.InvokeAsync(() => cut.Instance.Open("Own body", (RenderFragment)(b => b.AddMarkupContent(0, "<p>own body</p>"))));

            host.WaitForAssertion(() => Assert.Equal(["Default title", "Custom title", "Own body"],
                host.FindAll(".rz-dialog-title").Select(t => t.TextContent.Trim())));
            // Open() and Open(title) both reuse the default Body; only the third call brings its
            // own.
            Assert.Equal(2, host.FindAll("p").Count(p => p.TextContent == "default body"));
            Assert.Single(host.FindAll("p"), p => p.TextContent == "own body");

            await cut.InvokeAsync(cut.Instance.Close);
            host.WaitForAssertion(() => Assert.Equal(2, host.FindAll(".rz-dialog-title").Count));
            Assert.Equal(1, closed);
        }
    }
}
