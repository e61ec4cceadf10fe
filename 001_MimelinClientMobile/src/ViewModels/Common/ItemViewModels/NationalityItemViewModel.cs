/*
 * Bindable nationality entry with a long id and a name, standing apart from BaseItemViewModel with
 * its own change event. Setters raise PropertyChanged only when the value differs, and the name
 * uses ordinal, case-sensitive comparison.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class NationalityItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Unlike the int ids of the other item types, this id is a long.
        /// </summary>
        private long _nationalityId;
        private string _nationalityName;

        public event PropertyChangedEventHandler PropertyChanged;

        public long NationalityId
        {
            get => _nationalityId;
            set
            {
                if (_nationalityId == value)
                {
                    return;
                }

                _nationalityId = value;
                OnPropertyChanged(nameof(NationalityId));
            }
        }
        public string NationalityName
        {
            get => _nationalityName;
            set
            {
                if (string.Equals(_nationalityName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _nationalityName = value;
                OnPropertyChanged(nameof(NationalityName));
            }
        }

        /// <summary>
        /// Callers pass nameof of the property, so renaming a property keeps the event name and the
        /// bindings in step.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
