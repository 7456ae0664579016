using System.IO;
using log4net;
using log4net.Config;

namespace TelriVex
{
    /// <summary>
    /// The program's logger, configured from the log4net section of App.config.
    /// </summary>
    public static class Log
    {
        public static readonly ILog log = Configure();

        private static ILog Configure()
        {
            XmlConfigurator.Configure();
            return LogManager.GetLogger("TelriVex");
        }
    }
}
