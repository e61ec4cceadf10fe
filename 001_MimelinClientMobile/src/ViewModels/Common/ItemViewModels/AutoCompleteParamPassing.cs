/*
 * Carries the items, the preselected id and the title into the autocomplete picker view model. The
 * constructor copies the items into a new ObservableCollection and always sets SelectedId; the
 * picker treats 0 as no preselection.
 */
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using System.Collections.ObjectModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class AutoCompleteParamPassing
    {
        public ObservableCollection<CommonSelectableItemViewModel> Collection { get; set; }

        public long? SelectedId { get; set; }

        public string Title { get; set; }

        public AutoCompleteParamPassing(
            IEnumerable<CommonSelectableItemViewModel> collection,
            long selectedId,
            string title)
        {
            Collection = new ObservableCollection<CommonSelectableItemViewModel>(collection);
            SelectedId = selectedId;
            Title = title;
        }
    }
}
