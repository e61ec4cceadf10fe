/*
 * Displays a map centred on a preset point, pins the view model's locations, and zooms to a tapped
 * item's location.
 */
using Mimelin.Client.Mobile.ViewModels;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Maps;
using Location = Microsoft.Maui.Devices.Sensors.Location;

namespace Mimelin.Client.Mobile.Pages.Map;

public partial class MapPage : ContentPage
{
    
    public MapPage()
    {
        InitializeComponent();

        MapSpan span = MapSpan.FromCenterAndRadius(new Location(35.095192, 33.20343), Distance.FromMiles(40));
        map.MoveToRegion(span);

        // Pins appear only if the binding context is already a MapViewModel when the constructor
        // runs.
        if (BindingContext is MapViewModel vm)
        {
            if (map != null)
            {
                foreach ( var item in vm.Locations ) 
                {
                    map.Pins.Add(item.Pin);
                }
            }
        }

       

    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Zooms to 5 miles around the location passed as the tap's parameter.
        MapSpan span = MapSpan.FromCenterAndRadius(e.Parameter as Location, Distance.FromMiles(5));
        map.MoveToRegion(span);
         
    }
}
