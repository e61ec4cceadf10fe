/*
 * Backs a filterable single-choice list shown in a popup. The constructor takes an
 * AutoCompleteParamPassing, shows its full collection, marks the preselected item and builds a
 * command that pops the top Mopups popup. Each Keyword change calls Search, which debounces input
 * and, 500 ms after the last change, replaces Collection with a filtered view of the unfiltered
 * _tempCollection. Choosing an item goes through SelectItem, which stores it and calls
 * ReturnValue.
 */
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using CommunityToolkit.Mvvm.Input;
using Mopups.Services;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class AutoCompleteSelectableViewModel<T> : BaseViewModel
    {
        private string _title;
        private IEnumerable<CommonSelectableItemViewModel> _collection;
        private IEnumerable<CommonSelectableItemViewModel> __tempCollection;
        private IAsyncRelayCommand _closeSearch;
        private CommonSelectableItemViewModel __selectItem;
        private string _keyword = "";
        /// <summary>
        /// Holds the source for the most recent pending search; each keystroke swaps in a new one
        /// and cancels the old.
        /// </summary>
        private CancellationTokenSource _throttleCts = new CancellationTokenSource();

        public AutoCompleteSelectableViewModel(T param)
        {
            // T must be AutoCompleteParamPassing or derive from it; any other argument leaves
            // parameter null and the next line throws.
            var parameter = param as AutoCompleteParamPassing;
            // Both properties start on the same collection instance; filtering later reassigns
            // only Collection, so _tempCollection keeps the full list.
            Collection = _tempCollection = parameter.Collection;
            // A null or 0 id means nothing is preselected.
            if (parameter.SelectedId.HasValue && parameter.SelectedId != 0)
            {
                // The int Id is widened to long for the comparison; if no item has the id,
                // FirstOrDefault returns null and setting IsSelected throws.
                Collection.FirstOrDefault((x) => x.Id == parameter.SelectedId).IsSelected = true;
            }
            Title = parameter.Title;
            CloseSearch = new AsyncRelayCommand(() =>
            {
                return MopupService.Instance.PopAsync();
            });
        }

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                OnPropertyChanged();
            }
        }
        public IEnumerable<CommonSelectableItemViewModel> Collection
        {
            get => _collection;
            set
            {
                if (Equals(_collection, value))
                {
                    return;
                }

                _collection = value;
                OnPropertyChanged();
            }
        }
        private IEnumerable<CommonSelectableItemViewModel> _tempCollection
        {
            get => __tempCollection;
            set
            {
                if (Equals(__tempCollection, value))
                {
                    return;
                }

                __tempCollection = value;
                OnPropertyChanged();
            }
        }
        public IAsyncRelayCommand CloseSearch
        {
            get => _closeSearch;
            set
            {
                if (Equals(_closeSearch, value))
                {
                    return;
                }

                _closeSearch = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Raises change events for both SelectItem and this private name, so bindings on
        /// SelectItem refresh when either setter runs.
        /// </summary>
        private CommonSelectableItemViewModel _selectItem
        {
            get => __selectItem;
            set
            {
                if (Equals(__selectItem, value))
                {
                    return;
                }

                __selectItem = value;
                OnPropertyChanged(nameof(SelectItem));
                OnPropertyChanged();
            }
        }
        public CommonSelectableItemViewModel SelectItem
        {
            get => _selectItem;
            set
            {
                // Items do not override Equals, so this is a reference comparison: picking the
                // same instance again does nothing.
                if (Equals(SelectItem, value))
                {
                    return;
                }
                _selectItem = value;

                ReturnValue();

                OnPropertyChanged();
            }
        }
        public string Keyword
        {
            get => _keyword;
            set
            {
                if (string.Equals(_keyword, value, StringComparison.Ordinal))
                {
                    return;
                }

                _keyword = value;
                OnPropertyChanged();

                Search();
            }
        }

        private async void ReturnValue()
        {
        }

        private async void Search()
        {
            try
            {
                // Exchange installs a fresh source and cancels the previous one, so an earlier
                // call still waiting in Delay ends cancelled and its continuation is skipped by
                // OnlyOnRanToCompletion. Typing "a" then "ab" within 500 ms filters only for "ab".
                Interlocked.Exchange(ref _throttleCts, new CancellationTokenSource()).Cancel();

                // After the exchange this reads the new source, so only the latest keystroke's
                // delay can run to completion; a cancelled wait surfaces as an exception caught
                // below.
                await Task
                    .Delay(TimeSpan.FromMilliseconds(500), _throttleCts.Token)
                    .ContinueWith(task =>
                    {
                        // An empty keyword keeps every item; otherwise names are matched by
                        // case-insensitive invariant-culture substring. The Where query is
                        // deferred and re-runs each time Collection is enumerated, and the
                        // continuation runs on the captured synchronization context so the change
                        // notice is raised there.
                        Collection = _tempCollection.Where((x) => string.IsNullOrEmpty(_keyword) || x.Name.Contains(_keyword, StringComparison.InvariantCultureIgnoreCase));
                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch
            {
                //Task was cancelled, do nothing.
            }
        }
    }
}
