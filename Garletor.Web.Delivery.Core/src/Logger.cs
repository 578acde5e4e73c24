/*
 * Every public method ends in Log, which filters by the level that the static constructor reads
 * once and hands one formatted line to the writer. Level and writer are readonly, so they stay
 * fixed after the class is first used. ErrorOnce adds a shared set of seen messages, guarded by a
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Static log front end. The level and the writer come from LogConfiguration (settings
    /// log-level, log-output, log-max-log-size, log-rolling) when the class is first used; a
    /// message is written when its level is not more verbose than the configured one.
    /// </summary>
    public static class Logger
    {
        private static readonly LOGLEVEL _level;
        private static readonly ILogWriter _writer;
        private static readonly HashSet<string> _loggedOnce = new HashSet<string>();

        static Logger()
        {
            ILogConfiguration configuration = new LogConfiguration();
            _level = configuration.LogLevel;
            _writer = configuration.LogWriter;
        }

        /// <summary>
        /// Each flag uses the same comparison Log applies, so a caller can test it before building
        /// a message.
        /// </summary>
        public static bool AllowTrace { get { return _level >= LOGLEVEL.TRACE; } }
        public static bool AllowDebug { get { return _level >= LOGLEVEL.DEBUG; } }
        public static bool AllowInfo { get { return _level >= LOGLEVEL.INFO; } }
        public static bool AllowWarn { get { return _level >= LOGLEVEL.WARN; } }
        public static bool AllowError { get { return _level >= LOGLEVEL.ERROR; } }

        public static void Trace(string message) { Log(LOGLEVEL.TRACE, message, null); }
        public static void Trace(string message, Exception e) { Log(LOGLEVEL.TRACE, message, e); }

        public static void Debug(string message) { Log(LOGLEVEL.DEBUG, message, null); }
        public static void Debug(string message, Exception e) { Log(LOGLEVEL.DEBUG, message, e); }

        public static void Info(string message) { Log(LOGLEVEL.INFO, message, null); }
        public static void Info(string message, Exception e) { Log(LOGLEVEL.INFO, message, e); }

        public static void Warn(string message) { Log(LOGLEVEL.WARN, message, null); }
        public static void Warn(string message, Exception e) { Log(LOGLEVEL.WARN, message, e); }

        public static void Error(string message) { Log(LOGLEVEL.ERROR, message, null); }
        public static void Error(string message, Exception e) { Log(LOGLEVEL.ERROR, message, e); }

        /// <summary>
        /// Logs an error message only the first time that exact message is given.
        /// </summary>
        public static void ErrorOnce(string message)
        {
            lock (_loggedOnce)
            {
                // Add returns false for a message already seen. Null is stored as the empty
                // string, so null and "" count as the same message. The set is filled even when
                // errors are filtered out.
                if (!_loggedOnce.Add(message ?? string.Empty))
                {
                    return;
                }
            }
            // Error is called after the lock is released, so the lock covers only the set and not
            // the writer.
            Error(message);
        }

        private static void Log(LOGLEVEL level, string message, Exception e)
        {
            // A message at level NONE is never written, whatever the configured level.
            if (_level < level || level == LOGLEVEL.NONE)
            {
                return;
            }
            // Local time with milliseconds in invariant culture, then the level's enum name in
            // brackets.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " [" + level + "] " + message;
            if (e != null)
            {
                // The exception's text follows on its own line or lines.
                line += Environment.NewLine + e;
            }
            _writer.WriteLine(line);
        }
    }
}
