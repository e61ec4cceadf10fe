using Microsoft.Maui.Controls;

namespace Mimelin.Client.Mobile;

/// <summary>
/// <see cref="Microsoft.Maui.Controls.Shell"/> class that corresponds to APPSHELL.CS
/// </summary>
public partial class AppShell : Shell
{
    /// <summary>
    /// Constructor that initialize shell
    /// </summary>
    public AppShell()
    {
        // Loads the XAML shell, whose only route is the splash page, with the flyout and nav bar
        // hidden.
        InitializeComponent();
    }

}
