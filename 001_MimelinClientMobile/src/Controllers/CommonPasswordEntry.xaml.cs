/*
 * A Grid-based input control that wraps an inner Entry with a floating caption label and a
 * show/hide icon for masked text. Bindable properties push their values into the inner entry:
 * text, enabled state, masking, keyboard, alignment and input transparency. Text is two-way, and
 * the inner entry's own text changes flow back through EntryPropertyChanged. LabelTitle acts as
 * the caption. It sits inside the box at size 16 while the field is empty and unfocused, and rises
 * to TranslationY -35 at size 14 otherwise. Focus handlers animate that move, while text changes
 * snap it into place.
 */
using System.ComponentModel;

namespace Mimelin.Client.Mobile.Controllers;
public partial class CommonPasswordEntry : Grid
{
    /// <summary>
    /// Caption font sizes: 16 while it sits inside the box as a placeholder, 14 once it is raised
    /// as a title.
    /// </summary>
    private int _placeholderFontSize = 16;
    private int _titleFontSize = 14;
    /// <summary>
    /// This is the caption's TranslationY, in device-independent units, when a transition raises it
    /// above the text.
    /// </summary>
    private int _topMargin = -35;

    /// <summary>
    /// Raised from Handle_Completed with the inner entry's event args and this control as sender.
    /// </summary>
    public event EventHandler Completed;

    /// <summary>
    /// The registered name is "EntryPlaceholder". Each change is copied straight into LabelTitle,
    /// so the placeholder and the raised title are one label.
    /// </summary>
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create("EntryPlaceholder", typeof(string), typeof(CommonPasswordEntry), defaultValue: "", propertyChanged: (bindable, value, newValue) => ((CommonPasswordEntry)bindable).LabelTitle.Text = newValue as string);

