/*
 * Declares a view model that only inherits BaseViewModel, adding no members.
 */
namespace Mimelin.Client.Mobile.ViewModels;

public class RoadAssistanceViewModel : BaseViewModel
{
    
}
