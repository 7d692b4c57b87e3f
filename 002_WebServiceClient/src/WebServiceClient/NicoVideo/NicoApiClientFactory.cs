/*
 * Hands COM and .NET callers an IWebClient by returning NicoApiClient.Instance instead of
 * constructing a new client on each Create call.
 */
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(Net.IWebClientFactory))]
    public class NicoApiClientFactory : Net.IWebClientFactory
    {
        public Net.IWebClient Create()
        {
            return NicoApiClient.Instance;
        }
    }
}
