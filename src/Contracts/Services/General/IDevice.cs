/*
 * Contract for a platform service returning a device identifier string.
 */
namespace Quanelio.Contracts.Services.General
{
  public  interface IDevice
    {
        string GetIdentifier();
    }
}
