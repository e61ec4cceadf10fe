/*
 * Opens the platform dialer with a number, doing nothing on devices without one.
 */
using Microsoft.Maui.ApplicationModel.Communication;

namespace Mimelin.Client.Mobile.Helpers;

public class CommonHelper
{
    public static void PhoneDial(string phoneNumber)
    {
        if (PhoneDialer.Default.IsSupported)
            PhoneDialer.Default.Open(phoneNumber);
    }
}
