/*
 * Shared base for the app's view models. Services are resolved lazily from the app-wide provider,
 * and the constructor builds the back, language, browser and phone commands. SelectedLocale is
 * kept in step with LocalizationManager, and subclasses get empty virtual lifecycle hooks to
 * override. The two TryDataProcessing overloads run a data call under a loading HUD and IsBusy,
 * and turn exceptions into DataProcessingResult error values. The generic overload passes
 * DataService to the caller's function, delegates to the class-constrained overload, then reshapes
 * the result.
 */
using Mimelin.Client.Mobile.Api.Dto.Shared;
using Mimelin.Client.Mobile.Configuration;
using Mimelin.Client.Mobile.Core.Data.Models;
using Mimelin.Client.Mobile.Core.Exceptions;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Mimelin.Client.Mobile.Core.Settings;
using Mimelin.Client.Mobile.Helpers;
using Mimelin.Client.Mobile.Pages.Popups;
using Mimelin.Client.Mobile.Resources.Strings;
using Mimelin.Client.Mobile.Services;
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Controls.UserDialogs.Maui;
using Microsoft.Extensions.DependencyInjection;
using Mopups.Services;
using Refit;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace Mimelin.Client.Mobile.ViewModels;
public class BaseViewModel : ObservableObject, IViewModel, IRoutingService
{
    #region Attributes
    private IUserDialogs _userDialogs;
    private Acr.UserDialogs.IUserDialogs _acrUserDialogs;
    private INavigationService _navigationService;
    private IDataService _dataService;
    private IIdentityService _identity;
    private IPopupService _popupService;
    private IRelayCommand goBack;
    private IRelayCommand<string> openForMoreInfo;
    private IRelayCommand<string> callPhone;
    private IRelayCommand<string> goChangeLanguage;
    #endregion

    #region Properties
    public IServiceProvider Provider => ServiceHelper.Services;

    #region Service related properties
    /// <summary>
    /// Like the other service properties, this resolves from Provider on first read and caches the
    /// instance in its backing field. GetService returns null for an unregistered service, and
    /// because of ??= a null result is looked up again on the next read.
    /// </summary>
    public INavigationService Navigation
    {
        get => _navigationService ??= Provider.GetService<INavigationService>();
    }
    public IDataService DataService
    {
        get => _dataService ??= Provider.GetService<IDataService>();
    }

    public IIdentityService Identity
    {
        get => _identity ??= Provider.GetService<IIdentityService>();
    }
    
    public IPopupService PopupService
    {
        get => _popupService ??= Provider.GetService<IPopupService>();
    }

    public IUserDialogs UserDialog
    {
        get => _userDialogs ??= Provider.GetService<IUserDialogs>();
    }

    /// <summary>
    /// Unlike the other dialog property, this comes from the Acr static Instance rather than the
    /// provider. UserDialog is the one this class uses for HUD, snackbar and dialogs.
    /// </summary>
    public Acr.UserDialogs.IUserDialogs AcrUserDialog
    {
        get => _acrUserDialogs ??= Acr.UserDialogs.UserDialogs.Instance;
    }
    #endregion

    #region Navigation
    /// <summary>
    /// Each command setter raises PropertyChanged only when the assigned command differs by Equals,
    /// so reassigning the same instance does not re-notify bindings.
    /// </summary>
    public IRelayCommand GoBack
    {
        get => goBack;
        set
        {
            if (Equals(goBack, value))
            {
                return;
            }
            goBack = value;
            OnPropertyChanged(nameof(GoBack));
        }
    }
    public IRelayCommand<string> OpenForMoreInfo
    {
        get => openForMoreInfo;
        set
        {
            if (Equals(openForMoreInfo, value))
            {
                return;
            }
            openForMoreInfo = value;
            OnPropertyChanged(nameof(OpenForMoreInfo));
        }
    }
    public IRelayCommand<string> CallPhone
    {
        get => callPhone;
        set
        {
            if (Equals(callPhone, value))
            {
                return;
            }

            callPhone = value;
            OnPropertyChanged(nameof(CallPhone));
        }
    }
    public IRelayCommand<string> GoChangeLanguage
    {
        get => goChangeLanguage;
        set
        {
            if (Equals(goChangeLanguage, value))
            {
                return;
            }
            goChangeLanguage = value;
            OnPropertyChanged(nameof(GoChangeLanguage));
        }
    }

