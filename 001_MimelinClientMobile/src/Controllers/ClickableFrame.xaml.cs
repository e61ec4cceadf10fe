/*
 * Plain Frame subclass whose constructor only loads its XAML layout.
 */
namespace Mimelin.Client.Mobile.Controllers;

public partial class ClickableFrame : Frame
{
    public ClickableFrame()
    {
        InitializeComponent();
    }
}
