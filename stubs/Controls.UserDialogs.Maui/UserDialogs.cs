// Stand-in for the Controls.UserDialogs.Maui and Acr.UserDialogs packages, which NuGet does not serve
// here. The dialogs are the phone's own UI, which no screen shows here: the stand-in records what is
// shown (loading state and title, snackbar and alert texts) and keeps a confirmation pending until
// the user, or a test's own call, answers it. It never answers by itself.
using Controls.UserDialogs.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;

namespace Controls.UserDialogs.Maui
{
    public interface IUserDialogs
    {
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null);
        IDisposable Loading(string title = null);
        void ShowLoading(string title = null);
        void HideHud();
        void ShowSnackbar(string message);
        void Alert(string message);
    }

    public class AlertConfig
    {
        public static Color DefaultBackgroundColor { get; set; }
    }

    public class ToastConfig
    {
        public static double DefaultCornerRadius { get; set; }
    }

    /// <summary>
    /// A confirmation on screen, waiting for its answer.
    /// </summary>
    public class Confirmation
    {
        readonly TaskCompletionSource<bool> answer = new();

        public Confirmation(string title, string message, string okText, string cancelText)
        {
            (Title, Message, OkText, CancelText) = (title, message, okText, cancelText);
        }

        public string Title { get; }
        public string Message { get; }
        public string OkText { get; }
        public string CancelText { get; }
        internal Task<bool> Answered => answer.Task;

        public void Answer(bool ok) => answer.TrySetResult(ok);
    }

    public class UserDialogs : IUserDialogs, Acr.UserDialogs.IUserDialogs
    {
        public bool IsLoading { get; private set; }
        public string LoadingTitle { get; private set; }
        public List<string> Snackbars { get; } = new();
        public List<string> Alerts { get; } = new();
        public Confirmation PendingConfirmation { get; private set; }

        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            var confirmation = PendingConfirmation = new Confirmation(title, message, okText, cancelText);
            try
            {
                return await confirmation.Answered;
            }
            finally
            {
                if (PendingConfirmation == confirmation)
                    PendingConfirmation = null;
            }
        }

        public IDisposable Loading(string title = null)
        {
            ShowLoading(title);
            return new Hud(this);
        }

        public void ShowLoading(string title = null)
        {
            IsLoading = true;
            LoadingTitle = title;
        }

        public void HideHud()
        {
            IsLoading = false;
            LoadingTitle = null;
        }

        public void ShowSnackbar(string message) => Snackbars.Add(message);

        public void Alert(string message) => Alerts.Add(message);

        sealed class Hud(UserDialogs dialogs) : IDisposable
        {
            public void Dispose() => dialogs.HideHud();
        }
    }

    public static class MauiAppBuilderExtensions
    {
        /// <summary>
        /// Puts the dialogs into the container and lets the caller set their defaults.
        /// </summary>
        public static MauiAppBuilder UseUserDialogs(this MauiAppBuilder builder, Action configure = null)
        {
            builder.Services.AddSingleton<IUserDialogs, UserDialogs>();
            configure?.Invoke();
            return builder;
        }
    }
}

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new Controls.UserDialogs.Maui.UserDialogs();
    }
}
