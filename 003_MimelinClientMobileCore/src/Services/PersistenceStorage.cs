/*
 * Keeps values in the platform SecureStorage as strings, keyed by the PersistenceKeys member name.
 * Numbers are written and parsed with the invariant culture, so a value saved under one device
 * locale reads back the same under another. Bools travel through the int overloads as 1 or 0.
 */
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Api.Dto.Shared;
using Mimelin.Client.Mobile.Core.Configuration;
using Mimelin.Client.Mobile.Core.Data.Models;
using Mimelin.Client.Mobile.Core.Data.Persistence;
using Mimelin.Client.Mobile.Core.Exceptions;
using Mimelin.Client.Mobile.Core.Network;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Microsoft.Extensions.Logging;
using System.Globalization;

namespace Mimelin.Client.Mobile.Core.Services
{
    public class PersistenceStorage : IPersistenceStorage
    {
        public async Task<string> Get(PersistenceKeys key, string? defaultValue = null)
        {
            var value = await SecureStorage.Default.GetAsync(key.ToString());
            // An absent entry yields the default, which can itself be null when none is passed.
            return value ?? defaultValue;
        }

        public async Task<int> Get(PersistenceKeys key, int defaultValue)
        {
            var value = await SecureStorage.Default.GetAsync(key.ToString());
            // NumberStyles.Any also accepts signs, separators and currency symbols. An absent
            // entry gives null, which fails to parse and so returns the default. For example,
            // stored "42" gives 42, and a missing entry gives defaultValue.
            if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out int result))
                result = defaultValue;
            return result;
        }

        public async Task<decimal> Get(PersistenceKeys key, decimal defaultValue)
        {
            var value = await SecureStorage.Default.GetAsync(key.ToString());
            if (!decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result))
                result = defaultValue;
            return result;
        }

        public async Task<bool> Get(PersistenceKeys key, bool defaultValue)
        {
            // The default is mapped to 1 or 0, and any stored value above zero reads as true. For
            // example, "1" gives true, while "0" or "-3" gives false.
            var result = await Get(key, defaultValue ? 1 : 0);
            return result > 0;
        }

        public async Task Save(PersistenceKeys key, string value)
        {
            await SecureStorage.Default.SetAsync(key.ToString(), value);
        }

        public async Task Save(PersistenceKeys key, int value)
        {
            await SecureStorage.Default.SetAsync(key.ToString(), value.ToString(CultureInfo.InvariantCulture));
        }

        public async Task Save(PersistenceKeys key, decimal value)
        {
            await SecureStorage.Default.SetAsync(key.ToString(), value.ToString(CultureInfo.InvariantCulture));
        }

        public async Task Save(PersistenceKeys key, bool value)
        {
            await Save(key, value ? 1 : 0);
        }

        public void Clear(PersistenceKeys key)
        {
            // Removing is synchronous, and its bool result is not passed on.
            SecureStorage.Default.Remove(key.ToString());
        }
    }
}
