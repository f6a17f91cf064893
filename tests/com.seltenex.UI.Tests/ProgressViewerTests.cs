/*
 * Runs the stub progress hub on a local port and checks that ProgressViewer shows an update posted
 * to it for its task, with the icon of its status, and that rendering without a TaskId throws.
 */
using System.Net.Http.Json;
using com.seltenex.ProgressViewer.Common.Dtos;
using com.seltenex.ProgressViewer.Common.Enums;
using com.seltenex.UI.Components.ProgressViewer;
using com.seltenex.UI.Stubs.ProgressHub;
using Microsoft.Extensions.DependencyInjection;

namespace com.seltenex.UI.Tests
{
    public class ProgressViewerTests : LibraryContext
    {
        private record HubConfig(string SignalRHubUri) : IProgressViewerConfig;

        [Fact]
        public async Task ShowsAnUpdatePostedToTheHubForItsTask()
        {
            // Port 0 lets the system pick a free port; the address actually bound is read from
            // Urls after start.
            await using var hub = ProgressHubApp.Build(["--urls", "http://127.0.0.1:0"]);
            await hub.StartAsync();
            var address = hub.Urls.First();
            Services.AddSingleton<IProgressViewerConfig>(new HubConfig(address + ProgressHubApp.HubPath));

            // The id arrives quoted, as some callers pass it; the viewer trims the quotes.
            var cut = Render<Components.ProgressViewer.ProgressViewer>(ps => ps.Add(p => p.TaskId, "\"job-7\""));
            using var http = new HttpClient { BaseAddress = new Uri(address) };
            // The hub stores the update and sends it to the job-7 group, which the viewer has
            // joined, or gets it later as the latest update when it joins.
            var posted = await http.PostAsJsonAsync("/progress/job-7",
                new PrViewerPayload { ProcessId = "job-7", Message = "Imported 120 of 300 rows", Status = StatusEnum.Warning });
            posted.EnsureSuccessStatusCode();

            cut.WaitForAssertion(() => Assert.Contains("Imported 120 of 300 rows", cut.Markup), TimeSpan.FromSeconds(10));
            Assert.NotNull(cut.Find("i.bi-exclamation-circle-fill"));
        }

        [Fact]
        public void MissingTaskId_Throws()
        {
            Services.AddSingleton<IProgressViewerConfig>(new HubConfig("http://127.0.0.1:1/progresshub"));

            Assert.Throws<ArgumentNullException>(() => Render<Components.ProgressViewer.ProgressViewer>());
        }
    }
}
