/*
 * Registers WebOptimizer with two CSS bundles. Each bundle joins the shared base.css with one
 * theme stylesheet and is served at its own path, which is the path pages must reference.
 */
using Microsoft.Extensions.DependencyInjection;

namespace com.seltenex.UI.Extensions
{
    public static class WebOptimizerExtension
    {
        public static void AddStaticBundles(this IServiceCollection services)
        {
            // Files are joined in the order listed, so the theme file comes after base.css and its
            // rules win when specificity is equal.
            services.AddWebOptimizer(pipeline =>
            {
                // default
                pipeline.AddCssBundle(
                    "/css/lorlelix-bundle.css",
                    "_content/com.seltenex.UI/css/base.css",
                    "_content/com.seltenex.UI/css/lorlelix.css"
                );

                pipeline.AddCssBundle(
                    "/css/welvetia-bundle.css",
                    "_content/com.seltenex.UI/css/base.css",
                    "_content/com.seltenex.UI/css/welvetia.css"
                );
            });
        }
    }
}
