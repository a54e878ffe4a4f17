// Stand-in for the maker's system log writer (Talrelor.DALLENOR.LogWriter): appends diagnostic
// results to the system's diagnostic log, one XML element per entry and line.
using System;
using System.IO;
using System.Xml;

namespace Talrelor.DALLENOR
{
    /// <summary>Where a system's logs go and whose they are (IRemoteSystem.GetContext).</summary>
    [Serializable]
    public class LogContext
    {
        public string DiagnosticLogFile;
        public string SystemName;
        public string User;

        public LogContext(string diagnosticLogFile, string systemName, string user)
        {
            DiagnosticLogFile = diagnosticLogFile;
            SystemName = systemName;
            User = user;
        }
    }

    public class LogWriter
    {
        static readonly object sync = new object();
        readonly LogContext context;

        public LogWriter(LogContext context)
        {
            this.context = context;
        }

        /// <summary>Appends &lt;Diagnostic Time= System= User= Function= Instrument=&gt;text&lt;/Diagnostic&gt;.</summary>
        public void Diagnostic(string function, string instrument, string text)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement entry = doc.CreateElement("Diagnostic");
            entry.SetAttribute("Time", DateTime.Now.ToString("s"));
            entry.SetAttribute("System", context.SystemName);
            entry.SetAttribute("User", context.User);
            entry.SetAttribute("Function", function);
            entry.SetAttribute("Instrument", instrument);
            entry.InnerText = text;
            lock (sync)
                File.AppendAllText(context.DiagnosticLogFile, entry.OuterXml + Environment.NewLine);
        }
    }
}
