// Stand-in for the compact framework's updating page: once its window exists it fetches the page
// defaults and then polls the instrument's status, showing both on the page's controls through
// the UI thread.
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR.CompactUtilities
{
    public delegate void UpdateUserControlsDelegate(string xml);

    public class UpdatingPageControl : BasePageControl
    {
        public const string NoData = "No data";

        readonly ManualResetEvent stop = new ManualResetEvent(false);
        Thread poller;
        const int updateInterval = 1000;

        /// <summary>The instrument system the page shows.</summary>
        public static string SystemName
        {
            get { return "ACQ-FLR"; }
        }

        /// <summary>The last poll got the instrument's status.</summary>
        public bool Online { get; private set; }

        /// <summary>Starts the updates when the page's window exists and stops them when it goes.</summary>
        protected void Initialize()
        {
            HandleCreated += delegate { StartPolling(); };
            HandleDestroyed += delegate { stop.Set(); };
            if (IsHandleCreated)
                StartPolling();
        }

        /// <summary>Fetches and shows the page's defaults; false when they could not be had.</summary>
        public virtual bool InitializeDefaults()
        {
            return true;
        }

        /// <summary>Sets <paramref name="xn"/> to the instrument's status; left null when there is none.</summary>
        public virtual void instrumentSpecificUpdate(ref XmlNode xn)
        {
        }

        /// <summary>Each child element of the XML's root sets the page control of its name: an LED's state, else its text.</summary>
        public void UpdateUserControls(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
            {
                if (n.NodeType != XmlNodeType.Element)
                    continue;
                foreach (Control c in Controls.Find(n.Name, true))
                {
                    LEDStatusControl led = c as LEDStatusControl;
                    ControllerReadbackLabel readback = c as ControllerReadbackLabel;
                    if (led != null)
                        led.CurrentLEDState = (LEDState)Enum.Parse(typeof(LEDState), n.InnerText, true);
                    else if (readback == null || readback.UpdateText)
                        c.Text = n.InnerText;
                }
            }
        }

        void StartPolling()
        {
            if (poller != null && poller.IsAlive)
                return;
            stop.Reset();
            poller = new Thread(Poll);
            poller.IsBackground = true;
            poller.Start();
        }

        void Poll()
        {
            bool defaults = false;
            do
            {
                if (!defaults)
                    defaults = InitializeDefaults();
                string status = null;
                try
                {
                    XmlNode xn = null;
                    instrumentSpecificUpdate(ref xn);
                    if (xn != null)
                        status = xn.OuterXml;
                }
                catch (Exception)
                {
                    // No answer from the instrument: the page shows that it has no data.
                }
                try
                {
                    Invoke(new UpdateUserControlsDelegate(ShowStatus), status);
                }
                catch (Exception)
                {
                    if (IsDisposed || stop.WaitOne(0))
                        return;
                }
            } while (!stop.WaitOne(updateInterval));
        }

        void ShowStatus(string xml)
        {
            Online = xml != null;
            if (Online)
            {
                UpdateUserControls(xml);
                return;
            }
            foreach (Control c in Controls)
            {
                ControllerReadbackLabel readback = c as ControllerReadbackLabel;
                if (readback != null && readback.UpdateText)
                    readback.Text = NoData;
                else if (c is LEDStatusControl)
                    ((LEDStatusControl)c).CurrentLEDState = LEDState.Off;
            }
        }
    }
}
