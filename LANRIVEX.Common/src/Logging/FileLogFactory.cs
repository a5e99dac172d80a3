/*
 * Appends timestamped log lines to a single file. Create gives each caller a FileLog named after
 * its type argument, and every FileLog writes through its factory's Write. Write serialises
 * appends under one lock, so lines from different loggers do not interleave.
 */
using System;
using System.IO;

namespace LANRIVEX.Common.Logging
{
    /// <summary>
    /// 写入日志文件的日志工厂
    /// </summary>
    public class FileLogFactory : ILogFactory
    {
        private readonly string _filePath;
        private readonly object _lock = new object();

        public FileLogFactory(string filePath)
        {
            _filePath = filePath;
            // Creates the log folder up front; CreateDirectory does nothing if it already exists,
            // and a relative path is resolved against the current directory first.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
        }

        public ILog Create<T>()
        {
            return new FileLog(this, typeof(T).Name);
        }

        private void Write(string name, string level, string text)
        {
            lock (_lock)
            {
                // Each line holds local time to milliseconds, the level, the logger name and the
                // text, and the file is opened and closed on every call.
                File.AppendAllText(_filePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {name} {text}{Environment.NewLine}");
            }
        }

        private class FileLog : ILog
        {
            private readonly FileLogFactory _factory;
            private readonly string _name;

            public FileLog(FileLogFactory factory, string name)
            {
                _factory = factory;
                _name = name;
            }

            public void Info(string message)
            {
                _factory.Write(_name, "INFO", message);
            }

            public void Error(Exception exception)
            {
                _factory.Write(_name, "ERROR", exception.ToString());
            }
        }
    }
}
