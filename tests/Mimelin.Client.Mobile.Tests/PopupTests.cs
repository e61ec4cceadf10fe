/*
 * Drives the selection popup and the popup service in the running app.
 * HandleAutoCompleteNavigationResult shows a loader titled like the popup, then opens the popup
 * with the given id marked selected. It completes with the picked item or null, and the test keeps
 * that task running while it works the popup through phone.Run. The popup service is checked for
 * dialog answers and for parenting and unparenting a loader.
 */
using Controls.UserDialogs.Maui;
using Mimelin.Client.Mobile.Controllers;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Mimelin.Client.Mobile.Pages.Popups;
using Mimelin.Client.Mobile.ViewModels;
using Mimelin.Client.Mobile.ViewModels.Common.ItemViewModels;
using Mopups.Services;

namespace Mimelin.Client.Mobile.Tests;

public class PopupTests
{
    [Fact]
    public async Task Selection_popup_filters_and_returns_the_pick_or_the_selection_on_back()
    {
        var phone = await App.StartAtHome();
        var dialogs = (UserDialogs)phone.Services.GetRequiredService<IUserDialogs>();
        var viewModel = (BaseViewModel)await phone.Run(() => phone.CurrentPage.BindingContext);
        CommonSelectableItemViewModel[] countries = [new() { Id = 1, Name = "Cyprus" }, new() { Id = 2, Name = "Greece" }, new() { Id = 3, Name = "Germany" }];
        var loadingWhenShown = new List<(bool, string)>();
        // PageAppearing records the loader state each time a page appears. This shows whether the
        // loader was up when the popup came in.
        await phone.Run(() => ((Application)phone.Application).PageAppearing += (_, page) => loadingWhenShown.Add((dialogs.IsLoading, dialogs.LoadingTitle)));

        // Id 2 marks only Greece selected, and Country becomes the bar title.
        var pick = phone.Run(() => viewModel.HandleAutoCompleteNavigationResult(countries, 2, "Country"));
        Assert.True(await phone.WaitUntil(() => phone.CurrentPage is CommonSelectableItemPopup));
        var popup = (CommonSelectableItemPopup)await phone.Run(() => phone.CurrentPage);
        Assert.Equal([(true, "Country")], loadingWhenShown);
        Assert.False(dialogs.IsLoading);
        var (bar, list, search) = await phone.Run(() => (App.Descendants<CustomNavigationBarController>(popup).Single(), App.Descendants<ListView>(popup).Single(), App.Descendants<Entry>(popup).Single()));
        Assert.Equal("Country", bar.BarTitle);
        Assert.Equal([false, true, false], countries.Select(country => country.IsSelected));

        // The filter ignores case and applies after a delay. Straight after typing the list still
        // holds all three; later it holds only Germany, the one name containing er.
        await phone.Run(() => search.Text = "ER");
        Assert.Equal(3, await phone.Run(() => list.ItemsSource.Cast<object>().Count()));
        Assert.True(await phone.WaitUntil(() => list.ItemsSource.Cast<object>().SequenceEqual([countries[2]])));
        // Selecting an item completes the pick with that item and empties the popup stack.
        await phone.Run(() => list.SelectedItem = countries[2]);
        Assert.Same(countries[2], await pick.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Empty(MopupService.Instance.PopupStack);

        // Id 0 matches no country, so nothing starts selected.
        var back = phone.Run(() => viewModel.HandleAutoCompleteNavigationResult(countries, 0, "Country"));
        Assert.True(await phone.WaitUntil(() => phone.CurrentPage is CommonSelectableItemPopup));
        // The first label in the popup's navigation bar takes the back tap. That completes with
        // null and leaves only the root page on the navigation stack.
        await phone.Run(() => App.Tap(App.Descendants<Label>(App.Descendants<CustomNavigationBarController>(phone.CurrentPage).Single()).First()));
        Assert.Null(await back.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Empty(MopupService.Instance.PopupStack);
        Assert.Single(await phone.Run(() => phone.Window.Page.Navigation.NavigationStack.ToList()));
    }

    [Fact]
    public async Task Popup_service_answers_the_dialog_and_shows_and_closes_the_loader()
    {
        var phone = await App.StartAtHome();
        var popups = phone.Services.GetRequiredService<IPopupService>();

        foreach (var (button, answer) in new[] { ("OK_Button", true), ("Cancel_Button", false) })
        {
            var dialog = await phone.Run(() => new Dialog("Send the claim?"));
            var shown = phone.Run(() => popups.ShowPopupAsync(dialog));
            // While shown, the dialog is parented to the window's page. A button click answers the
            // await and removes the dialog.
            Assert.True(await phone.WaitUntil(() => dialog.Parent == phone.Window.Page));
            Assert.Equal("Send the claim?", dialog.FindByName<Label>("Title").Text);
            await phone.Run(() => ((IButtonController)dialog.FindByName<Button>(button)).SendClicked());
            Assert.Equal(answer, await shown);
            Assert.Null(dialog.Parent);
        }

        var loader = await phone.Run(() => new Loader());
        // Showing and closing the loader take effect at once, with nothing awaited.
        await phone.Run(() => popups.ShowPopup(loader));
        Assert.NotNull(loader.Parent);
        await phone.Run(() => popups.ClosePopup(loader));
        Assert.Null(loader.Parent);
    }
}
