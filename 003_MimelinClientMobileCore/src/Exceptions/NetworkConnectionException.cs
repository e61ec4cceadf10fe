/*
 * Thrown by NetworkService when the device has no internet access.
 */
namespace Mimelin.Client.Mobile.Core.Exceptions
{
    public class NetworkConnectionException : Exception
    {
        public NetworkConnectionException() : base("No network.")
        {
        }
    }
}
