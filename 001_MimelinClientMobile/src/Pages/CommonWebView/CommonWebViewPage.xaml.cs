namespace Mimelin.Client.Mobile.Pages.CommonWebView;

public partial class CommonWebViewPage : ContentPage
{
    /// <summary>
    /// The view model comes from the XAML BindingContext and gets its address from Prepare.
    /// </summary>
    public CommonWebViewPage()
    {
        InitializeComponent();
    }
}
