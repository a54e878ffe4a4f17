// Stand-in for the maker's trace log (Talrelor.DALLENOR.TraceLog): appends timed lines to a text
// file, by default in the application's folder.
using System;
using System.Diagnostics;
using System.IO;

namespace Talrelor.DALLENOR
{
    public static class TraceLog
    {
        static readonly object sync = new object();
        static string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DallenorTrace.txt");

        /// <summary>Writes to <paramref name="file"/> (relative to the application folder) from now on;
        /// when <paramref name="append"/> is false the file is started afresh.</summary>
        public static void Initialize(string file, bool append)
        {
            lock (sync)
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
                if (!append && File.Exists(path))
                    File.Delete(path);
            }
        }

        public static void Write(TraceLevel level, string message, string source)
        {
            lock (sync)
            {
                try
                {
                    File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}{4}",
                        DateTime.Now, level, source, message, Environment.NewLine));
                }
                catch (IOException)
                {
                    // A log that cannot be written must not stop the console.
                }
            }
        }

        public static void WriteException(Exception e)
        {
            WriteException(e, e.Source);
        }

        public static void WriteException(Exception e, string source)
        {
            Write(TraceLevel.Error, e.ToString(), source);
        }
    }
}
