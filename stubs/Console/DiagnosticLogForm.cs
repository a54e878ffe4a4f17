// Stand-in for the console's diagnostic log view: the entries the diagnostics wrote through LogWriter
// to the system's diagnostic log, each rendered as text by the plug-in that knows its results
// (IFormManager.XmlToText); an entry no plug-in knows is shown as written. Read afresh each time the
// window is activated.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR.ConsoleHost
{
    public class DiagnosticLogForm : Form
    {
        readonly TextBox log = new TextBox();

        public DiagnosticLogForm(string logFile, IEnumerable<IFormManager> plugIns)
        {
            Text = "Diagnostic log";
            ClientSize = new Size(560, 480);
            log.Multiline = true;
            log.ReadOnly = true;
            log.ScrollBars = ScrollBars.Vertical;
            log.Dock = DockStyle.Fill;
            log.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(log);
            Activated += delegate { log.Text = Render(logFile, plugIns); };
        }

        /// <summary>Each entry: its time, function, instrument and user, then its results as text.</summary>
        public static string Render(string logFile, IEnumerable<IFormManager> plugIns)
        {
            StringBuilder text = new StringBuilder();
            if (!File.Exists(logFile))
                return text.ToString();
            foreach (string line in File.ReadAllLines(logFile))
            {
                XmlDocument entry = new XmlDocument();
                try
                {
                    entry.LoadXml(line);
                }
                catch (XmlException)
                {
                    continue;
                }
                XmlElement e = entry.DocumentElement;
                text.AppendFormat("{0}  {1}  {2}  ({3})\r\n", e.GetAttribute("Time"), e.GetAttribute("Function"), e.GetAttribute("Instrument"), e.GetAttribute("User"));
                string results = e.InnerText;
                foreach (IFormManager plugIn in plugIns)
                {
                    string converted;
                    if (plugIn.XmlToText(results, out converted))
                    {
                        results = converted;
                        break;
                    }
                }
                text.Append(results.TrimEnd()).Append("\r\n\r\n");
            }
            return text.ToString();
        }
    }
}
