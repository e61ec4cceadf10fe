/*
 * Contract for typed storage by key. In the implementation, each Get returns its default when the
 * entry is absent, or for numbers when it cannot be parsed. Clear removes one entry.
 */
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Core.Data.Persistence;
using System.Threading.Tasks;

namespace Mimelin.Client.Mobile.Core.Services.Interfaces
{
    public interface IPersistenceStorage
    {
        Task<string> Get(PersistenceKeys key, string? defaultValue = null);
        Task<int> Get(PersistenceKeys key, int defaultValue);
        Task<decimal> Get(PersistenceKeys key, decimal defaultValue);
        Task<bool> Get(PersistenceKeys key, bool defaultValue);

        Task Save(PersistenceKeys key, string value);
        Task Save(PersistenceKeys key, int value);
        Task Save(PersistenceKeys key, decimal value);
        Task Save(PersistenceKeys key, bool value);

        void Clear(PersistenceKeys key);
    }
}
