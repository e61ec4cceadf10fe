using System;
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices.Sensors;
using Mopups.Pages;

namespace Mimelin.Client.Mobile.ViewModels;

/// <summary>
/// <see cref="BaseViewModel{CommonWebItemViewModel}"/> class that corresponds to COMMONWEBVIEW.CS
/// </summary>
public class CommonWebViewViewModel : BaseViewModel<CommonWebItemViewModel>
{
    private string _title;
    /// <summary>
    /// Property that gets/sets a title
    /// </summary>
    public string Title
    {
        get => _title;
        set
        {
            // Ordinal comparison skips the change notification when the same title is set again.
            if (string.Equals(_title, value, StringComparison.Ordinal))
                return;

            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }

    private string _webViewSource;
    /// <summary>
    /// Property that gets/sets HTML/CSS/JavascriptSource
    /// </summary>
    public string WebViewSource
    {
        get => _webViewSource;
        set
        {
            if (string.Equals(_webViewSource, value, StringComparison.Ordinal))
                return;

            _webViewSource = value;
            // ShowWebViewSource is computed from WebViewSource, so it must be raised here too, or
            // its bound visibility would not update.
            OnPropertyChanged(nameof(ShowWebViewSource));
            OnPropertyChanged(nameof(WebViewSource));
        }
    }
    /// <summary>
    /// Property that tells whether a web view source is set
    /// </summary>
    public bool ShowWebViewSource => WebViewSource != null;

    /// <inheritdoc/>
    public override async void Prepare(object param)
    {
        // A null parameter leaves the current source and title unchanged.
        if (param != null)
        {
            var parameters = param as CommonWebItemViewModel;
            // The URL becomes the web view source and is shown as soon as it is not null.
            WebViewSource = parameters.Url;
            Title = parameters.Title;
        }
    }

}
