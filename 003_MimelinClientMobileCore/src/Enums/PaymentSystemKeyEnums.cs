/*
 * Enumerates payment systems, with None as the default member.
 */
namespace Mimelin.Client.Mobile.Core.Enums
{
    public enum PaymentSystemKeyEnums
    {
        None,
        GCC
    }
}
