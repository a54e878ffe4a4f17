/*
 * Shows one detector as a window: a toolbar with lamp, auto-zero and top-form buttons, the
 * instrument picture, a status control and a two-column table of captions and values. A
 * RealtimeThread built in the constructor carries two handlers that share a positional contract.
 * realtimeThread_RealTimeThreadEvent packs ten strings read from IRemoteFLR, or null when a read
 * fails. realtimeThread_DisplayStatusDataEvent unpacks them by index into the labels, the LEDs,
 * and the image and enabled state of the lamp and auto-zero buttons. Toolbar clicks are routed by
 * the button's Name to SwitchLamp, IRemoteFLR.AutoZero or the top form, and Dispose switches the
 * updates off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The detector's interactive display: the instrument with its LEDs, its state and readings,
    /// kept up to date, and a toolbar to switch the lamp, auto-zero and go to the top form.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FLRSchematicForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each key is also the Name of a toolbar button: toolbar_ToolButtonClick switches on it,
        /// and the display handler finds the lamp and auto-zero buttons with toolbar.Items[key].
        /// </summary>
        public const string LampKey = "lamp";
        public const string AutoZeroKey = "autoZero";
        public const string TopFormKey = "topForm";

        /// <summary>
        /// The form's toolbar: lamp, auto-zero and the detector's top form.
        /// </summary>
        public FLRToolBar toolbar;
        private FLRInstrumentImage instrumentImage;
        private FLRStatusControl statusControl;
        private ConsoleLabel lampLabel;
        private ConsoleLabel lamp;
        private ConsoleLabel gainLabel;
        private ConsoleLabel gain;
        private ConsoleLabel excitationLabel;
        private ConsoleLabel excitation;
        private ConsoleLabel emissionLabel;
        private ConsoleLabel emission;
        private ConsoleLabel energyLabel;
        private ConsoleLabel energy;
        private ConsoleLabel modeLabel;
        private ConsoleLabel mode;
        private RealtimeThread realtimeThread;
        private IRemoteFLR iRemoteFLR;
        private FLRTopForm topForm;
        /// <summary>
        /// The display handler puts one of these three images on the lamp button, according to the
        /// lamp state.
        /// </summary>
        private System.Drawing.Bitmap lampError;
        private System.Drawing.Bitmap lampOff;
        private System.Drawing.Bitmap lampOn;
        private System.ComponentModel.Container components = null;

        public FLRSchematicForm(IRemoteFLR iRemote, FLRTopForm flrTopForm)
        {
            // Stored before InitializeComponent, which reads iRemoteFLR.Name and hands the
            // detector to the status control; a null iRemote therefore throws during construction,
            // although FLRStatusControl on its own accepts null.
            iRemoteFLR = iRemote;
            topForm = flrTopForm;
            // The bitmaps must be loaded before InitializeComponent, which puts lampOff on the
            // lamp button; if they were loaded afterwards, the button would start with a null
            // image.
            lampError = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampErrorTool_small.gif", new Point(0, 0));
            lampOff = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampOffTool_small.gif", new Point(0, 0));
            lampOn = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampOnTool_small.gif", new Point(0, 0));
            InitializeComponent();
            this.Text = iRemoteFLR.Name + " " + Resources.GetString("InteractiveDisplayName");
            // Subscribed only after InitializeComponent has created the toolbar.
            this.toolbar.ToolButtonClick += new EventHandler(toolbar_ToolButtonClick);

            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            // Updates are switched on last, once both handlers are attached.
            realtimeThread.EnableUpdates = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopped before base.Dispose disposes the child labels and buttons that the
                // display handler writes to.
                realtimeThread.EnableUpdates = false;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The readings table is built by Reading, which adds each label to Controls itself, so
        /// only the picture, status control and toolbar appear in the Controls.Add calls below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRSchematicForm));
            this.toolbar = new FLRToolBar();
            this.instrumentImage = new FLRInstrumentImage(iRemoteFLR.Name);
            this.statusControl = new FLRStatusControl(iRemoteFLR, true);
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.AddButton(LampKey, resources.GetString("lamp.Text")).Image = lampOff;
            this.toolbar.AddButton(AutoZeroKey, resources.GetString("autoZero.Text"));
            this.toolbar.AddButton(TopFormKey, resources.GetString("topForm.Text"));
            this.toolbar.Name = "toolbar";
            // 
            // instrumentImage
            // 
            this.instrumentImage.Location = new System.Drawing.Point(12, 40);
            this.instrumentImage.Name = "instrumentImage";
            // 
            // statusControl
            // 
            this.statusControl.Location = new System.Drawing.Point(170, 40);
            this.statusControl.Name = "statusControl";
            // 
            // readings
            // 
            this.lampLabel = Reading(resources, "lampLabel", 0, 0);
            this.lamp = Reading(resources, "lamp", 1, 0);
            this.gainLabel = Reading(resources, "gainLabel", 0, 1);
            this.gain = Reading(resources, "gain", 1, 1);
            this.excitationLabel = Reading(resources, "excitationLabel", 0, 2);
            this.excitation = Reading(resources, "excitation", 1, 2);
            this.emissionLabel = Reading(resources, "emissionLabel", 0, 3);
            this.emission = Reading(resources, "emission", 1, 3);
            this.energyLabel = Reading(resources, "energyLabel", 0, 4);
            this.energy = Reading(resources, "energy", 1, 4);
            this.modeLabel = Reading(resources, "modeLabel", 0, 5);
            this.mode = Reading(resources, "mode", 1, 5);
            // 
            // FLRSchematicForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.instrumentImage);
            this.Controls.Add(this.statusControl);
            this.Controls.Add(this.toolbar);
            this.Name = "FLRSchematicForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A caption (column 0) or value (column 1) of the readings table under the picture.
        /// </summary>
        private ConsoleLabel Reading(System.ComponentModel.ComponentResourceManager resources, string name, int column, int row)
        {
            ConsoleLabel label = new ConsoleLabel();
            label.ConsoleFontStyle = column == 0 ? FontStyleType.FormSubTitle : FontStyleType.Text;
            label.ForeColor = column == 0 ? System.Drawing.Color.SlateGray : System.Drawing.Color.Navy;
            // Rows are 22 px apart for labels 20 px high, and the value column starts 120 px right
            // of the captions: column 1, row 3 (the emission value) lands at (132, 201), and the
            // last row, 5, at y 245, ending at 265 inside the 300 px client height.
            label.Location = new System.Drawing.Point(12 + 120 * column, 135 + 22 * row);
            label.Name = name;
            // Captions are 115 px wide, so they end at x 127, before the value column at 132;
            // values get 200 px and reach x 332.
            label.Size = new System.Drawing.Size(column == 0 ? 115 : 200, 20);
            label.WordWrap = false;
            if (column == 0)
            {
                // Only captions take their text from the form's resources; value labels get theirs
                // from realtimeThread_DisplayStatusDataEvent.
                resources.ApplyResources(label, name);
            }
            this.Controls.Add(label);
            return label;
        }
        #endregion

        /// <summary>
        /// Reads the detector off the UI thread; null when it can't be read.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object status)
        {
            // Assigned first so the out parameter has a value even when a property getter throws
            // part way; the display handler treats null as nothing to show.
            status = null;
            try
            {
                // ChannelA is read once, so both wavelengths and the emission come from the same
                // channel object.
                FLRChannel channel = iRemoteFLR.ChannelA;
                // Index layout the display handler relies on: 0 lamp state, 1 gain, 2 excitation
                // wavelength, 3 emission wavelength, 4 emission with signal units (shown as
                // energy), 5 data mode, 6 and 7 the two LED inputs, 8 whether the lamp may be
                // switched, 9 whether the detector is available. Entries 8 and 9 are
                // bool.ToString() text, "True" or "False", and are matched against
                // bool.TrueString.
                status = new string[] {
                    iRemoteFLR.LampState, iRemoteFLR.Gain, channel.excitationWavelength, channel.emissionWavelength,
                    channel.emission + " " + iRemoteFLR.SignalUnits, iRemoteFLR.DataMode,
                    iRemoteFLR.IsOnLine ? "Green" : "Off", iRemoteFLR.LedState,
                    (iRemoteFLR.IsOnLine && !iRemoteFLR.IsExclusive).ToString(), iRemoteFLR.IsAvailable.ToString() };
            }
            catch (Exception fault)
            {
                // The failure is only logged; status stays null, so this update changes nothing on
                // screen.
                TraceLog.WriteException(fault, "FLRSchematicForm");
            }
        }

        /// <summary>
        /// Shows the readings; the lamp button shows and allows what the lamp can do, as on the
        /// control panel.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object status)
        {
            // Anything but a string array, including the null from a failed read, leaves the
            // previous readings and button states showing.
            string[] values = status as string[];
            if (values == null)
            {
                return;
            }
            this.lamp.Text = values[0];
            this.gain.Text = values[1];
            // The wavelengths arrive without a unit and get " nm" here, whereas the emission
            // reading at index 4 already carries SignalUnits.
            this.excitation.Text = values[2] + " nm";
            this.emission.Text = values[3] + " nm";
            this.energy.Text = values[4];
            this.mode.Text = values[5];
            // Index 6 is "Green" or "Off" from IsOnLine, and index 7 is the detector's LedState;
            // the two are passed together to the picture.
            this.instrumentImage.UpdateLedStates(new string[] { values[6], values[7] });

            // Found by Name, which AddButton set to the key.
            ToolStripItem lampButton = this.toolbar.Items[LampKey];
            // True only when the detector was online and not exclusive, as computed for index 8 in
            // the read handler.
            bool canSwitch = values[8] == bool.TrueString;
            // The lamp state is compared with text from Resources.GetICSEnumeration. Any state
            // other than on or off shows the error image and disables the button even when index 8
            // is "True"; for on or off, the button follows index 8.
            if (values[0] == Resources.GetICSEnumeration("tLampState", "LampOn_3"))
            {
                lampButton.Image = lampOn;
                lampButton.Enabled = canSwitch;
            }
            else if (values[0] == Resources.GetICSEnumeration("tLampState", "LampOff_0"))
            {
                lampButton.Image = lampOff;
                lampButton.Enabled = canSwitch;
            }
            else
            {
                lampButton.Image = lampError;
                lampButton.Enabled = false;
            }
            // Auto-zero follows IsAvailable alone, independent of the online and exclusive checks
            // that gate the lamp button.
            this.toolbar.Items[AutoZeroKey].Enabled = values[9] == bool.TrueString;
        }

        private void toolbar_ToolButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The sender is the clicked ToolStripButton that FLRToolBar forwards, and its Name
                // is one of the key constants; any other name matches no case and does nothing.
                switch (((ToolStripItem)sender).Name)
                {
                    case LampKey:
                        SwitchLamp();
                        break;
                    case AutoZeroKey:
                        iRemoteFLR.AutoZero();
                        break;
                    case TopFormKey:
                        // The same top form instance is reused each time; BringToFront raises it
                        // when it is already open behind other windows.
                        topForm.Show();
                        topForm.BringToFront();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure of the cast, AutoZero, SetLamp, the confirmation box or showing the
                // top form is logged and not reported to the user.
                TraceLog.WriteException(ex, "FLRSchematicForm");
            }
        }

        /// <summary>
        /// Asks, then switches the lamp to the other state.
        /// </summary>
        private void SwitchLamp()
        {
            // The lamp state is read fresh from the detector, not taken from the last displayed
            // value; any state other than on counts as off, so the prompt then offers to switch
            // the lamp on.
            bool isLampOn = iRemoteFLR.LampState == Resources.GetICSEnumeration("tLampState", "LampOn_3");
            // The caption is filled with the action about to be taken: the "off" text when the
            // lamp is on, the "on" text otherwise.
            string message = String.Format(
                Resources.GetString("LampControl_SetLampCaption"),
                isLampOn ? Resources.GetString("LampControl_SetLampOff") : Resources.GetString("LampControl_SetLampOn"));
            if (DallenorMessageBox.Show(
                message,
                Resources.GetString("LampControl_SetLampPrompt"),
                MessageBoxButtons.YesNo, DallenorMessageBox.MessageType.Question, null, "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm") == DialogResult.Yes)
            {
                // Requests the opposite of the state read above; nothing is sent unless the user
                // answers Yes.
                iRemoteFLR.SetLamp(!isLampOn);
            }
        }
    }
}
