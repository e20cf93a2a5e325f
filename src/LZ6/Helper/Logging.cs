using System;

namespace LZ6.Helper
{
    public static class Logging
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Logging));

        public static void Log(Exception e)
        {
            log.Error(e.Message, e);
        }
    }
}
