/*
 * Holds one shared AppLogger built by the static constructor and returned by GetInstance, plus an
 * NLog logger for the current class that the instance constructor fetches.
 */
using System;

namespace Common
{
    public class AppLogger
    {
        private static AppLogger _baseAppData;
        private static NLog.Logger _logger;

        static AppLogger()
        {
            if (_baseAppData == null)
            {
                _baseAppData = new AppLogger();
            }
        }

        /// <summary>
        /// The logger goes into a static field, so each new instance replaces the logger shared by
        /// all instances.
        /// </summary>
        public AppLogger()
        {
            _logger = NLog.LogManager.GetCurrentClassLogger();
        }

        public static AppLogger GetInstance()
        {
            return _baseAppData;
        }

        public void LogError(string error)
        {
        }

        public void LogInfo(string info)
        {
        }

        public void LogException(Exception e)
        {
        }

        public void LogInfo(object source, string info)
        {
        }
    }
}
