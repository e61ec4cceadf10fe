/*
 * Adds a selection flag to the base item; the autocomplete picker sets IsSelected on the
 * preselected entry. The generic variant adds its own Data payload, separate from
 * BaseItemViewModel<T>.Data, because it derives from the non-generic base.
 */
namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class CommonSelectableItemViewModel : BaseItemViewModel
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }

    public class CommonSelectableItemViewModel<T> : CommonSelectableItemViewModel
    {
        private T _data;

        public T Data
        {
            get => _data;
            set
            {
                // Compared with object.Equals, so a new reference holding equal data raises no
                // event only if the payload type overrides Equals.
                if (Equals(_data, value))
                {
                    return;
                }

                _data = value;
                OnPropertyChanged(nameof(Data));
            }
        }
    }
}
