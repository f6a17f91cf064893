/*
 * Registers ClientContext as the scoped IClientContext, so each scope shares one instance that
 * reads the browser time zone once. AddUIDateTimeContext is a second name for the same
 * registration.
 */
using com.seltenex.UI.Interfaces;
using com.seltenex.UI.Services;
using Microsoft.Extensions.DependencyInjection;

namespace com.seltenex.UI.Extensions
{
    public static class ClientContextExtension
    {
        /*** Client Service Context : Time Zone ***/
        public static void AddClientContext(this IServiceCollection service) =>
            service.AddScoped<IClientContext, ClientContext>();

        public static void AddUIDateTimeContext(this IServiceCollection service) =>
            service.AddClientContext();
    }
}
