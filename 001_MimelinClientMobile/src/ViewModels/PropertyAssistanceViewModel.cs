/*
 * Declares a view model with no members; everything comes from BaseViewModel.
 */
namespace Mimelin.Client.Mobile.ViewModels;

public class PropertyAssistanceViewModel : BaseViewModel
{
    
}
