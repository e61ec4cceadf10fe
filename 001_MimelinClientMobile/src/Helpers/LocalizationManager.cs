/*
 * A single lazily created instance looks up localized resources by key through an indexer and
 * switches culture at run time. Bindings to the indexer re-read their values after SetCulture
 * raises a change notification for all properties.
 */
using Mimelin.Client.Mobile.Resources.Strings;
using PropertyChanged;
using System.ComponentModel;
using System.Globalization;

namespace Mimelin.Client.Mobile.Helpers
{
    [AddINotifyPropertyChangedInterface]
    public class LocalizationManager : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        private static readonly Lazy<LocalizationManager> _instance =
            new(() => new LocalizationManager());

        private LocalizationManager()
        {
            AppResource.Culture = CultureInfo.CurrentUICulture;
        }

        public static LocalizationManager Instance => _instance.Value;

        /// <summary>
        /// A key with no resource yields an empty string instead of null, so bound text shows
        /// blank.
        /// </summary>
        public object this[string resourceKey] =>
            AppResource.ResourceManager.GetObject(resourceKey, AppResource.Culture) ?? string.Empty;

        public void SetCulture(CultureInfo culture)
        {
            // Sets both the current thread and the default for new threads, so later lookups and
            // formatting use the chosen culture.
            CultureInfo.CurrentUICulture = culture;
            CultureInfo.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;

            AppResource.Culture = culture;

            // Genera PropertyChanged para todas las props, incluido el indexer
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
