/*
 * Exercises the app's custom input controls inside a running page, so bindings, gestures and
 * animations behave as in the app. OnPage starts the app at home, pushes a page holding the
 * control, and returns both the phone and the control. Every later touch of UI state goes through
 * phone.Run. Animated results are awaited with CaptionAt rather than read at once. The tests reach
 * the controls' named inner parts with FindByName and check caption movement, two-way text flow,
 * completion events, password toggling and a bottom sheet's slide.
 */
using AndroidHost;
using Mimelin.Client.Mobile.Controllers;
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;

namespace Mimelin.Client.Mobile.Tests;

public class ControlTests
{
    /// <summary>
    /// Puts the control on a page of the running app, where bindings and animations work as on the phone.
    /// </summary>
    internal static async Task<(Phone, T)> OnPage<T>(Func<T> create) where T : View
    {
        var phone = await App.StartAtHome();
        // The view is built and the page pushed through phone.Run, the same path the tests use for
        // every later UI change.
        var control = await phone.Run(async () =>
        {
            var view = create();
            await phone.Window.Page.Navigation.PushAsync(new ContentPage { Content = new VerticalStackLayout { view } });
            return view;
        });
        return (phone, control);
    }

    /// <summary>
    /// Waits until the caption has come to rest there, its move and resize ended.
    /// </summary>
    static Task<bool> CaptionAt(Phone phone, Label caption, double translationY, double fontSize) =>
        phone.WaitUntil(() => caption.TranslationY == translationY && caption.FontSize == fontSize
            && !caption.AnimationIsRunning("TranslateToAsync") && !caption.AnimationIsRunning("invis"), 2000);

    [Fact]
    public async Task Entries_float_their_caption_follow_text_and_complete()
    {
        var form = new BaseItemViewModel();
        var (phone, entry) = await OnPage(() => new CommonEntry { EntryPlaceholder = "Email", BindingContext = form });
        await phone.Run(() => entry.SetBinding(CommonEntry.TextProperty, nameof(form.Name)));
        var (inner, caption) = await phone.Run(() => (entry.FindByName<CustomEntry>("entry"), entry.FindByName<Label>("LabelTitle")));
        Assert.Equal("Email", caption.Text);

        // Focus is set through IView so the control reacts as to a real focus change. The caption
        // rises to TranslationY -35 and shrinks to font size 14, then drops back to 0 and 16 once
        // focus leaves an empty entry.
        await phone.Run(() => ((IView)inner).IsFocused = true);
        Assert.True(await CaptionAt(phone, caption, -35, 14));
        await phone.Run(() => ((IView)inner).IsFocused = false);
        Assert.True(await CaptionAt(phone, caption, 0, 16));

        // Typing into the inner entry flows out through CommonEntry.Text to the bound form.Name. A
        // non-empty text keeps the caption raised without focus.
        await phone.Run(() => inner.Text = "maria@mail.example");
        Assert.Equal(("maria@mail.example", "maria@mail.example"), (entry.Text, form.Name));
        Assert.True(await CaptionAt(phone, caption, -35, 14));
        // This checks the reverse direction: setting the outer Text updates the inner entry.
        await phone.Run(() => entry.Text = "andreas@mail.example");
        Assert.Equal("andreas@mail.example", inner.Text);

        object sender = null;
        // SendCompleted on the inner entry has to re-raise Completed with the CommonEntry itself
        // as sender.
        entry.Completed += (s, e) => sender = s;
        await phone.Run(() => ((IEntryController)inner).SendCompleted());
        Assert.Same(entry, sender);

        var password = await phone.Run(() => new CommonPasswordEntry { IsPassword = true });
        var (secret, eye) = await phone.Run(() => (password.FindByName<CustomEntry>("entry"), password.FindByName<Label>("passwordIcon")));
        // A password entry starts with its text hidden and the eye-slash icon shown. One tap
        // reveals the text and switches the icon to eye.
        Assert.Equal((true, true, "eye-slash"), (secret.IsPassword, eye.IsVisible, eye.Text));
        await phone.Run(() => App.Tap(eye));
        Assert.Equal((false, "eye"), (secret.IsPassword, eye.Text));
        // Disabling and then re-enabling has to leave the inner entry enabled with black text
        // again.
        await phone.Run(() => password.IsEnabledEntry = false);
        await phone.Run(() => password.IsEnabledEntry = true);
        Assert.Equal((true, Colors.Black), (secret.IsEnabled, secret.TextColor));
    }

