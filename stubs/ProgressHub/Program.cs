// Stand-in for the maker's progress hub, a server that can't be had here. It is not that server:
// it only keeps each task's latest update and hands updates to the task's group, which is all
// ProgressViewer needs. Updates come in by POST /progress/{taskId}.
using System.Collections.Concurrent;
using com.seltenex.ProgressViewer.Common.Dtos;
using Microsoft.AspNetCore.SignalR;

namespace com.seltenex.UI.Stubs.ProgressHub
{
    public class ProgressHub(LatestUpdates latest) : Hub
    {
        /// <summary>
        /// Puts the caller in the task's group and sends it the task's latest update, if any.
        /// </summary>
        public async Task ProgressViewerTask(string taskId)
        {
            await Groups.AddToGroupAsync(Context.ConnectionId, taskId);
            if (latest.TryGetValue(taskId, out var payload))
                await Clients.Caller.SendAsync(nameof(ProgressViewerTask), payload);
        }
    }

    public class LatestUpdates : ConcurrentDictionary<string, PrViewerPayload>;

    public static class ProgressHubApp
    {
        public const string HubPath = "/progresshub";

        /// <summary>
        /// Builds the app; it listens on the address given with --urls.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSignalR();
            builder.Services.AddSingleton<LatestUpdates>();

            var app = builder.Build();
            app.MapHub<ProgressHub>(HubPath);
            app.MapPost("/progress/{taskId}", async (string taskId, PrViewerPayload payload,
                LatestUpdates latest, IHubContext<ProgressHub> hub) =>
            {
                latest[taskId] = payload;
                await hub.Clients.Group(taskId).SendAsync(nameof(ProgressHub.ProgressViewerTask), payload);
                return Results.Accepted();
            });
            return app;
        }

        public static void Main(string[] args) => Build(args).Run();
    }
}
