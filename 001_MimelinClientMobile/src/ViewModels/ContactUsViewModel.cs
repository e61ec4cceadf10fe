using Mimelin.Client.Mobile.Resources.Strings;
using Mimelin.Client.Mobile.ViewModels;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices.Sensors;

namespace Mimelin.Client.Mobile.ViewModels;

/// <summary>
/// <see cref="BaseViewModel"/> class that corresponds to CONTACT US VIEWMODEL
/// </summary>
public class ContactUsViewModel : BaseViewModel
{
    /// <summary>
    /// Constructor that initialize <see cref="ContactUsViewModel"/>
    /// </summary>
    public ContactUsViewModel()
    {
        
    }
}
