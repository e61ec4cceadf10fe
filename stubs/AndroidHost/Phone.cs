// Stand-in for the Android host and device, which this machine does not have. It does what Android
// and MAUI's Android platform do for the app: a UI thread with a dispatcher, the phone's services
// that Essentials calls, and the start through MauiProgram.CreateMauiApp() into an opened window.
// No screen is drawn.
using System.Collections.Concurrent;
using System.Reflection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Mimelin.Client.Mobile;

namespace AndroidHost;

public sealed class Phone : IPlatformApplication
{
    readonly UiThread ui = new();

    public IServiceProvider Services { get; private set; }
    public IApplication Application { get; private set; }
    public Window Window { get; private set; }

    public PhoneStorage Storage { get; } = new();
    public PhoneNetwork Network { get; } = new();
    public PhoneBrowser Browser { get; } = new();
    public PhoneDialer Dialer { get; } = new();
    public PhoneFilePicker FilePicker { get; } = new();
    public PhoneCamera Camera { get; } = new();

    /// <summary>
    /// Boots the phone and starts the app in its window; pageShown hears of each page that comes to
    /// the front.
    /// </summary>
    public static async Task<Phone> Start(Action<Page> pageShown = null)
    {
        var phone = new Phone();
        phone.InstallServices();
        await phone.Run(() => phone.Open(pageShown));
        return phone;
    }

    public Task Run(Action work) => Run(() => { work(); return true; });

    public Task<T> Run<T>(Func<T> work) => ui.Invoke(work);

    public Task Run(Func<Task> work) => ui.Invoke(work).Unwrap();

    public Task<T> Run<T>(Func<Task<T>> work) => ui.Invoke(work).Unwrap();

    void InstallServices()
    {
        DispatcherProvider.SetCurrent(new PhoneDispatcherProvider());
#pragma warning disable CS0612, CS0618 // The platform's named font sizes are still looked up here.
        DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new PhoneFontSizes());
#pragma warning restore CS0612, CS0618
        Install(typeof(SecureStorage), "SetDefault", Storage);
        Install(typeof(Connectivity), "SetCurrent", Network);
        Install(typeof(Microsoft.Maui.ApplicationModel.Browser), "SetDefault", Browser);
        Install(typeof(Microsoft.Maui.ApplicationModel.Communication.PhoneDialer), "SetDefault", Dialer);
        Install(typeof(DeviceDisplay), "SetCurrent", new PhoneDisplay());
        Install(typeof(Microsoft.Maui.Storage.FilePicker), "SetDefault", FilePicker);
        Install(typeof(MediaPicker), "SetDefault", Camera);
        Install(typeof(MainThread), "SetCustomImplementation", new Func<bool>(() => UiThread.Current == ui), new Action<Action>(action => ui.Post(action)));
    }

    /// <summary>
    /// Essentials' setters for the platform's implementations are internal, as each platform's
    /// own build sets them.
    /// </summary>
    static void Install(Type essentials, string setter, params object[] implementation) =>
        essentials.GetMethod(setter, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, implementation);

    void Open(Action<Page> pageShown)
    {
        Services = MauiProgram.CreateMauiApp().Services;
        IPlatformApplication.Current = this;
        Application = Services.GetRequiredService<IApplication>();
        if (pageShown != null)
            ((Application)Application).PageAppearing += (sender, page) =>
            {
                // A tab's page and the navigation frame appear together with the page in front.
                if (page is not NavigationPage && page.Parent is not TabbedPage)
                    pageShown(page);
            };
        var context = new MauiContext(new WindowServices(Services, new AnimationManager(new LooperTicker(ui))));
        Window = (Window)Application.CreateWindow(new ActivationState(context));
        var handler = new PhoneWindowHandler();
        handler.SetMauiContext(context);
        Window.Handler = handler;
        ((IWindow)Window).Created();
        ((IWindow)Window).Activated();
    }

    /// <summary>
    /// The page in front: the top popup, else the top page of the navigation stack.
    /// </summary>
    public Page CurrentPage =>
        (Page)Mopups.Services.MopupService.Instance.PopupStack.LastOrDefault()
        ?? (Window.Page as NavigationPage)?.CurrentPage ?? Window.Page;

    /// <summary>
    /// Waits on the UI thread until the condition holds, for at most the given time.
    /// </summary>
    public async Task<bool> WaitUntil(Func<bool> condition, int milliseconds = 10000)
    {
        for (var waited = 0; waited < milliseconds; waited += 20)
        {
            if (await Run(condition))
                return true;
            await Task.Delay(20);
        }
        return false;
    }

    class PhoneWindowHandler : WindowHandler
    {
        protected override object CreatePlatformElement() => new object();
    }

    /// <summary>
    /// The window's services: the app's, with animations that run on the UI thread.
    /// </summary>
    sealed class WindowServices(IServiceProvider app, IAnimationManager animations) : IServiceProvider
    {
        public object GetService(Type serviceType) => serviceType == typeof(IAnimationManager) ? animations : app.GetService(serviceType);
    }
}

/// <summary>
/// Animation frames as the main looper gives them: each one runs on the UI thread, so the
/// animations and their starts and stops never race.
/// </summary>
sealed class LooperTicker(UiThread ui) : ITicker
{
    Timer timer;

    public bool IsRunning => timer != null;
    public bool SystemEnabled => true;
    public int MaxFps { get; set; } = 60;
    public Action Fire { get; set; }

    public void Start() => timer ??= new Timer(_ => ui.Post(() =>
    {
        if (timer != null)
            Fire?.Invoke();
    }), null, 0, 1000 / MaxFps);

    public void Stop()
    {
        timer?.Dispose();
        timer = null;
    }
}

/// <summary>
/// The main looper: one thread that runs what is posted to it, in order.
/// </summary>
sealed class UiThread : SynchronizationContext
{
    readonly BlockingCollection<Action> queue = new();
    [ThreadStatic] static UiThread current;

    public UiThread()
    {
        new Thread(() =>
        {
            current = this;
            SetSynchronizationContext(this);
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Unhandled on the UI thread: " + e);
                }
            }
        }) { IsBackground = true, Name = "main" }.Start();
    }

    public static new UiThread Current => current;

    public void Post(Action action) => queue.Add(action);

    public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

    public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return true; }).Wait();

    public Task<T> Invoke<T>(Func<T> work)
    {
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(() =>
        {
            try
            {
                done.SetResult(work());
            }
            catch (Exception e)
            {
                done.SetException(e);
            }
        });
        return done.Task;
    }
}

sealed class PhoneDispatcherProvider : IDispatcherProvider
{
    public IDispatcher GetForCurrentThread() => UiThread.Current is { } ui ? new PhoneDispatcher(ui) : null;
}

sealed class PhoneDispatcher(UiThread ui) : IDispatcher
{
    public bool IsDispatchRequired => UiThread.Current != ui;

    public bool Dispatch(Action action)
    {
        ui.Post(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => ui.Post(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
}
