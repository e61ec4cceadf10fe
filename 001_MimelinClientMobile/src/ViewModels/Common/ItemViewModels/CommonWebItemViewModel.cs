/*
 * Plain URL-and-title pair with no change notification, so later edits don't reach bindings.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class CommonWebItemViewModel
    {
        public string Url { get; set; }
        public string Title { get; set; }
    }
}
