using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Quanelio.Contracts.Services.General;

namespace Quanelio.Services.General
{
    public class ConnectionService : IConnectionService
    {
        public bool IsConnected => CrossConnectivity.Current.IsConnected;

        /// <summary>
        /// Forwards subscriptions to the shared plugin instance; this class holds no handlers
        /// itself.
        /// </summary>
        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add { CrossConnectivity.Current.ConnectivityChanged += value; }
            remove { CrossConnectivity.Current.ConnectivityChanged -= value; }
        }
    }
}
