/*
 * Backs a grid bar whose title and back-arrow visibility are bindable. Each property's change
 * callback writes the new value straight into the named XAML elements, TitleLabel and BackArrow. A
 * tap on the arrow runs whatever command is bound. InitializeComponent has to run before either
 * property changes, because the callbacks write to those elements.
 */
using System.Windows.Input;

namespace Mimelin.Client.Mobile.Controllers;

/// <summary>
/// A bar with a back arrow, which runs BackArrowCommand, and a title.
/// </summary>
public partial class CustomNavigationBarController : Grid
{
    public CustomNavigationBarController()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Only a change runs the callback. Until BarTitle is set to something other than empty, this
    /// property leaves TitleLabel untouched.
    /// </summary>
    public static readonly BindableProperty BarTitleProperty = BindableProperty.Create(nameof(BarTitle), typeof(string), typeof(CustomNavigationBarController), string.Empty,
        propertyChanged: (bindable, value, newValue) => ((CustomNavigationBarController)bindable).TitleLabel.Text = newValue as string);

    public string BarTitle
    {
        get => (string)GetValue(BarTitleProperty);
        set => SetValue(BarTitleProperty, value);
    }

    public static readonly BindableProperty BackArrowCommandProperty = BindableProperty.Create(nameof(BackArrowCommand), typeof(ICommand), typeof(CustomNavigationBarController));

    public ICommand BackArrowCommand
    {
        get => (ICommand)GetValue(BackArrowCommandProperty);
        set => SetValue(BackArrowCommandProperty, value);
    }

    /// <summary>
    /// The default false runs no callback, so BackArrow.IsVisible is written only once this
    /// property changes.
    /// </summary>
    public static readonly BindableProperty BackArrowVisibilityProperty = BindableProperty.Create(nameof(BackArrowVisibility), typeof(bool), typeof(CustomNavigationBarController), false,
        propertyChanged: (bindable, value, newValue) => ((CustomNavigationBarController)bindable).BackArrow.IsVisible = (bool)newValue);

    public bool BackArrowVisibility
    {
        get => (bool)GetValue(BackArrowVisibilityProperty);
        set => SetValue(BackArrowVisibilityProperty, value);
    }

    private void BackArrow_Tapped(object sender, EventArgs e)
    {
        // With no command bound, the tap does nothing. The command always gets a null parameter.
        BackArrowCommand?.Execute(null);
    }
}
