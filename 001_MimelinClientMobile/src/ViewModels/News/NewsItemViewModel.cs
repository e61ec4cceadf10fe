/*
 * Plain news entry data: a title, short and full text, and a date stored as a string.
 */
namespace Mimelin.Client.Mobile.ViewModels.News;

public class NewsItemViewModel
{
    public string Title { get; set; }

    public string ShortDescription { get; set; }

    public string FullDescription { get; set; }

    public string Date { get; set; }
}
