using System;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Provides access to the system logging configuration.
    /// </summary>
    public class LogConfiguration : ILogConfiguration
    {
        /// <summary>
        /// Log file.
        /// </summary>
        public string LogFile
        {
            // The null default means no setting yields no output path for the writer.
            get { return AppConfigReader.GetSetting("log-output", (string)null); }
        }

        /// <summary>
        /// Max log size in bytes.
        /// </summary>
        public int MaxLogSize
        {
            // Default of 5000000 bytes, roughly 4.8 MiB; an unparsable value also falls back to
            // this.
            get { return AppConfigReader.GetSetting("log-max-log-size", 5000000); }
        }

        /// <summary>
        /// Indicates if the log should be rolled over.
        /// </summary>
        public bool RollingLog
        {
            get { return AppConfigReader.GetSetting("log-rolling", true); }
        }

        /// <summary>
        /// The logging level.
        /// </summary>
        public LOGLEVEL LogLevel
        {
            get
            {
                // Parsing ignores case, so "debug" matches; a name that matches no LOGLEVEL member
                // throws ArgumentException from the getter.
                return (LOGLEVEL)Enum.Parse(typeof(LOGLEVEL), AppConfigReader.GetSetting("log-level", "ALL"), true);
            }
        }

        /// <summary>
        /// Retrieve the log writer.
        /// </summary>
        public ILogWriter LogWriter
        {
            // A new writer is built on every read, so each caller receives a separate instance
            // that reflects the current settings.
            get
            {
                //
                // Dynamically create or bind to any other log writer here.
                //
                return new TraceWriter(LogFile, MaxLogSize, RollingLog);
            }
        }
    }
}
