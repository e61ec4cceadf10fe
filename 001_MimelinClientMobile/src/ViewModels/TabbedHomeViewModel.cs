/*
 * View model for the tabbed home; it adds nothing beyond BaseViewModel.
 */
namespace Mimelin.Client.Mobile.ViewModels;

public class TabbedHomeViewModel:BaseViewModel
{
    public TabbedHomeViewModel()
    {
        
    }
}
