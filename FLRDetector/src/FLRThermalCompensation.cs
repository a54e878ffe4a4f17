/*
 * Hosts a dialog for viewing and editing a thermal compensation factor and an on/off flag. Callers
 * set CompensationFactor and CompensationEnabled before showing it and read them back afterwards,
 * and both properties go straight to the text box and check box. The OK and Cancel buttons carry
 * DialogResult OK and Cancel and are also bound to Enter and Escape. While the dialog is active it
 * takes over the F1 help target, and it hands the saved target back when it deactivates.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Instrument diagnostic dialog for the thermal compensation settings.
    /// </summary>
    [ComVisible(false)]
    public class FLRThermalCompensation : Form
    {
        #region Components
        private ConsoleLabel compensationFactorLabel;
        private ConsoleTextBox compensationFactor;
        private ConsoleLabel compensationFactorUnits;
        private ConsoleCheckBox compensationEnabled;
        private ConsoleLabel compensationWarning;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        #endregion Components

        /// <summary>
        /// Hold the help ID that was current before activation. Activated fills them and Deactivate
        /// passes them back.
        /// </summary>
        private string filename;
        private string keyword;

        private System.ComponentModel.Container components = null;

        public float CompensationFactor
        {
            get
            {
                // Reads the live text box value, so there is no separate copy to keep in sync.
                return this.compensationFactor.Value;
            }
            set
            {
                this.compensationFactor.Value = value;
            }
        }

        public bool CompensationEnabled
        {
            get
            {
                return this.compensationEnabled.Checked;
            }
            set
            {
                this.compensationEnabled.Checked = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FLRThermalCompensation()
        {
            try
            {
                this.InitializeComponent();

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Diagnostics);

                // The range is set after InitializeComponent so it applies to the created control,
                // and the designer default of 2.0 lies inside it.
                this.compensationFactor.Minimum = -10f;
                this.compensationFactor.Maximum = 20f;
            }
            catch (Exception e)
            {
                // Construction errors are logged and swallowed, so the constructor still returns
                // if setup failed partway.
                TraceLog.WriteException(e);
            }
        }

        #region Windows Form Designer generated code
        #pragma warning disable 1591

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing && (components != null) )
                {
                    components.Dispose();
                }
                base.Dispose( disposing );
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRThermalCompensation));
            this.okButton = new global::Talrelor.DALLENOR.ConsoleButton();
            this.cancelButton = new global::Talrelor.DALLENOR.ConsoleButton();
            this.compensationFactorLabel = new global::Talrelor.DALLENOR.ConsoleLabel();
            this.compensationFactorUnits = new global::Talrelor.DALLENOR.ConsoleLabel();
            this.compensationEnabled = new global::Talrelor.DALLENOR.ConsoleCheckBox();
            this.compensationWarning = new global::Talrelor.DALLENOR.ConsoleLabel();
            this.compensationFactor = new global::Talrelor.DALLENOR.ConsoleTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationFactorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationFactorUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationFactor)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Transparent;
            this.okButton.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.TableCellContent;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Transparent;
            this.cancelButton.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.TableCellContent;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // compensationFactorLabel
            // 
            this.compensationFactorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.compensationFactorLabel.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Diagnostics;
            this.compensationFactorLabel.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.LabelContent;
            this.compensationFactorLabel.DecimalPlaces = -1;
            this.compensationFactorLabel.Exclusive = false;
            resources.ApplyResources(this.compensationFactorLabel, "compensationFactorLabel");
            this.compensationFactorLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.compensationFactorLabel.Name = "compensationFactorLabel";
            this.compensationFactorLabel.NumericFormat = global::Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
            this.compensationFactorLabel.Offline = false;
            this.compensationFactorLabel.WordWrap = false;
            // 
            // compensationFactorUnits
            // 
            this.compensationFactorUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.compensationFactorUnits.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Diagnostics;
            this.compensationFactorUnits.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.ContentLabel;
            this.compensationFactorUnits.DecimalPlaces = -1;
            this.compensationFactorUnits.Exclusive = false;
            resources.ApplyResources(this.compensationFactorUnits, "compensationFactorUnits");
            this.compensationFactorUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.compensationFactorUnits.Name = "compensationFactorUnits";
            this.compensationFactorUnits.NumericFormat = global::Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
            this.compensationFactorUnits.Offline = false;
            this.compensationFactorUnits.WordWrap = false;
            // 
            // compensationEnabled
            // 
            resources.ApplyResources(this.compensationEnabled, "compensationEnabled");
            this.compensationEnabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.compensationEnabled.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Diagnostics;
            this.compensationEnabled.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.ContentLabel;
            this.compensationEnabled.Exclusive = false;
            this.compensationEnabled.ForeColor = System.Drawing.Color.SlateGray;
            this.compensationEnabled.HasError = false;
            this.compensationEnabled.Name = "compensationEnabled";
            this.compensationEnabled.Offline = false;
            this.compensationEnabled.ToolTip = "";
            this.compensationEnabled.UseVisualStyleBackColor = false;
            // 
            // compensationWarning
            // 
            this.compensationWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.compensationWarning.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Diagnostics;
            this.compensationWarning.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.LabelContent;
            this.compensationWarning.DecimalPlaces = -1;
            this.compensationWarning.Exclusive = false;
            resources.ApplyResources(this.compensationWarning, "compensationWarning");
            this.compensationWarning.ForeColor = System.Drawing.Color.SlateGray;
            this.compensationWarning.Name = "compensationWarning";
            this.compensationWarning.NumericFormat = global::Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
            this.compensationWarning.Offline = false;
            this.compensationWarning.WordWrap = true;
            // 
            // compensationFactor
            // 
            this.compensationFactor.BackColor = System.Drawing.Color.White;
            this.compensationFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.compensationFactor.ConsoleBackStyle = global::Talrelor.DALLENOR.BackgroundStyleType.Border;
            this.compensationFactor.ConsoleFontStyle = global::Talrelor.DALLENOR.FontStyleType.EntryContent;
            this.compensationFactor.Exclusive = false;
            resources.ApplyResources(this.compensationFactor, "compensationFactor");
            this.compensationFactor.ForeColor = System.Drawing.Color.Navy;
            this.compensationFactor.HasError = false;
            this.compensationFactor.InitializationType = global::Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.compensationFactor.InvariantText = "2.0";
            this.compensationFactor.Name = "compensationFactor";
            this.compensationFactor.OffIsZero = false;
            this.compensationFactor.Offline = false;
            this.compensationFactor.ToolTip = "";
            this.compensationFactor.ValidationElement = null;
            this.compensationFactor.ValidationSchema = null;
            this.compensationFactor.ValidationXPath = null;
            this.compensationFactor.Value = ((float)(2F));
            // 
            // FLRThermalCompensation
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.compensationFactor);
            this.Controls.Add(this.compensationEnabled);
            this.Controls.Add(this.compensationFactorUnits);
            this.Controls.Add(this.compensationWarning);
            this.Controls.Add(this.compensationFactorLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLRThermalCompensation";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Deactivate += new System.EventHandler(this.FLRThermalCompensation_Deactivate);
            this.Activated += new System.EventHandler(this.FLRThermalCompensation_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationFactorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationFactorUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compensationFactor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code

        #region Events

        private void FLRThermalCompensation_Activated(object sender, EventArgs e)
        {
            // The current help ID is captured before SetHelpID overwrites it. In the reverse order
            // the saved value would be this dialog's own page.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, String.Empty, "Troubleshooting_and_Resolving_Problems/Service_Mode_Diagnostics.htm");
        }

        private void FLRThermalCompensation_Deactivate(object sender, EventArgs e)
        {
            // Restores the help ID saved on activation once focus leaves the dialog.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        #pragma warning restore 1591
        #endregion Events
    }
}
