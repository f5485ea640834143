/*
 * Gives each object its own named logger. Every call builds a LogEntity stamped with the level
 * name, the object name and the current local time, then passes it to the shared LogHandler, which
 * stores and saves it.
 */
using System;

namespace ZalvoBex.inc.log
{
    public class Log
    {
        public enum LogType
        {
            INFO,
            WARNING,
            ERROR,
            DEBUG
        }

        private string objectName;
        private LogHandler logHandler;

        internal Log(LogHandler handler, string objectName)
        {
            this.logHandler = handler;
            this.objectName = objectName;
            // Every new logger announces itself with a debug entry, so the handler receives one
            // such entry per logger created.
            this.debug("Initialize log for " + this.objectName);         
        }

        public void info(string message)
        {
            add(LogType.INFO, message);
        }

        public void warning(string message)
        {
            add(LogType.WARNING, message);
        }

        public void error(string message)
        {
            add(LogType.ERROR, message);
        }

        public void debug(string message)
        {
            add(LogType.DEBUG, message);
        }

        public void add(LogType type, string message)
        {
            LogEntity le = new LogEntity();
            // The level is stored as the enum name, so ERROR is written as the text ERROR.
            le.Level = type.ToString();
            le.Object = objectName;
            le.TimeStamp = DateTime.Now.ToString();
            le.Message = message;
            logHandler.addLog(le);
        }

        public LogHandler getHandler()
        {
            return this.logHandler;
        }
    }
}
