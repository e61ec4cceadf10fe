/*
 * A MAUI content page whose constructor only builds its XAML-defined layout.
 */
using Microsoft.Maui.Controls;

namespace Mimelin.Client.Mobile.Pages.ContactUs
{
    public partial class ContactUsPage : ContentPage
    {
        public ContactUsPage()
        {
            InitializeComponent();
        }
    }
}
