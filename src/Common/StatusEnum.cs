/*
 * Status a progress update carries, from still running to its outcome.
 */
namespace com.seltenex.ProgressViewer.Common.Enums
{
    public enum StatusEnum
    {
        Proccessing,
        Success,
        Warning,
        Failed
    }
}
