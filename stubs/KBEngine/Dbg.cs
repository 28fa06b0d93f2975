// Stand-in for the KBEngine plugin's Dbg: leveled log lines on standard output, each with the
// plugin's time head.
using System;

namespace KBEngine
{
    public static class Dbg
    {
        public static DEBUGLEVEL debugLevel = DEBUGLEVEL.DEBUG;

        public static string getHead()
        {
            return "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] ";
        }

        public static void DEBUG_MSG(object s)
        {
            log(DEBUGLEVEL.DEBUG, s);
        }

        public static void INFO_MSG(object s)
        {
            log(DEBUGLEVEL.INFO, s);
        }

        public static void WARNING_MSG(object s)
        {
            log(DEBUGLEVEL.WARNING, s);
        }

        public static void ERROR_MSG(object s)
        {
            log(DEBUGLEVEL.ERROR, s);
        }

        private static void log(DEBUGLEVEL level, object s)
        {
            if (level >= debugLevel)
                Console.WriteLine(getHead() + level + ": " + s);
        }
    }
}
