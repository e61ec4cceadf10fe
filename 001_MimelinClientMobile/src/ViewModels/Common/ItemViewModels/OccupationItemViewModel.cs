/*
 * Bindable occupation entry with an int id and a name, standing apart from BaseItemViewModel with
 * its own change event. Setters raise PropertyChanged only when the value differs, and the name
 * uses ordinal, case-sensitive comparison.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class OccupationItemViewModel : INotifyPropertyChanged
    {
        private int _occupationId;
        private string _occupationName;

        public event PropertyChangedEventHandler PropertyChanged;

        public int OccupationId
        {
            get => _occupationId;
            set
            {
                if (_occupationId == value)
                {
                    return;
                }

                _occupationId = value;
                OnPropertyChanged(nameof(OccupationId));
            }
        }
        public string OccupationName
        {
            get => _occupationName;
            set
            {
                if (string.Equals(_occupationName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _occupationName = value;
                OnPropertyChanged(nameof(OccupationName));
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
