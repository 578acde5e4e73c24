using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Log writer that appends to a file (when one is configured) and to System.Diagnostics.Trace.
    /// When the file would grow past maxSize it is rolled over to "&lt;file&gt;.1" (rolling) or
    /// started afresh (not rolling).
    /// </summary>
    public class TraceWriter : ILogWriter
    {
        private static readonly object _lock = new object();
        private readonly string _file;
        private readonly int _maxSize;
        private readonly bool _rolling;

        public event Action<object, string> MessageWritten;

        public TraceWriter(string file, int maxSize, bool rolling)
        {
            // A relative path is taken from the application's base directory.
            if (!string.IsNullOrEmpty(file) && !Path.IsPathRooted(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            }
            _file = string.IsNullOrEmpty(file) ? null : file;
            _maxSize = maxSize;
            _rolling = rolling;
        }

        public void Write(string message)
        {
            Output(message);
        }

        public void WriteLine(string message)
        {
            Output(message + Environment.NewLine);
        }

        private void Output(string text)
        {
            lock (_lock)
            {
                Trace.Write(text);
                if (_file != null)
                {
                    try
                    {
                        string directory = Path.GetDirectoryName(_file);
                        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }
                        var info = new FileInfo(_file);
                        if (_maxSize > 0 && info.Exists && info.Length + Encoding.UTF8.GetByteCount(text) > _maxSize)
                        {
                            if (_rolling)
                            {
                                string backup = _file + ".1";
                                if (File.Exists(backup))
                                {
                                    File.Delete(backup);
                                }
                                File.Move(_file, backup);
                            }
                            else
                            {
                                File.Delete(_file);
                            }
                        }
                        File.AppendAllText(_file, text, Encoding.UTF8);
                    }
                    catch (Exception e)
                    {
                        // Logging must never break the caller; the failure goes to the trace only.
                        Trace.WriteLine("Unable to write log file " + _file + ": " + e.Message);
                    }
                }
            }
            var handler = MessageWritten;
            if (handler != null)
            {
                handler(this, text);
            }
        }
    }
}
