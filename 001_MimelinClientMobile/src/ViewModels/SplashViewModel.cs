/*
 * Drives the splash screen: after a fixed two-second pause it runs the startup service and opens
 * the tabbed home only when startup succeeds.
 */
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Mimelin.Client.Mobile.ViewModels;

public class SplashViewModel : BaseViewModel
{
    /// <summary>
    /// The year is read from the device clock on every access.
    /// </summary>
    public string CopyrightText => $"©{DateTime.Now.Year} Mimelin Insurance. All Rights Reserved";

    public SplashViewModel()
    {

    }

    private protected IStartupService _startupService;

    /// <summary>
    /// Resolves the startup service when Init is called rather than in the constructor. If
    /// ProcessStartup returns false, no navigation happens here.
    /// </summary>
    public async Task Init()
    {
        _startupService = Provider.GetService<IStartupService>();

        //Let some time for splash to appear
        await Task.Delay(2000);
       if (await _startupService.ProcessStartup())
        {
            await Navigation.Navigate<TabbedHomeViewModel>();
        }
    }

}