    public bool EnableWebBroswerRedirectSetting
    {
        get => _enableWebBroswerRedirectSetting;
        set
        {
            if (_enableWebBroswerRedirectSetting == value)
            {
                return;
            }
            _enableWebBroswerRedirectSetting = value;
            OnPropertyChanged(nameof(EnableWebBroswerRedirectSetting));
        }
    }
    /// <summary>
    /// The field initializer copies the AppSettings flag once per instance. Changing the setting
    /// later does not update view models that already exist.
    /// </summary>
    bool _enableWebBroswerRedirectSetting = AppSettings.EnableWebBrowserRedirectSettingFlag;
    
    /// <summary>
    /// A fixed list whose first entry, en-US, is the fallback whenever a culture name or requested
    /// code has no match.
    /// </summary>
    public ObservableCollection<BaseItemViewModel> Locales { get; } = new ObservableCollection<BaseItemViewModel>
    {
        new() {Name = "English", Code = "en-US"},
        new() {Name = "Ελληνικά", Code = "el-GR"}
    };
    #endregion Navigation

    public BaseViewModel()
    {
        GoBack = new RelayCommand(() => Navigation.GoBack());
        // Sets the backing field rather than SelectedLocale, so construction neither raises
        // PropertyChanged nor calls SetCulture. For example, a current culture of fr-FR has no
        // match and falls back to en-US.
        selectedLocale = Locales.FirstOrDefault(x => x.Code == CultureInfo.CurrentCulture.Name) ?? Locales.First();
        GoChangeLanguage = new RelayCommand<string>(HandleGoChangeLanguage);
        OpenForMoreInfo = new RelayCommand<string>(HandleOpenBrowserWarning);
        CallPhone = new RelayCommand<string>(phoneNumber => CommonHelper.PhoneDial(phoneNumber));
        
    }
    /// <summary>
    /// Compares against the current code first, so choosing the active language does nothing. An
    /// unknown code selects the first locale. The SelectedLocale setter applies the culture before
    /// LocaleManager is told of the change.
    /// </summary>
    public void HandleGoChangeLanguage(string languageCode)
    {
        //Handle change of language only if it is a different one from the current one
        if (selectedLocale.Code != languageCode)
        {
            SelectedLocale = Locales.FirstOrDefault(x => x.Code == languageCode) ?? Locales.First();
            LocaleManager.OnLocaleChanged(true);
        }
    }

     public event EventHandler<EventArgs>? test;
    
    /// <summary>
    /// The url is inserted into the confirmation message, and the browser opens only when the user
    /// confirms.
    /// </summary>
    public async void HandleOpenBrowserWarning(string url)
    {
        var confirmation = await UserDialog.ConfirmAsync(string.Format(AppResource.common_open_browser_url_confirmation_message, url), AppResource.common_open_browser_url_confirmation_Title, AppResource.common_open_browser_url_confirmation_action, AppResource.common_open_browser_url_confirmation_cancel);
        if (confirmation)
        {
            BrowserHelper.OpenBrowserAsync(url);
        }
    }
    /// <summary>
    /// The loading HUD shows only while the popup is being pushed. After that the method waits on
    /// PopupDismissedTask, so the caller gets SelectedItem only once the user closes the popup.
    /// </summary>
    public async Task<CommonSelectableItemViewModel> HandleAutoCompleteNavigationResult(IEnumerable<CommonSelectableItemViewModel> list, long selectedId, string title)
    {
        UserDialog.Loading(title);
        var viewModel=new AutoCompleteSelectableViewModel<AutoCompleteParamPassing>(new AutoCompleteParamPassing(list,selectedId, title));
        var popup = new CommonSelectableItemPopup(viewModel);
        await MopupService.Instance.PushAsync(popup);
        UserDialog.HideHud();
        return (await popup.PopupDismissedTask).SelectedItem;
    }

