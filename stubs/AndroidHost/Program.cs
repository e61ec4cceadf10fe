// Stand-in for the Android host: starts the app as the phone would and prints each page that comes
// to the front, until standard input ends or a line is entered. An address given points the app at
// that portal (AppSettings.API).
using AndroidHost;
using Mimelin.Client.Mobile.Core.Settings;

if (args.Length > 0)
    AppSettings.API = args[0];

await Phone.Start(page =>
{
    var tabs = page is TabbedPage tabbed ? " [" + string.Join(" | ", tabbed.Children.Select(tab => tab.Title)) + "]" : "";
    Console.WriteLine($"{page.GetType().Name}: {page.Title}{tabs}");
});
await Task.Run(Console.ReadLine);
