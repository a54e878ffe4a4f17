/*
 * Shows the auto zero offsets of four channels and refreshes them while the form is active. The
 * constructor that takes a remote builds a RealtimeThread and hooks two handlers to it.
 * GetStatusThread reads the remote's status XML, and DisplayStatusData writes each channel's
 * offset straight from the remote into its value label. Activated and Deactivate switch those
 * updates on and off and swap the F1 help page. Dispose stops updates and detaches both handlers
 * before the controls are released.
 */
using System;
using System.Windows.Forms;

using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for Auto Zero Offsets Form
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class FLRAutoZeroOffsets : System.Windows.Forms.Form
	{
		
		#region Private Controls	

		/// <summary>
		/// This is set only by the constructor that takes a remote, so Activated, Deactivate and
		/// Dispose check it for null.
		/// </summary>
		RealtimeThread realtimeThread;

		/// <summary>
		/// Each channel has a caption, a value and a units label. Only the value labels, channelA
		/// to channelD, are written after setup, to four decimal places. The caption and units
		/// labels keep their resource text.
		/// </summary>
		private ConsoleLabel channelLabelA;
		private ConsoleLabel channelA;
		private ConsoleLabel channelUnitsA;
		private ConsoleLabel channelLabelB;
		private ConsoleLabel channelB;
		private ConsoleLabel channelUnitsB;
		private ConsoleLabel channelLabelC;
		private ConsoleLabel channelC;
		private ConsoleLabel channelUnitsC;
		private ConsoleLabel channelLabelD;
		private ConsoleLabel channelD;
		private ConsoleLabel channelUnitsD;

		private ConsoleButton resetOffsetButton;
		private ConsoleButton cancelButton;

		#endregion

		#region Private Field Variables

		/// <summary>
		/// This stays null after the parameterless constructor. GetStatusThread checks for that,
		/// while DisplayStatusData relies on its catch.
		/// </summary>
		private IRemoteFLR iRemoteFLR;
		private string filename;
		private string keyword;

		#endregion

		// Required designer variable.
		private System.ComponentModel.Container components = null;

        #region public FLRAutoZeroOffsets()
		/// <summary>
		/// This constructor leaves iRemoteFLR and realtimeThread unset.
		/// </summary>
		public FLRAutoZeroOffsets()
		{
			// This only builds the controls. A failure is logged, not rethrown, so the caller may
			// get a partly built form.
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
        #endregion

        #region Constructor with Remote IRemote FLR
        /// <summary>
        /// This form is used to display the auto zero offsets of the FLR channels.
        /// </summary>
        public FLRAutoZeroOffsets(IRemoteFLR iRemote)
		{
			// A failure partway through is logged and leaves the thread handlers unhooked.
			try 
			{
				InitializeComponent();
				iRemoteFLR = iRemote;

			    ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
				
				//Threads...
				realtimeThread = new RealtimeThread(this);
				// GetStatusThread fetches the status, and DisplayStatusData then shows it on the
				// form.
				realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent +=new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

		}
        #endregion

        #region protected override void Dispose( bool disposing )
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Any exception during disposal, including one from base.Dispose, is swallowed without
			// logging.
			try
			{
				// Updates are stopped and both handlers are detached before the base dispose, so
				// the realtime thread no longer calls into this form once its controls are gone.
				if (realtimeThread != null)
				{
					realtimeThread.EnableUpdates = false;
					// Removing a new delegate still works because delegates compare equal when
					// they share the same target and method.
					realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
					realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				}

				// Designer components are released only when disposing is true. The thread is
				// unhooked above in both cases.
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception)
			{;}
		}
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Method to initialize the form components
        /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRAutoZeroOffsets));
			this.resetOffsetButton = new Talrelor.DALLENOR.ConsoleButton();
			this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
			this.channelLabelA = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelLabelB = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelA = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelB = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelUnitsA = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelUnitsB = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelLabelC = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelC = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelUnitsC = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelLabelD = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelD = new Talrelor.DALLENOR.ConsoleLabel();
			this.channelUnitsD = new Talrelor.DALLENOR.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsD)).BeginInit();
			this.SuspendLayout();
			// 
			// resetOffsetButton
			// 
			resources.ApplyResources(this.resetOffsetButton, "resetOffsetButton");
			this.resetOffsetButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resetOffsetButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.resetOffsetButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlLabel;
			this.resetOffsetButton.Exclusive = false;
			this.resetOffsetButton.ForeColor = System.Drawing.Color.Black;
			this.resetOffsetButton.HasError = false;
			this.resetOffsetButton.Name = "resetOffsetButton";
			this.resetOffsetButton.Offline = false;
			this.resetOffsetButton.ToolTip = "";
			this.resetOffsetButton.UseVisualStyleBackColor = false;
			this.resetOffsetButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlLabel;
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
			// channelLabelA
			// 
			this.channelLabelA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelLabelA.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelLabelA.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlData;
			this.channelLabelA.DecimalPlaces = -1;
			this.channelLabelA.Exclusive = false;
			resources.ApplyResources(this.channelLabelA, "channelLabelA");
			this.channelLabelA.ForeColor = System.Drawing.Color.SlateGray;
			this.channelLabelA.Name = "channelLabelA";
			this.channelLabelA.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelLabelA.Offline = false;
			this.channelLabelA.WordWrap = false;
			// 
			// channelLabelB
			// 
			this.channelLabelB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelLabelB.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelLabelB.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlData;
			this.channelLabelB.DecimalPlaces = -1;
			this.channelLabelB.Exclusive = false;
			resources.ApplyResources(this.channelLabelB, "channelLabelB");
			this.channelLabelB.ForeColor = System.Drawing.Color.SlateGray;
			this.channelLabelB.Name = "channelLabelB";
			this.channelLabelB.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelLabelB.Offline = false;
			this.channelLabelB.WordWrap = false;
			// 
			// channelA
			// 
			this.channelA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelA.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelA.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlLabel;
			this.channelA.DecimalPlaces = 4;
			this.channelA.Exclusive = false;
			resources.ApplyResources(this.channelA, "channelA");
			this.channelA.ForeColor = System.Drawing.Color.Navy;
			this.channelA.Name = "channelA";
			this.channelA.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelA.Offline = false;
			this.channelA.WordWrap = false;
			// 
			// channelB
			// 
			this.channelB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelB.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelB.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlLabel;
			this.channelB.DecimalPlaces = 4;
			this.channelB.Exclusive = false;
			resources.ApplyResources(this.channelB, "channelB");
			this.channelB.ForeColor = System.Drawing.Color.Navy;
			this.channelB.Name = "channelB";
			this.channelB.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelB.Offline = false;
			this.channelB.WordWrap = false;
			// 
			// channelUnitsA
			// 
			this.channelUnitsA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelUnitsA.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelUnitsA.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlDataSmall;
			this.channelUnitsA.DecimalPlaces = -1;
			this.channelUnitsA.Exclusive = false;
			resources.ApplyResources(this.channelUnitsA, "channelUnitsA");
			this.channelUnitsA.ForeColor = System.Drawing.Color.SlateGray;
			this.channelUnitsA.Name = "channelUnitsA";
			this.channelUnitsA.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelUnitsA.Offline = false;
			this.channelUnitsA.WordWrap = false;
			// 
			// channelUnitsB
			// 
			this.channelUnitsB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelUnitsB.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelUnitsB.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlDataSmall;
			this.channelUnitsB.DecimalPlaces = -1;
			this.channelUnitsB.Exclusive = false;
			resources.ApplyResources(this.channelUnitsB, "channelUnitsB");
			this.channelUnitsB.ForeColor = System.Drawing.Color.SlateGray;
			this.channelUnitsB.Name = "channelUnitsB";
			this.channelUnitsB.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelUnitsB.Offline = false;
			this.channelUnitsB.WordWrap = false;
			// 
			// channelLabelC
			// 
			this.channelLabelC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelLabelC.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelLabelC.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlData;
			this.channelLabelC.DecimalPlaces = -1;
			this.channelLabelC.Exclusive = false;
			resources.ApplyResources(this.channelLabelC, "channelLabelC");
			this.channelLabelC.ForeColor = System.Drawing.Color.SlateGray;
			this.channelLabelC.Name = "channelLabelC";
			this.channelLabelC.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelLabelC.Offline = false;
			this.channelLabelC.WordWrap = false;
			// 
			// channelC
			// 
			this.channelC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelC.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelC.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlLabel;
			this.channelC.DecimalPlaces = 4;
			this.channelC.Exclusive = false;
			resources.ApplyResources(this.channelC, "channelC");
			this.channelC.ForeColor = System.Drawing.Color.Navy;
			this.channelC.Name = "channelC";
			this.channelC.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelC.Offline = false;
			this.channelC.WordWrap = false;
			// 
			// channelUnitsC
			// 
			this.channelUnitsC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelUnitsC.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelUnitsC.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlDataSmall;
			this.channelUnitsC.DecimalPlaces = -1;
			this.channelUnitsC.Exclusive = false;
			resources.ApplyResources(this.channelUnitsC, "channelUnitsC");
			this.channelUnitsC.ForeColor = System.Drawing.Color.SlateGray;
			this.channelUnitsC.Name = "channelUnitsC";
			this.channelUnitsC.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelUnitsC.Offline = false;
			this.channelUnitsC.WordWrap = false;
			// 
			// channelLabelD
			// 
			this.channelLabelD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelLabelD.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelLabelD.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlData;
			this.channelLabelD.DecimalPlaces = -1;
			this.channelLabelD.Exclusive = false;
			resources.ApplyResources(this.channelLabelD, "channelLabelD");
			this.channelLabelD.ForeColor = System.Drawing.Color.SlateGray;
			this.channelLabelD.Name = "channelLabelD";
			this.channelLabelD.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelLabelD.Offline = false;
			this.channelLabelD.WordWrap = false;
			// 
			// channelD
			// 
			this.channelD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelD.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelD.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlLabel;
			this.channelD.DecimalPlaces = 4;
			this.channelD.Exclusive = false;
			resources.ApplyResources(this.channelD, "channelD");
			this.channelD.ForeColor = System.Drawing.Color.Navy;
			this.channelD.Name = "channelD";
			this.channelD.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelD.Offline = false;
			this.channelD.WordWrap = false;
			// 
			// channelUnitsD
			// 
			this.channelUnitsD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelUnitsD.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Control;
			this.channelUnitsD.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ControlDataSmall;
			this.channelUnitsD.DecimalPlaces = -1;
			this.channelUnitsD.Exclusive = false;
			resources.ApplyResources(this.channelUnitsD, "channelUnitsD");
			this.channelUnitsD.ForeColor = System.Drawing.Color.SlateGray;
			this.channelUnitsD.Name = "channelUnitsD";
			this.channelUnitsD.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ConsoleFormat;
			this.channelUnitsD.Offline = false;
			this.channelUnitsD.WordWrap = false;
			// 
			// FLRAutoZeroOffsets
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.channelUnitsD);
			this.Controls.Add(this.channelUnitsC);
			this.Controls.Add(this.channelUnitsB);
			this.Controls.Add(this.channelUnitsA);
			this.Controls.Add(this.channelD);
			this.Controls.Add(this.channelC);
			this.Controls.Add(this.channelB);
			this.Controls.Add(this.channelLabelD);
			this.Controls.Add(this.channelA);
			this.Controls.Add(this.channelLabelC);
			this.Controls.Add(this.channelLabelB);
			this.Controls.Add(this.channelLabelA);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.resetOffsetButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FLRAutoZeroOffsets";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.FLRAutoZeroOffsets_Deactivate);
			this.Activated += new System.EventHandler(this.FLRAutoZeroOffsets_Activated);
			((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelLabelD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelUnitsD)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Cancel the Zeroing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cancelButton_Click(object sender, System.EventArgs e)
        {
			// Both the reset and cancel buttons reach this handler through their Click events;
			// Cancel then closes the form through its DialogResult.
			iRemoteFLR.CancelAutoZero();				
		}
		
		/// <summary>
		/// Activate Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FLRAutoZeroOffsets_Activated(object sender, System.EventArgs e)
		{
			// Offsets refresh only while this form is active; Deactivate turns the updates off
			// again. Without a thread (the constructor failed) nothing refreshes.
			if (realtimeThread != null)
				realtimeThread.EnableUpdates = true;

			// The current help page is saved here so that Deactivate can restore it. filename and
			// keyword hold that saved page only between activation and deactivation.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			// Display the help for the current main screen
			F1HelpFilter.SetHelpID(this, null, @"Preparing_the_System/Working_with_Instrument_Methods/setting_the_absorbance_detection_baseline_to_zero.htm");
		}

		/// <summary>
		/// Deactivate Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FLRAutoZeroOffsets_Deactivate(object sender, System.EventArgs e)
		{
			// This mirrors Activated: without a thread there is nothing to stop.
			if (realtimeThread != null)
				realtimeThread.EnableUpdates = false;

			// This restores the help page that was saved on activation.
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		#endregion

		#region Private Thread Methods
		/// <summary>
		/// Method to get the status for the status thread
		/// </summary>
		/// <param name="statusObject"></param>
		private void GetStatusThread(out object statusObject)
		{
			// statusObject stays null when there is no remote or when reading the status throws.
			statusObject = null;

			try
			{
				if(iRemoteFLR != null)
				{
					// The XML becomes the status object that the thread hands to
					// DisplayStatusData, which does not use it.
					statusObject = iRemoteFLR.StatusXml;
				}
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

        /// <summary>
        /// Method to display the form status
        /// </summary>
        /// <param name="oStatusXml"></param>
		private void DisplayStatusData(object oStatusXml)
		{
			try
			{
					// The offsets are read straight from the remote rather than from the status
					// passed in. If one read throws, the channels after it keep their previous
					// text.
					channelA.Text = iRemoteFLR.AutoZeroOffsetChannelA;
                    channelB.Text = iRemoteFLR.AutoZeroOffsetChannelB;
                    channelC.Text = iRemoteFLR.AutoZeroOffsetChannelC;
                    channelD.Text = iRemoteFLR.AutoZeroOffsetChannelD;
			}
			catch (Exception e)
			{
				// The failure is only logged. The form stays open and the next refresh tries all
				// four reads again.
				TraceLog.WriteException(e);
			}
		}

		#endregion

	}
}
