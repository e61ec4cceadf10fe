/*
 * Grid-based field with a title label, a text label and a right icon, backed by bindable
 * properties. Tapping it while enabled animates the title up and to a smaller font, waits briefly,
 * then runs the bound command. Setting non-blank text fills the label, makes it black and snaps
 * the title into the same raised spot without animation. Each property wrapper skips values equal
 * to the current one before storing and raising a change.
 */
using System.Windows.Input;

namespace Mimelin.Client.Mobile.Controllers;

public partial class ClickableLabel : Grid
{
	public ClickableLabel()
	{
		InitializeComponent();
	}

    /// <summary>
    /// The 200 ms pause after the 100 ms animation lets the raised title show before the command
    /// runs. A null Command is skipped.
    /// </summary>
    private async void Handle_Tapped(object sender, EventArgs e)
    {
        if (IsEnabled)
        {
            await TransitionToTitle(true);

            await Task.Delay(200);

            Command?.Execute(CommandParameter);
        }
    }

    /// <summary>
    /// The raised state is a vertical offset of _topMargin (-35) and a font size of _titleFontSize
    /// (14). When animated, the 100 ms translation and font change run in parallel, and the task
    /// ends when both finish. Otherwise the values are assigned at once.
    /// </summary>
    private async Task TransitionToTitle(bool animated)
    {
        if (animated)
        {
            var titleTransitionTask = LabelTitle.TranslateTo(0, _topMargin, 100);
            var sizeTransition = SizeTo(_titleFontSize);
            await Task.WhenAll(titleTransitionTask, sizeTransition);
        }
        else
        {
            LabelTitle.TranslationX = 0;
            LabelTitle.TranslationY = _topMargin;
            LabelTitle.FontSize = _titleFontSize;
        }
    }

    /// <summary>
    /// Wraps the callback-based Animate in a Task through a TaskCompletionSource. FontSize moves
    /// linearly from its current value to fontSize over 100 ms, updated every 5 ms.
    /// </summary>
    private Task SizeTo(int fontSize)
    {
        var taskCompletionSource = new TaskCompletionSource<bool>();

        Action<double> callback = input => LabelTitle.FontSize = input;
        double startingFontSize = LabelTitle.FontSize;
        double endingFontSize = fontSize;

        uint rate = 5;
        uint length = 100;
        Easing easing = Easing.Linear;

        // The finished callback completes the task with Animate's cancelled flag.
        LabelTitle.Animate("invis", callback, startingFontSize, endingFontSize, rate, length, easing, (v, c) => taskCompletionSource.SetResult(c));

        return taskCompletionSource.Task;
    }

    /// <summary>
    /// Whitespace, empty or null text changes nothing visible, so the label keeps its previous text
    /// and the title stays where it was.
    /// </summary>
    public static readonly BindableProperty TextProperty = BindableProperty.Create(
    propertyName: nameof(Text),
    returnType: typeof(string),
    declaringType: typeof(ClickableLabel),
    defaultValue: "",
    defaultBindingMode: BindingMode.TwoWay,
    propertyChanged: static async (bindable, value, newValue) =>
    {
        if (!string.IsNullOrWhiteSpace(newValue as string))
        {
            ((ClickableLabel)bindable).label.Text = newValue as string;

            ((ClickableLabel)bindable).label.TextColor = Color.FromHex("#000000");

            // The title's translation and font are set on the main thread, because this handler
            // can be reached from a binding update.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await ((ClickableLabel)bindable).TransitionToTitle(false);
            });
        }
    });

    /// <summary>
    /// The placeholder is shown through LabelTitle, the same label that moves up once text is set.
    /// </summary>
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
    propertyName: nameof(Placeholder),
    returnType: typeof(string),
    declaringType: typeof(ClickableLabel),
    defaultValue: null,
    defaultBindingMode: BindingMode.OneWay,
    propertyChanged: static (bindable, value, newValue) =>
    {
        ((ClickableLabel)bindable).LabelTitle.Text = newValue as string;
    });

    /// <summary>
    /// The icon string is assigned as the text of the Icon element.
    /// </summary>
    public static readonly BindableProperty RightIconProperty = BindableProperty.Create(
    propertyName: nameof(RightIcon),
    returnType: typeof(string),
    declaringType: typeof(ClickableLabel),
    defaultValue: null,
    defaultBindingMode: BindingMode.OneWay,
    propertyChanged: static (bindable, value, newValue) =>
    {
        ((ClickableLabel)bindable).Icon.Text = newValue as string;
    });

    /// <summary>
    /// Run by either tap handler with CommandParameter as its argument.
    /// </summary>
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
    propertyName: nameof(Command),
    returnType: typeof(ICommand),
    declaringType: typeof(ClickableLabel),
    defaultValue: default(ICommand),
    defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
    propertyName: nameof(CommandParameter),
    returnType: typeof(object),
    declaringType: typeof(ClickableLabel),
    defaultValue: default(object),
    defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// Only the title size and offset are used by the code here.
    /// </summary>
    int _placeholderFontSize = 16;
    int _titleFontSize = 14;
    int _topMargin = -35;

    public string Text 
    {
        get => (string)GetValue(TextProperty);
        set
        {
            // Ordinal comparison means a change in case counts as a new value.
            if (string.Equals(Text, value, StringComparison.Ordinal))
                return;

            SetValue(TextProperty, value);
            // Notify that the property has changed
            OnPropertyChanged();
        }
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set
        {
            if (string.Equals(Placeholder, value, StringComparison.Ordinal))
                return;

            SetValue(PlaceholderProperty, value);
            // Notify that the property has changed
            OnPropertyChanged();
        }
    }

    public string RightIcon {
        get => (string)GetValue(RightIconProperty);
        set
        {
            if (string.Equals(RightIcon, value, StringComparison.Ordinal))
                return;

            SetValue(RightIconProperty, value);
            // Notify that the property has changed
            OnPropertyChanged();
        }
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set
        {
            // Uses object.Equals, which falls back to reference equality unless the command type
            // overrides it.
            if (Equals(Command, value))
                return;

            SetValue(CommandProperty, value);
            // Notify that the property has changed
            OnPropertyChanged();
        }
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set
        {
            if (Equals(CommandParameter, value))
                return;

            SetValue(CommandParameterProperty, value);
            // Notify that the property has changed
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Unlike Handle_Tapped, this handler neither checks IsEnabled nor animates, and runs the
    /// command at once.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        Command?.Execute(CommandParameter);
    }
}
