/*
 * Asks for a lamp serial number in a fixed-size dialog whose OK button stays disabled until the
 * trimmed text is non-empty; the entered value is read back through SerialNumberString. While the
 * dialog is active, it saves the F1 help topic in effect and points F1 at the lamp-change page,
 * then restores the saved topic on deactivation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Asks for the serial number of the lamp being installed. OK is enabled once a serial number
    /// is entered.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FLRSetLampSerialNumber : System.Windows.Forms.Form
    {
        private ConsoleLabel promptLabel;
        private TextBox serialNumber;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private IRemoteFLR iRemoteFLR;
        private string filename;
        private string keyword;
        private System.ComponentModel.Container components = null;

        public FLRSetLampSerialNumber(IRemoteFLR iRemote)
        {
            iRemoteFLR = iRemote;
            InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Dialog);
            if (iRemoteFLR != null)
            {
                // The detector may be null; the title then keeps only the resource text applied in
                // InitializeComponent.
                this.Text = iRemoteFLR.Name + " - " + this.Text;
            }
            // Disabled after InitializeComponent; serialNumber_TextChanged re-enables it,
            // including when the text is set through SerialNumberString.
            this.okButton.Enabled = false;
        }

        /// <summary>
        /// The serial number entered, without surrounding blanks.
        /// </summary>
        public string SerialNumberString
        {
            get { return serialNumber.Text.Trim(); }
            set { serialNumber.Text = value; }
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRSetLampSerialNumber));
            this.promptLabel = new ConsoleLabel();
            this.serialNumber = new TextBox();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.SuspendLayout();
            // 
            // promptLabel
            // 
            this.promptLabel.ForeColor = System.Drawing.Color.Navy;
            this.promptLabel.Location = new System.Drawing.Point(12, 12);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new System.Drawing.Size(276, 20);
            resources.ApplyResources(this.promptLabel, "promptLabel");
            // 
            // serialNumber
            // 
            this.serialNumber.Location = new System.Drawing.Point(12, 36);
            this.serialNumber.MaxLength = 32;
            this.serialNumber.Name = "serialNumber";
            this.serialNumber.Size = new System.Drawing.Size(276, 20);
            this.serialNumber.TabIndex = 0;
            this.serialNumber.TextChanged += new System.EventHandler(this.serialNumber_TextChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(132, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(213, 70);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // FLRSetLampSerialNumber
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(300, 105);
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.serialNumber);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLRSetLampSerialNumber";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.FLRSetLampSerialNumber_Activated);
            this.Deactivate += new System.EventHandler(this.FLRSetLampSerialNumber_Deactivate);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void serialNumber_TextChanged(object sender, EventArgs e)
        {
            // Tests the trimmed text, so blanks alone keep OK disabled: "  " trims to "", which
            // has length 0.
            this.okButton.Enabled = SerialNumberString.Length > 0;
        }

        private void FLRSetLampSerialNumber_Activated(object sender, EventArgs e)
        {
            // Saves the current help topic into filename and keyword before replacing it, so the
            // Deactivate handler can restore it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, "acqFLR.chm::", "Maintaining_the_FLR_Detector/Changing_the_lamp.htm");
        }

        private void FLRSetLampSerialNumber_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
    }
}
