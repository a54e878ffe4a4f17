/*
 * Runs a Raman noise test on a remote instrument through IRemoteFLR and shows the excitation
 * wavelength, emission wavelength, gain and Raman S/N it reports. The constructor gives the
 * designer-built buttons, state label, runtime counter and results panel to
 * FlrDiagDialogBaseClass. The protected overrides supply the test-specific steps: start the test,
 * poll a status snapshot, fetch the result XML, fill the labels, clear them, or reset the
 * instrument on abort. The last displayed XML is kept so the print button can format it with
 * XmlToText.
 */
using System;
using System.Collections;
using System.Text;


namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for NoiseTest.
	/// </summary>
	/// 
	[System.Runtime.InteropServices.ComVisible(false)]
	public class FLRNoiseTest : FlrDiagDialogBaseClass 
	{

		/// <summary>
		/// Set only by the remote constructor; every override dereferences it, so with the
		/// parameterless constructor these calls throw NullReferenceException.
		/// </summary>
		Talrelor.DALLENOR.Remote.IRemoteFLR iRemoteFLR;
		private Talrelor.DALLENOR.ConsoleButton startStopButton;
		private Talrelor.DALLENOR.ConsoleButton closeButton;
		private Talrelor.DALLENOR.ConsoleLabel functionState;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel resultsPanelLabel;
		private ConsoleLabel excitationWavelengthLabel;
		private ConsoleLabel excitationWavelength;
		private ConsoleLabel excitationWavelengthUnits;
		private ConsoleLabel runTimeLabel;
		private ConsoleButton printButton;
		/// <summary>
		/// Holds the OuterXml of the last results shown, and stays null until DisplayResults first
		/// runs.
		/// </summary>
		private string xmlResult;
		private ConsoleButton resultsButton;
 		private string filename, keyword;
		private ConsoleLabel ramanSnLabel;
		private ConsoleLabel gain;
		private ConsoleLabel gainLabel;
		private ConsoleLabel ramanSn;
		private ConsoleLabel emissionWavelengthLabel;
		private ConsoleLabel emissionWavelength;
		private ConsoleLabel emissionWavelengthUnits;
		private ConsoleLabel warningMessage;
		/// <summary>
		/// Static, so the resource lookup happens once per process; the same text serves as the
		/// function name, the log name and the print title.
		/// </summary>
		private static string NOISE_TEST = Resources.GetICSEnumeration("tFunction", "Fid_RamanNoiseTest_1014");
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only: no remote instrument is set and nothing is handed to the base
		/// class.
		/// </summary>
		public FLRNoiseTest()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();


			}
			catch (Exception exception)
			{
				TraceLog.WriteException( exception );
			}		
		}

		public FLRNoiseTest(Talrelor.DALLENOR.Remote.IRemoteFLR iRemote) : base(false)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// InitializeComponent must run first, because the control fields handed to the
				// base class below are null until it creates them.
				iRemoteFLR = iRemote;

				// The page gets one background style and the results panel another.
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.TruePageBack);

				ConsoleStyles.ChangeBackground(this.resultsPanel, BackgroundStyleType.PanelBack);
 

				// Hands the designer controls to the base class, which drives start/stop, state
				// text, the runtime counter and the results panel for this function.
				StartStopButton = this.startStopButton;
				CloseButton = this.closeButton;
				FunctionStateLabel = this.functionState;
				RuntimeCounter = this.runtimeCounter;
				BottomControl = this.resultsPanel;
				ResultsButton = this.resultsButton;


				// A failure here is logged, leaving the dialog with its controls built but no
				// instrument identity or function name.
				InstrIdentifier = iRemoteFLR.Name;

				FunctionName = NOISE_TEST;
				FunctionNameToLog = NOISE_TEST;
			}
			catch (Exception exc)
			{
				TraceLog.WriteException(exc);
			}

		}

		/// <summary>
		/// Disposes the designer container, if one exists, before the base class releases its own
		/// resources.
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRNoiseTest));
			this.startStopButton = new Talrelor.DALLENOR.ConsoleButton();
			this.closeButton = new Talrelor.DALLENOR.ConsoleButton();
			this.functionState = new Talrelor.DALLENOR.ConsoleLabel();
			this.runtimeCounter = new Talrelor.Controls.CounterControl();
			this.resultsPanel = new System.Windows.Forms.Panel();
			this.resultsPanelLabel = new ConsoleLabel();
			this.printButton = new ConsoleButton();
			this.ramanSnLabel = new ConsoleLabel();
			this.gain = new ConsoleLabel();
			this.gainLabel = new ConsoleLabel();
			this.ramanSn = new ConsoleLabel();
			this.emissionWavelengthLabel = new ConsoleLabel();
			this.emissionWavelength = new ConsoleLabel();
			this.excitationWavelengthLabel = new ConsoleLabel();
			this.emissionWavelengthUnits = new ConsoleLabel();
			this.excitationWavelength = new ConsoleLabel();
			this.excitationWavelengthUnits = new ConsoleLabel();
			this.runTimeLabel = new ConsoleLabel();
			this.resultsButton = new Talrelor.DALLENOR.ConsoleButton();
			this.warningMessage = new Talrelor.DALLENOR.ConsoleLabel();
			#region Foreign Code

			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultsPanelLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanSnLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanSn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emissionWavelength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.excitationWavelength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// startStopButton
			// 
			this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startStopButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
			this.startStopButton.ConsoleFontStyle = FontStyleType.BoldButton;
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
			this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
			this.closeButton.ConsoleFontStyle = FontStyleType.BoldButton;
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
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.functionState.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TruePageBack;
			this.functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Status;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.functionState.Offline = false;
			this.functionState.WordWrap = false;
			// 
			// runtimeCounter
			// 
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TruePageBack;
			this.runtimeCounter.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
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
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.resultsPanel.Controls.Add(this.resultsPanelLabel);
			this.resultsPanel.Controls.Add(this.printButton);
			this.resultsPanel.Controls.Add(this.ramanSnLabel);
			this.resultsPanel.Controls.Add(this.gain);
			this.resultsPanel.Controls.Add(this.gainLabel);
			this.resultsPanel.Controls.Add(this.ramanSn);
			this.resultsPanel.Controls.Add(this.emissionWavelengthLabel);
			this.resultsPanel.Controls.Add(this.emissionWavelength);
			this.resultsPanel.Controls.Add(this.excitationWavelengthLabel);
			this.resultsPanel.Controls.Add(this.emissionWavelengthUnits);
			this.resultsPanel.Controls.Add(this.excitationWavelength);
			this.resultsPanel.Controls.Add(this.excitationWavelengthUnits);
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.ForeColor = System.Drawing.Color.Red;
			this.resultsPanel.Name = "resultsPanel";
			// 
			// resultsPanelLabel
			// 
			this.resultsPanelLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.resultsPanelLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.resultsPanelLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldPlotTitleOneLine;
			this.resultsPanelLabel.DecimalPlaces = -1;
			this.resultsPanelLabel.Exclusive = false;
			resources.ApplyResources(this.resultsPanelLabel, "resultsPanelLabel");
			this.resultsPanelLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.resultsPanelLabel.Name = "resultsPanelLabel";
			this.resultsPanelLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.resultsPanelLabel.Offline = false;
			this.resultsPanelLabel.WordWrap = false;
			// 
			// printButton
			// 
			this.printButton.BackColor = System.Drawing.Color.GreenYellow;
			this.printButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
			this.printButton.ConsoleFontStyle = FontStyleType.BoldButton;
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
			// ramanSnLabel
			// 
			this.ramanSnLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.ramanSnLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.ramanSnLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldListLabel;
			this.ramanSnLabel.DecimalPlaces = -1;
			this.ramanSnLabel.Exclusive = false;
			resources.ApplyResources(this.ramanSnLabel, "ramanSnLabel");
			this.ramanSnLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.ramanSnLabel.Name = "ramanSnLabel";
			this.ramanSnLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.ramanSnLabel.Offline = false;
			this.ramanSnLabel.WordWrap = false;
			// 
			// gain
			// 
			this.gain.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldDefault;
			this.gain.DecimalPlaces = 0;
			this.gain.Exclusive = false;
			resources.ApplyResources(this.gain, "gain");
			this.gain.ForeColor = System.Drawing.Color.Navy;
			this.gain.Name = "gain";
			this.gain.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.gain.Offline = false;
			this.gain.WordWrap = false;
			// 
			// gainLabel
			// 
			this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.gainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.gainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldListLabel;
			this.gainLabel.DecimalPlaces = -1;
			this.gainLabel.Exclusive = false;
			resources.ApplyResources(this.gainLabel, "gainLabel");
			this.gainLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.gainLabel.Name = "gainLabel";
			this.gainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.gainLabel.Offline = false;
			this.gainLabel.WordWrap = false;
			// 
			// ramanSn
			// 
			this.ramanSn.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.ramanSn.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.ramanSn.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldDefault;
			this.ramanSn.DecimalPlaces = 0;
			this.ramanSn.Exclusive = false;
			resources.ApplyResources(this.ramanSn, "ramanSn");
			this.ramanSn.ForeColor = System.Drawing.Color.Navy;
			this.ramanSn.Name = "ramanSn";
			this.ramanSn.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.ramanSn.Offline = false;
			this.ramanSn.WordWrap = false;
			// 
			// emissionWavelengthLabel
			// 
			this.emissionWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.emissionWavelengthLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.emissionWavelengthLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldListLabel;
			this.emissionWavelengthLabel.DecimalPlaces = -1;
			this.emissionWavelengthLabel.Exclusive = false;
			resources.ApplyResources(this.emissionWavelengthLabel, "emissionWavelengthLabel");
			this.emissionWavelengthLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.emissionWavelengthLabel.Name = "emissionWavelengthLabel";
			this.emissionWavelengthLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.emissionWavelengthLabel.Offline = false;
			this.emissionWavelengthLabel.WordWrap = false;
			// 
			// emissionWavelength
			// 
			this.emissionWavelength.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.emissionWavelength.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.emissionWavelength.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldDefault;
			this.emissionWavelength.DecimalPlaces = -1;
			this.emissionWavelength.Exclusive = false;
			resources.ApplyResources(this.emissionWavelength, "emissionWavelength");
			this.emissionWavelength.ForeColor = System.Drawing.Color.Navy;
			this.emissionWavelength.Name = "emissionWavelength";
			this.emissionWavelength.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.emissionWavelength.Offline = false;
			this.emissionWavelength.WordWrap = false;
			// 
			// excitationWavelengthLabel
			// 
			this.excitationWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.excitationWavelengthLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.excitationWavelengthLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldListLabel;
			this.excitationWavelengthLabel.DecimalPlaces = -1;
			this.excitationWavelengthLabel.Exclusive = false;
			resources.ApplyResources(this.excitationWavelengthLabel, "excitationWavelengthLabel");
			this.excitationWavelengthLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.excitationWavelengthLabel.Name = "excitationWavelengthLabel";
			this.excitationWavelengthLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.excitationWavelengthLabel.Offline = false;
			this.excitationWavelengthLabel.WordWrap = false;
			// 
			// emissionWavelengthUnits
			// 
			this.emissionWavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.emissionWavelengthUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.emissionWavelengthUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSubscript;
			this.emissionWavelengthUnits.DecimalPlaces = -1;
			this.emissionWavelengthUnits.Exclusive = false;
			resources.ApplyResources(this.emissionWavelengthUnits, "emissionWavelengthUnits");
			this.emissionWavelengthUnits.ForeColor = System.Drawing.Color.SlateGray;
			this.emissionWavelengthUnits.Name = "emissionWavelengthUnits";
			this.emissionWavelengthUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.emissionWavelengthUnits.Offline = false;
			this.emissionWavelengthUnits.WordWrap = false;
			// 
			// excitationWavelength
			// 
			this.excitationWavelength.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.excitationWavelength.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.excitationWavelength.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldDefault;
			this.excitationWavelength.DecimalPlaces = -1;
			this.excitationWavelength.Exclusive = false;
			resources.ApplyResources(this.excitationWavelength, "excitationWavelength");
			this.excitationWavelength.ForeColor = System.Drawing.Color.Navy;
			this.excitationWavelength.Name = "excitationWavelength";
			this.excitationWavelength.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.excitationWavelength.Offline = false;
			this.excitationWavelength.WordWrap = false;
			// 
			// excitationWavelengthUnits
			// 
			this.excitationWavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.excitationWavelengthUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.PanelBack;
			this.excitationWavelengthUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldSubscript;
			this.excitationWavelengthUnits.DecimalPlaces = -1;
			this.excitationWavelengthUnits.Exclusive = false;
			resources.ApplyResources(this.excitationWavelengthUnits, "excitationWavelengthUnits");
			this.excitationWavelengthUnits.ForeColor = System.Drawing.Color.SlateGray;
			this.excitationWavelengthUnits.Name = "excitationWavelengthUnits";
			this.excitationWavelengthUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.excitationWavelengthUnits.Offline = false;
			this.excitationWavelengthUnits.WordWrap = false;
			// 
			// runTimeLabel
			// 
			this.runTimeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.runTimeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TruePageBack;
			this.runTimeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldListLabel;
			this.runTimeLabel.DecimalPlaces = -1;
			this.runTimeLabel.Exclusive = false;
			resources.ApplyResources(this.runTimeLabel, "runTimeLabel");
			this.runTimeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.runTimeLabel.Name = "runTimeLabel";
			this.runTimeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.runTimeLabel.Offline = false;
			this.runTimeLabel.WordWrap = false;
			// 
			// resultsButton
			// 
			this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resultsButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
			this.resultsButton.ConsoleFontStyle = FontStyleType.BoldButton;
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
			this.warningMessage.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.warningMessage.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TruePageBack;
			this.warningMessage.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldListLabel;
			this.warningMessage.DecimalPlaces = -1;
			this.warningMessage.Exclusive = false;
			resources.ApplyResources(this.warningMessage, "warningMessage");
			this.warningMessage.ForeColor = System.Drawing.Color.SlateGray;
			this.warningMessage.Name = "warningMessage";
			this.warningMessage.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Ordinal;
			this.warningMessage.Offline = false;
			this.warningMessage.WordWrap = true;
			// 
			// FLRNoiseTest
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.CancelButton = this.closeButton;
			this.Controls.Add(this.warningMessage);
			this.Controls.Add(this.resultsButton);
			this.Controls.Add(this.runTimeLabel);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.startStopButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.runtimeCounter);
			this.Controls.Add(this.functionState);
			this.Name = "FLRNoiseTest";
			this.Deactivate += new System.EventHandler(this.NoiseTest_Deactivate);
			this.Activated += new System.EventHandler(this.NoiseTest_Activated);
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resultsPanelLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanSnLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ramanSn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emissionWavelength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.excitationWavelength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			#endregion Foreign Code
		}

		protected override bool Start()
		{
			// Disabled before starting so the previous run's results cannot be printed while a new
			// test is in progress.
			printButton.Enabled = false;

			// The remote call's bool is passed back unchanged as Start's result.
			return iRemoteFLR.RamanNoiseTest();
		}

		protected override void ClearResults()
		{
			// Only the value labels are blanked; xmlResult and the print button's state are left
			// as they are.
			excitationWavelength.Text = "";
			emissionWavelength.Text = "";
			gain.Text = "";
			ramanSn.Text = "";
		}
		protected override Queue GetStatusAndData()
		{
			// The queue holds one status snapshot per poll.
			return new Queue(new string[]
				{ iRemoteFLR.StatusXml});//PRQA S 3248
		}
		protected override void InstrumentAbort()
		{
			// Aborting resets the whole instrument rather than cancelling only the noise test.
			iRemoteFLR.ResetInstrument();
		}
		protected override void DisplayResults(System.Xml.XmlNode resultsRoot)
		{
			// Kept so the print button can rebuild the report later from the same results the
			// labels show.
			xmlResult = resultsRoot.OuterXml;

			// Indexing a missing child element returns null, so an absent tag throws here; all
			// four elements must be present in the results.
			excitationWavelength.Text = resultsRoot["ExcitationWavelength"].InnerText;
			emissionWavelength.Text = resultsRoot["EmissionWavelength"].InnerText;
			gain.Text = resultsRoot["Gain"].InnerText;
			ramanSn.Text = resultsRoot["RamanSn"].InnerText;

			// Printing is only enabled once results are displayed, so xmlResult holds the latest
			// results whenever Print runs.
			printButton.Enabled = true;
		}
		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			// The remote call fills resultsXml directly through its out parameter.
			iRemoteFLR.GetRamanNoiseTestResults(out resultsXml);
			// Tells the base class to parse resultsXml as XML before handing it to DisplayResults.
			xmlResults = true;
		}

		protected override void OnDiagResultsAvailable()
		{
			// Shows the results panel automatically when results arrive, unless it is already
			// showing.
			if (!bShowResults)
				resultsButton_Click(this, new EventArgs());
		}

		/// <summary>
		/// XmlToText falls back to the raw string, so a report is printed even when formatting
		/// fails.
		/// </summary>
		private void printButton_Click(object sender, System.EventArgs e)
		{
			// Get the text for the results in the XML
			string strResults = XmlToText(xmlResult);
			// Send to Printer
			Print(strResults);

		}
		private void NoiseTest_Activated(object sender, EventArgs e)
		{
	
		}

		private void NoiseTest_Deactivate(object sender, EventArgs e)
		{
      
		}

		/// <summary>
		/// Convert the XML to a text string for printing the results
		/// </summary>
		/// <param name="xmlIn"></param>
		/// <returns></returns>
		public static string XmlToText(string xmlIn)
		{
			// Any failure in loading or formatting is logged and handled below instead of being
			// raised to the click handler.
			try
			{
				//Create a XML Document and put in the report
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				// With no resolver, LoadXml does not fetch external DTDs or entities referenced by
				// the results XML.
				doc.XmlResolver = null;
				doc.LoadXml(xmlIn);
				System.Xml.XmlNode rootNode = doc.DocumentElement;

				//String builder will hold the Strings as we build them
				StringBuilder sb = new StringBuilder();

				// Each resource string is a format string with one placeholder, and no separators
				// are added between them, so any line breaks in the report must come from the
				// resource text itself.
				sb.AppendFormat(Resources.GetString("NoiseTest_Title"), NOISE_TEST);
				sb.AppendFormat(Resources.GetString("NoiseTest_ExcitationWavelength"),
							rootNode["ExcitationWavelength"].InnerText);
				sb.AppendFormat(Resources.GetString("NoiseTest_EmissionWavelength"),
							rootNode["EmissionWavelength"].InnerText);
				sb.AppendFormat(Resources.GetString("NoiseTest_Gain"),
							rootNode["Gain"].InnerText);
				sb.AppendFormat(Resources.GetString("NoiseTest_RamanSn"),
							rootNode["RamanSn"].InnerText);

				return sb.ToString();
			}
			catch(Exception xmlExc)
			{
				TraceLog.WriteException( xmlExc );
			}
			// On any parse or missing-element failure the raw XML is returned unchanged, so
			// printing still produces output, just unformatted.
			return xmlIn;
		}
	}
}
