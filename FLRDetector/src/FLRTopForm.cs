/*
 * Shows a detector's top form: one toolbar button per entry of DialogKeys, a status control and an
 * instruction text. A button click passes the button's Name, which is its key, to CreateDialog.
 * The returned dialog is shown centered and modal, then disposed once closed; an unknown key
 * yields null and nothing opens. Errors while creating or showing a dialog are only logged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The detector's top form in the console. Its toolbar opens the detector's maintenance and
    /// diagnostic dialogs, each shown modally.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FLRTopForm : System.Windows.Forms.Form
    {
        #region Dialog keys
        /// <summary>
        /// Each key is both a button Name and the resource prefix for that button's text and
        /// tooltip (key + ".Text", key + ".ToolTip"), so renaming a key changes what is looked up.
        /// </summary>
        public const string AlignMirrors = "alignMirrors";
        public const string AutoOptimizeGain = "autoOptimizeGain";
        public const string AutoZeroOffsets = "autoZeroOffsets";
        public const string CalibratePmt = "calibratePmt";
        public const string CalibrateWavelength = "calibrateWavelength";
        public const string ChangeLamp = "changeLamp";
        public const string NoiseAndDrift = "noiseAndDrift";
        public const string RamanNoiseTest = "ramanNoiseTest";
        public const string NormalizeUnits = "normalizeUnits";
        public const string ScanWavelengths = "scanWavelengths";

        /// <summary>
        /// The dialogs in toolbar order.
        /// </summary>
        public static readonly string[] DialogKeys = {
            AlignMirrors, AutoOptimizeGain, AutoZeroOffsets, CalibratePmt, CalibrateWavelength,
            ChangeLamp, NoiseAndDrift, RamanNoiseTest, NormalizeUnits, ScanWavelengths };
        #endregion

        /// <summary>
        /// The form's toolbar, one button per dialog.
        /// </summary>
        public FLRToolBar toolBar;
        private FLRStatusControl statusControl;
        private ConsoleLabel instructionLabel;
        private IRemoteFLR iRemoteFLR;
        private System.ComponentModel.Container components = null;

        public FLRTopForm(IRemoteFLR iRemote)
        {
            iRemoteFLR = iRemote;
            InitializeComponent();
            // iRemote must not be null: InitializeComponent has already passed it to
            // FLRStatusControl, and this line reads its Name.
            this.Text = iRemoteFLR.Name;
            this.toolBar.ToolButtonClick += new EventHandler(toolBar_ToolButtonClick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The fill label is added first and the toolbar last, so in WinForms docking the toolbar
        /// takes the top edge, the status control sits under it, and the label fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRTopForm));
            this.toolBar = new FLRToolBar();
            this.statusControl = new FLRStatusControl(iRemoteFLR, true);
            this.instructionLabel = new ConsoleLabel();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            foreach (string key in DialogKeys)
            {
                ToolStripButton button = this.toolBar.AddButton(key, resources.GetString(key + ".Text"));
                button.ToolTipText = resources.GetString(key + ".ToolTip");
            }
            this.toolBar.Name = "toolBar";
            // 
            // statusControl
            // 
            this.statusControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusControl.Name = "statusControl";
            // 
            // instructionLabel
            // 
            this.instructionLabel.ConsoleFontStyle = FontStyleType.InfoText;
            this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
            this.instructionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Padding = new System.Windows.Forms.Padding(12);
            this.instructionLabel.WordWrap = true;
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            // 
            // FLRTopForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(760, 300);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.statusControl);
            this.Controls.Add(this.toolBar);
            this.Name = "FLRTopForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Creates the dialog of a toolbar key for this detector, or null for an unknown key.
        /// </summary>
        public Form CreateDialog(string key)
        {
            // Every key in DialogKeys needs a case here; a key without one gives null, and its
            // button opens nothing.
            switch (key)
            {
                case AlignMirrors: return new FLRAlignMirrors(iRemoteFLR);
                case AutoOptimizeGain: return new FLRAutoOptimizeGain(iRemoteFLR);
                case AutoZeroOffsets: return new FLRAutoZeroOffsets(iRemoteFLR);
                case CalibratePmt: return new FLRCalibratePmt(iRemoteFLR);
                case CalibrateWavelength: return new FLRCalibrateWavelength(iRemoteFLR);
                case ChangeLamp: return new FLRChangeLamp(iRemoteFLR);
                case NoiseAndDrift: return new FLRNoiseAndDrift(iRemoteFLR);
                // The RamanNoiseTest key opens FLRNoiseTest.
                case RamanNoiseTest: return new FLRNoiseTest(iRemoteFLR);
                case NormalizeUnits: return new FLRNormailzeUnits(iRemoteFLR);
                case ScanWavelengths: return new FLRScanWavelengths(iRemoteFLR);
                default: return null;
            }
        }

        /// <summary>
        /// Opens the clicked button's dialog and waits until the user closes it.
        /// </summary>
        private void toolBar_ToolButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Forms shown with ShowDialog are not disposed when closed, so using disposes each
                // dialog after ShowDialog returns; using also accepts a null from CreateDialog and
                // then skips Dispose.
                using (Form dialog = CreateDialog(((ToolStripItem)sender).Name))
                {
                    if (dialog != null)
                    {
                        // Overrides any start position the dialog set for itself, so each dialog
                        // opens centered on the screen.
                        dialog.StartPosition = FormStartPosition.CenterScreen;
                        dialog.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers exceptions from a dialog's constructor and from ShowDialog; the user is
                // shown nothing.
                TraceLog.WriteException(ex, "FLRTopForm");
            }
        }
    }
}
