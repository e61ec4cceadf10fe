#if ANDROID
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
#endif
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.LifecycleEvents;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using System.Net.Http;
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Pages.Core;
using Mimelin.Client.Mobile.Pages.Splash;
using Mimelin.Client.Mobile.Pages.AboutUs;
using Mimelin.Client.Mobile.Pages.CommonWebView;
using Mimelin.Client.Mobile.Pages.ContractedPlans;
using Mimelin.Client.Mobile.Pages.News;
using Mimelin.Client.Mobile.Pages.OnlineDocuments;
using Mimelin.Client.Mobile.Pages.RoadAssistance;
using Mimelin.Client.Mobile.Core.Configuration;
using Mimelin.Client.Mobile.Services;
using Mimelin.Client.Mobile.ViewModels;
using Microsoft.Maui.Controls.Maps;
using Controls.UserDialogs.Maui;
using Microsoft.Maui.Handlers;
#if ANDROID
using Mimelin.Client.Mobile.Platforms.Android.CustomRenderers;
#endif
using CommunityToolkit.Maui;

namespace Mimelin.Client.Mobile;

/// <summary>
/// <see cref="Microsoft.Maui.Hosting.MauiApp"/> class that corresponds to MAUPROGRAM.CS
/// </summary>
public static class MauiProgram
{
    /// <summary>
    /// Constructor that register all necessary services for app & app builder
    /// </summary>
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
#if ANDROID
            .ConfigureLifecycleEvents(events =>
            {
                // UserDialogs needs the Android application object, so it is initialised in the
                // application create event, before any page can show a dialog.
                events.AddAndroid(android => android.OnApplicationCreate(app =>
                {
                    Acr.UserDialogs.UserDialogs.Init(app);
                }));
            })
#endif
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .UseMauiMaps()
            .UseUserDialogs(() =>
            {
                // These defaults apply to every alert and toast that does not set its own
                // background colour or corner radius.
                AlertConfig.DefaultBackgroundColor = Colors.Purple;
                ToastConfig.DefaultCornerRadius = 15;
            })
            .ConfigureFonts(fonts =>
            {
                // The second argument is the alias that styles and labels use as FontFamily, so
                // renaming one breaks every icon that refers to it.
                fonts.AddFont("FontAwesome6BrandsRegular.otf", "FontAwesomeBrands");
                fonts.AddFont("FontAwesome6Regular.otf", "FontAwesomeRegular");
                fonts.AddFont("FontAwesome6Solid.otf", "FontAwesomeSolid");

            })
            .ConfigureMauiHandlers(handlers=> 
            {
                // Registers the custom entry handler mappings through a static call, so the
                // handlers collection passed in is not used here.
#if ANDROID
                CustomEntryHandlers.InitAndroidHandlers();
#endif
            })
            .AddServices();

        // Pages are opened by the name of their view model's type.
        var navigation = new NavigationService();
        navigation.Configure(nameof(TabbedHomeViewModel), typeof(TabbedHomePage));
        navigation.Configure(nameof(RoadAssistanceViewModel), typeof(RoadAssistancePage));
        navigation.Configure(nameof(PropertyAssistanceViewModel), typeof(PropertyAssistancePage));
        navigation.Configure(nameof(ContractedPlansViewModel), typeof(ContractedPlansPage));
        navigation.Configure(nameof(AboutUsViewModel), typeof(AboutUsPage));
        navigation.Configure(nameof(OnlineDocumentsViewModel), typeof(OnlineDocumentsPage));
        navigation.Configure(nameof(ArticleViewModel), typeof(ArticlePage));
        navigation.Configure(nameof(CommonWebViewViewModel), typeof(CommonWebViewPage));
        builder.Services.AddSingleton<INavigationService>(navigation);

        return builder.Build();
    }
}
