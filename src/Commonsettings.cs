using System.Configuration;

namespace TelriVex
{
    /// <summary>
    /// Settings shared by the cloud calls. EcapiBaseUrl, the cloud's address ending in '/',
    /// starts from App.config and can be pointed elsewhere while the program runs.
    /// </summary>
    public static class Commonsettings
    {
        public static string EcapiBaseUrl { get; set; } = ConfigurationManager.AppSettings["EcapiBaseUrl"];
        /// <summary>
        /// The points service's address ending in '/', from App.config's PointsBaseUrl.
        /// </summary>
        public static string PointsBaseUrl { get; set; } = ConfigurationManager.AppSettings["PointsBaseUrl"];
    }
}
