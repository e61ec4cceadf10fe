using Mimelin.Client.Mobile.ViewModels;

namespace Mimelin.Client.Mobile.Pages.Core;

public partial class TabbedHomePage : TabbedPage
{
    /// <summary>
    /// The home tabs, with one toolbar item per language that switches the app to it.
    /// </summary>
    public TabbedHomePage()
    {
        InitializeComponent();

        var viewModel = (TabbedHomeViewModel)BindingContext;
        foreach (var locale in viewModel.Locales)
        {
            ToolbarItems.Add(new ToolbarItem
            {
                Text = locale.Name,
                Command = viewModel.GoChangeLanguage,
                CommandParameter = locale.Code
            });
        }
    }
}
