/*
 * A dialog that runs a PMT calibration on a remote FLR instrument and shows the resulting
 * coefficients. It works by overriding the base dialog's hooks. Start launches the calibration and
 * GetStatusAndData returns the instrument's status XML. GetResults fetches the results XML, and
 * DisplayResults writes six values from it into labels and keeps the XML. The print button turns
 * that stored XML into report text through XmlToText. Activation and deactivation swap the F1 help
 * topic in and out.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Talrelor.DALLENOR.Remote;


namespace Talrelor.DALLENOR
{

	public class FLRCalibratePmt : FlrDiagDialogBaseClass
	{
		#region Data
		/// <summary>
		/// Holds the last results XML set by DisplayResults and read by printButton_Click. It stays
		/// null until the first results are displayed.
		/// </summary>
		string xmlResult;
		/// <summary>
		/// Resolved once when the type is first used, then used as both the displayed function name
		/// and the logged name.
		/// </summary>
		private static string PMTCALIBRATION = Resources.GetICSEnumeration("tFunction","Fid_CalibratePMT_1012");

		/// <summary>
		/// Assigned only by the IRemoteFLR constructor, so every override that calls through it
		/// needs the form to have been built that way.
		/// </summary>
		private Talrelor.DALLENOR.Remote.IRemoteFLR iRemoteFLR;

	    private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel resultsLabel;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button resultsButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ConsoleLabel functionState;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel4;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel7;
		private ConsoleLabel consoleLabel11;
		private ConsoleLabel a0Label;
		private ConsoleLabel a0;
		private ConsoleLabel a1Label;
		private ConsoleLabel a1;
		private ConsoleLabel a2Label;
		private ConsoleLabel a2;
		private ConsoleLabel a3Label;
		private ConsoleLabel a3;
		private ConsoleLabel a4Label;
		private ConsoleLabel a4;
		private ConsoleLabel roLabel;
		private ConsoleLabel ro;
		private ConsoleLabel runtimeLabel;
        /// <summary>
        /// The filename and keyword fields hold the help topic that was current before this form
        /// was activated, so Deactivate can put it back.
        /// </summary>
        private string filename;
        private string keyword;
		private ConsoleButton startStopButton;
		private ConsoleLabel warningMessage;
		private ConsoleLabel errorMessage;
		#endregion

		#region Initialization and Termination Code
		/// <summary>
		/// Builds the controls only, with no instrument attached. An exception is logged and
		/// swallowed, so the object is still created.
		/// </summary>
		public FLRCalibratePmt()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Hands the designer's controls and the function names to base-class properties. An
		/// exception at any step is logged, and the assignments after it are skipped; a null
		/// iRemote, for example, stops at the Name read.
		/// </summary>
		public FLRCalibratePmt(IRemoteFLR iRemote)
		{
			try
			{
				InitializeComponent();
				iRemoteFLR = iRemote;
				FunctionStateLabel = functionState;
				RuntimeCounter = runtimeCounter;
				StartStopButton = startStopButton;
				CloseButton = closeButton;
				BottomControl = resultsPanel;
				ResultsButton = resultsButton;
				InstrIdentifier = iRemoteFLR.Name;
				FunctionName = PMTCALIBRATION;
				FunctionNameToLog = PMTCALIBRATION;
				// The collapsed height is taken after InitializeComponent has sized the form,
				// before any results are displayed.
				heightHideResults = SystemInformation.CaptionHeight + this.ClientSize.Height;
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		protected override bool Start()
		{
			// Printing stays disabled from the start of a run until DisplayResults has filled in a
			// fresh set of coefficients.
			printButton.Enabled = false;
			// The calibration call's result is returned unchanged as the start outcome.
			return iRemoteFLR.CalibratePmt();
		}

		/// <summary>
		/// Blanks only the six value labels. The stored xmlResult and the print button's state are
		/// left as they are.
		/// </summary>
		protected override void ClearResults()
		{
			a0.Text = "";
			a1.Text = "";
			a2.Text = "";
			a3.Text = "";
			a4.Text = "";
			ro.Text = "";
		}

		protected override Queue GetStatusAndData()
		{
			// The queue carries a single item, the current status XML snapshot.
			Queue statusAndData = new Queue();
			statusAndData.Enqueue(iRemoteFLR.StatusXml);
			return statusAndData;
		}

		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			// Setting xmlResults to true marks resultsXml as XML text.
			iRemoteFLR.GetPmtCalibrationResults(out resultsXml);
			xmlResults = true;
		}

		protected override void OnDiagResultsAvailable()
		{
			// Opens the results panel automatically when results arrive, but only if it is not
			// already shown, so the toggle is not flipped closed.
			if (!bShowResults)
			{
				resultsButton_Click(this, new System.EventArgs());
			}
		}

		protected override void DisplayResults(XmlNode resultsRoot)
		{
			// The raw results XML is kept so the print button can rebuild the report later;
			// printing before any results arrive passes a null string to XmlToText.
			xmlResult = resultsRoot.OuterXml;
			// Each coefficient element must be present; a missing A0..A4 or Ro element makes the
			// indexer return null and the access throws.
			a0.Text = resultsRoot[ "A0" ].InnerText;
			a1.Text = resultsRoot[ "A1" ].InnerText;
			a2.Text = resultsRoot[ "A2" ].InnerText;
			a3.Text = resultsRoot[ "A3" ].InnerText;
			a4.Text = resultsRoot[ "A4" ].InnerText;
			ro.Text = resultsRoot[ "Ro" ].InnerText;
			printButton.Enabled = true;
		}

		protected override void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
		{
			// The State element must exist; without it the InnerText access throws.
			string state = asRoot["State"].InnerText;
			// Only the error state shows an alarm text; every other state clears the message so an
			// old error does not linger.
			if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
			{
				// In the error state, the LedAlarm element and its Type child must both be
				// present.
				XmlNode ledAlarmNode = asRoot["LedAlarm"];
				// An empty alarm type falls back to a generic error string so the label never
				// shows blank during an error.
				if (ledAlarmNode["Type"].InnerText != "")
					errorMessage.TruncatedText = ledAlarmNode["Type"].InnerText;
				else
					errorMessage.TruncatedText = Resources.GetString("FLR_Error");
			}
			else
            {
				errorMessage.TruncatedText = String.Empty;
            }
		}

		protected override void InstrumentAbort()
		{
			// Aborting the run resets the whole instrument.
			iRemoteFLR.ResetInstrument();
		}

		/// <summary>
		/// Builds the printable report from the results XML. If parsing or any element lookup
		/// fails, the exception is logged and the raw input string is returned unchanged, so the
		/// report never ends up empty because of bad XML.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{

			try
			{
				XmlDocument xml = new XmlDocument();
				// External entities and DTDs are not resolved while loading the instrument XML.
				xml.XmlResolver = null;
				xml.LoadXml(xmlIn);
				XmlNode root = xml.DocumentElement;
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				text.Append(Resources.GetString ("CalibratePmt_ResultsTitle"));
				// Each resource string is used as a composite format with one argument, that
				// element's inner text. The report is appended in a fixed order, A0 to A4 and then
				// Ro.
				text.AppendFormat(Resources.GetString ("CalibratePmt_ResultsA0"), root["A0"].InnerText);
				text.AppendFormat(Resources.GetString ("CalibratePmt_ResultsA1"), root["A1"].InnerText);
				text.AppendFormat(Resources.GetString ("CalibratePmt_ResultsA2"), root["A2"].InnerText);
				text.AppendFormat(Resources.GetString ("CalibratePmt_ResultsA3"), root["A3"].InnerText);
				text.AppendFormat(Resources.GetString ("CalibratePmt_ResultsA4"), root["A4"].InnerText);
				text.AppendFormat(Resources.GetString ("CalibratePmt_ResultsRo"), root["Ro"].InnerText);
				return text.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			return xmlIn;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the designer layout. The results panel holds the coefficient labels and the print
		/// button, and it is the control the constructor registers as BottomControl. Only the print
		/// button's Click and the form's Activated and Deactivate events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRCalibratePmt));
			this.resultsButton = new System.Windows.Forms.Button();
			this.runtimeCounter = new Talrelor.Controls.CounterControl();
			this.runtimeLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.resultsPanel = new System.Windows.Forms.Panel();
			this.roLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.ro = new Talrelor.DALLENOR.ConsoleLabel();
			this.a4Label = new Talrelor.DALLENOR.ConsoleLabel();
			this.a4 = new Talrelor.DALLENOR.ConsoleLabel();
			this.a3Label = new Talrelor.DALLENOR.ConsoleLabel();
			this.a3 = new Talrelor.DALLENOR.ConsoleLabel();
			this.a2Label = new Talrelor.DALLENOR.ConsoleLabel();
			this.a2 = new Talrelor.DALLENOR.ConsoleLabel();
			this.a1Label = new Talrelor.DALLENOR.ConsoleLabel();
			this.a1 = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleLabel11 = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleLabel7 = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleLabel5 = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleLabel4 = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleLabel3 = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleLabel1 = new Talrelor.DALLENOR.ConsoleLabel();
			this.resultsLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.a0Label = new Talrelor.DALLENOR.ConsoleLabel();
			this.a0 = new Talrelor.DALLENOR.ConsoleLabel();
			this.printButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.functionState = new Talrelor.DALLENOR.ConsoleLabel();
			this.errorMessage = new Talrelor.DALLENOR.ConsoleLabel();
			this.startStopButton = new Talrelor.DALLENOR.ConsoleButton();
			this.warningMessage = new Talrelor.DALLENOR.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.roLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ro)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a0Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// resultsButton
			// 
	        resources.ApplyResources(this.resultsButton, "resultsButton");
	        this.resultsButton.Name = "resultsButton";
			// 
			// runtimeCounter
			// 
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.runtimeCounter.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SmallBoldItalic;
			this.runtimeCounter.CounterHeight = 20;
			this.runtimeCounter.CounterY = 1;
			this.runtimeCounter.DecimalPlaces = 1;
			this.runtimeCounter.EnableThumbDragging = true;
			this.runtimeCounter.EnableWarningPoint = false;
			this.runtimeCounter.Exclusive = false;
	        resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
			this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
			this.runtimeCounter.Maximum = 100;
			this.runtimeCounter.Minimum = 0;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Offline = false;
			this.runtimeCounter.SetPoint = 100;
			this.runtimeCounter.ShowExtents = true;
			this.runtimeCounter.ShowMaximum = true;
			this.runtimeCounter.ShowSetPointLine = true;
			this.runtimeCounter.ShowTickMarks = false;
			this.runtimeCounter.ShowWarningPointLine = false;
			this.runtimeCounter.Text = null;
			this.runtimeCounter.Unbounded = true;
			this.runtimeCounter.Value = 0;
			this.runtimeCounter.WarningPoint = 90;
			// 
			// runtimeLabel
			// 
			this.runtimeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.runtimeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Light;
			this.runtimeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.runtimeLabel.DecimalPlaces = -1;
			this.runtimeLabel.Exclusive = false;
	        resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
			this.runtimeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.runtimeLabel.Name = "runtimeLabel";
			this.runtimeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.runtimeLabel.Offline = false;
			this.runtimeLabel.WordWrap = false;
			// 
			// resultsPanel
			// 
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.resultsPanel.Controls.Add(this.roLabel);
			this.resultsPanel.Controls.Add(this.ro);
			this.resultsPanel.Controls.Add(this.a4Label);
			this.resultsPanel.Controls.Add(this.a4);
			this.resultsPanel.Controls.Add(this.a3Label);
			this.resultsPanel.Controls.Add(this.a3);
			this.resultsPanel.Controls.Add(this.a2Label);
			this.resultsPanel.Controls.Add(this.a2);
			this.resultsPanel.Controls.Add(this.a1Label);
			this.resultsPanel.Controls.Add(this.a1);
			this.resultsPanel.Controls.Add(this.consoleLabel11);
			this.resultsPanel.Controls.Add(this.consoleLabel7);
			this.resultsPanel.Controls.Add(this.consoleLabel5);
			this.resultsPanel.Controls.Add(this.consoleLabel4);
			this.resultsPanel.Controls.Add(this.consoleLabel3);
			this.resultsPanel.Controls.Add(this.consoleLabel1);
			this.resultsPanel.Controls.Add(this.resultsLabel);
			this.resultsPanel.Controls.Add(this.a0Label);
			this.resultsPanel.Controls.Add(this.a0);
			this.resultsPanel.Controls.Add(this.printButton);
	        resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.ForeColor = System.Drawing.Color.Red;
			this.resultsPanel.Name = "resultsPanel";
			// 
			// roLabel
			// 
			this.roLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.roLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.roLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.roLabel.DecimalPlaces = -1;
			this.roLabel.Exclusive = false;
	        resources.ApplyResources(this.roLabel, "roLabel");
			this.roLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.roLabel.Name = "roLabel";
			this.roLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.roLabel.Offline = false;
			this.roLabel.WordWrap = false;
			// 
			// ro
			// 
			this.ro.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.ro.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.ro.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Italic;
			this.ro.DecimalPlaces = -1;
			this.ro.Exclusive = false;
	        resources.ApplyResources(this.ro, "ro");
			this.ro.ForeColor = System.Drawing.Color.Navy;
			this.ro.Name = "ro";
			this.ro.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.ro.Offline = false;
			this.ro.WordWrap = false;
			// 
			// a4Label
			// 
			this.a4Label.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a4Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a4Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.a4Label.DecimalPlaces = -1;
			this.a4Label.Exclusive = false;
	        resources.ApplyResources(this.a4Label, "a4Label");
			this.a4Label.ForeColor = System.Drawing.Color.SlateGray;
			this.a4Label.Name = "a4Label";
			this.a4Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a4Label.Offline = false;
			this.a4Label.WordWrap = false;
			// 
			// a4
			// 
			this.a4.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a4.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a4.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Italic;
			this.a4.DecimalPlaces = -1;
			this.a4.Exclusive = false;
	        resources.ApplyResources(this.a4, "a4");
			this.a4.ForeColor = System.Drawing.Color.Navy;
			this.a4.Name = "a4";
			this.a4.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a4.Offline = false;
			this.a4.WordWrap = false;
			// 
			// a3Label
			// 
			this.a3Label.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a3Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a3Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.a3Label.DecimalPlaces = -1;
			this.a3Label.Exclusive = false;
	        resources.ApplyResources(this.a3Label, "a3Label");
			this.a3Label.ForeColor = System.Drawing.Color.SlateGray;
			this.a3Label.Name = "a3Label";
			this.a3Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a3Label.Offline = false;
			this.a3Label.WordWrap = false;
			// 
			// a3
			// 
			this.a3.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a3.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a3.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Italic;
			this.a3.DecimalPlaces = -1;
			this.a3.Exclusive = false;
	        resources.ApplyResources(this.a3, "a3");
			this.a3.ForeColor = System.Drawing.Color.Navy;
			this.a3.Name = "a3";
			this.a3.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a3.Offline = false;
			this.a3.WordWrap = false;
			// 
			// a2Label
			// 
			this.a2Label.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a2Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a2Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.a2Label.DecimalPlaces = -1;
			this.a2Label.Exclusive = false;
	        resources.ApplyResources(this.a2Label, "a2Label");
			this.a2Label.ForeColor = System.Drawing.Color.SlateGray;
			this.a2Label.Name = "a2Label";
			this.a2Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a2Label.Offline = false;
			this.a2Label.WordWrap = false;
			// 
			// a2
			// 
			this.a2.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a2.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a2.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Italic;
			this.a2.DecimalPlaces = -1;
			this.a2.Exclusive = false;
	        resources.ApplyResources(this.a2, "a2");
			this.a2.ForeColor = System.Drawing.Color.Navy;
			this.a2.Name = "a2";
			this.a2.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a2.Offline = false;
			this.a2.WordWrap = false;
			// 
			// a1Label
			// 
			this.a1Label.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a1Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a1Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.a1Label.DecimalPlaces = -1;
			this.a1Label.Exclusive = false;
	        resources.ApplyResources(this.a1Label, "a1Label");
			this.a1Label.ForeColor = System.Drawing.Color.SlateGray;
			this.a1Label.Name = "a1Label";
			this.a1Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a1Label.Offline = false;
			this.a1Label.WordWrap = false;
			// 
			// a1
			// 
			this.a1.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Italic;
			this.a1.DecimalPlaces = -1;
			this.a1.Exclusive = false;
	        resources.ApplyResources(this.a1, "a1");
			this.a1.ForeColor = System.Drawing.Color.Navy;
			this.a1.Name = "a1";
			this.a1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a1.Offline = false;
			this.a1.WordWrap = false;
			// 
			// consoleLabel11
			// 
	        resources.ApplyResources(this.consoleLabel11, "consoleLabel11");
			this.consoleLabel11.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.consoleLabel11.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.consoleLabel11.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.consoleLabel11.DecimalPlaces = -1;
			this.consoleLabel11.Exclusive = false;
			this.consoleLabel11.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel11.Name = "consoleLabel11";
			this.consoleLabel11.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.consoleLabel11.Offline = false;
			this.consoleLabel11.WordWrap = false;
			// 
			// consoleLabel7
			// 
	        resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.consoleLabel7.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.consoleLabel7.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.consoleLabel7.DecimalPlaces = -1;
			this.consoleLabel7.Exclusive = false;
			this.consoleLabel7.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.WordWrap = false;
			// 
			// consoleLabel5
			// 
	        resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.consoleLabel5.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.consoleLabel5.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel4
			// 
	        resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.consoleLabel4.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel3
			// 
	        resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.consoleLabel3.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.consoleLabel3.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel1
			// 
	        resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.consoleLabel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// resultsLabel
			// 
			this.resultsLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.resultsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.resultsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Bold;
			this.resultsLabel.DecimalPlaces = -1;
			this.resultsLabel.Exclusive = false;
	        resources.ApplyResources(this.resultsLabel, "resultsLabel");
			this.resultsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.resultsLabel.Name = "resultsLabel";
			this.resultsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.resultsLabel.Offline = false;
			this.resultsLabel.WordWrap = false;
			// 
			// a0Label
			// 
			this.a0Label.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a0Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a0Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.a0Label.DecimalPlaces = -1;
			this.a0Label.Exclusive = false;
	        resources.ApplyResources(this.a0Label, "a0Label");
			this.a0Label.ForeColor = System.Drawing.Color.SlateGray;
			this.a0Label.Name = "a0Label";
			this.a0Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a0Label.Offline = false;
			this.a0Label.WordWrap = false;
			// 
			// a0
			// 
			this.a0.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.a0.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inverted;
			this.a0.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Italic;
			this.a0.DecimalPlaces = -1;
			this.a0.Exclusive = false;
	        resources.ApplyResources(this.a0, "a0");
			this.a0.ForeColor = System.Drawing.Color.Navy;
			this.a0.Name = "a0";
			this.a0.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.a0.Offline = false;
			this.a0.WordWrap = false;
			// 
			// printButton
			// 
	        resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// closeButton
			// 
	        resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			// 
			// functionState
			// 
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.functionState.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Light;
			this.functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.XLargeBoldItalic;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
	        resources.ApplyResources(this.functionState, "functionState");
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.functionState.Offline = false;
			this.functionState.WordWrap = false;
			// 
			// errorMessage
			// 
			this.errorMessage.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.errorMessage.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Light;
			this.errorMessage.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ItalicBold;
			this.errorMessage.DecimalPlaces = -1;
			this.errorMessage.Exclusive = false;
	        resources.ApplyResources(this.errorMessage, "errorMessage");
			this.errorMessage.ForeColor = System.Drawing.Color.Red;
			this.errorMessage.Name = "errorMessage";
			this.errorMessage.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.errorMessage.Offline = false;
			this.errorMessage.WordWrap = false;
			// 
			// startStopButton
			// 
			this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startStopButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.startStopButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.LargeBold;
			this.startStopButton.Exclusive = false;
	        resources.ApplyResources(this.startStopButton, "startStopButton");
			this.startStopButton.ForeColor = System.Drawing.Color.Black;
			this.startStopButton.HasError = false;
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Offline = false;
			this.startStopButton.ToolTip = "";
			this.startStopButton.UseVisualStyleBackColor = false;
			// 
			// warningMessage
			// 
			this.warningMessage.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.warningMessage.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Light;
			this.warningMessage.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
			this.warningMessage.DecimalPlaces = -1;
			this.warningMessage.Exclusive = false;
	        resources.ApplyResources(this.warningMessage, "warningMessage");
			this.warningMessage.ForeColor = System.Drawing.Color.SlateGray;
			this.warningMessage.Name = "warningMessage";
			this.warningMessage.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.CSegmentDisplayHorizontal;
			this.warningMessage.Offline = false;
			this.warningMessage.WordWrap = true;
			// 
			// FLRCalibratePmt
			// 
	        resources.ApplyResources(this, "$this");
			this.Controls.Add(this.warningMessage);
			this.Controls.Add(this.startStopButton);
			this.Controls.Add(this.errorMessage);
			this.Controls.Add(this.functionState);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.resultsButton);
			this.Controls.Add(this.runtimeCounter);
			this.Controls.Add(this.runtimeLabel);
			this.Name = "FLRCalibratePmt";
			this.Deactivate += new System.EventHandler(this.FLRCalibratePmt_Deactivate);
			this.Activated += new System.EventHandler(this.FLRCalibratePmt_Activated);
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.roLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ro)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a0Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The report is rebuilt from the stored results XML each time, so it matches the
		/// coefficients last passed to DisplayResults.
		/// </summary>
		private void printButton_Click(object sender, System.EventArgs e)
		{
			string title = Resources.GetString("CalibratePmt_TestName");
			string resultsText = XmlToText(xmlResult);
			Print(title, resultsText);
		}

        private void FLRCalibratePmt_Activated(object sender, EventArgs e)
        {
            // The current help topic is saved on activation and restored on deactivation, so other
            // windows get their own F1 topic back.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // Points F1 help at the FLR detector troubleshooting page while this form is active.
            F1HelpFilter.SetHelpID(this, "acqflr.chm::",
                "Troubleshooting_the_FLR_Detector/flr_detector_troubleshooting.htm");
        }

        private void FLRCalibratePmt_Deactivate(object sender, EventArgs e)
        {
            // Restores the topic captured by GetHelpID in the Activated handler.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

    }
}
