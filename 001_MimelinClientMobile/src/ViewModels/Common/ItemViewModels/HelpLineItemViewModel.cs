/*
 * List entry for a help-line menu holding a command, an image, a name and a visibility flag. Its
 * auto-properties raise no change events, so values should be set before binding. The
 * parameterless constructor leaves IsVisible false, while the other defaults it to true.
 */
using CommunityToolkit.Mvvm.Input;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class HelpLineItemViewModel
    {
        public HelpLineItemViewModel()
        {

        }
        public HelpLineItemViewModel(
            IRelayCommand command,
            string image,
            string name,
            bool isVisible = true)
        {
            Command = command;
            Image = image;
            Name = name;
            IsVisible = isVisible;
        }

        public IRelayCommand Command { get; set; }
        public string Image { get; set; }
        public string Name { get; set; }
        public bool IsVisible { get; set; }

    }
}
