/*
 * Certificate callback that rejects any TLS policy error. It then pins, in a static field shared
 * by every handler in the process, the public key of the first certificate it accepts. Later
 * certificates pass only if their key matches that first one.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Mimelin.Client.Mobile.Core.Network
{
    public class HttpsValidation
    {
        private static string? PUBLIC_KEY;

        public static bool OnValidateCertificate(object? sender, X509Certificate? certificate, X509Chain? chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None)
                return false;

            var serverKey = certificate?.GetPublicKeyString();
            PUBLIC_KEY = PUBLIC_KEY ?? serverKey;
            return PUBLIC_KEY == serverKey;
        }
    }
}
