/*
 * Contract for the app's startup work, reporting completion as a bool.
 */
namespace Mimelin.Client.Mobile.Core.Services.Interfaces
{
    public interface IStartupService
    {
        Task<bool> ProcessStartup();
    }
}
