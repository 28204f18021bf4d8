    /*
     * Holds the master batch's default file name and an MPrintPro folder name.
     */
    namespace Cyvirex.Application
    {
        internal static class Var
        {
            public static readonly string FileName = @"Export_all.bat";
            public static readonly string MprintFolder = @"MPrintPro";
        }
    }
