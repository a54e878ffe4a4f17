/*
 * A WinForms page that shows instrument readback labels and a lamp LED, all fed by XML from an
 * FLRService proxy. Construction builds the child controls and then runs the base initialization.
 * InitializeDefaults fetches a defaults document and hands it to the base class, on the UI thread,
 * to apply to the controls. Each status update fetches status XML, derives LampOn from it, and
 * returns the parsed document to the caller. SetLamp only sends a command; the page learns the new
 * lamp state from a later status update. The proxy must be supplied before any of these calls are
 * made.
 */
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.CompactUtilities;
using Talrelor.DALLENOR.FLRWebReference;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The FLR control provides a GUI to monitor the FLR detector and switch its lamp.
    /// </summary>
    public class FLRControl
        : UpdatingPageControl, ILamp
    {
        private bool _LampOn;
        /// <summary>
        /// Every instrument call goes through this proxy. It is left null when the parameterless
        /// constructor is used on its own.
        /// </summary>
        private FLRService InstrumentControl;

        #region Public Functions
        public FLRControl ()
        {
            // Child controls are created first, so they already exist when base.Initialize runs.
            this.InitializeComponent();
            base.Initialize ();
        }

        /// <summary>
        /// A page that talks to the instrument through its interface's proxy.
        /// </summary>
        public FLRControl (FLRService instrumentControl) : this ()
        {
            InstrumentControl = instrumentControl;
        }
        /// <summary>
        /// This method gets the page control defaults and applies them to the user controls
        /// </summary>
        public override bool InitializeDefaults ()
        {
            try
            {
                // SystemName comes from the base class. The literal names this page's defaults
                // section for the service.
                string s = InstrumentControl.GetPageControlDefaultsXml (SystemName, "FLRControl");
                // Control updates must run on the UI thread. Invoke waits for the update to
                // finish, so its exceptions still reach the catch below.
                if (InvokeRequired)
                {
                    Invoke (new UpdateUserControlsDelegate (base.UpdateUserControls), s);
                }
                else
                {
                    base.UpdateUserControls (s);
                }
            }
            catch
            {
                // Any failure, whether fetching the defaults or applying them, is reported as
                // false rather than thrown.
                return false;
            }
            return true;
        }

        public override void instrumentSpecificUpdate (ref System.Xml.XmlNode xn)
        {
            string s = InstrumentControl.GetControlStatusXml (SystemName);
            // A null status leaves the caller's node unchanged. Malformed XML makes LoadXml throw,
            // and this method does not catch it.
            if (s != null)
            {
                XmlDocument document = new XmlDocument ();
                document.LoadXml (s);
                // Matches an lsc_Lamp child of the root element whose text is exactly "On". For
                // example, <Status><lsc_Lamp>On</lsc_Lamp></Status> gives true, while "on", "Off"
                // or a missing element gives false.
                LampOn = document.SelectSingleNode ("/*/lsc_Lamp[. = 'On']") != null;
                // The caller's reference is replaced by the whole XmlDocument, not by its root
                // element.
                xn = document;
            }
        }

        #endregion // Public Functions

        #region Properties
        /// <summary>
        /// Follows the lamp in each status update. Setting it sends nothing to the instrument.
        /// </summary>
        public bool LampOn {
            get {
                return _LampOn;
            }
            set {
                _LampOn = value;
            }
        }

        #endregion // Properties

        #region Public Methods
        /// <summary>
        /// Sends the lamp command to the instrument service. LampOn is not changed here.
        /// </summary>
        public void SetLamp (bool on) {
            // The page is not updated here, so the LED and LampOn keep their old values until the
            // next status update.
            InstrumentControl.LampOn (SystemName, on);
        }
        #endregion // Public Methods

        #region Windows Designer Code
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the labels created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (FLRControl));
            this.lsc_Lamp = new Talrelor.DALLENOR.CompactUtilities.LEDStatusControl ();
            this.crl_State = new ControllerReadbackLabel (this.components);
            this.lbl_TempStatus = new ControllerReadbackLabel (this.components);
            this.cl_Gain = new ControllerLabel (this.components);
            this.cl_Excitation = new ControllerLabel (this.components);
            this.cl_Emission = new ControllerLabel (this.components);
            this.crl_GainStatus = new ControllerReadbackLabel (this.components);
            this.crl_ExcitationStatus = new ControllerReadbackLabel (this.components);
            this.crl_EmissionStatus = new ControllerReadbackLabel (this.components);
            this.cl_ExcitationUnits = new ControllerLabel (this.components);
            this.cl_EmissionUnits = new ControllerLabel (this.components);
            this.cl_Energy = new ControllerLabel (this.components);
            this.crl_EnergyStatus = new ControllerReadbackLabel (this.components);
            this.cl_Mode = new ControllerLabel (this.components);
            this.crl_ModeStatus = new ControllerReadbackLabel (this.components);
            this.SuspendLayout();
            // 
            // lsc_Lamp
            // 
            this.lsc_Lamp.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.lsc_Lamp.CurrentLEDState = (Talrelor.DALLENOR.CompactUtilities.LEDState) (0);
            resources.ApplyResources (this.lsc_Lamp, "lsc_Lamp");
            this.lsc_Lamp.Name = "lsc_Lamp";
            // 
            // crl_State
            // 
            this.crl_State.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.crl_State.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.crl_State, "crl_State");
            this.crl_State.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (3);
            this.crl_State.Name = "crl_State";
            this.crl_State.UpdateText = true;
            // 
            // lbl_TempStatus
            // 
            this.lbl_TempStatus.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.lbl_TempStatus.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.lbl_TempStatus, "lbl_TempStatus");
            this.lbl_TempStatus.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (6);
            this.lbl_TempStatus.Name = "lbl_TempStatus";
            this.lbl_TempStatus.UpdateText = false;
            // 
            // cl_Gain
            // 
            this.cl_Gain.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_Gain.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_Gain, "cl_Gain");
            this.cl_Gain.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (1);
            this.cl_Gain.Name = "cl_Gain";
            // 
            // cl_Excitation
            // 
            this.cl_Excitation.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_Excitation.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_Excitation, "cl_Excitation");
            this.cl_Excitation.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (1);
            this.cl_Excitation.Name = "cl_Excitation";
            // 
            // cl_Emission
            // 
            this.cl_Emission.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_Emission.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_Emission, "cl_Emission");
            this.cl_Emission.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (1);
            this.cl_Emission.Name = "cl_Emission";
            // 
            // crl_GainStatus
            // 
            this.crl_GainStatus.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.crl_GainStatus.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.crl_GainStatus, "crl_GainStatus");
            this.crl_GainStatus.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (6);
            this.crl_GainStatus.Name = "crl_GainStatus";
            this.crl_GainStatus.UpdateText = true;
            // 
            // crl_ExcitationStatus
            // 
            this.crl_ExcitationStatus.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.crl_ExcitationStatus.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.crl_ExcitationStatus, "crl_ExcitationStatus");
            this.crl_ExcitationStatus.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (6);
            this.crl_ExcitationStatus.Name = "crl_ExcitationStatus";
            this.crl_ExcitationStatus.UpdateText = true;
            // 
            // crl_EmissionStatus
            // 
            this.crl_EmissionStatus.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.crl_EmissionStatus.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.crl_EmissionStatus, "crl_EmissionStatus");
            this.crl_EmissionStatus.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (6);
            this.crl_EmissionStatus.Name = "crl_EmissionStatus";
            this.crl_EmissionStatus.UpdateText = true;
            // 
            // cl_ExcitationUnits
            // 
            this.cl_ExcitationUnits.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_ExcitationUnits.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_ExcitationUnits, "cl_ExcitationUnits");
            this.cl_ExcitationUnits.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (2);
            this.cl_ExcitationUnits.Name = "cl_ExcitationUnits";
            // 
            // cl_EmissionUnits
            // 
            this.cl_EmissionUnits.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_EmissionUnits.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_EmissionUnits, "cl_EmissionUnits");
            this.cl_EmissionUnits.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (2);
            this.cl_EmissionUnits.Name = "cl_EmissionUnits";
            // 
            // cl_Energy
            // 
            this.cl_Energy.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_Energy.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_Energy, "cl_Energy");
            this.cl_Energy.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (1);
            this.cl_Energy.Name = "cl_Energy";
            // 
            // crl_EnergyStatus
            // 
            this.crl_EnergyStatus.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.crl_EnergyStatus.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.crl_EnergyStatus, "crl_EnergyStatus");
            this.crl_EnergyStatus.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (6);
            this.crl_EnergyStatus.Name = "crl_EnergyStatus";
            this.crl_EnergyStatus.UpdateText = true;
            // 
            // cl_Mode
            // 
            this.cl_Mode.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.cl_Mode.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.cl_Mode, "cl_Mode");
            this.cl_Mode.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (1);
            this.cl_Mode.Name = "cl_Mode";
            // 
            // crl_ModeStatus
            // 
            this.crl_ModeStatus.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (213)))), ((int) (((byte) (223)))), ((int) (((byte) (238)))));
            this.crl_ModeStatus.BackStyle = (Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType) (1);
            resources.ApplyResources (this.crl_ModeStatus, "crl_ModeStatus");
            this.crl_ModeStatus.FontStyle = (Talrelor.DALLENOR.CompactUtilities.FontStyleType) (6);
            this.crl_ModeStatus.Name = "crl_ModeStatus";
            this.crl_ModeStatus.UpdateText = true;
            // 
            // FLRControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add (this.crl_ModeStatus);
            this.Controls.Add (this.cl_Mode);
            this.Controls.Add (this.crl_EnergyStatus);
            this.Controls.Add (this.cl_Energy);
            this.Controls.Add (this.cl_EmissionUnits);
            this.Controls.Add (this.cl_ExcitationUnits);
            this.Controls.Add (this.crl_EmissionStatus);
            this.Controls.Add (this.crl_ExcitationStatus);
            this.Controls.Add (this.crl_GainStatus);
            this.Controls.Add (this.cl_Emission);
            this.Controls.Add (this.cl_Excitation);
            this.Controls.Add (this.cl_Gain);
            this.Controls.Add (this.lsc_Lamp);
            this.Controls.Add (this.crl_State);
            this.Name = "FLRControl";
            resources.ApplyResources (this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private LEDStatusControl lsc_Lamp;
        private System.ComponentModel.IContainer components;
        private ControllerReadbackLabel crl_State;
        /// <summary>
        /// Of the readback labels, only this one is configured with UpdateText set to false.
        /// </summary>
        private ControllerReadbackLabel lbl_TempStatus;
        private ControllerLabel cl_Gain;
        private ControllerLabel cl_Excitation;
        private ControllerLabel cl_Emission;
        private ControllerReadbackLabel crl_GainStatus;
        private ControllerReadbackLabel crl_ExcitationStatus;
        private ControllerReadbackLabel crl_EmissionStatus;
        private ControllerLabel cl_ExcitationUnits;
        private ControllerLabel cl_EmissionUnits;
        private Talrelor.DALLENOR.CompactUtilities.ControllerLabel cl_Energy;
        private Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel crl_EnergyStatus;
        private Talrelor.DALLENOR.CompactUtilities.ControllerLabel cl_Mode;
        private Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel crl_ModeStatus;
    }
}
