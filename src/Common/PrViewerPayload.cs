using com.seltenex.ProgressViewer.Common.Enums;

namespace com.seltenex.ProgressViewer.Common.Dtos
{
    /// <summary>
    /// One progress update of a task, as the progress hub sends it.
    /// </summary>
    public class PrViewerPayload
    {
        public string ProcessId { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public StatusEnum Status { get; set; }
    }
}
