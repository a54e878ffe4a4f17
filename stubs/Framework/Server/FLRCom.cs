// Stand-in for the instrument server's FLR object, published over .NET remoting as
// Tcp://localhost:8584/FLRCom and driving the simulated FLR detector.
using System.Xml;
using Talrelor.DALLENOR.Simulation;

namespace Talrelor.DALLENOR
{
    public class FLRCom : InstrCom
    {
        SimulatedFLR Detector { get { return SimulatedFLR.Instance; } }

        public void ResetInstrument(string systemname)
        {
            Detector.Reset();
        }

        public void LampOn(string systemname, bool on)
        {
            Detector.SetLamp(on);
        }

        public void AutoZero(string systemname)
        {
            Detector.AutoZero();
        }

        /// <summary>The status page's readbacks, one element per page control, named as the control.</summary>
        public string GetControlStatusXml(string systemname)
        {
            SimulatedFLR d = Detector;
            lock (d.Sync)
                return Page(
                    "crl_State", SimulatedFLR.Text("tSystemState", d.State),
                    "lsc_Lamp", d.LampOn ? "On" : "Off",
                    "crl_GainStatus", SimulatedFLR.Number(d.Gain),
                    "crl_ExcitationStatus", SimulatedFLR.Number(d.ExcitationWavelength),
                    "crl_EmissionStatus", SimulatedFLR.Number(d.EmissionWavelength),
                    "crl_EnergyStatus", SimulatedFLR.Number(d.Energy),
                    "crl_ModeStatus", SimulatedFLR.Text("tOperatingMode", d.DataMode),
                    "lbl_TempStatus", SimulatedFLR.Number(d.Temperature) + " C");
        }

        /// <summary>The captions and units of a page's controls.</summary>
        public override string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
        {
            return Page(
                "cl_Gain", "Gain",
                "cl_Excitation", "Excitation",
                "cl_Emission", "Emission",
                "cl_ExcitationUnits", "nm",
                "cl_EmissionUnits", "nm",
                "cl_Energy", "Energy",
                "cl_Mode", "Mode");
        }

        static string Page(params string[] namesAndTexts)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("FLRControl");
            doc.AppendChild(root);
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                root.AppendChild(doc.CreateElement(namesAndTexts[i])).InnerText = namesAndTexts[i + 1];
            return doc.OuterXml;
        }
    }
}
