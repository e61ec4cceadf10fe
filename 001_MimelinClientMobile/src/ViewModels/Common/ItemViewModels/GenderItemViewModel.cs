/*
 * Bindable gender entry with an int id and a name, standing apart from BaseItemViewModel with its
 * own change event. Setters raise PropertyChanged only when the value differs; the name compares
 * ordinally, so a change in letter case alone still notifies.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class GenderItemViewModel : INotifyPropertyChanged
    {
        private int _genderId;
        private string _genderName;

        public event PropertyChangedEventHandler PropertyChanged;

        public int GenderId
        {
            get => _genderId;
            set
            {
                if (_genderId == value)
                {
                    return;
                }

                _genderId = value;
                OnPropertyChanged(nameof(GenderId));
            }
        }
        public string GenderName
        {
            get => _genderName;
            set
            {
                if (string.Equals(_genderName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _genderName = value;
                OnPropertyChanged(nameof(GenderName));
            }
        }

        /// <summary>
        /// Callers pass nameof of the property, so renaming it keeps the event name in step.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
