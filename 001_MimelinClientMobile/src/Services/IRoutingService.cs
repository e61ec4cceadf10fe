namespace Mimelin.Client.Mobile.Services
{
    /// <summary>
    /// Marks the view models that take part in the app's routing.
    /// </summary>
    public interface IRoutingService
    {
    }
}
