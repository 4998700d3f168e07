/*
 * Contract for a platform service exposing a single CloseApp call.
 */
namespace Quanelio.Contracts.Services.General
{
  public  interface ICloseApp
    {
        
            void CloseApp();
        
    }
}
