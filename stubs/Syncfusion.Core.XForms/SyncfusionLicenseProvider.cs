// Stand-in for Syncfusion's licence provider (not served). No valid key exists here, so every key is
// refused; the refusal is said once and the controls go on working.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static bool told;

        public static bool RegisterLicense(string key)
        {
            if (!told)
            {
                told = true;
                Console.Error.WriteLine("Syncfusion licence: the key was refused (no valid key exists here).");
            }
            return false;
        }
    }
}
