// Stand-in for the instrument server's remote system as the console reaches it (IRemote) and for
// the FLR detector's remote interface (IRemoteFLR), both over the one simulated detector
// (SimulatedFLR.Instance) that the instrument server's FLRCom drives too.
// Connection.CreateRemoteSystem returns SimulatedRemote.Connect(consoleArgs); Globals.Remote keeps it.
// Status, lamp, gain, wavelengths, data mode, auto-zero and reset follow the detector; the live
// state the console shows (LED, alarm, lamp hours, leak detector) is in SimulatedRemoteFLR.Live.cs,
// the timed diagnostic runs (function, run times, results) in SimulatedRemoteFLR.Runs.cs, mirror
// alignment, the auto-zero offsets and the lamp record in SimulatedRemoteFLR.Maintenance.cs.
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.Simulation
{
    public class SimulatedRemote : IRemote, IRemoteSystem
    {
        static SimulatedRemote instance;
        readonly SimulatedRemoteFLR flr;

        SimulatedRemote(SimulatedFLR detector)
        {
            flr = new SimulatedRemoteFLR(detector);
        }

        /// <summary>The simulated system. There is one, so the console's arguments choose nothing here.</summary>
        public static SimulatedRemote Connect(string consoleArgs)
        {
            lock (typeof(SimulatedRemote))
            {
                if (instance == null)
                    instance = new SimulatedRemote(SimulatedFLR.Instance);
                return instance;
            }
        }

        /// <summary>The FLR for "ACQ-FLR" or "ACQ-FLR#&lt;serial&gt;" of this detector; null for any other id.</summary>
        public IInstrumentBase GetRemoteInterface(string id)
        {
            int hash = id.IndexOf('#');
            string type = hash < 0 ? id : id.Substring(0, hash);
            string serial = hash < 0 ? null : id.Substring(hash + 1);
            if (type != SimulatedFLR.DetectorType || (serial != null && serial != flr.Detector.SerialNumber))
                return null;
            return flr;
        }

        public IInstrumentBase GetControlPanelRemoteInterface(string id)
        {
            return GetRemoteInterface(id);
        }

        public IRemoteSystem RemoteSystem
        {
            get { return this; }
        }

        public string SystemConfigXml
        {
            get { return "<System Name=\"" + SystemName + "\"><Instrument Id=\"" + flr.InstrumentId + "\" /></System>"; }
        }

        public string InstrumentList
        {
            get { return "<InstrumentList Name=\"" + SystemName + "\"><Instrument Id=\"" + flr.InstrumentId + "\" /></InstrumentList>"; }
        }

        public string SystemName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>The simulated system has no pump.</summary>
        public IInstrumentBase Pump(int index)
        {
            return null;
        }

        public LogContext GetContext()
        {
            return new LogContext(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DallenorDiagnostics.log"), SystemName, Environment.UserName);
        }
    }

    public partial class SimulatedRemoteFLR : IRemoteFLR
    {
        readonly SimulatedFLR detector;
        string productName;

        public SimulatedRemoteFLR(SimulatedFLR detector)
        {
            this.detector = detector;
        }

        public SimulatedFLR Detector
        {
            get { return detector; }
        }

        public string InstrumentId
        {
            get { return SimulatedFLR.DetectorType + "#" + detector.SerialNumber; }
        }

        static string Text(string type, string id)
        {
            return SimulatedFLR.Text(type, id);
        }

        /// <summary>Commands: &lt;IsNanoPump/&gt; is false (a detector is no pump); others are unknown.</summary>
        public bool DoCommand(string xml)
        {
            return false;
        }

        #region Status
        public string StatusXml
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("DallenorFLRStatus");
                doc.AppendChild(root);
                root.AppendChild(doc.CreateElement("State")).InnerText = StatusState;
                root.AppendChild(doc.CreateElement("Function")).InnerText = Function;
                root.AppendChild(doc.CreateElement("FunctionTextID")).InnerText = FunctionText;
                root.AppendChild(doc.CreateElement("RunTime")).InnerText = SimulatedFLR.Number(detector.RunTime);
                root.AppendChild(doc.CreateElement("TotalRunTime")).InnerText = SimulatedFLR.Number(detector.TotalRunTime);
                root.AppendChild(doc.CreateElement("LedAlarm")).AppendChild(doc.CreateElement("Type")).InnerText = Alarm;
                return doc.OuterXml;
            }
        }

        public string ProductName
        {
            set { productName = value; }
        }

        /// <summary>The name the console gave (ProductName), else the detector type and serial number.</summary>
        public string Name
        {
            get { return productName ?? InstrumentId; }
        }

        public bool IsExclusive
        {
            get { return false; }
        }

        /// <summary>Available for commands while idle.</summary>
        public bool IsAvailable
        {
            get { lock (detector.Sync) return detector.State == "SystemStateIdle_1"; }
        }

        public string StatusState
        {
            get { lock (detector.Sync) return Text("tSystemState", detector.State); }
        }

        public string Gain
        {
            get { lock (detector.Sync) return SimulatedFLR.Number(detector.Gain); }
            set
            {
                double gain = double.Parse(value, NumberFormatInfo.InvariantInfo);
                lock (detector.Sync)
                    detector.Gain = gain;
            }
        }

        public FLRChannel ChannelA
        {
            get
            {
                FLRChannel channel = new FLRChannel();
                lock (detector.Sync)
                {
                    channel.excitationWavelength = SimulatedFLR.Number(detector.ExcitationWavelength);
                    channel.emissionWavelength = SimulatedFLR.Number(detector.EmissionWavelength);
                    channel.emission = SimulatedFLR.Number(detector.Energy);
                }
                return channel;
            }
        }

        public string DataMode
        {
            get { lock (detector.Sync) return Text("tOperatingMode", detector.DataMode); }
        }
        #endregion

        #region Lamp (ignitions and history are in SimulatedRemoteFLR.Maintenance.cs)
        public void SetLamp(bool on)
        {
            detector.SetLamp(on);
        }
        #endregion

        #region Control
        public void AutoZero()
        {
            detector.AutoZero();
        }

        public void ResetInstrument()
        {
            detector.Reset();
        }
        #endregion
    }
}
