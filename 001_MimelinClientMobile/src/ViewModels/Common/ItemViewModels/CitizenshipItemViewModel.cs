/*
 * Bindable citizenship entry with an int id and a name. It does not derive from BaseItemViewModel
 * and carries its own PropertyChanged plumbing. Each setter skips the event when the value is
 * unchanged, and the name uses ordinal, case-sensitive comparison.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class CitizenshipItemViewModel : INotifyPropertyChanged
    {
        private int _citizenshipId;
        private string _citizenshipName;

        public event PropertyChangedEventHandler PropertyChanged;

        public int CitizenshipId
        {
            get => _citizenshipId;
            set
            {
                if (_citizenshipId == value)
                {
                    return;
                }

                _citizenshipId = value;
                OnPropertyChanged(nameof(CitizenshipId));
            }
        }
        public string CitizenshipName
        {
            get => _citizenshipName;
            set
            {
                if (string.Equals(_citizenshipName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _citizenshipName = value;
                OnPropertyChanged(nameof(CitizenshipName));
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
