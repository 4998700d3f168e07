/*
 * Resolved through DependencyService in StudentBll to obtain the DeviceData posted in its checks.
 */
using Quanelio.Model;
namespace Quanelio.Contracts.Services.General
{
   public interface IDeviceData
    {
        DeviceData GetDeviceData();
    }
}
