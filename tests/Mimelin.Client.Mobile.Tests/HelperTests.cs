/*
 * Checks the static helpers and converters against the running app. File and photo picking go
 * through the phone's fake picker and camera, and localized bindings are switched between
 * cultures. Converters are tested both when built directly and when taken from the application's
 * resources.
 */
using System.ComponentModel;
using System.Globalization;
using Mimelin.Client.Mobile.Converters;
using Mimelin.Client.Mobile.Extensions;
using Mimelin.Client.Mobile.Helpers;

namespace Mimelin.Client.Mobile.Tests;

public class HelperTests
{
    enum Claim
    {
        [Description("Motor claim")] Motor,
        Property
    }

    [Fact]
    public async Task Media_helper_picks_by_extension_takes_photos_and_reads_streams()
    {
        var phone = await App.StartAtHome();

        // The extension filter ignores case, so .pdf accepts Accident.PDF. A list without the
        // extension gives null, no list accepts any file, and a cancelled pick gives null.
        phone.FilePicker.Chosen = "/claims/Accident.PDF";
        Assert.Equal("Accident.PDF", (await MediaHelper.PickFile(PickOptions.Default, [".jpg", ".pdf"])).FileName);
        Assert.Null(await MediaHelper.PickFile(PickOptions.Default, [".jpg"]));
        Assert.Equal("Accident.PDF", (await MediaHelper.PickFile(PickOptions.Default)).FileName);
        phone.FilePicker.Chosen = null;
        Assert.Null(await MediaHelper.PickFile(PickOptions.Default));

        // With no photo set on the camera, nothing is taken and the result is null.
        Assert.Null(await MediaHelper.TakePhoto());
        phone.Camera.Photo = "/photos/damage.jpg";
        Assert.Equal("damage.jpg", (await MediaHelper.TakePhoto()).FileName);

        Assert.Equal([1, 2, 3], MediaHelper.UseStreamReader(new MemoryStream([1, 2, 3])));
    }

    [Fact]
    public async Task Localization_converters_and_enum_descriptions()
    {
        var phone = await App.StartAtHome();
        var label = await phone.Run(() =>
        {
            var label = new Label();
            // ProvideValue with no service provider still gives a binding that follows
            // LocalizationManager's culture.
            label.SetBinding(Label.TextProperty, new LocalizationExtension { Key = "tabbed_home_title" }.ProvideValue(null));
            return label;
        });
        Assert.Equal("Home", label.Text);
        try
        {
            await phone.Run(() => LocalizationManager.Instance.SetCulture(new CultureInfo("el-GR")));
            Assert.Equal("Αρχική", label.Text);
        }
        finally
        {
            // English is restored in finally because the culture is shared with every later test.
            await phone.Run(() => LocalizationManager.Instance.SetCulture(new CultureInfo("en-US")));
        }

        var step = new StepVisibilityConverter();
        // The converter gives true only when the value equals the parameter, as 2 against "2".
        Assert.Equal([true, false], new[] { 2, 3 }.Select(value => (bool)step.Convert(value, typeof(bool), "2", null)));

        // The Description attribute wins; a member without one gives its own name.
        Assert.Equal(("Motor claim", "Property"), (EnumHelper.GetEnumDescription(Claim.Motor), EnumHelper.GetEnumDescription(Claim.Property)));

        var resources = ((Application)phone.Application).Resources;
        var isNotNull = (IValueConverter)resources["IsNotNullConverter"];
        Assert.Equal([false, true], new object[] { null, "CY" }.Select(value => (bool)isNotNull.Convert(value, typeof(bool), null, null)));
        var isEqual = (IValueConverter)resources["IsEqualToEnumConverter"];
        Assert.Equal([true, false], new[] { Claim.Motor, Claim.Property }.Select(value => (bool)isEqual.Convert(value, typeof(bool), Claim.Motor, null)));
    }
}
