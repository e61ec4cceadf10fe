/*
 * A static event, raised through OnLocaleChanged, tells subscribers whether the locale changed.
 */
namespace Mimelin.Client.Mobile.Helpers;

public static class LocaleManager
{
    /// <summary>
    /// Subscribers stay referenced until they unsubscribe, since the event is static.
    /// </summary>
    public static event EventHandler<LocaleChangedEventArgs> LocaleChanged;

    public static void OnLocaleChanged(bool hasChanged)
        => LocaleChanged?.Invoke(null, new LocaleChangedEventArgs(hasChanged));
}

public class LocaleChangedEventArgs : EventArgs
{
    public LocaleChangedEventArgs(bool hasChanged)
        => HasChanged = hasChanged;

    public bool HasChanged { get; }
}
