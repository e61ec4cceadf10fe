/*
 * Code-behind for a MAUI page whose constructor loads its XAML-declared layout.
 */
namespace Mimelin.Client.Mobile.Pages.RoadAssistance;

using Microsoft.Maui.Controls;

public partial class PropertyAssistancePage : ContentPage
{
    public PropertyAssistancePage()
	{
		InitializeComponent();
	}
}
