/*
 * Displays DateTimeValue, treated as UTC, converted to the client's local time and formatted with
 * Format. The conversion runs on every parameter set. It runs again after the first render, once
 * ClientContext has been initialised through JS interop, because JS calls are only available after
 * the component has rendered.
 */
using com.seltenex.UI.Components.Core;
using com.seltenex.UI.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace com.seltenex.UI.Components
{
    public class UIDateTime : LORLELIXBaseComponent
    {
        [Inject]
        private IClientContext ClientContext { get; set; } = default!;
        [Inject]
        private IJSRuntime JS { get; set; } = default!;

        private DateTime? result;

        [Parameter]
        public string Format { get; set; } = "g";

        [Inject]
        private IConfiguration Config { get; set; } = default!;

        [Parameter]
        public DateTime? DateTimeValue { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null result renders nothing. The default "g" is the current culture's general
            // short date and time pattern.
            builder.AddContent(0, result?.ToString(Format));
        }

        protected override async Task OnParametersSetAsync()
        {
            result = this.ToClientTime(DateTimeValue);
            await InvokeAsync(StateHasChanged);
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // ensure context ready and then compute local time
                await ClientContext.EnsureInitializedAsync(JS);
                result = this.ToClientTime(DateTimeValue);
                await InvokeAsync(StateHasChanged);
            }
        }
        private DateTime? ToClientTime(DateTime? utc)
        {
            // A null input passes straight through, so nothing is displayed.
            if (utc == null) return null;

            var tz = ClientContext.TimeZoneId;
            var offset = ClientContext.ClientOffset;

            // Jika pakai TimeZoneId
            if (tz != null)
            {
                try
                {
                    var zone = TimeZoneInfo.FindSystemTimeZoneById(tz);
                    return TimeZoneInfo.ConvertTimeFromUtc(utc.Value, zone);
                }
                catch
                {
                    Console.WriteLine("TimeZone " + tz + " not found. Fallback to offset conversion.");
                    // fallback ke offset kalau TimeZoneId tidak ditemukan
                    return utc + offset;
                }
            }

            // fallback paling akhir
            return utc + offset;
        }

    }
}
