using Mimelin.Client.Mobile.Core.Data.Models;
using Mimelin.Client.Mobile.Core.Data.Persistence;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace Mimelin.Client.Mobile.Core.Services;

/// <summary>
/// Stores the user's identity as JSON under one persistence key; each read goes back to storage and
/// deserializes again, so callers see the latest saved value.
/// </summary>
public class IdentityService : IIdentityService
{
    private readonly IPersistenceStorage _persistence;
    private IdentityModel? _identity;

    public IdentityService(IPersistenceStorage persistence)
    {
        _persistence = persistence;
    }

    public async Task<IdentityModel?> Identity()
    {
        var identityStr = await _persistence.Get(PersistenceKeys.UserIdentity, string.Empty);
        if (string.IsNullOrEmpty(identityStr))
        {
            return null;
        }

        try
        {
            // A missing, empty or unparseable stored value all yield null, so callers cannot tell
            // these cases apart.
            return _identity = JsonSerializer.Deserialize<IdentityModel>(identityStr);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public void Clear()
    {
        // Clearing saves an empty model rather than removing the key, so Identity() afterwards
        // returns a model with default fields, not null.
        var clearIdentity = JsonSerializer.Serialize(new IdentityModel());
        _persistence.Save(PersistenceKeys.UserIdentity, clearIdentity);
    }

    public void SetIdentity(IdentityModel identity)
    {
        var identityStr = JsonSerializer.Serialize(identity);
        _persistence.Save(PersistenceKeys.UserIdentity, identityStr);
    }

    public void UpdateIdentity(IdentityModel identity)
    {
        SetIdentity(identity);
    }
}
