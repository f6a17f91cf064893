/*
 * Renders a text input for a decimal, shown with a chosen group separator and number of digits,
 * and applies a JavaScript input mask to the element. Each keystroke sets DisplayValue, which
 * parses the text, clamps it to Min and Max, and raises ValueChanged and OnInputChanged. On blur
 * the text is parsed again and replaced by the formatted value. OnParametersSet copies changes to
 * Value made outside the component into the displayed text. It skips this while the field has
 * focus or while the component is raising ValueChanged itself, so text being typed is not
 * overwritten.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.Extensions.Configuration;
using System.Globalization;

namespace com.seltenex.UI.Components
{
    public class DecimalInput : LORLELIXBaseComponent, IAsyncDisposable
    { 
        [Inject]
        private IConfiguration Config { get; set; } = default!;

        [Parameter]
        public string GroupSeparator { get; set; } = ",";

        [Parameter]
        public int Digits { get; set; }

        [Parameter]
        public decimal Value { get; set; }

        [Parameter]
        public decimal Max { get; set; }

        [Parameter]
        public decimal Min { get; set; }

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public EventCallback<decimal> ValueChanged { get; set; }

        [Parameter]
        public EventCallback<decimal> OnInputChanged { get; set; }

        private string _displayValue = string.Empty;
        /// <summary>
        /// The last Value received from the parent; OnParametersSet reformats the text only when
        /// Value differs from it.
        /// </summary>
        public decimal _lastValue = 0m;

        private ElementReference _inputRef;
        private IJSObjectReference? _jsModule;
        /// <summary>
        /// Set while OnInputChangedInternalAsync raises its callbacks, so a parameter update caused
        /// by those callbacks is not treated as a change from outside.
        /// </summary>
        private bool _isInternalUpdate = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "class", "form-control");
            builder.AddAttribute(2, "disabled", Disabled);
            builder.AddAttribute(3, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocus));
            builder.AddAttribute(4, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, OnBlur));
            builder.AddAttribute(5, "value", BindConverter.FormatValue(DisplayValue));
            builder.AddAttribute(6, "oninput", EventCallback.Factory.CreateBinder(this, newValue => DisplayValue = newValue, DisplayValue));
            // Tells the renderer that the oninput binder updates "value", which keeps the
            // browser's current text in step with DisplayValue.
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(7, element => _inputRef = element);
            builder.CloseElement();
        }

        private string DisplayValue
        {
            get => _displayValue;
            set
            {
                // Setting the same text again raises no callbacks.
                if (_displayValue != value)
                {
                    _displayValue = value;

                    OnInputChangedInternalAsync(value);
                }
            }
        }
        private async Task OnInputChangedInternalAsync(string value)
        {
            _isInternalUpdate = true;

            Value = GetProperValue(value, culture);

            await ValueChanged.InvokeAsync(Value);
            await OnInputChanged.InvokeAsync(Value);

            _isInternalUpdate = false;
        }

        /// <summary>
        /// "." selects de-DE, where "." groups digits and "," marks decimals; anything else selects
        /// en-US, where the roles are reversed. For example, "1.234,5" parses to 1234.5 under
        /// de-DE.
        /// </summary>
        private CultureInfo culture => new(GroupSeparator == "." ? "de-DE" : "en-US");

        /// <summary>
        /// Standard numeric format string; with Digits 2, the value 1234.5 is shown as "1,234.50"
        /// under en-US.
        /// </summary>
        private string format => $"N{Digits}";
         
        protected override void OnParametersSet()
        {
            if (GroupSeparator != "." && GroupSeparator != ",")
                throw new ArgumentException("GroupSeparator must be either '.' or ','", nameof(GroupSeparator));


            if (!_isInternalUpdate && Value != _lastValue)
            {
                // While the user is typing, the parent's value is recorded but the text is left
                // alone; the text is reformatted on blur.
                if (!_isFocused)
                    _displayValue = Value.ToString(format, culture);
                _lastValue = Value;
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _jsModule = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/com.seltenex.UI/js/inputmaskInterop.js");
                await _jsModule.InvokeVoidAsync("setInputMask", _inputRef, GroupSeparator, Digits);

                // Formats the initial value once the mask has been set up.
                _displayValue = Value.ToString(format, culture);
                StateHasChanged();
            }
        }
        //When value is empty
        //if value is greater than max stay within the range
        //if value is less than min stay within the range
        private decimal GetProperValue(string value, CultureInfo cult)
        {
            // Empty text returns 0 straight away, without applying Min.
            if (value == string.Empty) return 0;
            if (decimal.TryParse(value, NumberStyles.Number, cult, out decimal parsed))
            {
                // When Min is greater than Max, no clamping is done.
                if (Max >= Min)
                {
                    // The upper bound applies only when Max is positive, so the default Max of 0
                    // means no upper limit. For example, with Min 1 and Max 10 under en-US, "15"
                    // gives 10 and "0.5" gives 1.
                    if (parsed > Max && Max > 0m) { parsed = Max; }
                    else if (parsed < Min) { parsed = Min; }
                }
                return parsed;
            }
            // Text that does not parse as a number gives 0, which is not clamped.
            return 0m;
        }

        bool _isFocused = false;
        private void OnFocus()
        {
            _isFocused = true;
        }

        private async Task OnBlur()
        {
            _isFocused = false;
            // Parses the text again, so a clamped value is also shown clamped once the field loses
            // focus.
            Value = GetProperValue(_displayValue, culture);

            _displayValue = Value.ToString(format, culture);
            await ValueChanged.InvokeAsync(Value);
        }

        public async ValueTask DisposeAsync()
        {
            if (_jsModule is not null)
                await _jsModule.DisposeAsync();
        }
    }
}
