/*
 * Runs wavelength calibration on an FLR instrument through a diagnostic dialog base class. The
 * constructor gives the base its designer controls and names. The overrides let the base start
 * calibration over the remote interface, read status, abort, fetch results and show them.
 * DisplayResults stores the results XML, which the print button turns into text with XmlToText.
 * Activation and deactivation swap the F1 help topic.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Text;
using Talrelor.DALLENOR.Remote;
using Talrelor.Controls;


namespace Talrelor.DALLENOR
{
	/// <summary>
	/// CalibrateWavelength Interface
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class FLRCalibrateWavelength : FlrDiagDialogBaseClass
	{
		#region Constants
		
		private static string CALIBRATING = Resources.GetICSEnumeration("tFunction", "Fid_Calibrate_1004");
        /// <summary>
        /// Also used as the title argument when XmlToText builds the printout.
        /// </summary>
        private static string CALIBRATEWAVELENGTH = Resources.GetString("CalibrateWavelength_CalibrateWavelength");
		
		#endregion
		
		#region Member Variables
		
		private IRemoteFLR iRemoteFLR;
        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;
        private ConsoleLabel functionState;
        private CounterControl runtimeCounter;
        private Panel resultsPanel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel calErrorNm;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel1;
        private ConsoleButton printButton;
        /// <summary>
        /// Holds the OuterXml of the last results shown. It stays null until DisplayResults first
        /// runs, and the print button is disabled until then.
        /// </summary>
        private string xmlResult;
        private ConsoleButton resultsButton;
        /// <summary>
        /// Together with keyword, holds the help ID that was in force when the dialog was
        /// activated, so Deactivate can restore it.
        /// </summary>
        private string filename;    // For F1 Help
        private string keyword;     // For F1 Help
        private ConsoleLabel calPassed;
        private ConsoleLabel consoleLabel3;
        private System.ComponentModel.Container components;
		
		#endregion

		#region Constructor, Destructor, Initialization
		
		/// <summary>
		/// Builds the controls only; no instrument is bound and no base-class properties are set.
		/// </summary>
		public FLRCalibrateWavelength()
		{
			try
			{
				//
				// This call is required by the Windows.Forms Designer.
				//
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		
		/// <summary>
		/// Setup errors are logged and swallowed, so a failure partway leaves the dialog created
		/// but not fully configured.
		/// </summary>
		public FLRCalibrateWavelength(IRemoteFLR iRemote)
            : base(false)
		{
			try
			{
    			//
                // This call is required by the Windows.Forms Designer.
                //
                InitializeComponent();

				iRemoteFLR = iRemote;

                //  Set background styles
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Status);
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.Section);

                // Hands the designer controls to the base class, which drives the start/stop,
                // close, state, counter and results behaviour through them.
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;

                // Dereferences the remote interface, so a null iRemote throws here and falls into
                // the catch below.
                InstrIdentifier = iRemoteFLR.Name;
                FunctionName = CALIBRATING;

                // The log uses the plain dialog title, while the screen shows the calibrating
                // function name.
                FunctionNameToLog = CALIBRATEWAVELENGTH;
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRCalibrateWavelength));
            this.startStopButton = new ConsoleButton();
            this.closeButton = new ConsoleButton();
            this.functionState = new ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.resultsPanel = new Panel();
            this.consoleLabel2 = new ConsoleLabel();
            this.printButton = new ConsoleButton();
            this.consoleLabel4 = new ConsoleLabel();
            this.calErrorNm = new ConsoleLabel();
            this.consoleLabel5 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.resultsButton = new ConsoleButton();
            this.consoleLabel3 = new ConsoleLabel();
            this.calPassed = new ConsoleLabel();

            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calErrorNm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calPassed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Generic;
            this.startStopButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleButton;
            this.startStopButton.Exclusive = false;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Generic;
            this.closeButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleButton;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Status;
            this.functionState.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelGeneric;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Status;
            this.runtimeCounter.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelCounter;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.Maximum = 2D;
            this.runtimeCounter.Minimum = 0D;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 2D;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Text = null;
            this.runtimeCounter.Unbounded = false;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 2D;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.calPassed);
            this.resultsPanel.Controls.Add(this.consoleLabel3);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.calErrorNm);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Section;
            this.consoleLabel2.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelResultsHdr;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Generic;
            this.printButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleButton;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Exclusive = false;
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click+=new EventHandler(printButton_Click);
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Section;
            this.consoleLabel4.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelResultsResult;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // calErrorNm
            // 
            this.calErrorNm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.calErrorNm.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Section;
            this.calErrorNm.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelResultsData;
            this.calErrorNm.DecimalPlaces = -1;
            this.calErrorNm.Exclusive = false;
            resources.ApplyResources(this.calErrorNm, "calErrorNm");
            this.calErrorNm.ForeColor = System.Drawing.Color.Navy;
            this.calErrorNm.Name = "calErrorNm";
            this.calErrorNm.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.calErrorNm.Offline = false;
            this.calErrorNm.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Section;
            this.consoleLabel5.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleGenericDescription;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel1.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Status;
            this.consoleLabel1.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelResultsResult;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Generic;
            this.resultsButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleButton;
            this.resultsButton.Exclusive = false;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Section;
            this.consoleLabel3.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelResultsResult;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // calPassed
            // 
            this.calPassed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.calPassed.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Section;
            this.calPassed.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ConsoleLabelResultsData;
            this.calPassed.DecimalPlaces = -1;
            this.calPassed.Exclusive = false;
            resources.ApplyResources(this.calPassed, "calPassed");
            this.calPassed.ForeColor = System.Drawing.Color.Navy;
            this.calPassed.Name = "calPassed";
            this.calPassed.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.F0;
            this.calPassed.Offline = false;
            this.calPassed.WordWrap = false;
            // 
            // FLRCalibrateWavelength
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.functionState);
            this.Name = "FLRCalibrateWavelength";
            this.Deactivate += new EventHandler(CalibrateWavelength_Deactivate);
            this.Activated += new EventHandler(CalibrateWavelength_Activated);

            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calErrorNm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        #endregion

        #region Main Methods

        /// <summary>
        /// Returns whatever PerformCalibration reports to the base class.
        /// </summary>
        protected override bool Start()
        {
            // Printing stays disabled from the start of a run until DisplayResults has stored
            // fresh XML, so an old or missing result is never printed.
            printButton.Enabled = false;

            return iRemoteFLR.PerformCalibration();
        }

        /// <summary>
        /// Only the two result labels are cleared; the stored XML and the print button's state are
        /// left as they are.
        /// </summary>
        protected override void ClearResults()
        {
            calErrorNm.Text = "";
            calPassed.Text = "";
        }

        protected override Queue GetStatusAndData()
        {
            Queue diagQueue = new Queue();
            // The queue holds a single entry: the current status XML from the instrument.
            diagQueue.Enqueue(iRemoteFLR.StatusXml);
            return diagQueue;
        }

        /// <summary>
        /// Aborting resets the whole instrument rather than stopping calibration alone.
        /// </summary>
        protected override void InstrumentAbort()
        {
            iRemoteFLR.ResetInstrument();
        }

        /// <summary>
        /// CalErrorNm and CalPassed must be direct child elements of resultsRoot. The XmlNode
        /// indexer returns null for a missing child, so reading InnerText then throws and the later
        /// steps do not run.
        /// </summary>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            //  Save XML
            xmlResult = resultsRoot.OuterXml;

            //  Display results
            calErrorNm.Text = resultsRoot["CalErrorNm"].InnerText;
            // A pass is recognised only when the CalPassed text matches the localized boolean-true
            // enumeration; any other value, including an empty one, is shown as a failure.
            if (resultsRoot["CalPassed"].InnerText == Resources.GetICSEnumeration("gBoolean", "BooleanTrue_1C"))
            {
                calPassed.Text = Resources.GetICSEnumeration("gBoolean", "BooleanYes_1A");
            }
            else
            {
                calPassed.Text = Resources.GetICSEnumeration("gBoolean", "BooleanNo_0A");
                // On failure the function state label is overwritten with the calibration-fail
                // alarm text, so the failure stays visible after the run ends.
                functionState.Text = Resources.GetICSEnumeration("tAlarmType", "Alarm_CalibrateFail_10");
            }

            // Reached only if every step above succeeded, so printing stays disabled when the
            // results could not be shown.
            printButton.Enabled = true;
        }

        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            iRemoteFLR.GetCalibrationResults(out resultsXml);
            // Tells the base class the results string is XML, so it is parsed and passed to
            // DisplayResults.
            xmlResults = true;
        }
        #region Event Handlers

        /// <summary>
        /// Prints the text form of the most recently displayed results.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            string textToPrint = XmlToText(xmlResult);

            Print(textToPrint);
        }
        #endregion
		/// <summary>
		/// Builds a two-part printout: the title format string filled with the calibrate-wavelength
		/// name, then the deviation format string filled with the CalErrorNm text. For example, a
		/// root holding CalErrorNm "0.3" passes "0.3" to the deviation format.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// A null resolver keeps LoadXml from fetching any external DTD or entity
				// referenced by the results XML.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(xmlIn);
				XmlNode root = xmlDoc.DocumentElement;
				StringBuilder text = new StringBuilder();
                text.AppendFormat(Resources.GetString("CalibrateWavelength_Title"), CALIBRATEWAVELENGTH);
                // A missing CalErrorNm element throws here and lands in the catch, so the raw XML
                // is returned.
                text.AppendFormat(Resources.GetString("CalibrateWavelength_Deviation"), root["CalErrorNm"].InnerText);
				return text.ToString();
			} 
			catch (Exception ex)
			{
			    TraceLog.WriteException(ex);
			}
			// If the stored XML cannot be parsed, the raw input is printed unchanged rather than
			// nothing at all.
			return xmlIn;
		}

        /// <summary>
        /// Opens the results by reusing the results button's click handler.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            // Results open automatically only when the results view is not already shown.
            if (!bShowResults)
            {
                resultsButton_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// This should be done only when dialog box is shown (or activated). 
		/// F1 help should point to this dialog box at this time
        /// </summary>
		private void CalibrateWavelength_Activated(object sender, EventArgs e)
		{
			// The help ID in force before activation is saved here so Deactivate can restore it;
			// the order matters because SetHelpID replaces it.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
		    // Points F1 at the FLR wavelength calibration topic in the acqflr help file while this
		    // dialog is active.
		    F1HelpFilter.SetHelpID(this, "acqflr.chm::", "Maintaining_the_FLR_detector/calibrating_the_FLR_wavelength.htm");
		}

        private void CalibrateWavelength_Deactivate(object sender, EventArgs e)
        {
            // Restores the help ID saved on activation, so F1 in other windows no longer points at
            // this dialog's topic.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
		#endregion
		
	}
}