    public string EntryPlaceholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set
        {
            if (string.Equals(EntryPlaceholder, value, StringComparison.Ordinal))
                return;
            SetValue(PlaceholderProperty, value);
            OnPropertyChanged();

        }
    }

    /// <summary>
    /// Only false is acted on: clearing the value unfocuses the inner entry, but setting it true
    /// does not focus it.
    /// </summary>
    public static readonly BindableProperty IsFocusedEntryProperty = BindableProperty.Create("IsFocusedEntry", typeof(bool), typeof(CommonPasswordEntry), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
        {
            if (!(bool)newValue)
                ((CommonPasswordEntry)bindable).entry.Unfocus();
        });

    public bool IsFocusedEntry
    {
        get => (bool)GetValue(IsFocusedEntryProperty);
        set
        {
            if (IsFocusedEntry == value)
                return;
            SetValue(IsFocusedEntryProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Enabling or disabling also recolours the text: black when enabled, the fixed hex colour when
    /// disabled.
    /// </summary>
    public static readonly BindableProperty IsEnabledEntryProperty = BindableProperty.Create("IsEnabledEntry", typeof(bool), typeof(CommonPasswordEntry), defaultValue: true, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
    {
        ((CommonPasswordEntry)bindable).entry.IsEnabled = (bool)newValue;
        ((CommonPasswordEntry)bindable).entry.TextColor = (bool)newValue ? Colors.Black : Color.FromHex("#d3d3d3");
    });

    public bool IsEnabledEntry
    {
        get => (bool)GetValue(IsEnabledEntryProperty);
        set
        {
            if (IsEnabledEntry == value)
                return;
            SetValue(IsEnabledEntryProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The callback writes into entry.Text, which makes EntryPropertyChanged set Text back. The
    /// ordinal equality check in the setter ends that loop because the value already matches.
    /// </summary>
    public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(CommonPasswordEntry), defaultValue: "", defaultBindingMode: BindingMode.TwoWay, propertyChanged: async (bindable, value, newValue) =>
       {
           ((CommonPasswordEntry)bindable).entry.Text = newValue as string;
           // Non-whitespace text raises the caption at once. Whitespace-only text such as "  "
           // matches neither branch, so the caption stays where it was.
           if (!string.IsNullOrWhiteSpace(newValue as string))
           {
               // The property callback is an async lambda and so runs as async void. The label
               // work is marshalled to the main thread.
               await MainThread.InvokeOnMainThreadAsync(async () =>
               {
                   await ((CommonPasswordEntry)bindable).TransitionToTitle(false);
               });
           }
           else if (string.IsNullOrEmpty(newValue as string) && !((CommonPasswordEntry)bindable).entry.IsFocused)
           {
               // Emptied while the field has no focus: the caption drops back into the box, as on
               // unfocus.
               await MainThread.InvokeOnMainThreadAsync(async () =>
               {
                   await ((CommonPasswordEntry)bindable).TransitionToPlaceholder(false);
               });
           }
       });

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set
        {
            if (string.Equals(Text, value, StringComparison.Ordinal))
                return;

            SetValue(TextProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// When true, the inner entry stops taking input, so touches pass through it.
    /// </summary>
    public static readonly BindableProperty ShouldBehaveButtonProperty = BindableProperty.Create("ShouldBehaveButton", typeof(bool), typeof(CommonPasswordEntry), defaultValue: false, defaultBindingMode: BindingMode.OneWay,
        propertyChanged: (bindable, value, newValue) => ((CommonPasswordEntry)bindable).entry.InputTransparent = (bool)newValue);

    public bool ShouldBehaveButton
    {
        get => (bool)GetValue(ShouldBehaveButtonProperty);
        set
        {
            if (ShouldBehaveButton == value)
                return;
            SetValue(ShouldBehaveButtonProperty, value);
            OnPropertyChanged();
        }
    }

    void Handle_Completed(object sender, EventArgs e)
    {
        Completed?.Invoke(this, e);
    }

    /// <summary>
    /// Checks the Grid's IsEnabled, not IsEnabledEntry. A control with IsEnabledEntry false but
    /// IsEnabled true still focuses its entry.
    /// </summary>
    void Handle_Tapped(object sender, EventArgs e)
    {
        if (IsEnabled)
            entry.Focus();
    }

    public void Focus()
    {
        if (IsEnabled)
            entry.Focus();
    }

	/// <summary>
	/// True masks the entry and shows the icon as "eye-slash". False unmasks it but leaves the icon
	/// visible, so the toggle in ChangePasswordIcon keeps working after the text is revealed.
	/// </summary>
	public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create("IsPassword", typeof(bool), typeof(CommonPasswordEntry), defaultValue: false, defaultBindingMode: BindingMode.OneWay, propertyChanged: 
        (bindable, value, newValue) => 
        {
            ((CommonPasswordEntry)bindable).entry.IsPassword = (bool)newValue;
            if((bool)newValue)
            {
                ((CommonPasswordEntry)bindable).passwordIcon.Text = "eye-slash";
                ((CommonPasswordEntry)bindable).passwordIcon.IsVisible = true;
            }
        });

    public bool IsPassword
    {
        get => (bool)GetValue(IsPasswordProperty);
        set
        {
            if (IsPassword == value)
                return;
            SetValue(IsPasswordProperty, value);
            OnPropertyChanged();
        }
    }

	public static readonly BindableProperty KeyboardProperty = BindableProperty.Create("Keyboard", typeof(Keyboard), typeof(CommonPasswordEntry), defaultValue: Keyboard.Default, defaultBindingMode: BindingMode.OneWay,
        propertyChanged: (bindable, value, newValue) => ((CommonPasswordEntry)bindable).entry.Keyboard = (Keyboard)newValue);

	public Keyboard Keyboard
	{
		get => (Keyboard)GetValue(KeyboardProperty);
		set
		{
		    if (object.Equals(Keyboard, value))
		        return;
			SetValue(KeyboardProperty, value);
			OnPropertyChanged();
		}
	}

	public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create("HorizontalTextAlignment", typeof(TextAlignment), typeof(CommonPasswordEntry), defaultValue: TextAlignment.Start, defaultBindingMode: BindingMode.OneWay,
		propertyChanged: (bindable, value, newValue) => ((CommonPasswordEntry)bindable).entry.HorizontalTextAlignment = (TextAlignment)newValue);

	public TextAlignment HorizontalTextAlignment
	{
		get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
        set
        {
            if (HorizontalTextAlignment == value)
                return;
			SetValue(HorizontalTextAlignmentProperty, value);
			OnPropertyChanged();
        }
	}

    public CommonPasswordEntry()
	{
		// InitializeComponent creates entry, LabelTitle and passwordIcon from the markup, so it
		// must run before the subscription below.
		InitializeComponent();

		entry.PropertyChanged += EntryPropertyChanged;
	}

    async void Handle_Focused(object sender, FocusEventArgs e)
    {
        // The caption only needs to rise for empty text; any text has already raised it through
        // the Text callback.
        if (string.IsNullOrEmpty(Text))
            await TransitionToTitle(true);
    }

    async void Handle_Unfocused(object sender, FocusEventArgs e)
    {
        // The caption drops back only when the field is empty, so entered text keeps its title
        // above.
        if (string.IsNullOrEmpty(Text))
            await TransitionToPlaceholder(true);
    }

    void EntryPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Copies typing from the inner entry into Text, so two-way bindings see user input.
        if (e.PropertyName == Entry.TextProperty.PropertyName)
        {
            Text = ((Entry)sender).Text;
			return;
        }

        // Repeats the icon setup whenever the inner entry's masking changes while IsPassword is
        // true.
        if (e.PropertyName == Entry.IsPasswordProperty.PropertyName && IsPassword == true)
        {
            passwordIcon.Text = "eye-slash";
            passwordIcon.IsVisible = true;
        }
    }

    void ChangePasswordIcon(object sender, EventArgs e)
    {
        // The icon is visible only after IsPassword has been true at least once. Flipping
        // IsPassword runs its callback, which updates entry.IsPassword. The icon then reads "eye"
        // when unmasked and "eye-slash" when masked.
        if (passwordIcon.IsVisible)
        {
            IsPassword = !IsPassword;
            passwordIcon.Text = IsPassword ? "eye-slash" : "eye";
        }
    }

	async Task TransitionToTitle(bool animated)
	{
		// When animated, the move and the font-size change both last 100 ms and run together; the
		// method returns when both are done. Otherwise all three values are set immediately.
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
	
	async Task TransitionToPlaceholder(bool animated)
	{
		// Mirror of TransitionToTitle: moves the caption back to offset 0 at the placeholder size.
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

	Task SizeTo(int fontSize)
	{
		// Turns the callback-based Animate into an awaitable Task, completed from the finished
		// callback.
		var completionSource = new TaskCompletionSource<bool>();

		Action<double> updateFontSize = (input) => LabelTitle.FontSize = input;
		// The task's result is Animate's cancelled flag, so it is true when the animation was
		// stopped early.
		Action<double, bool> completed = (v, c) => completionSource.SetResult(c);

		// Font size moves linearly from the current size to the target in 5 ms steps over 100 ms.
		// For example, 16 to 14 passes 15 at about 50 ms.
		LabelTitle.Animate(
			name: "invis",
			callback: updateFontSize,
			start: LabelTitle.FontSize,
			end: fontSize,
			rate: 5,
			length: 100,
			easing: Easing.Linear,
			finished: completed);

		return completionSource.Task;
	}
}
