// Stand-in for the Syncfusion licence provider (not served by any registry here): it accepts no
// key and says so; nothing unlocks with it.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string key)
        {
            Console.Error.WriteLine("Syncfusion stand-in: no licence key is accepted.");
        }
    }
}
