/*
 * Code-behind page whose whole interface is built from its paired XAML markup.
 */
using Mimelin.Client.Mobile.ViewModels;

namespace Mimelin.Client.Mobile.Pages.RoadAssistance;

public partial class RoadAssistancePage : ContentPage
{
	public RoadAssistancePage()
	{
		InitializeComponent();
	}
}
