/*
 * Contract for a client's time zone and offset, set up through JavaScript interop.
 */
using Microsoft.JSInterop;

namespace com.seltenex.UI.Interfaces;

public interface IClientContext
{
    string TimeZoneId { get; }
    TimeSpan ClientOffset { get; }
    Task EnsureInitializedAsync(IJSRuntime js);
}
