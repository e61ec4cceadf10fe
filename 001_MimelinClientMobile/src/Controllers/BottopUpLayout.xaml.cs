/*
 * A Grid-based panel that slides its content frame up from below when it becomes visible and
 * slides it back down when its close icon is tapped. Setting LayoutContent adds the content and
 * parks the frame at HiddenOffset; turning IsVisible on animates the frame to zero from wherever
 * it sits. Closing animates the frame back to HiddenOffset before hiding, so the frame is already
 * parked for the next show. Title, subtitle and background colour are copied into named elements
 * by their property-changed callbacks, and IsFullScreen is read only at show time.
 */
using Microsoft.Maui.Devices;

namespace Mimelin.Client.Mobile.Controllers;

public partial class BottopUpLayout : Grid
{
    /// <summary>
    /// Length in milliseconds of both the show and hide slides, as passed to TranslateTo.
    /// </summary>
    uint transitionInterval = 250;

    /// <summary>
    /// How far below view the frame waits while hidden: the content container's HeightRequest when
    /// set, otherwise the full display height in pixels. HeightRequest is -1 unless set, so the
    /// display height is the usual case.
    /// </summary>
    double HiddenOffset => LayoutContentContainer.HeightRequest > 0 ? LayoutContentContainer.HeightRequest : DeviceDisplay.MainDisplayInfo.Height;
    public BottopUpLayout()
	{
        InitializeComponent();
        // Listens to its own notifications so that a change to IsVisible can start the show
        // animation.
        PropertyChanged += BottopUpLayout_PropertyChanged;

    }

    private void BottopUpLayout_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Reacts only when IsVisible turns true; hiding is handled by the close tap, which
        // finishes its slide before clearing IsVisible.
        if(e.PropertyName == nameof(IsVisible) && IsVisible)
        {
            // Not awaited, so the full-screen adjustments below apply while the frame is still
            // moving; with an unset HeightRequest it travels from the display height to 0 in 250
            // ms.
            ContentFrame.TranslateTo(0, 0, transitionInterval);

            // Full-screen hides the top bar, lets the container and frame fill, and squares the
            // frame's corners.
            if(IsFullScreen)
            {
                topBar.IsVisible = false;
                LayoutContentContainer.VerticalOptions = LayoutOptions.FillAndExpand;
                ContentFrame.VerticalOptions = LayoutOptions.FillAndExpand;
                ContentFrame.Padding = new Thickness(0, 10);
                ContentFrame.CornerRadius = 0;

            }
        }
    }

    async void CloseButton_Tapped(object sender, EventArgs e)
    {
        // In this class the close icon is made visible by the title callback, so the panel cannot
        // be closed here until LayoutTitle has changed at least once.
        if (CloseIcon.IsVisible)
        {
            // Slides back down to the offset it slid in from.
            await ContentFrame.TranslateTo(0, HiddenOffset, transitionInterval);
            // Runs after the slide completes, leaving TranslationY at HiddenOffset so the next
            // show slides up again.
            IsVisible = false;
        }
    }

    /// <summary>
    /// The callback runs only when the stored value actually changes, so a non-empty title both
    /// fills the label and reveals the close icon.
    /// </summary>
    public static readonly BindableProperty LayoutTitleProperty = BindableProperty.Create(nameof(LayoutTitle), typeof(string), typeof(BottopUpLayout), string.Empty, BindingMode.OneWay,
        propertyChanged: (bindable, value, newValue) =>
        {
            var bottomUpView = (BottopUpLayout)bindable;
            bottomUpView.LayoutTitleLabel.Text = (string)newValue;
            bottomUpView.CloseIcon.IsVisible = true;
        });
    public string LayoutTitle
    {
        get => (string)GetValue(LayoutTitleProperty);
        set
        {
            // Ordinal comparison skips SetValue and the extra OnPropertyChanged when the text is
            // unchanged.
            if (string.Equals(LayoutTitle, value, StringComparison.Ordinal))
                return;

            SetValue(LayoutTitleProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Defaults to fully transparent; the callback applies the colour to the content frame.
    /// </summary>
    public static readonly BindableProperty LayoutBackgroundColorProperty = BindableProperty.Create(nameof(LayoutBackgroundColor), typeof(Color), typeof(BottopUpLayout), Color.FromRgba(0,0,0,0), BindingMode.OneWay,
        propertyChanged: (bindable, value, newValue) =>
        {
            var bottomUpView = (BottopUpLayout)bindable;
            bottomUpView.ContentFrame.BackgroundColor = (Color)newValue;
        });
    public Color LayoutBackgroundColor
    {
        get => (Color)GetValue(LayoutBackgroundColorProperty);
        set
        {
            if (Equals(LayoutBackgroundColor, value))
                return;

            SetValue(LayoutBackgroundColorProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// There is no callback, so changing this while the panel is visible has no effect until it is
    /// shown again.
    /// </summary>
    public static readonly BindableProperty IsFullScreenProperty = BindableProperty.Create(nameof(IsFullScreen), typeof(bool), typeof(BottopUpLayout), false);
    public bool IsFullScreen
    {
        get => (bool)GetValue(IsFullScreenProperty);
        set
        {
            if (IsFullScreen == value)
                return;

            SetValue(IsFullScreenProperty, value);
            OnPropertyChanged();
        }
    }

    public static readonly BindableProperty LayoutSubTitleProperty = BindableProperty.Create(nameof(LayoutSubTitle), typeof(string), typeof(BottopUpLayout), string.Empty, BindingMode.OneWay,
      propertyChanged: (bindable, value, newValue) =>
      {
          var bottomUpView = (BottopUpLayout)bindable;
          bottomUpView.LayoutSubTitleLabel.Text = (string)newValue;
          // Any subtitle change reveals the subtitle label.
          bottomUpView.LayoutSubTitleLabel.IsVisible = true;
         });
    public string LayoutSubTitle
    {
        get => (string)GetValue(LayoutSubTitleProperty);
        set
        {
            if (string.Equals(LayoutSubTitle, value, StringComparison.Ordinal))
                return;

            SetValue(LayoutSubTitleProperty, value);
            OnPropertyChanged();
        }
    }

    public static readonly BindableProperty LayoutContentProperty = BindableProperty.Create(nameof(LayoutContent), typeof(Layout), typeof(BottopUpLayout), null, BindingMode.OneWay,
        propertyChanged: (bindable, value, newValue) =>
        {
            var bottomUpView = (BottopUpLayout)bindable;
            // A value that is not a Layout is passed on as null.
            bottomUpView.LayoutContentContainer.Children.Add(newValue as Layout);
            // Starts the frame pushed below view so the show animation can slide it up.
            bottomUpView.ContentFrame.TranslationY = bottomUpView.HiddenOffset;
        });
    /// <summary>
    /// For example, with a HeightRequest of 400 the frame starts 400 below its resting place; with
    /// none set it starts a full display height down.
    /// </summary>
    public Layout LayoutContent
    {
        get => (Layout)GetValue(LayoutContentProperty);
        set
        {
            if (Equals(LayoutContent, value))
                return;

            SetValue(LayoutContentProperty, value);
            OnPropertyChanged();
        }
    }
}
