/*
 * Constant key strings for payment service categories, each made by appending "_key" to a name;
 * for example, cashToCash becomes "cashToCash_key".
 */
namespace Mimelin.Client.Mobile.Core.Settings;

public class PaymentSystemServiceKeys
{
    public const string cashToCash = nameof(cashToCash) + "_key";
    public const string cashToBank = nameof(cashToBank) + "_key";
    public const string cashToCard = nameof(cashToCard) + "_key";
    public const string geomoney = nameof(geomoney) + "_key";
    public const string mobileServices = nameof(mobileServices) + "_key";
    /// <summary>
    /// These two keys are lowercase literals, so their casing differs from the nameof-based keys
    /// above.
    /// </summary>
    public const string otherServices = "otherservices_key";
    public const string homeDelivery = "homedelivery_key";
}
