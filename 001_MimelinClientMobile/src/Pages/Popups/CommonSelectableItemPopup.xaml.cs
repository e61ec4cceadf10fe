/*
 * Shows a popup bound to an autocomplete selection view model that closes as soon as an item is
 * picked in its collection or list view. The derived popup makes dismissal awaitable: each
 * appearance creates a completion source, and disappearing completes it with the view model's
 * SelectItem, so callers await PopupDismissedTask after showing it.
 */
using System.Threading.Tasks;
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using Mopups.Services;


namespace Mimelin.Client.Mobile.Pages.Popups;
public partial class CommonSelectableItemPopupBase : Mopups.Pages.PopupPage
{
    public AutoCompleteSelectableViewModel<AutoCompleteParamPassing> _vm;


    public CommonSelectableItemPopupBase(AutoCompleteSelectableViewModel<AutoCompleteParamPassing> vm)
	{
		InitializeComponent();
        BindingContext = _vm = vm;
    }
    object _returnValue;

    public virtual object ReturnValue
    {
        get => _returnValue;
        set
        {
            if (Equals(_returnValue, value))
                return;

            _returnValue = value;
            OnPropertyChanged();
        }
    }

    private void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A selection only closes the popup; the chosen item is read from the view model on
        // disappearing.
        MopupService.Instance.PopAsync(true);
    }

    private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        MopupService.Instance.PopAsync(true);
    }
}

public class CommonSelectableItemPopup : CommonSelectableItemPopupBase
{
    TaskCompletionSource<AutoCompleteResultPassing> _taskCompletionSource;

    public CommonSelectableItemPopup(AutoCompleteSelectableViewModel<AutoCompleteParamPassing> vm) : base(vm)
    {
    }

    /// <summary>
    /// Valid only after OnAppearing, which creates the completion source.
    /// </summary>
    public Task<AutoCompleteResultPassing> PopupDismissedTask => _taskCompletionSource.Task;

    public new AutoCompleteResultPassing ReturnValue
    {
        get => (AutoCompleteResultPassing)base.ReturnValue;
        set
        {
            if (Equals(ReturnValue, value))
                return;

            base.ReturnValue = value;
            OnPropertyChanged();
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // A fresh source per appearance lets the popup be shown again, since a completed source
        // takes no second result.
        _taskCompletionSource = new TaskCompletionSource<AutoCompleteResultPassing>();
    }

    protected override async void OnDisappearing()
    {
        base.OnDisappearing();

        _taskCompletionSource.SetResult(new AutoCompleteResultPassing {SelectedItem=_vm.SelectItem });
    }
}
