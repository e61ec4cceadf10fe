/*
 * Popup whose code does nothing beyond loading its XAML layout.
 */
using CommunityToolkit.Maui.Views;

namespace Mimelin.Client.Mobile.Pages.Popups;

public partial class Loader : Popup
{
	public Loader()
	{
		InitializeComponent();
	}
}
