/*
 * Runs the remote detector's normalize-units function in a diagnostic dialog built on the shared
 * dialog base class, and shows the result. The constructor hands the designer-created controls and
 * the remote instrument to base-class properties. The protected overrides are hooks for that base
 * class: Start launches the run, GetResults fetches the result XML, and DisplayResults fills the
 * three value labels and keeps the XML. The print handler turns that kept XML into a text receipt
 * through XmlToText. The Activated and Deactivate handlers swap the F1 help topic in and out.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Xml;
using System.Text;

using System.Runtime.InteropServices;

using Talrelor.Controls;



namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for FLRNormailzeUnits.
	/// </summary>
	[ComVisible(false)]
	public class FLRNormailzeUnits : Talrelor.DALLENOR.FlrDiagDialogBaseClass
	{
		/// <summary>
		/// Function name shown in the dialog, read once from resources when the class is first used
		/// and shared by all instances.
		/// </summary>
		static private string NORMALIZING = Talrelor.DALLENOR.Resources.GetICSEnumeration("tFunction","Fid_Normalize_1011");

		/// <summary>
		/// Name used for logging and for the printed receipt title.
		/// </summary>
		static private string NORMALIZE_UNITS = Talrelor.DALLENOR.Resources.GetString("NormalizeUnits_NormalizeUnits");

		//---------------------------------------------
		//---------------------------------------------
		private Talrelor.DALLENOR.Remote.IRemoteFLR iRemoteFLR;
		private Talrelor.Controls.ConsoleButton startStopButton;
		private Talrelor.Controls.ConsoleButton closeButton;
		private Talrelor.Controls.ConsoleLabel functionState;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private System.Windows.Forms.Panel resultsPanel;
		private Talrelor.Controls.ConsoleLabel resultsPanelLabel;
		private Talrelor.Controls.ConsoleLabel ramanWavelengthLabel;
		private Talrelor.Controls.ConsoleLabel ramanWavelength;
		private Talrelor.Controls.ConsoleLabel wavelengthUnits;
		private Talrelor.Controls.ConsoleLabel runTimeLabel;
		private Talrelor.Controls.ConsoleButton printButton;
		/// <summary>
		/// Outer XML of the most recent results passed to DisplayResults; it is the only input to
		/// the printed receipt.
		/// </summary>
		private string xmlResult;
		private Talrelor.Controls.ConsoleButton resultsButton;
		/// <summary>
		/// Help topic that was active before this dialog activated, restored when it deactivates.
		/// </summary>
		private string filename;
		private string keyword;
		private Talrelor.Controls.ConsoleLabel ramanGainLabel;
		private Talrelor.Controls.ConsoleLabel ramanGain;
		private Talrelor.Controls.ConsoleLabel ramanCountsLabel;
		private Talrelor.Controls.ConsoleLabel ramanCounts;
		private Talrelor.Controls.ConsoleLabel warningMessage;
		private System.ComponentModel.Container components;

		//Constructors
		public FLRNormailzeUnits()
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
			catch(Exception e)
			{
				Talrelor.DALLENOR.TraceLog.WriteException(e);
			}
		}

		//--------------------------------------------
		//--------------------------------------------
		public FLRNormailzeUnits(Talrelor.DALLENOR.Remote.IRemoteFLR iRemote)
			:
			base(false)
		{


			// Construction errors are logged here, so a failed setup still yields a dialog,
			// possibly without the base-class controls wired.
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

				// If iRemote is null, the Name read below throws, and the catch leaves the
				// identifier and function names unset.
				this.iRemoteFLR = iRemote;


				// Initialize control properties
				ConsoleStyles.ChangeBackground(this,BackgroundStyleType.Blue1);

				ConsoleStyles.ChangeBackground(resultsPanel,BackgroundStyleType.Blue2);

				// These base-class assignments need the controls that InitializeComponent has just
				// created, so they must stay after it.
				this.StartStopButton = startStopButton;
				this.CloseButton = closeButton;
				this.FunctionStateLabel = functionState;
				this.RuntimeCounter = runtimeCounter;
				this.BottomControl = resultsPanel;

				this.ResultsButton = this.resultsButton;

				this.InstrIdentifier = this.iRemoteFLR.Name;
				this.FunctionName = NORMALIZING;

				this.FunctionNameToLog = NORMALIZE_UNITS;

			}
			catch(Exception exc)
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
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRNormailzeUnits));
			this.startStopButton = new Talrelor.Controls.ConsoleButton();
			this.closeButton = new Talrelor.Controls.ConsoleButton();
			this.functionState = new Talrelor.Controls.ConsoleLabel();
			this.runtimeCounter = new Talrelor.Controls.CounterControl();
			this.resultsPanel = new System.Windows.Forms.Panel();
			this.resultsPanelLabel = new Talrelor.Controls.ConsoleLabel();
			this.printButton = new Talrelor.Controls.ConsoleButton();
			this.ramanGainLabel = new Talrelor.Controls.ConsoleLabel();
			this.ramanGain = new Talrelor.Controls.ConsoleLabel();
			this.ramanCountsLabel = new Talrelor.Controls.ConsoleLabel();
			this.ramanCounts = new Talrelor.Controls.ConsoleLabel();
			this.ramanWavelengthLabel = new Talrelor.Controls.ConsoleLabel();
			this.ramanWavelength = new Talrelor.Controls.ConsoleLabel();
			this.wavelengthUnits = new Talrelor.Controls.ConsoleLabel();
			this.runTimeLabel = new Talrelor.Controls.ConsoleLabel();
			this.resultsButton = new Talrelor.Controls.ConsoleButton();
			this.warningMessage = new Talrelor.Controls.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultsPanelLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanGainLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanGain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanCountsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanCounts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanWavelengthLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanWavelength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// startStopButton
			// 
			this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startStopButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.ButtonBack;
			this.startStopButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Button;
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
			this.closeButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.ButtonBack;
			this.closeButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Button;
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
			this.functionState.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.functionState.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue1;
			this.functionState.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GreetingBoldLargeBlue;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.functionState.Offline = false;
			this.functionState.WordWrap = false;
			// 
			// runtimeCounter
			// 
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue1;
			this.runtimeCounter.ConsoleFontStyle = Talrelor.Controls.FontStyleType.CounterLabelBold;
			this.runtimeCounter.CounterHeight = 20;
			this.runtimeCounter.CounterY = 1;
			this.runtimeCounter.DecimalPlaces = 1;
			this.runtimeCounter.EnableThumbDragging = true;
			this.runtimeCounter.EnableWarningPoint = false;
			this.runtimeCounter.Exclusive = false;
			resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
			this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
			this.runtimeCounter.Maximum = 2;
			this.runtimeCounter.Minimum = 0;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Offline = false;
			this.runtimeCounter.SetPoint = 2;
			this.runtimeCounter.ShowExtents = true;
			this.runtimeCounter.ShowMaximum = true;
			this.runtimeCounter.ShowSetPointLine = true;
			this.runtimeCounter.ShowTickMarks = false;
			this.runtimeCounter.ShowWarningPointLine = false;
			this.runtimeCounter.Text = null;
			this.runtimeCounter.Unbounded = false;
			this.runtimeCounter.Value = 0;
			this.runtimeCounter.WarningPoint = 2;
			// 
			// resultsPanel
			// 
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.resultsPanel.Controls.Add(this.resultsPanelLabel);
			this.resultsPanel.Controls.Add(this.printButton);
			this.resultsPanel.Controls.Add(this.ramanGainLabel);
			this.resultsPanel.Controls.Add(this.ramanGain);
			this.resultsPanel.Controls.Add(this.ramanCountsLabel);
			this.resultsPanel.Controls.Add(this.ramanCounts);
			this.resultsPanel.Controls.Add(this.ramanWavelengthLabel);
			this.resultsPanel.Controls.Add(this.ramanWavelength);
			this.resultsPanel.Controls.Add(this.wavelengthUnits);
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.ForeColor = System.Drawing.Color.Red;
			this.resultsPanel.Name = "resultsPanel";
			// 
			// resultsPanelLabel
			// 
			this.resultsPanelLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.resultsPanelLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.resultsPanelLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionMediumBold;
			this.resultsPanelLabel.DecimalPlaces = -1;
			this.resultsPanelLabel.Exclusive = false;
			resources.ApplyResources(this.resultsPanelLabel, "resultsPanelLabel");
			this.resultsPanelLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.resultsPanelLabel.Name = "resultsPanelLabel";
			this.resultsPanelLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.resultsPanelLabel.Offline = false;
			this.resultsPanelLabel.WordWrap = false;
			// 
			// printButton
			// 
			this.printButton.BackColor = System.Drawing.Color.GreenYellow;
			this.printButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.ButtonBack;
			this.printButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Button;
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Exclusive = false;
			this.printButton.ForeColor = System.Drawing.Color.Black;
			this.printButton.HasError = false;
			this.printButton.Name = "printButton";
			this.printButton.Offline = false;
			this.printButton.ToolTip = "";
			this.printButton.UseVisualStyleBackColor = false;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// ramanGainLabel
			// 
			this.ramanGainLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ramanGainLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.ramanGainLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionSmallInverted;
			this.ramanGainLabel.DecimalPlaces = -1;
			this.ramanGainLabel.Exclusive = false;
			resources.ApplyResources(this.ramanGainLabel, "ramanGainLabel");
			this.ramanGainLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.ramanGainLabel.Name = "ramanGainLabel";
			this.ramanGainLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.ramanGainLabel.Offline = false;
			this.ramanGainLabel.WordWrap = false;
			// 
			// ramanGain
			// 
			this.ramanGain.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ramanGain.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.ramanGain.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionLargeBold;
			this.ramanGain.DecimalPlaces = -1;
			this.ramanGain.Exclusive = false;
			resources.ApplyResources(this.ramanGain, "ramanGain");
			this.ramanGain.ForeColor = System.Drawing.Color.Navy;
			this.ramanGain.Name = "ramanGain";
			this.ramanGain.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.ramanGain.Offline = false;
			this.ramanGain.WordWrap = false;
			// 
			// ramanCountsLabel
			// 
			this.ramanCountsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ramanCountsLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.ramanCountsLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionSmallInverted;
			this.ramanCountsLabel.DecimalPlaces = -1;
			this.ramanCountsLabel.Exclusive = false;
			resources.ApplyResources(this.ramanCountsLabel, "ramanCountsLabel");
			this.ramanCountsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.ramanCountsLabel.Name = "ramanCountsLabel";
			this.ramanCountsLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.ramanCountsLabel.Offline = false;
			this.ramanCountsLabel.WordWrap = false;
			// 
			// ramanCounts
			// 
			this.ramanCounts.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ramanCounts.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.ramanCounts.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionLargeBold;
			this.ramanCounts.DecimalPlaces = -1;
			this.ramanCounts.Exclusive = false;
			resources.ApplyResources(this.ramanCounts, "ramanCounts");
			this.ramanCounts.ForeColor = System.Drawing.Color.Navy;
			this.ramanCounts.Name = "ramanCounts";
			this.ramanCounts.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.ramanCounts.Offline = false;
			this.ramanCounts.WordWrap = false;
			// 
			// ramanWavelengthLabel
			// 
			this.ramanWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ramanWavelengthLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.ramanWavelengthLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionSmallInverted;
			this.ramanWavelengthLabel.DecimalPlaces = -1;
			this.ramanWavelengthLabel.Exclusive = false;
			resources.ApplyResources(this.ramanWavelengthLabel, "ramanWavelengthLabel");
			this.ramanWavelengthLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.ramanWavelengthLabel.Name = "ramanWavelengthLabel";
			this.ramanWavelengthLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.ramanWavelengthLabel.Offline = false;
			this.ramanWavelengthLabel.WordWrap = false;
			// 
			// ramanWavelength
			// 
			this.ramanWavelength.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ramanWavelength.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.ramanWavelength.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionLargeBold;
			this.ramanWavelength.DecimalPlaces = -1;
			this.ramanWavelength.Exclusive = false;
			resources.ApplyResources(this.ramanWavelength, "ramanWavelength");
			this.ramanWavelength.ForeColor = System.Drawing.Color.Navy;
			this.ramanWavelength.Name = "ramanWavelength";
			this.ramanWavelength.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.ramanWavelength.Offline = false;
			this.ramanWavelength.WordWrap = false;
			// 
			// wavelengthUnits
			// 
			this.wavelengthUnits.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.wavelengthUnits.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue2;
			this.wavelengthUnits.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionMediumBoldInverted;
			this.wavelengthUnits.DecimalPlaces = -1;
			this.wavelengthUnits.Exclusive = false;
			resources.ApplyResources(this.wavelengthUnits, "wavelengthUnits");
			this.wavelengthUnits.ForeColor = System.Drawing.Color.SlateGray;
			this.wavelengthUnits.Name = "wavelengthUnits";
			this.wavelengthUnits.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.wavelengthUnits.Offline = false;
			this.wavelengthUnits.WordWrap = false;
			// 
			// runTimeLabel
			// 
			this.runTimeLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.runTimeLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue1;
			this.runTimeLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionSmallInverted;
			this.runTimeLabel.DecimalPlaces = -1;
			this.runTimeLabel.Exclusive = false;
			resources.ApplyResources(this.runTimeLabel, "runTimeLabel");
			this.runTimeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.runTimeLabel.Name = "runTimeLabel";
			this.runTimeLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.runTimeLabel.Offline = false;
			this.runTimeLabel.WordWrap = false;
			// 
			// resultsButton
			// 
			this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resultsButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.ButtonBack;
			this.resultsButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Button;
			this.resultsButton.Exclusive = false;
			resources.ApplyResources(this.resultsButton, "resultsButton");
			this.resultsButton.ForeColor = System.Drawing.Color.Black;
			this.resultsButton.HasError = false;
			this.resultsButton.Name = "resultsButton";
			this.resultsButton.Offline = false;
			this.resultsButton.ToolTip = "";
			this.resultsButton.UseVisualStyleBackColor = false;
			// 
			// warningMessage
			// 
			this.warningMessage.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.warningMessage.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Blue1;
			this.warningMessage.ConsoleFontStyle = Talrelor.Controls.FontStyleType.DescriptionSmallInverted;
			this.warningMessage.DecimalPlaces = -1;
			this.warningMessage.Exclusive = false;
			resources.ApplyResources(this.warningMessage, "warningMessage");
			this.warningMessage.ForeColor = System.Drawing.Color.SlateGray;
			this.warningMessage.Name = "warningMessage";
			this.warningMessage.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.FixedDecimal;
			this.warningMessage.Offline = false;
			this.warningMessage.WordWrap = true;
			// 
			// FLRNormailzeUnits
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.closeButton;
			this.Controls.Add(this.warningMessage);
			this.Controls.Add(this.resultsButton);
			this.Controls.Add(this.runTimeLabel);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.startStopButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.runtimeCounter);
			this.Controls.Add(this.functionState);
			this.Name = "FLRNormailzeUnits";
			this.Deactivate += new System.EventHandler(this.NormailzeUnits_Deactivate);
			this.Activated += new System.EventHandler(this.NormailzeUnits_Activated);
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resultsPanelLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanGainLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanGain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanCountsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanCounts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanWavelengthLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanWavelength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//---------------------------------------------
		//---------------------------------------------
		protected override bool Start()
		{
			// Printing stays off while a run is in progress and is turned back on only by
			// DisplayResults.
			printButton.Enabled = false;

			// The remote call's boolean result becomes Start's own result.
			return iRemoteFLR.NormalizeUnits();
		}

		//---------------------------------------------
		//---------------------------------------------
		protected override void ClearResults()
		{
			// Only the three value labels are blanked; xmlResult keeps the previous run's XML.
			ramanWavelength.Text = "";
			ramanCounts.Text = "";
			ramanGain.Text = "";
		}

		protected override Queue GetStatusAndData()
		{
			// The queue always holds exactly one entry: the instrument's current status XML.
			Queue queue = new Queue();
			queue.Enqueue(this.iRemoteFLR.StatusXml);
			return queue;
		}

		protected override void InstrumentAbort()
		{
			this.iRemoteFLR.ResetInstrument();
		}

		//---------------------------------------------
		//---------------------------------------------
		protected override void DisplayResults(System.Xml.XmlNode resultsRoot)
		{

			xmlResult = resultsRoot.OuterXml;

			// Each element must exist under resultsRoot, because a missing one gives a null node
			// and InnerText then throws before printing is re-enabled.
			ramanWavelength.Text = resultsRoot["RamanWavelength"].InnerText;
			ramanCounts.Text = resultsRoot["RamanCounts"].InnerText;
			ramanGain.Text = resultsRoot["RamanGain"].InnerText;

			printButton.Enabled = true;
		}

		//---------------------------------------------
		// create a text receipe for printing
		//---------------------------------------------
		private void printButton_Click(object sender, System.EventArgs e)
		{
			// create string text receipe using the most recent successful results, if any
			string receipt = XmlToText(xmlResult);

			// print
			Print(receipt);
		}



		//---------------------------------------------
		//---------------------------------------------
		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			iRemoteFLR.GetNormalizeUnitsResults(out resultsXml);
			// The fetched string is always reported as XML.
			xmlResults = true;
		}

		//---------------------------------------------
		//---------------------------------------------
		protected override void OnDiagResultsAvailable()
		{
			// Show results panel - if not already visible
			if (bShowResults == false)
			{
				// Calls the results button's click handler to reveal the results panel, but only
				// while bShowResults is false.
				resultsButton_Click(this, new System.EventArgs());
			}
		}

	
		//---------------------------------------------
		//---------------------------------------------
		private void NormailzeUnits_Activated(object sender, System.EventArgs e)
		{
			// The current help ID must be saved before SetHelpID replaces it, or Deactivate would
			// restore this dialog's own topic.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, "acqflr.chm::", "Maintaining_the_FLR_detector/Optimizing_the_FLR_detector.htm");
		}


		//---------------------------------------------
		//---------------------------------------------
		private void NormailzeUnits_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		//---------------------------------------------
		//---------------------------------------------
		static public string XmlToText(string xmlIn)
		{
			try
			{
				//Load XML
				XmlDocument doc = new XmlDocument();
				// With no resolver, loading does not fetch DTDs or external entities.
				doc.XmlResolver = null;
				doc.LoadXml(xmlIn);

				//Create Node Variables
				XmlNode rootNode = doc.DocumentElement;

				//Create StringBuilder to build text
				StringBuilder text = new StringBuilder();

				//Build Output
				text.AppendFormat(Talrelor.DALLENOR.Resources.GetString("NormailzeUnits_Title"), NORMALIZE_UNITS);
				// Each field is formatted by its own resource format string. If an element is
				// absent, the null node throws, and the method falls back to returning the raw
				// XML.
				text.AppendFormat(Talrelor.DALLENOR.Resources.GetString("NormailzeUnits_RamanWavelength"),rootNode["RamanWavelength"].InnerText);
				text.AppendFormat(Talrelor.DALLENOR.Resources.GetString("NormailzeUnits_RamanCounts"),rootNode["RamanCounts"].InnerText);
				text.AppendFormat(Talrelor.DALLENOR.Resources.GetString("NormailzeUnits_RamanGain"),rootNode["RamanGain"].InnerText);

				return text.ToString();
			}
			catch(Exception e)
			{
				// Malformed XML, a missing element or a bad format string all end here, so the
				// caller receives xmlIn unchanged instead of an exception.
				Talrelor.DALLENOR.TraceLog.WriteException(e);
			}

			// Return Unformated XML
			return xmlIn;
		}

	}
}
