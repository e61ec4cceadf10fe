/*
 * Base for bindable list items with Id, Name, Code and Type, each setter raising PropertyChanged
 * only when the value really changes. Strings are compared ordinally, so changing "a" to "A"
 * counts as a change. ToString returns Name, so controls that display items as text show the name.
 * The generic subclass adds a Data payload compared with object.Equals.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class BaseItemViewModel : INotifyPropertyChanged
    {
        private int _id;
        private string _name;
        private string _code;
        private string _type;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        public string Code
        {
            get => _code;
            set
            {
                if (string.Equals(_code, value, StringComparison.Ordinal))
                {
                    return;
                }

                _code = value;
                OnPropertyChanged(nameof(Code));
            }
        }
        public string Type
        {
            get => _type;
            set
            {
                if (string.Equals(_type, value, StringComparison.Ordinal))
                {
                    return;
                }

                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        /// <summary>
        /// Returns null when Name is unset, so text-based displays show nothing for such items.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Protected so derived items raise events for their own properties; with no subscribers
        /// the null-conditional call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class BaseItemViewModel<T> : BaseItemViewModel
    {
        private T _data;

        public T Data
        {
            get => _data;
            set
            {
                // Static object.Equals treats two nulls as equal and otherwise uses the payload's
                // own Equals, which for classes without an override is reference identity.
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
