using BRIRETO.Localization;

namespace BRIRETO.Presentation.Utils
{
    /// <summary>
    /// Small helpers of the windows.
    /// </summary>
    public static class Utils
    {
        public static string GetAppVersion()
        {
            return GFAppInfo.GFVersion;
        }
    }
}
