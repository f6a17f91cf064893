/*
 * Supplies the SignalR hub address the progress viewer connects to.
 */
namespace com.seltenex.UI.Components.ProgressViewer
{
    public interface IProgressViewerConfig
    {
        string SignalRHubUri { get; }
    }
}
