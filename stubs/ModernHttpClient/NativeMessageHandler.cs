// Stand-in for the ModernHttpClient package, which NuGet does not serve here: its NativeMessageHandler
// hands every request on to .NET's own HttpClientHandler.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
