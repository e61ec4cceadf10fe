/*
 * Country item adding two ISO code strings to the base item's Id, Name, Code and Type. Each setter
 * raises PropertyChanged only on an ordinal, case-sensitive change. Values are stored as given,
 * with no length or format check.
 */
namespace Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels
{
    public class CountryItemViewModel : BaseItemViewModel
    {
        private string _isoCode;
        private string _iso3Code;

        public string IsoCode
        {
            get => _isoCode;
            set
            {
                if (string.Equals(_isoCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _isoCode = value;
                OnPropertyChanged(nameof(IsoCode));
            }
        }
        public string Iso3Code
        {
            get => _iso3Code;
            set
            {
                if (string.Equals(_iso3Code, value, StringComparison.Ordinal))
                {
                    return;
                }

                _iso3Code = value;
                OnPropertyChanged(nameof(Iso3Code));
            }
        }
    }
}
