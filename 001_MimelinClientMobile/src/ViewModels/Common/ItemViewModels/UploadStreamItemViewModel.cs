/*
 * Holds one file for upload as raw bytes, a Base64 string, a file name and a content type, each
 * raising PropertyChanged when it changes. The four fields are independent: setting Document
 * doesn't fill Base64, and setting Base64 doesn't fill Document, so callers keep them consistent.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class UploadStreamItemViewModel : INotifyPropertyChanged
    {
        private byte[] _document;
        private string _base64;
        private string _fileName;
        private string _contentType;

        public event PropertyChangedEventHandler PropertyChanged;

        public byte[] Document
        {
            get => _document;
            set
            {
                // For arrays object.Equals is reference equality: assigning a new array with
                // identical bytes still raises, while changing bytes inside the current array
                // raises nothing.
                if (Equals(_document, value))
                {
                    return;
                }

                _document = value;
                OnPropertyChanged(nameof(Document));
            }
        }
        public string Base64
        {
            get => _base64;
            set
            {
                // Ordinal comparison, so any change in the encoded text, even in letter case
                // alone, notifies bindings.
                if (string.Equals(_base64, value, StringComparison.Ordinal))
                {
                    return;
                }

                _base64 = value;
                OnPropertyChanged(nameof(Base64));
            }
        }
        public string FileName
        {
            get => _fileName;
            set
            {
                if (string.Equals(_fileName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileName = value;
                OnPropertyChanged(nameof(FileName));
            }
        }
        public string ContentType
        {
            get => _contentType;
            set
            {
                if (string.Equals(_contentType, value, StringComparison.Ordinal))
                {
                    return;
                }

                _contentType = value;
                OnPropertyChanged(nameof(ContentType));
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
