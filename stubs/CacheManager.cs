// Stand-in for Torvoza.Core.CacheManager: only the member this project calls.
namespace Torvoza.Core
{
    public static class CacheManager
    {
        /// <summary>
        /// The option's value from the calling program's appSettings; null where it is not set.
        /// </summary>
        public static string GetOption(string name)
        {
            return System.Configuration.ConfigurationManager.AppSettings[name];
        }
    }
}
