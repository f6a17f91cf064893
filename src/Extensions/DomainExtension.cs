/*
 * Binds the "AppMetadata" configuration section to DomainContext, falling back to defaults, and
 * rewrites Logo as a path under the package's static logo folder.
 */
using Microsoft.Extensions.Configuration; 

namespace com.seltenex.UI.Extensions
{
    public class DomainContext
    {
        public string Theme { get; set; } = "";
        public string Logo { get; set; } = "lorlelix-logo.png";
        public string Language { get; set; } = "en";
    }

    public static class DomainExtension
    { 
        public static DomainContext GetDomainData(this IConfiguration _conf) {
            // A missing section yields a new DomainContext with its default values.
            var domainConfig = _conf.GetSection("AppMetadata").Get<DomainContext>() ?? new DomainContext();

            var folder_logo = "_content/com.seltenex.UI/img/Logo";

            // An empty logo falls back to the default file name; for example, "a.png" becomes
            // "_content/com.seltenex.UI/img/Logo/a.png".
            if (!string.IsNullOrEmpty(domainConfig.Logo))
                domainConfig.Logo = $"{folder_logo}/{domainConfig.Logo}";
            else
                domainConfig.Logo = $"{folder_logo}/lorlelix-logo.png";

            return domainConfig;
        }
    }
}
