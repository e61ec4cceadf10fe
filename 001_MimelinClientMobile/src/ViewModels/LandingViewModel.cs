/*
 * Builds the landing screen's list of help-line tiles and keeps it in step with the current
 * language. Each HelpLineItemViewModel is given a RelayCommand, an icon name, a text from
 * AppResource and the flag true. Each command either passes an AppResource address to
 * HandleOpenBrowserWarning or calls Navigation.Navigate with a view model type. The constructor
 * fills the list once and subscribes to LocaleManager.LocaleChanged, and on each change the list
 * is emptied and refilled with the new language's texts.
 */
using Mimelin.Client.Mobile.Helpers;
using Mimelin.Client.Mobile.Resources.Strings;
using Mimelin.Client.Mobile.ViewModels;
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices.Sensors;
using System.Collections.ObjectModel;

namespace Mimelin.Client.Mobile.ViewModels;

/// <summary>
/// <see cref="BaseViewModel"/> class that corresponds to LANDING VIEWMODEL
/// </summary>
public class LandingViewModel : BaseViewModel
{
    private IRelayCommand _test;
    /// <summary>
    /// Test command
    /// </summary>
    public IRelayCommand test
    {
        get => _test;
        set
        {
            // Equals falls back to reference equality for command objects, so only a different
            // instance raises the change notification.
            if (Equals(_test, value))
                return;

            _test = value;
            OnPropertyChanged(nameof(test));
        }
    }

    private ObservableCollection<HelpLineItemViewModel> _helpLineCollection = new();
    /// <summary>
    /// Property that returns a list of <see cref="HelpLineItemViewModel"/>
    /// </summary>
    public ObservableCollection<HelpLineItemViewModel> HelpLineCollection
    {
        get => _helpLineCollection;
        set
        {
            // ObservableCollection does not override Equals, so this only skips re-assigning the
            // same instance. A new collection with identical items still raises the notification.
            if (Equals(_helpLineCollection, value))
                return;

            _helpLineCollection = value;
            OnPropertyChanged(nameof(HelpLineCollection));
        }
    }

    /// <summary>
    /// Constructor that initialize <see cref="HelpLineItemViewModel"/>
    /// </summary>
    public LandingViewModel()
    {
        LoadHelpLineItems();
        // Subscribing after the first load means the list is filled exactly once at construction.
        // Later refills happen only through OnLocaleChanged.
        LocaleManager.LocaleChanged += OnLocaleChanged;
    }

    private void OnLocaleChanged(object sender, LocaleChangedEventArgs e)
    {
        // The same collection instance is cleared and refilled, not replaced. Bindings are updated
        // through the collection's own change events, and no HelpLineCollection property change is
        // raised.
        HelpLineCollection.Clear();
        LoadHelpLineItems();
    }

    /// <summary>
    /// Method that populates <see cref="HelpLineItemViewModel"/>
    /// </summary>
    public void LoadHelpLineItems()
    {
        // Tiles appear in the order they are added here, so moving a block moves its tile on
        // screen. Calling this method without clearing first appends a second set of eight.
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() => 
        {
            HandleOpenBrowserWarning(AppResource.uri_customer_portal);
        }), "ic_profile", AppResource.url_customer_portal, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            HandleOpenBrowserWarning(AppResource.uri_online_forms);
        }), "ic_forms", AppResource.url_online_forms, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            // Navigate resolves the page through the name-to-page map set up at startup, for
            // example RoadAssistanceViewModel to RoadAssistancePage. A view model type missing
            // from that map has no page to open.
            Navigation.Navigate<RoadAssistanceViewModel>();
        }), "ic_truck", AppResource.url_car_accident, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            Navigation.Navigate<PropertyAssistanceViewModel>();
        }), "ic_buildings", AppResource.url_shop_assistance, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            HandleOpenBrowserWarning(AppResource.uri_insurance);
        }), "ic_store", AppResource.url_insurance_products, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            Navigation.Navigate<ContractedPlansViewModel>();
        }), "ic_single_building", AppResource.url_contracted_centers, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            Navigation.Navigate<AboutUsViewModel>();
        }), "ic_about_us", AppResource.url_our_company, true));
        HelpLineCollection.Add(new HelpLineItemViewModel(new RelayCommand(() =>
        {
            Navigation.Navigate<OnlineDocumentsViewModel>();
        }), "ic_online_documents", AppResource.url_online_documents, true));
    }

    /// <summary>
    /// Method for handling <see cref="CommonWebViewViewModel"/>
    /// </summary>
    public void HandleCommonWebViewNavigation(string url, string title)
    {
        // The title and url travel in a CommonWebItemViewModel. CommonWebViewViewModel.Prepare
        // reads them back into Title and WebViewSource, and a null url leaves ShowWebViewSource
        // false.
        Navigation.Navigate<CommonWebViewViewModel, CommonWebItemViewModel>
            (
                new CommonWebItemViewModel()
                {
                    Title = title,
                    Url = url
                });
    }
}
