/*
 * Registers the core services with the MAUI dependency container and returns the same builder, so
 * the call can be chained. The identity, data, persistence and network services are singletons
 * shared across the app. The startup and popup services get a new instance on every resolve.
 */
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Core.Services;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Microsoft.Extensions.DependencyInjection;

using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using ModernHttpClient;
using Refit;

namespace Mimelin.Client.Mobile.Core.Configuration
{
    public static class ContainerConfiguration
    {
        public static MauiAppBuilder AddServices(this MauiAppBuilder builder)
        {
            builder.Services.AddSingleton<IIdentityService, IdentityService>();
            builder.Services.AddSingleton<IDataService, DataService>();
            builder.Services.AddSingleton<IPersistenceStorage, PersistenceStorage>();
            builder.Services.AddSingleton<INetworkService, NetworkService>();
            builder.Services.AddTransient<IStartupService, StartupService>();
            builder.Services.AddTransient<IPopupService, PopupService>();

            return builder;

        }
    }
}
