namespace Mimelin.Client.Mobile.Controllers;

/// <summary>
/// A search box whose text is the Keyword of the binding context it inherits.
/// </summary>
public partial class SearchController : Grid
{
    public SearchController()
    {
        InitializeComponent();
    }

    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(SearchController), string.Empty,
        propertyChanged: (bindable, value, newValue) => ((SearchController)bindable).entry.Placeholder = newValue as string);

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }
}
