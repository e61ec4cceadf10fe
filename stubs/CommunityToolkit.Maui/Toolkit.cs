// Stand-in for the CommunityToolkit.Maui package, which NuGet does not serve here: the builder call,
// the two converters of App.xaml, the Popup with its Page extensions and the Color extensions that
// the generated TextColorTo calls. A popup has no screen to be
// drawn on: showing it parents it to the page, and closing it unparents it and hands its result on.
using System.Globalization;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Converters
{
    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is not null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// True when the bound enum value is the parameter, given as a value or by its name.
    /// </summary>
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not Enum enumValue)
                throw new ArgumentException("The value must be an enum.", nameof(value));
            if (parameter is string name)
                return Enum.TryParse(enumValue.GetType(), name, out var parsed) && enumValue.Equals(parsed);
            return enumValue.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

namespace CommunityToolkit.Maui.Core.Extensions
{
    /// <summary>
    /// A copy of the colour with one channel replaced, as an animation step gives it.
    /// </summary>
    public static class ColorExtensions
    {
        public static Color WithRed(this Color color, double red) => new((float)red, color.Green, color.Blue, color.Alpha);

        public static Color WithGreen(this Color color, double green) => new(color.Red, (float)green, color.Blue, color.Alpha);

        public static Color WithBlue(this Color color, double blue) => new(color.Red, color.Green, (float)blue, color.Alpha);
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        TaskCompletionSource<object> result = new();

        public bool CanBeDismissedByTappingOutsideOfPopup { get; set; }

        internal Task<object> Open(Page page)
        {
            result = new TaskCompletionSource<object>();
            Parent = page;
            return result.Task;
        }

        public void Close(object result = null)
        {
            Parent = null;
            this.result.TrySetResult(result);
        }

        public Task CloseAsync(object result = null, CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            Close(result);
            return Task.CompletedTask;
        }
    }

    public static class PopupExtensions
    {
        public static void ShowPopup(this Page page, Popup popup) => popup.Open(page);

        /// <summary>
        /// Completes with the result that the popup closes with.
        /// </summary>
        public static Task<object> ShowPopupAsync(this Page page, Popup popup) => popup.Open(page);
    }
}