    #endregion
    public LocalizationManager Localize =>  LocalizationManager.Instance;
    private BaseItemViewModel selectedLocale;
    /// <summary>
    /// On a changed reference this raises PropertyChanged first, then builds a CultureInfo from
    /// Code and hands it to LocalizationManager. The codes come from Locales, so they are valid
    /// culture names.
    /// </summary>
    public BaseItemViewModel SelectedLocale
    {
        get => selectedLocale;
        set
        {
            if (selectedLocale != value)
            {
                selectedLocale = value;
                // Notify any listeners about the property change
                OnPropertyChanged(nameof(SelectedLocale));

                CultureInfo culture = new CultureInfo(selectedLocale.Code);
                LocalizationManager.Instance.SetCulture(culture);
            }
        }
    }

   

    #region Viewmodel's lifecycle
    /// <summary>
    /// Called when view is created. 
    /// </summary>
    public virtual void ViewCreated()
    {
    }
    /// <summary>
    /// Called before view appears
    /// </summary>
    public virtual void ViewAppearing()
    {
    }

    /// <summary>
    /// Called when view appeared
    /// </summary>
    public virtual void ViewAppeared()
    {
    }
    
    /// <summary>
    /// Called asynchronously when view appeared
    /// </summary>
    public virtual async Task ViewAppearedAsync()
    {

    }

    /// <summary>
    /// Empty virtual hook; overrides receive whatever object the caller supplies.
    /// </summary>
    public virtual void Prepare(object param)
    {
    }

    public virtual void Start()
    {

    }

    /// <summary>
    /// Called before view is disappeard
    /// </summary>
    public virtual void ViewDisappearing()
    {
    }
    /// <summary>
    /// Called in view's modal ViewDisappeared
    /// </summary>
    public virtual void ViewDisappeared()
    {
    }
    /// <summary>
    /// Called in view's modal OnBackButton
    /// </summary>
    /// <param name="viewFinishing"></param>
    public virtual void ViewDestroy(bool viewFinishing = true)
    {
    }

    #endregion

    #region Methods
    /// <summary>
    /// TryDataProcessing replaces _loader on each call that shows loading, so Loader can return a
    /// different instance after such a call.
    /// </summary>
    private Loader _loader;
    public Loader Loader => _loader ??= new Loader();

    /// <summary>
    /// Clears the identity; TryDataProcessing calls this on an HTTP 401 response.
    /// </summary>
    public async Task Logout()
    {
        Identity.Clear();
    }
    #endregion

    #region Busy
    private bool isBusy;
    /// <summary>
    /// TryDataProcessing sets this to true and back to false as a plain flag rather than a counter.
    /// With overlapping calls, the first call to finish clears it.
    /// </summary>
    public bool IsBusy
    {
        get => isBusy;
        set
        {
            if (isBusy == value)
            {
                return;
            }
            isBusy = value;
            OnPropertyChanged(nameof(IsBusy));
        }
    }
    #endregion Busy

    #region DataProcessing
    /// <summary>
    /// Wraps func in a closure that receives DataService and runs it through the class-constrained
    /// overload with T set to the non-generic DataProcessingResult. The function's own result
    /// therefore comes back inside result.Result.
    /// </summary>
    protected async Task<DataProcessingResult<T>> TryDataProcessing<T>(Func<IDataService, Task<DataProcessingResult<T>>> func, bool presentBusyState = true, Func<Exception, Task<bool>>? onErrorCustomHandler = null,bool showLoading=true,bool addFakeDelay=false)
    {
        //We just forward the result but we cast it to the expected type
        var result= await TryDataProcessing<DataProcessingResult>(async () => await func.Invoke(DataService), presentBusyState, onErrorCustomHandler,showLoading,addFakeDelay);


        // On success the caller's DataProcessingResult<T> is returned unchanged. When the inner
        // overload built an error result instead, this check fails and the error fields are copied
        // below.
        if (result.Result is DataProcessingResult<T> dataProcessingResult)
        {
            return dataProcessingResult;
        }
        else
        {
            //For the case we need just error/success result without the actual T from the response
            if (typeof(T) == typeof(DataProcessingResult) && result.Result == null)
            {
                
                return new DataProcessingResult<T>();
            }


            // Copies the error details so callers see the same ErrorMessage, ErrorType and
            // ResponseErrorType as the inner call produced.
            return new DataProcessingResult<T>()
            {
                ErrorMessage = result?.ErrorMessage,
                ErrorType = result?.ErrorType ?? DataProcessingErrorTypes.None,
                Succeeded = result?.Succeeded ?? false,
                ResponseErrorType = result?.ResponseErrorType
            };
        }
    }