    [Fact]
    public async Task Clickable_label_lifts_its_caption_then_runs_its_command_with_its_parameter()
    {
        var runs = new List<object>();
        var (phone, label) = await OnPage(() => new ClickableLabel { Placeholder = "Country", Command = new Command<object>(runs.Add), CommandParameter = "limassol-28-oktovriou" });
        var caption = await phone.Run(() => label.FindByName<Label>("LabelTitle"));

        // A tap on the label's grid runs the command at once with CommandParameter.
        await phone.Run(() => App.Tap(App.Descendants<Grid>(label).First()));
        Assert.Equal(["limassol-28-oktovriou"], runs);

        // A tap on the caption lifts it first. The command has not run yet when the caption comes
        // to rest; it runs later, within two seconds, with the same parameter.
        await phone.Run(() => App.Tap(caption));
        Assert.True(await CaptionAt(phone, caption, -35, 14));
        Assert.Single(runs);
        Assert.True(await phone.WaitUntil(() => runs.Count == 2, 2000));
        Assert.Equal("limassol-28-oktovriou", runs[1]);

        // Setting Text fills the inner label and keeps the caption raised.
        await phone.Run(() => label.Text = "Cyprus");
        Assert.Equal("Cyprus", label.FindByName<Label>("label").Text);
        Assert.True(await CaptionAt(phone, caption, -35, 14));
    }

    [Fact]
    public async Task Bottom_up_layout_slides_in_and_out_and_goes_full_screen()
    {
        // The layout starts hidden, so its frame waits off screen at TranslationY 2400.
        var (phone, layout) = await OnPage(() => new BottopUpLayout { IsVisible = false });
        var (sheet, title, close) = await phone.Run(() => (layout.FindByName<Frame>("ContentFrame"), layout.FindByName<Label>("LayoutTitleLabel"), layout.FindByName<Label>("CloseIcon")));
        var content = await phone.Run(() => new StackLayout { new Label { Text = "Choose a branch" } });

        await phone.Run(() =>
        {
            layout.LayoutTitle = "Branches";
            layout.LayoutContent = content;
        });
        // A title makes the close icon visible, and LayoutContent becomes a child of
        // LayoutContentContainer.
        Assert.Equal(("Branches", true), (title.Text, close.IsVisible));
        Assert.Same(layout.FindByName<StackLayout>("LayoutContentContainer"), content.Parent);
        Assert.Equal(2400, sheet.TranslationY);

        // The layout pass places the sheet inside a side margin.
        await phone.Run(() => sheet.Layout(new Rect(16, 300, 288, 200)));
        // Showing the layout slides the sheet up to TranslationY 0. TranslationX stays 0 although
        // the layout pass placed the frame 16 units in from the side.
        await phone.Run(() => layout.IsVisible = true);
        Assert.True(await phone.WaitUntil(() => sheet.TranslationY == 0 && !sheet.AnimationIsRunning("TranslateToAsync"), 2000));
        Assert.Equal(0, sheet.TranslationX);
        double hiddenAt = 0;
        // Records the sheet's TranslationY at the moment IsVisible turns false, and keeps the old
        // value on any other property change.
        layout.PropertyChanged += (sender, e) => hiddenAt = e.PropertyName == nameof(View.IsVisible) && !layout.IsVisible ? sheet.TranslationY : hiddenAt;
        // The close icon's parent takes the tap. The layout hides only after the sheet has slid
        // back to 2400, which hiddenAt shows.
        await phone.Run(() => App.Tap((View)close.Parent));
        Assert.True(await phone.WaitUntil(() => !layout.IsVisible, 2000));
        Assert.Equal(2400, hiddenAt);

        await phone.Run(() =>
        {
            layout.IsFullScreen = true;
            layout.IsVisible = true;
        });
        // Full screen drops the top bar and gives the sheet no rounded corners.
        Assert.Equal((false, 0f), (layout.FindByName<Grid>("topBar").IsVisible, sheet.CornerRadius));
    }
}
