/*
 * Holds payment system keys as strings matching the enum member names.
 */
namespace Mimelin.Client.Mobile.Core.Enums
{
    public class PaymentSystemKeys
    {
        public const string GCC_Key = "GCC";


    }
}
