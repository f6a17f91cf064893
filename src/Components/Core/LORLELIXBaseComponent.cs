using System.Collections.Concurrent;
using System.Text.Json;
using com.seltenex.UI.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Radzen;

namespace com.seltenex.UI.Components.Core
{
    /// <summary>
    /// Base of the library's components: script interop, Radzen's notifications and dialogs, and
    /// texts in the language named by AppMetadata:Language.
    /// </summary>
    public abstract class LORLELIXBaseComponent : ComponentBase
    {
        [Inject]
        protected IJSRuntime JS { get; set; } = default!;

        [Inject]
        protected NotificationService Toast { get; set; } = default!;

        [Inject]
        protected DialogService Dialog { get; set; } = default!;

        [Inject]
        private IConfiguration Configuration { get; set; } = default!;

        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> Texts = new();

        /// <summary>
        /// The text for the key, or the key itself when it has none. A language without a file uses en.
        /// </summary>
        protected string Lang(string key)
        {
            var texts = Texts.GetOrAdd(Configuration.GetDomainData().Language, LoadTexts);
            return texts.TryGetValue(key, out var text) ? text : key;
        }

        protected string Lang(string key, params object[] args) => string.Format(Lang(key), args);

        private static Dictionary<string, string> LoadTexts(string language)
        {
            var assembly = typeof(LORLELIXBaseComponent).Assembly;
            using var stream = assembly.GetManifestResourceStream($"Lang.{language}.json")
                ?? assembly.GetManifestResourceStream("Lang.en.json")!;
            return JsonSerializer.Deserialize<Dictionary<string, string>>(stream) ?? [];
        }
    }
}
