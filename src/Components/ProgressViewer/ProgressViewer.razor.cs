/*
 * Shows live progress of one server task by listening on a SignalR hub. OnInitialized seeds a
 * placeholder entry. OnParametersSetAsync builds the connection once, registers the progress
 * handler, starts the connection when needed and asks the hub for this task's updates. Each
 * incoming payload replaces the current Dto and is appended to the Message history on the render
 * context, and a Success status can trigger OnClose. A reconnect repeats the request, and Dispose
 * stops and releases the connection.
 */
using com.seltenex.ProgressViewer.Common.Dtos;
using com.seltenex.ProgressViewer.Common.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Configuration;

namespace com.seltenex.UI.Components.ProgressViewer
{
    public partial class ProgressViewer : LORLELIXBaseComponent, IDisposable
    {
        [Inject]
        private IConfiguration Config { get; set; }

        [Inject]
        public IProgressViewerConfig AppConfig { get; set; }

        [Parameter]
        public decimal? MaxHeight { get; set; }
        [Parameter]
        public bool IsShowCloseButton { get; set; } = true;
        [Parameter]
        public string TaskId { get; set; }
        [Parameter]
        public bool CloseOnFinished { get; set; }
        [Parameter]
        public EventCallback OnClose { get; set; }

        /// <summary>
        /// One name serves both the client handler registration and the hub method invoked to
        /// subscribe to a task.
        /// </summary>
        private readonly string methodName = "ProgressViewerTask";
        /// <summary>
        /// Every payload in arrival order, starting with the placeholder; displayed while
        /// isShowList is true.
        /// </summary>
        private readonly List<PrViewerPayload> Message = new();
        /// <summary>
        /// Placeholder shown until the first hub message arrives; each payload then replaces it.
        /// </summary>
        private PrViewerPayload Dto = new()
        {
            ProcessId = "",
            Message = "Loading...",
            Status = StatusEnum.Proccessing
        };
        private bool isShowList;
        private HubConnection? hubConnection;

        protected override void OnInitialized()
        {
            if (Message.Count == 0 || Message[0] != Dto)
            {
                Message.Add(Dto);
            }
            // Applies 290 only when the parent supplied no height.
            MaxHeight ??= 290;
        }

        protected override async Task OnParametersSetAsync()
        {
            if (TaskId == null)
            {
                throw new ArgumentNullException(nameof(TaskId), "Task Id cannot be empty!");
            }

            // Built once per component instance, so later parameter sets reuse this connection and
            // the handler is never registered twice.
            if (hubConnection == null)
            {
                hubConnection = new HubConnectionBuilder()
                    .WithUrl(AppConfig.SignalRHubUri)
                    .WithAutomaticReconnect()
                    .Build();

                hubConnection.On<PrViewerPayload>(methodName, async taskInfo =>
                {
                    // Hub callbacks run outside the render context, so state changes and
                    // StateHasChanged are marshalled through InvokeAsync.
                    await InvokeAsync(() =>
                    {
                        Dto = taskInfo;
                        Message.Add(taskInfo);
                        StateHasChanged();
                    });

                    // Checked after the update, so the final Success payload is stored and
                    // rendered before OnClose fires.
                    if (Dto.Status == StatusEnum.Success && CloseOnFinished)
                    {
                        await Close();
                    }
                });

                hubConnection.Closed += exception =>
                {
                    Console.WriteLine("SignalR Connection Closed: " + exception?.Message);
                    return Task.CompletedTask;
                };

                hubConnection.Reconnecting += exception =>
                {
                    Console.WriteLine("SignalR Connection Reconnecting: " + exception?.Message);
                    return Task.CompletedTask;
                };

                hubConnection.Reconnected += connectionId =>
                {
                    Console.WriteLine($"SignalR Connection Reconnected. ConnectionId: {connectionId}");
                    // Asks the hub again for this task's updates under the new connection id. Trim
                    // strips surrounding double quotes, e.g. "\"42\"" becomes "42".
                    return hubConnection.InvokeAsync(methodName, TaskId.Trim('"'));
                };
            }

            // Only a Disconnected connection is started; while Connecting or Reconnecting, no
            // invocation is made here.
            if (hubConnection.State == HubConnectionState.Disconnected)
            {
                try
                {
                    await hubConnection.StartAsync();
                    Console.WriteLine($"SignalR Connection Started. Invoking {methodName} for TaskId: {TaskId.Trim('"')}");
                    await hubConnection.InvokeAsync(methodName, TaskId.Trim('"'));
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"SignalR Connection Error: {ex.Message}");
                    // Wraps and rethrows, so the failure surfaces from this parameter-set call.
                    throw new Exception($"Failed to start SignalR connection or invoke hub method: {ex.Message}", ex);
                }
            }
            else if (hubConnection.State == HubConnectionState.Connected)
            {
                // On later parameter sets the open connection is reused and the hub method is
                // invoked again with the current TaskId, even if it has not changed.
                Console.WriteLine($"SignalR already connected. Invoking {methodName} for TaskId: {TaskId.Trim('"')}");
                await hubConnection.InvokeAsync(methodName, TaskId.Trim('"'));
            }
        }
        /// <summary>
        /// Stops only a connection that is not already disconnected. Stop errors are logged, and
        /// the connection is disposed and cleared either way.
        /// </summary>
        public async void Dispose()
        {
            if (hubConnection != null)
            {
                try
                {
                    if (hubConnection.State != HubConnectionState.Disconnected)
                    {
                        await hubConnection.StopAsync();
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"SignalR Connection Error during StopAsync: {ex.Message}");
                }
                finally
                {
                    await hubConnection.DisposeAsync();
                    hubConnection = null;
                }
            }
        }
        private async Task Close()
        {
            // Does nothing when the parent bound no OnClose handler.
            if (OnClose.HasDelegate)
            {
                await InvokeAsync(OnClose.InvokeAsync);
            }
        }
        /// <summary>
        /// Switches the view to the full payload history; HideList switches it back.
        /// </summary>
        private void ShowList()
        {
            isShowList = true;
        }
        private void HideList()
        {
            isShowList = false;
        }
    }
}
