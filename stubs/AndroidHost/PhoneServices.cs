// Stand-ins for the phone's own services that the app reaches through Essentials: they do the work
// of a phone without a screen. Storage keeps a value per key; the browser and the dialer record, and
// print, what they were asked to open or dial; the pickers return what the user chose, or nothing.
using System.Collections.Concurrent;

namespace AndroidHost;

public sealed class PhoneStorage : ISecureStorage
{
    readonly ConcurrentDictionary<string, string> values = new();

    public Task<string> GetAsync(string key) => Task.FromResult(values.TryGetValue(key, out var value) ? value : null);

    public Task SetAsync(string key, string value)
    {
        values[key] = value;
        return Task.CompletedTask;
    }

    public bool Remove(string key) => values.TryRemove(key, out _);

    public void RemoveAll() => values.Clear();
}

/// <summary>
/// Reports Internet unless told otherwise.
/// </summary>
public sealed class PhoneNetwork : IConnectivity
{
    public NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;

    public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];

    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
}

public sealed class PhoneBrowser : IBrowser
{
    public List<Uri> Opened { get; } = new();

    public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
    {
        Opened.Add(uri);
        Console.WriteLine("Browser opens " + uri);
        return Task.FromResult(true);
    }
}

public sealed class PhoneDialer : IPhoneDialer
{
    public List<string> Dialed { get; } = new();

    public bool IsSupported => true;

    public void Open(string number)
    {
        Dialed.Add(number);
        Console.WriteLine("Dialer calls " + number);
    }
}

/// <summary>
/// A phone-sized portrait screen.
/// </summary>
sealed class PhoneDisplay : IDeviceDisplay
{
    public bool KeepScreenOn { get; set; }

    public DisplayInfo MainDisplayInfo => new(1080, 2400, 2.625, DisplayOrientation.Portrait, DisplayRotation.Rotation0);

    public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }
}

/// <summary>
/// Gives the file that was chosen for the next pick; with none chosen the pick is cancelled.
/// </summary>
public sealed class PhoneFilePicker : IFilePicker
{
    public string Chosen { get; set; }

    public Task<FileResult> PickAsync(PickOptions options = null) =>
        Task.FromResult(Chosen is null ? null : new FileResult(Chosen));

    public Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null) => throw new NotSupportedException();
}

/// <summary>
/// Gives the photo that was taken for the next capture; with none the capture is cancelled.
/// </summary>
public sealed class PhoneCamera : IMediaPicker
{
    public string Photo { get; set; }

    public bool IsCaptureSupported => true;

    public Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) =>
        Task.FromResult(Photo is null ? null : new FileResult(Photo));

    public Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
    public Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
    public Task<FileResult> PickVideoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
    public Task<List<FileResult>> PickVideosAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
    public Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
}

/// <summary>
/// The platform's sizes for named font sizes, in device-independent units.
/// </summary>
#pragma warning disable CS0612, CS0618 // Named sizes are obsolete in MAUI, but the app's XAML uses them.
sealed class PhoneFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
{
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10,
        NamedSize.Small => 14,
        NamedSize.Medium => 17,
        NamedSize.Large => 22,
        NamedSize.Body => 16,
        NamedSize.Header => 96,
        NamedSize.Title => 24,
        NamedSize.Subtitle => 16,
        NamedSize.Caption => 12,
        _ => 14
    };
}
#pragma warning restore CS0612, CS0618
