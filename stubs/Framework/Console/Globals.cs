// Stand-in for the maker's console globals and connection (Talrelor.DALLENOR.Globals, Connection):
// the one remote system the console and its plug-ins share, the system style, the user.
// Globals.Remote and Globals.s_IRemote are one value (the control panel writes Remote, the dialogs read s_IRemote).
using System;
using System.Diagnostics;
using System.Xml;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Simulation;

namespace Talrelor.DALLENOR
{
    public enum SystemTypes
    {
        Normal,
        Nanoflow
    }

    /// <summary>The kind and name of the system the console is connected to.</summary>
    public class SystemStyle
    {
        SystemTypes type = SystemTypes.Normal;
        string name = string.Empty;

        public SystemTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>The system's name, read by SetType from the system configuration.</summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>Takes the system's name from a configuration or instrument list XML: the root's
        /// Name attribute or Name element. Text that is not XML leaves the style unchanged.</summary>
        public void SetType(string xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                string found = root.GetAttribute("Name");
                if (found.Length == 0 && root["Name"] != null)
                    found = root["Name"].InnerText;
                name = found;
            }
            catch (XmlException e)
            {
                TraceLog.WriteException(e, "SystemStyle");
            }
        }
    }

    public static class Globals
    {
        /// <summary>The remote system the console is connected to (read by the dialogs).</summary>
        public static IRemote s_IRemote;

        /// <summary>The same value as s_IRemote (written by the control panel).</summary>
        public static IRemote Remote
        {
            get { return s_IRemote; }
            set { s_IRemote = value; }
        }

        public static SystemStyle systemStyle = new SystemStyle();

        /// <summary>The user the console runs for.</summary>
        public static string User
        {
            get { return Environment.UserName; }
        }

        /// <summary>True when the MassLynx program runs on this machine.</summary>
        public static bool MassLynxIsRunning()
        {
            return Process.GetProcessesByName("MassLynx").Length > 0;
        }
    }

    /// <summary>Makes the connection to the instrument server's system.</summary>
    public class Connection
    {
        /// <summary>Connects to the system the console's arguments name. Here the only system is the
        /// simulated one (Detector/SimulatedRemote.cs).</summary>
        public IRemote CreateRemoteSystem(string consoleArgs)
        {
            return SimulatedRemote.Connect(consoleArgs);
        }
    }
}
