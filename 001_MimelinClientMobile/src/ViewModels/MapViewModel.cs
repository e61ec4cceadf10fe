/*
 * Holds the fixed list of office locations shown on the map. Each entry pairs a Microsoft.Maui map
 * Pin, carrying label, address, pin type and coordinates, with a phone number and an email. The
 * pin's ClassId is copied onto its MapItemViewModel so a tapped pin and its details can be matched
 * by that id. The list is built once, in the constructor, and nothing here reloads it.
 */
using System.Collections.ObjectModel;
using Mimelin.Client.Mobile.Resources.Strings;
using Mimelin.Client.Mobile.ViewModels;
using Mimelin.Client.Mobile.ViewModels.Map;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices.Sensors;
using Pin = Microsoft.Maui.Controls.Maps.Pin;

namespace Mimelin.Client.Mobile.ViewModels;

/// <summary>
/// <see cref="BaseViewModel"/> class that corresponds to MAP VIEWMODEL
/// </summary>
public class MapViewModel : BaseViewModel
{
    /// <summary>
    /// Pin property that collects pin 
    /// </summary>
    public ObservableCollection<MapItemViewModel> Locations
    {
        get => _locations;
        set
        {
            // Only assigning a different collection instance raises the Locations notification.
            // Adding or removing pins is reported by the collection itself.
            if (Equals(_locations, value))
                return;

            _locations = value;
            OnPropertyChanged(nameof(Locations));
        }
    }

    /// <summary>
    /// Field initialisers run before the constructor body, so this collection already exists when
    /// PrepLocations adds to it, even though it is declared below the property.
    /// </summary>
    private ObservableCollection<MapItemViewModel> _locations = new ObservableCollection<MapItemViewModel>();
    /// <summary>
    /// Constructor that initialize <see cref="MapItemViewModel"/>
    /// </summary>
    public MapViewModel()
    {
        // All six entries are added here, one at a time, so a bound map receives six
        // collection-changed events.
        PrepLocations();
    }

    private void PrepLocations()
    {
        // Location takes latitude first, then longitude. In this example 35.157 is the latitude
        // and 33.372 is the longitude.
        var pin0 = new Pin()
        {
            Label = "Head Office & Customers Service Office Corner",
            Address = "1 Example Avenue, 1000 Nicosia",
            Type = PinType.Place,
            Location = new Location(35.15697381764007, 33.37203770067388)
        };
        // ClassId is set on the pin before the item is built because the item copies pin0.ClassId
        // at that moment.
        pin0.ClassId = "1";
        Locations.Add(new MapItemViewModel
        {
            Pin = pin0,
            PhoneNumber = "20000001",
            Email = "customer_service@insurer.example",
            ClassId = pin0.ClassId
        });
        var pin1 = new Pin()
        {
            Label = "Nicosia Sales Branch Engomi",
            Address = "2 Sample Street, 2000 Nicosia",
            Type = PinType.Place,
            Location = new Location(35.16489389887074, 33.31825699343069)
        };
        pin1.ClassId = "2";
        Locations.Add(new MapItemViewModel
        {
            Pin = pin1,
            PhoneNumber = "20000002",
            Email = "customer_service@insurer.example",
            ClassId = pin1.ClassId
        });
        var pin2 = new Pin()
        {
            Label = "Nicosia Sales Branch Tseriou",
            Address = "3 Sample Avenue, 2001 Strovolos",
            Type = PinType.Place,
            Location = new Location(35.12158141680049, 33.335382391674656)
        };
        pin2.ClassId = "3";
        Locations.Add(new MapItemViewModel
        {
            Pin = pin2,
            PhoneNumber = "20000003",
            Email = "customer_service@insurer.example",
            ClassId = pin2.ClassId
        });
        var pin3 = new Pin()
        {
            Label = "Larnaca Sales Branch",
            Address = "4 Example Street, 6000 Larnaca",
            Type = PinType.Place,
            Location = new Location(34.90852178163408, 33.62968656673715)
        };
        pin3.ClassId = "4";
        Locations.Add(new MapItemViewModel
        {
            Pin = pin3,
            PhoneNumber = "20000004",
            Email = "customer_service@insurer.example",
            ClassId = pin3.ClassId
        });
        var pin4 = new Pin()
        {
            Label = "Limassol Sales Branch",
            Address = "Οδός Παραδείγματος 5, 3000 Λεμεσός",
            Type = PinType.Place,
            Location = new Location(34.68617969340722, 33.034458269941936)
        };
        // ClassIds do not follow list order: the fifth entry has "6" and the sixth has "5". Code
        // that finds an entry must match on ClassId, not assume index plus one.
        pin4.ClassId = "6";
        Locations.Add(new MapItemViewModel
        {
            Pin = pin4,
            PhoneNumber = "20000005",
            Email = "customer_service@insurer.example",
            ClassId = pin4.ClassId
        });
        var pin5 = new Pin()
        {
            Label = "Paphos Sales Branch",
            Address = "6 Sample Avenue, 8000 Paphos",
            Type = PinType.Place,
            Location = new Location(34.7763081157593, 32.42742140718476)
        };
        // This sixth entry carries ClassId "5", so a lookup of "5" returns this pin, not the fifth
        // one in the list.
        pin5.ClassId = "5";
        Locations.Add(new MapItemViewModel
        {
            Pin = pin5,
            PhoneNumber = "20000006",
            Email = "customer_service@insurer.example",
            ClassId = pin5.ClassId
        });
    }
}
