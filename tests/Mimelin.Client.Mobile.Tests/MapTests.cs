/*
 * Checks the branch map and the contact numbers on the tabbed home page. Rows and pins are built
 * from MapViewModel.Locations. The test also checks the map's starting and zoomed regions, and
 * dialling through the phone's fake dialer.
 */
using Mimelin.Client.Mobile.Pages.ContactUs;
using Mimelin.Client.Mobile.Pages.Core;
using Mimelin.Client.Mobile.Pages.Map;
using Mimelin.Client.Mobile.ViewModels;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using Map = Microsoft.Maui.Controls.Maps.Map;

namespace Mimelin.Client.Mobile.Tests;

public class MapTests
{
    [Fact]
    public async Task Branches_are_listed_with_pins_zoom_on_tap_and_dial_from_the_icon()
    {
        var phone = await App.StartAtHome();
        var page = await phone.Run(() => ((TabbedHomePage)phone.CurrentPage).Children.OfType<MapPage>().Single());
        var locations = ((MapViewModel)page.BindingContext).Locations;
        var (map, rows) = await phone.Run(() => (App.Descendants<Map>(page).Single(), App.Descendants<Frame>(page).ToList()));

        Assert.Equal(6, rows.Count);
        Assert.Equal(locations.Select(location => location.Pin), map.Pins);
        Assert.Equal(6, locations.Select(location => location.ClassId).Distinct().Count());
        // 40 miles is 64.37376 km. At about 111.195 km per degree that gives 2 × 64.37376 /
        // 111.195 ≈ 1.1579 degrees of latitude. Dividing by cos 35.095° ≈ 0.818 gives about 1.415
        // degrees of longitude.
        var cyprus = MapSpan.FromCenterAndRadius(new Location(35.095192, 33.20343), Distance.FromMiles(40));
        Assert.Equal((cyprus.Center, cyprus.LatitudeDegrees), (map.VisibleRegion.Center, map.VisibleRegion.LatitudeDegrees));
        var texts = await phone.Run(() => rows.Select(row => App.Descendants<Label>(row).Select(label => label.Text).ToList()).ToList());
        // Each row shows exactly two labels: the pin's label, then the branch's phone number.
        Assert.Equal(locations.Select(location => new List<string> { location.Pin.Label, location.PhoneNumber }), texts);

        var larnaca = rows[3];
        // Row 3's last StackLayout takes the tap, which moves the map to a 5-mile span round that
        // branch's pin.
        await phone.Run(() => App.Tap(App.Descendants<StackLayout>(larnaca).Last()));
        var near = MapSpan.FromCenterAndRadius(locations[3].Pin.Location, Distance.FromMiles(5));
        Assert.Equal((near.Center, near.LatitudeDegrees, near.LongitudeDegrees), (map.VisibleRegion.Center, map.VisibleRegion.LatitudeDegrees, map.VisibleRegion.LongitudeDegrees));

        // The row's only Image takes the tap that dials that branch's number.
        await phone.Run(() => App.Tap(App.Descendants<Image>(larnaca).Single()));
        Assert.Equal(["20000004"], phone.Dialer.Dialed);
    }

    [Fact]
    public async Task Contact_us_numbers_dial_when_tapped()
    {
        var phone = await App.StartAtHome();
        var page = await phone.Run(() => ((TabbedHomePage)phone.CurrentPage).Children.OfType<ContactUsPage>().Single());

        await phone.Run(() =>
        {
            // Only one label on the page has formatted text. Only its spans with a gesture
            // recognizer are tapped, in order.
            var numbers = App.Descendants<Label>(page).Single(label => label.FormattedText != null);
            foreach (var span in numbers.FormattedText.Spans.Where(span => span.GestureRecognizers.Count > 0))
                App.Tap(numbers, span);
        });

        Assert.Equal(["80000101", "80000202", "+35700000303"], phone.Dialer.Dialed);
    }
}
