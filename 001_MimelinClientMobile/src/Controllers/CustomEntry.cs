/*
 * Defines a MAUI Entry subclass whose empty constructor leaves all inherited Entry behavior
 * unchanged.
 */
using Microsoft.Maui.Controls;

namespace Mimelin.Client.Mobile.Controllers
{
    public class CustomEntry : Entry
    {
        public CustomEntry()
        {

        }
    }
}
