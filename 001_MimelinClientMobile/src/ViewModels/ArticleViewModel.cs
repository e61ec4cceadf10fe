using Mimelin.Client.Mobile.ViewModels.News;

namespace Mimelin.Client.Mobile.ViewModels
{
    /// <summary>
    /// <see cref="BaseViewModel"/> class that corresponds to ARTICLE VIEWMODEL
    /// </summary>
    public class ArticleViewModel : BaseViewModel<NewsItemViewModel>
    {
        private string _title;
        /// <summary>
        /// Property that gets/sets a title
        /// </summary>
        public string Title
        {
            get => _title;
            set
            {
                // Ordinal equality skips notifying when the same title text is set again.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private string _description;
        /// <summary>
        /// Property that gets/sets a description
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Constructor that initialize <see cref="ArticleViewModel"/>
        /// </summary>
        public ArticleViewModel()
        {

        }

        /// <inheritdoc/>
        public override async void Prepare(object param)
        {
            // A null parameter leaves the previously shown title and description in place.
            if (param != null)
            {
                var parameters = param as NewsItemViewModel;
                Title = parameters.Title;
                // The article page shows the full description, not a shorter summary.
                Description = parameters.FullDescription;
            }
        }
    }
}
