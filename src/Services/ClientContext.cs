/*
 * Reads the browser's UTC offset and time zone name through JS interop once per instance. A
 * semaphore ensures that concurrent first callers do not both query the browser.
 */
using com.seltenex.UI.Interfaces;
using Microsoft.JSInterop;

namespace com.seltenex.UI.Services;

public sealed class ClientContext : IClientContext
{
    private readonly SemaphoreSlim _lock = new(1, 1);
    private bool _initialized;
 
    public string TimeZoneId { get; private set; } = default!;
    public TimeSpan ClientOffset { get; private set; } = default!;

    public async Task EnsureInitializedAsync(IJSRuntime js)
    {
        if (_initialized) return;

        await _lock.WaitAsync();
        try
        {
            // Checked again under the lock, because another caller may have finished initializing
            // while this one waited.
            if (_initialized) return;
            Console.WriteLine("Reading Browser Context");
            var offset = await js.InvokeAsync<int>("getTimezoneOffsetMinutes");
            // The returned minutes are negated; for example, -120 gives an offset of +02:00.
            ClientOffset = TimeSpan.FromMinutes(-offset);

            TimeZoneId = await js.InvokeAsync<string>("getTimezoneName");

            // Set last, so if a call fails the instance stays uninitialized and the next call
            // tries again.
            _initialized = true;
        }
        finally
        {
            _lock.Release();
        }
    }
}
