using Android.App;
using Android.Runtime;

namespace Mimelin.Client.Mobile;

/// <summary>
/// <see cref="Microsoft.Maui.MauiApplication"/> class that corresponds to MAINAPPLICATION.CS
/// </summary>
[Application]
public class MainApplication : MauiApplication
{
    /// <summary>
    /// Constructor that passes a JNI handle & create <see cref="MauiProgram" />
    /// </summary>
    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
        : base(handle, ownership)
    {
    }
    /// <summary>
    /// Android creates this application object first, and MAUI calls this override to build the
    /// app, so every registration in MauiProgram runs from here.
    /// </summary>
    protected override MauiApp CreateMauiApp() => 
        MauiProgram.CreateMauiApp();
}
