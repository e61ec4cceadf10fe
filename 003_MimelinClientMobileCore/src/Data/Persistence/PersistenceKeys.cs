/*
 * Names the stored entries. PersistenceStorage uses each member's name as its storage key.
 */
namespace Mimelin.Client.Mobile.Core.Data.Persistence
{
    public enum PersistenceKeys
    {
        UserIdentity,
        UserPreferences,
        Countries
    }
}
