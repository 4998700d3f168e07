/*
 * Contract for reporting current connectivity and raising connectivity-change events.
 */
using Plugin.Connectivity.Abstractions;


namespace Quanelio.Contracts.Services.General
{
  public  interface IConnectionService
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}
