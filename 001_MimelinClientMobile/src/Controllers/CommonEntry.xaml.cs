/*
 * A floating-label text field: a label (LabelTitle) sits over the empty inner `entry` as a
 * placeholder, and moves up and shrinks into a title when the field gains focus or holds text.
 * Each bindable property passes its new value to the inner entry, the label or FrameContainer
 * through its property-changed callback. Text flows both ways: EntryPropertyChanged copies typed
 * text into Text, and setting Text writes to the entry and places the label at once without
 * animation. Focus changes animate the label only while Text is empty, and focus, unfocus,
 * text-change and completion events are re-raised to subscribers.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Mimelin.Client.Mobile.Controllers;

[XamlCompilation(XamlCompilationOptions.Compile)]
[SuppressMessage("ReSharper", "UnusedMember.Local")]
public partial class CommonEntry
{
    /// <summary>
    /// Label font size while it rests inside the field as a placeholder.
    /// </summary>
    private int _placeholderFontSize = 16;
    /// <summary>
    /// Smaller label font size once it has moved up to the title position.
    /// </summary>
    private int _titleFontSize = 14;
    /// <summary>
    /// TranslationY of the label in the title position, 35 units above its resting place at 0.
    /// </summary>
    private int _topMargin = -35;

    public CommonEntry()
    {
        InitializeComponent();
        // Keeps Text in step with what the user types. The loop this creates ends because Text's
        // setter returns early when the incoming value is ordinally equal.
        entry.PropertyChanged += EntryPropertyChanged;
    }

    public event EventHandler<FocusEventArgs> EntryFocused;

    public event EventHandler<FocusEventArgs> EntryUnfocused;

    public event EventHandler<TextChangedEventArgs> TextChanged;

    /// <summary>
    /// The label moves up with animation only when Text is empty; when text is present, the Text
    /// callback has already put it there. The event is re-raised with the original sender.
    /// </summary>
    private async void Entry_Focused(object sender, FocusEventArgs e)
    {
        if (string.IsNullOrEmpty(Text)) await TransitionToTitle(true);
        EntryFocused?.Invoke(sender, e);
    }

    private void Handle_Tapped(object sender, EventArgs e)
    {
        // Checks the control's own IsEnabled, not IsEnabledEntry, which disables only the inner
        // entry.
        if (IsEnabled) entry.Focus();
    }

    /// <summary>
    /// Returns the label to the placeholder position only when nothing was entered; otherwise it
    /// stays as a title.
    /// </summary>
    private async void entry_Unfocused(object sender, FocusEventArgs e)
    {
        if (string.IsNullOrEmpty(Text)) await TransitionToPlaceholder(true);
        EntryUnfocused?.Invoke(sender, e);
    }

    /// <summary>
    /// Forwards the original sender, so subscribers receive the inner entry rather than this
    /// control.
    /// </summary>
    private void entry_TextChanged(object sender, TextChangedEventArgs e)
    {
        TextChanged?.Invoke(sender, e);
    }
    
    /// <summary>
    /// Gives callers direct access to the wrapped entry for settings this control does not forward.
    /// </summary>
    public CustomEntry CustomEntry => entry;

    /// <summary>
    /// Stored on the inner entry's AutomationId rather than on this control.
    /// </summary>
    public string AutomationName
    {
        get => entry.AutomationId;
        set
        {
            if (string.Equals(AutomationName, value, StringComparison.Ordinal)) return;
            entry.AutomationId = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Calling with no argument unfocuses the entry, because the default is false.
    /// </summary>
    public void ShouldFocus(bool value = false)
    {
        if (value)
            entry.Focus();
        else
            entry.Unfocus();
    }

    private void EntryPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only Text changes are mirrored; the entry's other property changes are ignored.
        if (e.PropertyName == Entry.TextProperty.PropertyName)
            Text = ((Entry)sender).Text;
    }

    /// <summary>
    /// Registered under the name EntryPlaceholder, but the value is shown as the floating label's
    /// text. As with the other properties here, the callback runs only when the value changes, so
    /// the default "" is never pushed to the label.
    /// </summary>
    public static readonly BindableProperty PlaceholderProperty =
        BindableProperty.Create(
            propertyName: nameof(EntryPlaceholder),
            returnType: typeof(string),
            declaringType: typeof(CommonEntry),
            defaultValue: "",
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => ((CommonEntry)bindable).LabelTitle.Text = newValue as string);

    public string EntryPlaceholder
    {
        get => (string)GetValue(PlaceholderProperty);

        set
        {
            if (string.Equals(EntryPlaceholder, value, StringComparison.Ordinal)) return;
            SetValue(PlaceholderProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Forwards shadow on or off to FrameContainer.
    /// </summary>
    public static readonly BindableProperty HasShadowProperty =
        BindableProperty.Create(
            propertyName: nameof(HasShadow),
            returnType: typeof(bool),
            declaringType: typeof(CommonEntry),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) =>
                ((CommonEntry)bindable).FrameContainer.HasShadow = (bool)newValue);

    public bool HasShadow
    {
        get => (bool)GetValue(HasShadowProperty);
        set
        {
            if (HasShadow == value) return;
            SetValue(HasShadowProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Hides or shows the floating label itself; the entry remains.
    /// </summary>
    public static readonly BindableProperty HasPlaceholderProperty =
        BindableProperty.Create(
            propertyName: nameof(HasPlaceholder),
            returnType: typeof(bool),
            declaringType: typeof(CommonEntry),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) =>
                ((CommonEntry)bindable).LabelTitle.IsVisible = (bool)newValue);

    public bool HasPlaceholder
    {
        get => (bool)GetValue(HasPlaceholderProperty);
        set
        {
            if (HasPlaceholder == value) return;
            SetValue(HasPlaceholderProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Disables only the inner entry and switches its text colour between black (enabled) and light
    /// grey (disabled). The binding is OneWay by default, unlike most of the properties here.
    /// </summary>
    public static readonly BindableProperty IsEnabledEntryProperty =
        BindableProperty.Create(
            propertyName: nameof(IsEnabledEntry),
            returnType: typeof(bool),
            declaringType: typeof(CommonEntry),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                ((CommonEntry)bindable).entry.IsEnabled = (bool)newValue;
                ((CommonEntry)bindable).entry.TextColor = (bool)newValue ? Colors.Black : Color.FromHex("#d3d3d3");
            });

    public bool IsEnabledEntry
    {
        get => (bool)GetValue(IsEnabledEntryProperty);
        set
        {
            if (IsEnabledEntry == value) return;
            SetValue(IsEnabledEntryProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Forwards the value to the inner entry's MaxLength.
    /// </summary>
    public static readonly BindableProperty MaxLengthProperty =
        BindableProperty.Create(
            propertyName: nameof(MaxLength),
            returnType: typeof(int),
            declaringType: typeof(CommonEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) =>
                ((CommonEntry)bindable).entry.MaxLength = (int)newValue);

    public int MaxLength
    {
        get => (int)GetValue(MaxLengthProperty);
        set
        {
            if (MaxLength == value) return;
            SetValue(MaxLengthProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Setting Text writes it to the entry and places the label without animation. For example,
    /// "Bob" sets TranslationY -35 and font size 14 at once. "" on an unfocused field sets 0 and
    /// 16. "  " leaves the label unchanged.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            propertyName: nameof(Text),
            returnType: typeof(string),
            declaringType: typeof(CommonEntry),
            defaultValue: "",
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: async (bindable, value, newValue) =>
            {
                ((CommonEntry)bindable).entry.Text = newValue as string;
                // Whitespace-only text leaves the label where it is; empty text returns it to the
                // placeholder position unless the field has focus, as entry_Unfocused does.
                if (!string.IsNullOrWhiteSpace(newValue as string))
                {
                    // InvokeOnMainThreadAsync runs the label change on the UI thread, whichever
                    // thread set Text.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                        await ((CommonEntry)bindable).TransitionToTitle(false));
                }
                else if (string.IsNullOrEmpty(newValue as string) && !((CommonEntry)bindable).entry.IsFocused)
                {
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                        await ((CommonEntry)bindable).TransitionToPlaceholder(false));
                }
            });

    /// <summary>
    /// The ordinal equality check stops repeated SetValue and PropertyChanged calls when the entry
    /// echoes back the same text.
    /// </summary>
    public string Text
    {
        get => (string)GetValue(TextProperty);
        set
        {
            if (string.Equals(Text, value, StringComparison.Ordinal)) return;
            SetValue(TextProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Makes the inner entry InputTransparent, so it cannot be typed into or focused by touch
    /// directly.
    /// </summary>
    public static readonly BindableProperty ShouldBehaveButtonProperty =
        BindableProperty.Create(
            propertyName: nameof(ShouldBehaveButton),
            returnType: typeof(bool),
            declaringType: typeof(CommonEntry),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) =>
                ((CommonEntry)bindable).entry.InputTransparent = (bool)newValue);

    public bool ShouldBehaveButton
    {
        get => (bool)GetValue(ShouldBehaveButtonProperty);
        set
        {
            if (ShouldBehaveButton == value) return;
            SetValue(ShouldBehaveButtonProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Forwards the keyboard type to the inner entry.
    /// </summary>
    public static readonly BindableProperty KeyboardProperty =
        BindableProperty.Create(
            propertyName: nameof(Keyboard),
            returnType: typeof(Keyboard),
            declaringType: typeof(CommonEntry),
            defaultValue: Keyboard.Default,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => ((CommonEntry)bindable).entry.Keyboard = (Keyboard)newValue);

    public Keyboard Keyboard
    {
        get => (Keyboard)GetValue(KeyboardProperty);
        set
        {
            // Keyboard is a reference type, so Equals is used here instead of ==.
            if (Equals(Keyboard, value)) return;
            SetValue(KeyboardProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Forwards text alignment to the inner entry.
    /// </summary>
    public static readonly BindableProperty HorizontalTextAlignmentProperty =
        BindableProperty.Create(
            propertyName: nameof(HorizontalTextAlignment),
            returnType: typeof(TextAlignment),
            declaringType: typeof(CommonEntry),
            defaultValue: TextAlignment.Start,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) =>
                ((CommonEntry)bindable).entry.HorizontalTextAlignment = (TextAlignment)newValue);

    public TextAlignment HorizontalTextAlignment
    {
        get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
        set
        {
            if (HorizontalTextAlignment == value) return;
            SetValue(HorizontalTextAlignmentProperty, value);
            OnPropertyChanged();
        }
    }

    public event EventHandler Completed;

    /// <summary>
    /// Unlike TextChanged and the focus events, Completed is raised with this control as the
    /// sender.
    /// </summary>
    private void Handle_Completed(object sender, EventArgs e)
    {
        Completed?.Invoke(this, e);
    }

    /// <summary>
    /// When animated, the move and the font-size change run at the same time and are both awaited.
    /// For example, Y goes from 0 to -35 while the font size goes from 16 to 14, each over 100 ms.
    /// Otherwise the final values are set directly.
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
    /// Public, so callers can put the label back over the field themselves, for example after
    /// clearing it.
    /// </summary>
    public async Task TransitionToPlaceholder(bool animated)
    {
        if (animated)
        {
            var titleTransitionTask = LabelTitle.TranslateTo(0, 0, 100);
            var sizeTransition = SizeTo(_placeholderFontSize);

            await Task.WhenAll(titleTransitionTask, sizeTransition);
        }
        else
        {
            LabelTitle.TranslationX = 0;
            LabelTitle.TranslationY = 0;
            LabelTitle.FontSize = _placeholderFontSize;
        }
    }

    /// <summary>
    /// Font size has no built-in tween, so a custom animation stands in. It is wrapped in a
    /// TaskCompletionSource so callers can await it alongside TranslateTo.
    /// </summary>
    private Task SizeTo(int fontSize)
    {
        var taskCompletionSource = new TaskCompletionSource<bool>();
        // Animates LabelTitle.FontSize in a straight line from its current value to fontSize, with
        // a 5 ms frame rate over 100 ms. The finished callback completes the task with the
        // animation's cancelled flag.
        LabelTitle.Animate(
            "invis",
            input => LabelTitle.FontSize = input,
            LabelTitle.FontSize,
            fontSize,
            5,
            100,
            Easing.Linear,
            (_, c) => { taskCompletionSource.SetResult(c); });

        return taskCompletionSource.Task;
    }
}
