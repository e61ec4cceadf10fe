/*
 * Declares a view model that adds nothing beyond BaseViewModel's inherited behaviour.
 */
namespace Mimelin.Client.Mobile.ViewModels;

public class OnlineDocumentsViewModel : BaseViewModel
{
    
}
