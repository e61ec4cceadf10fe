/*
 * Wraps one chosen selectable item so it can be passed back as a single result object.
 */
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class AutoCompleteResultPassing
    {
        public CommonSelectableItemViewModel SelectedItem { get; set; }
    }
}
