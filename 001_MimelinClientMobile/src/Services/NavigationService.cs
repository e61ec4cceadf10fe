/*
 * Maps view-model type names to page types and pushes new page instances onto the main page's
 * navigation stack. Configure must register a page under the view model's short class name before
 * Navigate is called for it. NavigateTo looks the page type up, builds it with its parameterless
 * constructor and drives its view model through ViewAppearing, the push, Prepare, Start,
 * ViewAppeared and ViewAppearedAsync, in that order. Unregistered view models return false without
 * navigating.
 */
using Mimelin.Client.Mobile.ViewModels;

namespace Mimelin.Client.Mobile.Services
{
    public class NavigationService : INavigationService
    {
        public Page MainPage => App.Current.MainPage;
	/// <summary>
	/// Keyed by the view model's Type.Name, so registering a key a second time replaces the earlier
	/// page type.
	/// </summary>
	private Dictionary<string, Type> pages { get; } = new Dictionary<string, Type>();
        public NavigationService()
        {
        }

        public void Configure(string key, Type pageType)
        {
            pages[key] = pageType;
        }

        public void GoBack()
        {
            MainPage.Navigation.PopAsync();
        }

        public virtual async Task<bool> Navigate<TViewModel>() where TViewModel : IViewModel
        {
            return await NavigateTo<object>(typeof(TViewModel), null);
        }

        public async Task<bool> Navigate<TViewModel, TParameter>(TParameter param)
            where TViewModel : IViewModel<TParameter>
        {
            return await NavigateTo<TParameter>(typeof(TViewModel), param);
        }

        async Task<bool> NavigateTo<TParameter>(Type type, TParameter param)
        {
            // Only the short name is used, so two view models with the same class name in
            // different namespaces share one registration.
            var key = type.Name;

            if (pages.TryGetValue(key, out var pageType))
            {
                var page = (Page)Activator.CreateInstance(pageType);

                var viewModel = page.BindingContext as BaseViewModel;

                viewModel.ViewAppearing();
                await MainPage.Navigation.PushAsync(page);

                // The parameterless Navigate passes null, so Prepare is skipped and Start runs on
                // an unprepared view model.
                if (param != null)
                    viewModel.Prepare(param);

                viewModel.Start();
                viewModel.ViewAppeared();
                await viewModel.ViewAppearedAsync();
                return true;
            }
            return false;
        }
    }
}
