using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FLRAlignMirrors : System.Windows.Forms.Form
    {
        #region constructor and destructor
        /// <summary>
        /// Stays null when the remote constructor throws before this assignment, and when the
        /// parameterless constructor is used. Every use below checks for null first, so such a form
        /// never polls.
        /// </summary>
        private RealtimeThread realtimeThread = null;

        /// <summary>
        /// Builds the controls only. No remote or realtime thread is set up, so activation never
        /// turns polling on and the cancel button sends nothing.
        /// </summary>
        public FLRAlignMirrors()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        public FLRAlignMirrors(IRemoteFLR iRemote)
        {
            try
            {
                InitializeComponent();
                // A null remote is accepted. Status reads then return null, and the cancel button
                // skips the instrument calls.
                iRemoteFLR = iRemote;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Argon);

                if (iRemoteFLR != null)
                    iRemoteFLR.AlignMirror(true);

                // The thread is created after AlignMirror(true), so polling starts only once
                // alignment mode has been requested. If a step above throws, the catch logs it
                // and leaves realtimeThread null.
                realtimeThread = new RealtimeThread(this);

                // GetStatusThread supplies a status object through its out parameter.
                // DisplayStatusData receives an object, ignores it, and reads each value from the
                // remote.
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Any exception in this method is swallowed without being logged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Updates are stopped before the handlers are detached, so no status poll or
                // display is started on a form that is being torn down.
                if (realtimeThread != null)
                {
                    realtimeThread.EnableUpdates = false;
                    // Removing a handler with a newly built delegate works because delegates
                    // compare equal by target and method, so this detaches the one added in the
                    // constructor.
                    realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
                    realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
                }

                // The designer container is disposed only on an explicit Dispose, not from a
                // finalizer.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Windows Form Designer generated code
        private ConsoleLabel ratioLabel;
        private ConsoleLabel ratio;
        private ConsoleLabel resolutionLabel;
        private ConsoleLabel resolution;
        private ConsoleLabel sampleLabel;
        private ConsoleLabel sample;
        private ConsoleLabel referenceLabel;
        private ConsoleLabel reference;
        private ConsoleButton cancelButton;
        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        private IRemoteFLR iRemoteFLR;
        /// <summary>
        /// filename and keyword hold the help ID that was current before activation, so Deactivate
        /// can put it back.
        /// </summary>
        private string filename = null;
        private string keyword = null;

        private System.ComponentModel.Container components = null;
        private ConsoleLabel gainLabel;
        private ConsoleLabel gain;

        /// <summary>
        /// The controls come in caption and value pairs. Captions use DecimalPlaces -1, ratio,
        /// resolution, sample and reference show 4 places, and gain shows 2 and opens an editor
        /// when clicked. BeginInit/EndInit and SuspendLayout/ResumeLayout hold off updates until
        /// every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRAlignMirrors));
            this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
            this.ratioLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.resolutionLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.ratio = new Talrelor.DALLENOR.ConsoleLabel();
            this.resolution = new Talrelor.DALLENOR.ConsoleLabel();
            this.sampleLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.sample = new Talrelor.DALLENOR.ConsoleLabel();
            this.referenceLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.reference = new Talrelor.DALLENOR.ConsoleLabel();
            this.gainLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.gain = new Talrelor.DALLENOR.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Graphite;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalSans;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ratioLabel
            // 
            this.ratioLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ratioLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.ratioLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans8;
            this.ratioLabel.DecimalPlaces = -1;
            this.ratioLabel.Exclusive = false;
            resources.ApplyResources(this.ratioLabel, "ratioLabel");
            this.ratioLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.ratioLabel.Name = "ratioLabel";
            this.ratioLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.ratioLabel.Offline = false;
            this.ratioLabel.WordWrap = false;
            // 
            // resolutionLabel
            // 
            this.resolutionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resolutionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.resolutionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans8;
            this.resolutionLabel.DecimalPlaces = -1;
            this.resolutionLabel.Exclusive = false;
            resources.ApplyResources(this.resolutionLabel, "resolutionLabel");
            this.resolutionLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.resolutionLabel.Name = "resolutionLabel";
            this.resolutionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.resolutionLabel.Offline = false;
            this.resolutionLabel.WordWrap = false;
            // 
            // ratio
            // 
            this.ratio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ratio.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.ratio.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans;
            this.ratio.DecimalPlaces = 4;
            this.ratio.Exclusive = false;
            resources.ApplyResources(this.ratio, "ratio");
            this.ratio.ForeColor = System.Drawing.Color.Navy;
            this.ratio.Name = "ratio";
            this.ratio.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.ratio.Offline = false;
            this.ratio.WordWrap = false;
            // 
            // resolution
            // 
            this.resolution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resolution.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.resolution.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans;
            this.resolution.DecimalPlaces = 4;
            this.resolution.Exclusive = false;
            resources.ApplyResources(this.resolution, "resolution");
            this.resolution.ForeColor = System.Drawing.Color.Navy;
            this.resolution.Name = "resolution";
            this.resolution.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.resolution.Offline = false;
            this.resolution.WordWrap = false;
            // 
            // sampleLabel
            // 
            this.sampleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.sampleLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans8;
            this.sampleLabel.DecimalPlaces = -1;
            this.sampleLabel.Exclusive = false;
            resources.ApplyResources(this.sampleLabel, "sampleLabel");
            this.sampleLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.sampleLabel.Name = "sampleLabel";
            this.sampleLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.sampleLabel.Offline = false;
            this.sampleLabel.WordWrap = false;
            // 
            // sample
            // 
            this.sample.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sample.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.sample.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans;
            this.sample.DecimalPlaces = 4;
            this.sample.Exclusive = false;
            resources.ApplyResources(this.sample, "sample");
            this.sample.ForeColor = System.Drawing.Color.Navy;
            this.sample.Name = "sample";
            this.sample.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.sample.Offline = false;
            this.sample.WordWrap = false;
            // 
            // referenceLabel
            // 
            this.referenceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.referenceLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.referenceLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans8;
            this.referenceLabel.DecimalPlaces = -1;
            this.referenceLabel.Exclusive = false;
            resources.ApplyResources(this.referenceLabel, "referenceLabel");
            this.referenceLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.referenceLabel.Name = "referenceLabel";
            this.referenceLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.referenceLabel.Offline = false;
            this.referenceLabel.WordWrap = false;
            // 
            // reference
            // 
            this.reference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.reference.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.reference.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans;
            this.reference.DecimalPlaces = 4;
            this.reference.Exclusive = false;
            resources.ApplyResources(this.reference, "reference");
            this.reference.ForeColor = System.Drawing.Color.Navy;
            this.reference.Name = "reference";
            this.reference.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.reference.Offline = false;
            this.reference.WordWrap = false;
            // 
            // gainLabel
            // 
            this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.gainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSans8;
            this.gainLabel.DecimalPlaces = -1;
            this.gainLabel.Exclusive = false;
            resources.ApplyResources(this.gainLabel, "gainLabel");
            this.gainLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.gainLabel.Name = "gainLabel";
            this.gainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.gainLabel.Offline = false;
            this.gainLabel.WordWrap = false;
            // 
            // gain
            // 
            this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Argon;
            this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.UnderlineSans;
            this.gain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gain.DecimalPlaces = 2;
            this.gain.Exclusive = false;
            resources.ApplyResources(this.gain, "gain");
            this.gain.ForeColor = System.Drawing.Color.Blue;
            this.gain.Name = "gain";
            this.gain.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseDecimalPlaces;
            this.gain.Offline = false;
            this.gain.WordWrap = false;
            this.gain.Click += new System.EventHandler(this.gain_Click);
            // 
            // FLRAlignMirrors
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.gain);
            this.Controls.Add(this.reference);
            this.Controls.Add(this.sample);
            this.Controls.Add(this.resolution);
            this.Controls.Add(this.gainLabel);
            this.Controls.Add(this.referenceLabel);
            this.Controls.Add(this.ratio);
            this.Controls.Add(this.sampleLabel);
            this.Controls.Add(this.resolutionLabel);
            this.Controls.Add(this.ratioLabel);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLRAlignMirrors";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Deactivate += new System.EventHandler(this.FLRAlignMirrors_Deactivate);
            this.Activated += new System.EventHandler(this.FLRAlignMirrors_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region form events
        private void FLRAlignMirrors_Activated(object sender, System.EventArgs e)
        {
            // Polling runs only while the dialog is active. Deactivate turns it off and restores
            // the help topic saved here. Without a thread (the constructor failed) nothing polls.
            if (realtimeThread != null)
                realtimeThread.EnableUpdates = true;
            // The current help ID is saved before this dialog's own topic replaces it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // Sets the topic in the acqflr help file that F1 opens while this dialog is active.
            F1HelpFilter.SetHelpID(this, string.Empty, @"Troubleshooting_and_Resolving_Problems/Service_Mode_Diagnostics.htm");
        }

        private void FLRAlignMirrors_Deactivate(object sender, System.EventArgs e)
        {
            if (realtimeThread != null)
                realtimeThread.EnableUpdates = false;
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
        #endregion form events

        #region process status information
        /// <summary>
        /// Runs on the realtime thread and returns the raw status XML, or null when there is no
        /// remote or the read fails. Nothing here touches controls.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            // A read that fails or has no remote leaves the result null.
            statusObject = null;

            try
            {
                if (iRemoteFLR != null)
                {
                    statusObject = iRemoteFLR.StatusXml;
                }
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// The passed XML is not parsed. Each reading is read straight from the remote, so a
        /// failing property leaves the labels after it unchanged.
        /// </summary>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                // With no remote, the first read throws and the catch logs it, so no label
                // changes.
                ratio.Text = iRemoteFLR.Ratio;
                resolution.Text = iRemoteFLR.Resolution;
                sample.Text = iRemoteFLR.Sample;
                reference.Text = iRemoteFLR.Reference;
                gain.Text = iRemoteFLR.Gain;
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }
        #endregion

        /// <summary>
        /// Alignment is switched off before the instrument is reset. The dialog itself closes
        /// through the button's DialogResult.Cancel.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            if (iRemoteFLR != null)
            {
                // Pressing Escape also runs this handler, because the form's CancelButton property
                // points at this button.
                iRemoteFLR.AlignMirror(false);
                iRemoteFLR.ResetInstrument();
            }
        }

        private void gain_Click(object sender, System.EventArgs e)
        {
            // The two arguments name the help file and the topic for the gain editor.
            ParameterForm pf = new ParameterForm("acqflr.chm::", "Preparing_the_FLR_Detector/setting_gain.htm");
            pf.Text = Resources.GetString("Gain_FlrName");
            pf.Instrument = Resources.GetString("Gain_Instrument");
            pf.Prompt = Resources.GetString("Gain_Prompt");
            pf.Units = string.Empty;
            pf.DecimalPlaces = 2;
            // The editor starts from the gain text currently shown, as formatted by the label.
            pf.Setting = this.gain.Text;
            // The gain entry is limited to 0 through 1000 with two decimal places, matching the
            // gain label's format.
            pf.SetRange(0, 1000);
            // Cancelling the editor leaves the instrument gain unchanged.
            if (pf.ShowDialog() == DialogResult.OK)
            {
                // The new gain is sent only on OK. The label updates on the next status poll.
                iRemoteFLR.Gain = pf.Setting;
            }
        }
    }
}