    /// <summary>
    /// Order of steps: show the HUD, set IsBusy, run func and map any exception to an error result.
    /// The finally block then waits and clears IsBusy, and hides the HUD. The catch clauses are
    /// tried top to bottom, so a 401 is handled before the HasContent clause could treat its body
    /// as a validation error.
    /// </summary>
    protected async Task<DataProcessingResult<T>> TryDataProcessing<T>(Func<Task<T>> func, bool presentBusyState = true, Func<Exception, Task<bool>>? onErrorCustomHandler = null,bool showLoading=true,bool addFakeDelay=false) where T:class
    {

        if (showLoading)
        {
            _loader = new Loader();
            UserDialog.ShowLoading();
        }


        // The finally block runs on every return, including returns from catch clauses, so IsBusy
        // and the HUD are always reset.
        try
        {

            if (presentBusyState)
            {
                IsBusy = true;
            }

            T response;

            try
            {
                response = await func.Invoke();
                return new DataProcessingResult<T>(response);
            }
            catch (ApiException apiEx) when (apiEx.StatusCode == HttpStatusCode.Unauthorized)
            {
                // A 401 logs out and returns FrobiddenToPerformAction without a snackbar or the
                // custom handler.
                await Logout();
                return new DataProcessingResult<T>(DataProcessingErrorTypes.FrobiddenToPerformAction);
            }
            catch (NetworkConnectionException cex)
            {
                // Shows nothing to the user; the caller sees only the NoInternetConnection type.
                return new DataProcessingResult<T>(DataProcessingErrorTypes.NoInternetConnection);//onErrorCustomHandler is intentionally exluded here there is not reason
            }

            //Catch validation server errors
            catch (ApiException apiEx) when (apiEx.HasContent)
            {
                try
                {
                    // If the body is malformed JSON, deserializes to null, or the custom handler
                    // throws, the inner catch below runs. That shows the generic snackbar and
                    // returns Unknown.
                    var contentResp = JsonSerializer.Deserialize<CommonResponseModel>(apiEx.Content);


                    var errorMessage = contentResp.ErrorMessage;

                    // A custom handler that reports the error handled replaces the snackbar.
                    if (onErrorCustomHandler == null || !await onErrorCustomHandler.Invoke(apiEx))
                        UserDialog.ShowSnackbar(contentResp.ErrorMessage);

                    // The server message and ResponseErrorType are returned even when the custom
                    // handler replaced the snackbar.
                    return new DataProcessingResult<T>(errorMessage, contentResp.ResponseErrorType);
                }
                catch (Exception ex)
                {
                    UserDialog.ShowSnackbar("Error connecting to api");
                    return new DataProcessingResult<T>(DataProcessingErrorTypes.Unknown);
                }
            }
            //Catch connection issues
            catch (ApiException ex)
            {
                // Covers an ApiException that is not a 401 and has no content; it returns Unknown
                // silently.
                return new DataProcessingResult<T>(DataProcessingErrorTypes.Unknown);//onErrorCustomHandler is intentionally exluded here there is not reason
            }
            catch (Exception ex)
            {
                // The custom handler runs only for its side effects here: its bool result is
                // ignored, no snackbar appears, and the result is always UnknownException.
                if (onErrorCustomHandler != null)
                    await onErrorCustomHandler.Invoke(ex);
                return new DataProcessingResult<T>(DataProcessingErrorTypes.UnknownException);
            }

        }
        finally
        {
            if (presentBusyState)
            {
                // The delay applies only together with presentBusyState. It keeps IsBusy true for
                // an extra 1000 ms, and because the HUD is hidden afterwards, the HUD stays up for
                // that second too.
                if (addFakeDelay)
                {
                    await Task.Delay(1000);
                }
                IsBusy = false;
            }
            if (showLoading)
            {
                UserDialog.HideHud();
            }
        }
    }

    /// <summary>
    /// Shows only the message in an alert; ex is not read.
    /// </summary>
    private void NotifyError(string message, Exception ex = null)
    {
        UserDialog.Alert(message);
    }

    #endregion
}

/// <summary>
/// Adds no members; TParameter only links the class to IViewModel&lt;TParameter&gt;.
/// </summary>
public abstract class BaseViewModel<TParameter> : BaseViewModel, IViewModel<TParameter>
{
}
