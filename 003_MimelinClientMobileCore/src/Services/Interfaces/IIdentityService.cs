/*
 * Contract for holding the current user's identity. Identity reads it asynchronously and may yield
 * null.
 */
using Microsoft.Extensions.Logging;
using Mimelin.Client.Mobile.Core.Data.Models;

namespace Mimelin.Client.Mobile.Core.Services.Interfaces
{
    public interface IIdentityService
    {
        Task<IdentityModel?> Identity();
        void SetIdentity(IdentityModel identity);
        void UpdateIdentity(IdentityModel identity);
        void Clear();
    }
}
