/*
 * Holds one map Pin together with its ClassId, phone number and email.
 */
using Microsoft.Maui.Controls.Maps;

namespace Mimelin.Client.Mobile.ViewModels.Map;

public class MapItemViewModel
{
    public string ClassId { get; set; }
    public string PhoneNumber { get; set; }
    public string Email { get; set; }
    public Pin Pin { get; set; }

}
