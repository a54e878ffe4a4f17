/*
 * Shows one detector's name, a status LED picture and a one-line state, refreshed by a
 * RealtimeThread. Its read handler packs four strings from IRemoteFLR, and its display handler
 * unpacks them by index. A failed read, or a missing detector, yields null, which turns the LED
 * off but keeps the last name and state text. A non-empty alarm replaces the state text and
 * switches it to the error font, and Dispose switches the updates off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The detector's name, status LED and state, kept up to date from the detector.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FLRStatusControl : UserControl
    {
        private PictureBox statusLed;
        private ConsoleLabel nameLabel;
        private ConsoleLabel stateText;
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Initialized with the field, so it exists before InitializeComponent uses it for the
        /// starting Off LED.
        /// </summary>
        private ConsoleStatusLED statusLEDResource = new ConsoleStatusLED();
        private IRemoteFLR iRemoteFLR;
        private bool useLongName;

        /// <summary>
        /// The long name is the detector's own name, which includes the serial number when the
        /// console asked for long names; the short one is the product name.
        /// </summary>
        public FLRStatusControl(IRemoteFLR remote, bool useLongName)
        {
            iRemoteFLR = remote;
            this.useLongName = useLongName;
            InitializeComponent();
            // A null detector is accepted: the name label stays as InitializeComponent left it,
            // and every read yields null, so the LED stays off.
            if (iRemoteFLR != null)
            {
                this.nameLabel.Text = useLongName ? iRemoteFLR.Name : Resources.GetString("ProductName");
            }

            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            realtimeThread.EnableUpdates = true;
        }

        private void InitializeComponent()
        {
            this.statusLed = new PictureBox();
            this.nameLabel = new ConsoleLabel();
            this.stateText = new ConsoleLabel();
            this.SuspendLayout();
            // 
            // statusLed
            // 
            this.statusLed.Location = new System.Drawing.Point(6, 8);
            this.statusLed.Name = "statusLed";
            this.statusLed.Size = new System.Drawing.Size(16, 16);
            this.statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.Off);
            // 
            // nameLabel
            // 
            this.nameLabel.ConsoleFontStyle = FontStyleType.FormSubTitle;
            this.nameLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.nameLabel.Location = new System.Drawing.Point(28, 4);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(260, 24);
            this.nameLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.nameLabel.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.ConsoleFontStyle = FontStyleType.InfoText;
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Location = new System.Drawing.Point(28, 28);
            this.stateText.Name = "stateText";
            this.stateText.Size = new System.Drawing.Size(260, 20);
            this.stateText.WordWrap = false;
            // 
            // FLRStatusControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.stateText);
            this.Name = "FLRStatusControl";
            this.Size = new System.Drawing.Size(300, 52);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads name, LED, state and alarm off the UI thread; null when the detector can't be read.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object status)
        {
            status = null;
            try
            {
                if (iRemoteFLR != null)
                {
                    // Index order for the display handler: 0 name, 1 LED state, 2 status state, 3
                    // alarm text. The name is read again on every update, so changes to it show.
                    status = new string[] {
                        useLongName ? iRemoteFLR.Name : Resources.GetString("ProductName"),
                        iRemoteFLR.LedState, iRemoteFLR.StatusState, iRemoteFLR.Alarm };
                }
            }
            catch (Exception fault)
            {
                TraceLog.WriteException(fault, "FLRStatusControl");
            }
        }

        /// <summary>
        /// Shows the state, or the alarm while there is one.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object status)
        {
            string[] values = status as string[];
            if (values == null)
            {
                this.statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.Off);
                return;
            }
            this.nameLabel.Text = values[0];
            this.statusLed.Image = statusLEDResource.LEDBitmap(LED.FromState(values[1]));
            // Null or empty alarm text means no alarm; for example, values[3] "" shows values[2]
            // in InfoText.
            bool alarm = !string.IsNullOrEmpty(values[3]);
            this.stateText.ConsoleFontStyle = alarm ? FontStyleType.InfoErrorText : FontStyleType.InfoText;
            this.stateText.TruncatedText = alarm ? values[3] : values[2];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopped before base.Dispose disposes the labels and picture that the display
                // handler writes to.
                realtimeThread.EnableUpdates = false;
            }
            base.Dispose(disposing);
        }
    }
}
