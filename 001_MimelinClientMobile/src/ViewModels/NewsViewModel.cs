/*
 * Loads the current locale's posts into a bindable news list when constructed, and exposes a
 * command that opens an article page for a chosen item. The constructor creates the command before
 * starting the load. The load runs as async void, so construction returns before any posts appear,
 * and failures are not reported to the caller.
 */
using System.Collections.ObjectModel;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Mimelin.Client.Mobile.ViewModels.News;
using CommunityToolkit.Mvvm.Input;

namespace Mimelin.Client.Mobile.ViewModels;

public class NewsViewModel : BaseViewModel
{
    private ObservableCollection<NewsItemViewModel> _news = new();

    public ObservableCollection<NewsItemViewModel> News
    {
        get => _news;
        set
        {
            if (Equals(_news, value)) return;
            _news = value;
            OnPropertyChanged(nameof(News));
        }
    }

    private IRelayCommand<NewsItemViewModel>? _goToArticle;

    public IRelayCommand<NewsItemViewModel>? GoToArticle
    {
        get => _goToArticle;
        set
        {
            if (Equals(_goToArticle, value)) return;
            _goToArticle = value;
            OnPropertyChanged(nameof(GoToArticle));
        }
    }

    public NewsViewModel()
    {
        GoToArticle = new RelayCommand<NewsItemViewModel>(HandleGoToArticle);
        LoadPosts();
    }

    /// <summary>
    /// Opens the article page for the item.
    /// </summary>
    public async void HandleGoToArticle(NewsItemViewModel item)
    {
        await Navigation.Navigate<ArticleViewModel, NewsItemViewModel>(item);
    }

    private async void LoadPosts()
    {
        // If the fetch fails, nothing is added and News stays empty.
        var loadPosts = await TryDataProcessing(x => x.GetPagePosts(SelectedLocale.Code));
        if (loadPosts.Succeeded)
        {
            foreach (var post in loadPosts.Result)
            {
                // Items are added to the existing collection rather than replacing it, so each
                // addition raises a collection-change event for bound views.
                News.Add(new NewsItemViewModel
                {
                    Title = post.Title.Rendered,
                    ShortDescription = post.Excerpt.Rendered,
                    FullDescription = post.Content.Rendered,
                    Date = post.Date.ToString("dd MMM yyyy"),
                });
            }
        }
    }
}
