using Mimelin.Client.Mobile.ViewModels;

namespace Mimelin.Client.Mobile.Services
{
    /// <summary>
    /// Page navigation keyed by view model type.
    /// </summary>
    public interface INavigationService
    {
        void GoBack();
        Task<bool> Navigate<TViewModel>() where TViewModel : IViewModel;
        Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IViewModel<TParameter>;
    }
}
