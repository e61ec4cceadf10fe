/*
 * Finds the TextColorTo extensions for SearchBar and TimePicker in the app assembly by reflection
 * and checks which control each one extends. It then runs the SearchBar one on a shown page and
 * checks that the target colour is reached.
 */
namespace Mimelin.Client.Mobile.Tests;

public class TextColorToGeneratorTests
{
    [Fact]
    public async Task App_holds_TextColorTo_for_SearchBar_and_TimePicker_and_it_animates_the_text_colour()
    {
        var extensions = new[] { "SearchBar", "TimePicker" }.Select(control =>
            typeof(MauiProgram).Assembly.GetType($"Microsoft.Maui.Controls.ColorAnimationExtensions_{control}")?.GetMethod("TextColorTo")).ToList();
        Assert.All(extensions, Assert.NotNull);
        Assert.Equal([typeof(SearchBar), typeof(TimePicker)], extensions.Select(method => method.GetParameters()[0].ParameterType));

        var (phone, searchBar) = await ControlTests.OnPage(() => new SearchBar());
        var target = Color.FromRgba(0.2, 0.4, 0.6, 0.8);

        // The static method is invoked with a null target, and its Task<bool> must complete as
        // true within five seconds.
        Assert.True(await phone.Run(() => (Task<bool>)extensions[0].Invoke(null, [searchBar, target, 16u, 250u, null, CancellationToken.None])).WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Equal(target, await phone.Run(() => searchBar.TextColor));
    }
}
