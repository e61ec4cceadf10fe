/*
 * Code-behind for a XAML page that only loads its markup.
 */
namespace Mimelin.Client.Mobile.Pages.ContractedPlans;

public partial class ContractedPlansPage : ContentPage
{
    public ContractedPlansPage()
    {
        this.InitializeComponent();
    }
}
