/*
 * Checks that certificate validation pins the key of the first certificate it accepts. After that
 * it refuses any other certificate and any reported policy error.
 */
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mimelin.Client.Mobile.Core.Network;

namespace Mimelin.Client.Mobile.Tests;

public class HttpsValidationTests
{
    /// <summary>
    /// Each call makes a fresh 2048-bit RSA key, so two certificates never share a key. They are
    /// valid from a day before now to a day after.
    /// </summary>
    static X509Certificate2 Certificate()
    {
        using var key = RSA.Create(2048);
        return new CertificateRequest("CN=portal", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
    }

    [Fact]
    public void Pins_the_first_key_and_refuses_others_and_policy_errors()
    {
        using var first = Certificate();
        using var other = Certificate();

        // The other certificate goes first but with chain errors, so it is refused. The later
        // asserts then expect the certificate named first to be the pinned one.
        Assert.False(HttpsValidation.OnValidateCertificate(null, other, null, SslPolicyErrors.RemoteCertificateChainErrors));
        Assert.True(HttpsValidation.OnValidateCertificate(null, first, null, SslPolicyErrors.None));
        Assert.True(HttpsValidation.OnValidateCertificate(null, first, null, SslPolicyErrors.None));
        Assert.False(HttpsValidation.OnValidateCertificate(null, other, null, SslPolicyErrors.None));
        Assert.False(HttpsValidation.OnValidateCertificate(null, first, null, SslPolicyErrors.RemoteCertificateNameMismatch));
    }
}
