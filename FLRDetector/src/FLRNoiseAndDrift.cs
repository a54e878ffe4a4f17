/*
 * Runs a noise test or a drift test on an FLR detector through a remote instrument interface, then
 * shows and prints the result inside the run framework of its base dialog. The class overrides
 * base hooks: Start, GetStatusAndData, GetResults, DisplayResults, ClearResults, InstrumentAbort
 * and the OnDiag notifications. Its own work is to pick the remote call from the dropdown index
 * and map the result XML onto two labels. That index is the shared key: Start, GetResults and the
 * selection handler each switch on it. testName and xmlResult carry the last run into printing,
 * and the Activated and Deactivated handlers swap the F1 help target in and out.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Talrelor.Controls;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Console for FLR Diagnostics
	/// </summary>
	[ComVisible(false)]
	public class FLRNoiseAndDrift : FlrDiagDialogBaseClass
	{
        #region Members

        /// <summary>
        /// Display and log names for the two tests, read from the resource enumeration once per
        /// instance; they also become testName and so the print title.
        /// </summary>
        private string NOISETEST = Resources.GetICSEnumeration("tFunction", "Fid_NoiseTest_1007");
        private string DRIFTTEST = Resources.GetICSEnumeration("tFunction", "Fid_DriftTest_1008");


        /// <summary>
        /// Only the constructor that takes the remote interface sets this, and every instrument
        /// call in the class goes through it.
        /// </summary>
        private IRemoteFLR iRemoteFLR;
        /// <summary>
        /// Name of the test last started, set in Start and passed to Print as the title; it stays
        /// null until the first Start.
        /// </summary>
        private string testName;
        /// <summary>
        /// Outer XML of the last displayed result; XmlToText parses it again when Print is clicked.
        /// </summary>
        private string xmlResult;
        /// <summary>
        /// The help file and topic that filename and keyword hold are saved by the Activated
        /// handler and restored by the Deactivated handler.
        /// </summary>
        private string filename;
        private string keyword;

        #endregion Members

        #region Console controls

        /// <summary>
        /// These controls, together with resultsPanel and resultsButton, are handed to base class
        /// properties in the constructor; the remaining labels and panels are layout only.
        /// </summary>
        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;
        private ConsoleLabel functionState;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private System.Windows.Forms.Panel resultsPanel;
        private Talrelor.Controls.ConsoleLabel consoleLabel2;
        private Talrelor.Controls.ConsoleLabel consoleLabel4;
        private Talrelor.Controls.ConsoleLabel totalDrift;
        private Talrelor.Controls.ConsoleLabel consoleLabel5;
        private Talrelor.Controls.ConsoleLabel consoleLabel44;
        private Talrelor.Controls.ConsoleLabel segmentPeakNoise;
        private Talrelor.Controls.ConsoleLabel consoleLabel45;
        private Talrelor.Controls.ConsoleLabel consoleLabel3;
        private Talrelor.Controls.ConsolePanel parmsPanel;
        private Talrelor.Controls.ConsoleLabel label10;
        private Talrelor.Controls.ConsoleDropdown testSelectInput;
        private Talrelor.Controls.ConsoleLabel consoleLabel1;
        private Talrelor.Controls.ConsoleButton printButton;	        
		#endregion Console controls
        /// <summary>
        /// Handed to the base class as ResultsButton; OnDiagResultsAvailable reuses its click
        /// handler to open the results pane.
        /// </summary>
        private Talrelor.Controls.ConsoleButton resultsButton;
	        
		#region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public FLRNoiseAndDrift()
        {
            // The parameterless constructor only builds the controls and never sets iRemoteFLR, so
            // Start, GetResults and status polling would throw on a dialog created this way.
            try
            {
                // Errors while building controls are logged and swallowed, so construction still
                // returns a dialog, possibly only partly built.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iRemote">Interface to FW code</param>
        public FLRNoiseAndDrift(Talrelor.DALLENOR.Remote.IRemoteFLR iRemote)
            : base(true)
		{
            // One catch covers every step below, so a failure at any step skips all later ones,
            // including the default selection.
            try
            {
                InitializeComponent();

                // Create and define the Remote interface.
                iRemoteFLR = iRemote;

                // Colorize the controls
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Content);
                // The results panel gets the sheet style, while the rest of the form gets the
                // content style applied just above.
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.WindowSheet);

                // The base class drives the run through these references, so they are assigned
                // before any Start or status polling can happen.
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;

                // Reads through iRemoteFLR, so a null interface throws here and the catch logs it,
                // leaving the dialog with neither a function name nor a default selection.
                InstrIdentifier = iRemoteFLR.Name;
                // default to NoiseTest
                FunctionName = NOISETEST;
                // FunctionName and FunctionNameToLog always receive the same string, here and in
                // the selection handler.
                FunctionNameToLog = NOISETEST;
                // Selecting index 0 raises testSelectInput_SelectedIndexChanged, which sets the
                // same noise-test names again.
                testSelectInput.SelectedIndex = 0; // default to NoiseTest
			}
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Clean up any resources being used, and call parent to clear common ones.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on the explicit dispose path; the finalizer path leaves
            // them alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs even when disposing is false, so the resources it shares are
            // released on both paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handle the Start command
        /// </summary>
        /// <returns>bool</returns>
        protected override bool Start()
        {
            // Print stays disabled from the moment a run starts until DisplayResults fills in new
            // values, so an earlier run's xmlResult cannot be printed under the new testName.
            this.printButton.Enabled = false;
            // Index 0 is noise and 1 is drift, the same mapping GetResults and
            // testSelectInput_SelectedIndexChanged use; reordering the dropdown items means
            // changing all three switches together.
            switch (testSelectInput.SelectedIndex)
            {
                // Example: with the first dropdown item selected, testName becomes NOISETEST and
                // Start reports whatever PerformNoiseTest returns.
                case 0: // Noise test
                    testName = NOISETEST;
                    return iRemoteFLR.PerformNoiseTest();
                case 1: // Drift test
                    testName = DRIFTTEST;
                    return iRemoteFLR.PerformDriftTest();
                // An unknown selection starts nothing and reports failure to the base class.
                default:
                    // testName keeps its previous value on this path.
                    return false;
            }
        }

        /// <summary>
        /// Clear the display of the results
        /// </summary>
        protected override void ClearResults()
        {
            // Only the two value labels are blanked; xmlResult still holds the previous XML and
            // the Print button keeps its state.
            totalDrift.Text = "";
            segmentPeakNoise.Text = "";
        }

        /// <summary>
        /// Gather the status from the FluorServer.
        /// </summary>
        /// <returns>A queue holding the status of the instrument</returns>
        protected override Queue GetStatusAndData()
        {
            // The status XML is the only entry in the queue.
            Queue queue = new Queue();

            // status of instrument
            queue.Enqueue(iRemoteFLR.StatusXml);

            return queue;
        }

        /// <summary>
        /// Handle the instrument level abort
        /// </summary>
        protected override void InstrumentAbort()
        {
            // Process the instrument level reset
            this.iRemoteFLR.ResetInstrument();
        }

        /// <summary>
        /// Display the results of the test
        /// </summary>
        /// <param name="resultsRoot">The results XML from the instrument</param>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            // The raw XML is kept for printing; XmlToText parses it again later instead of reading
            // the labels.
            xmlResult = resultsRoot.OuterXml;
            // The indexer returns null when the element is absent, so a result without Drift or
            // SegmentedPeakNoise throws here before Print is enabled.
            totalDrift.Text = resultsRoot["Drift"].InnerText;
            // Each label receives the element text exactly as sent; the DecimalPlaces of 6 and the
            // locale format are settings made in InitializeComponent.
            segmentPeakNoise.Text = resultsRoot["SegmentedPeakNoise"].InnerText;
            // Print is enabled only after both labels were filled without an exception.
            this.printButton.Enabled = true;
        }

        /// <summary>
        /// Call the server to get the results of the last test
        /// </summary>
        /// <param name="resultsXml">The result XML should be returned in this string</param>
        /// <param name="xmlResults">Always set to true</param>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // The results fetched follow the current dropdown selection, not testName, so the same
            // test is read back only because the dropdown is disabled while a run is in progress.
            switch (testSelectInput.SelectedIndex)
            {
                // The remote call fills resultsXml through its out parameter.
                case 0: // Noise test
                    iRemoteFLR.GetNoiseTestResults(out resultsXml);
                    break;
                case 1: // Drift test
                    iRemoteFLR.GetDriftTestResults(out resultsXml);
                    break;
                default:
                    // C# requires an out parameter to be assigned on every path, and the empty
                    // string meets that for an unknown index.
                    resultsXml = "";
                    break;
            }

            // Always true, even when the selection matches neither test and resultsXml is empty.
            xmlResults = true;
        }

        /// <summary>
        /// Notitication when the start as really started.
        /// </summary>
        protected override void OnDiagStarted()
        {
            // Do not allow selection changes
            testSelectInput.Enabled = false;
        }

        /// <summary>
        /// Notification when the start or stop has really stopped.
        /// </summary>
        protected override void OnDiagStopped()
        {
            // Allow selection changes
            testSelectInput.Enabled = true;
        }

        /// <summary>
        /// Notification when the results are available
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            // Reuses the toggle handler to open the results pane only when it is hidden; calling
            // it unconditionally would close a pane that is already open.
            if (!this.bShowResults) // if results pan is not visible
                resultsButton_Click(this, new EventArgs()); // show it
        }

        /// <summary>
        /// The print button was clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The click arguments</param>
        private void printButton_Click(object sender, EventArgs e)
        {
            // XmlToText falls back to the raw XML when parsing fails, so Print then receives the
            // unformatted string.
            string results = FLRNoiseAndDrift.XmlToText(xmlResult);
            Print(testName, results);
        }

        #endregion Methods

        private void testSelectInput_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Keeps the base class's function name in step with the selection before a run starts;
            // Start later reads the same index to choose the remote call.
            switch (testSelectInput.SelectedIndex)
            {
                case 0: // Noise test
                    FunctionName = NOISETEST;
                    FunctionNameToLog = NOISETEST;
                    break;
                case 1: // Drift test
                    FunctionName = DRIFTTEST;
                    FunctionNameToLog = DRIFTTEST;
                    break;
                // Any other index leaves the previous function name in place.
                default:
                    break;
            }
        }

        /// <summary>
        /// Wired to the form's Activated event in InitializeComponent.
        /// </summary>
        private void FLRNoiseAndDrift_Activated(object sender, System.EventArgs e)
        {
            
            // Saves the help target that was active before this window, so Deactivate can put it
            // back.
            Talrelor.DALLENOR.Controls.F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            // Points F1 help for this window at a fixed help file and topic.
            Talrelor.DALLENOR.Controls.F1HelpFilter.SetHelpID(this, "acqflr.chm::",
                "Maintaining_the_FLR_detector/Optimizing_the_FLR_detector.htm");
           
        }

        /// <summary>
        /// Wired to the form's Deactivate event in InitializeComponent.
        /// </summary>
        private void FLRNoiseAndDrift_Deactivate(object sender, System.EventArgs e)
        {
            // Restores the help target saved in Activated; if the window never activated, both
            // fields are still null.
            Talrelor.DALLENOR.Controls.F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }

        /// <summary>
        /// Example: for a root holding Drift "0.0012" and SegmentedPeakNoise "0.0004", the result
        /// is the title followed by the drift format with "0.0012" inserted and then the noise
        /// format with "0.0004" inserted. It is static, so it depends only on its argument and the
        /// resources.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                // load the xml results string into an XMLDocument
                XmlDocument doc = new XmlDocument();
                // Null, empty or malformed input throws here and ends up in the catch, as does a
                // root missing either child element.
                doc.LoadXml(xmlIn);
                // The root element's own name is never checked; only its Drift and
                // SegmentedPeakNoise children are read.
                XmlNode root = doc.DocumentElement;

                // load the diagName nad results value from the XMLDocument
                StringBuilder buffer = new StringBuilder();
                // The drift and noise resource strings are format strings whose placeholder
                // receives the element text exactly as the instrument sent it.
                buffer.Append(Resources.GetString("NoiseAndDrift_ResultsTitle"));
                // The indexer returns the first child element named Drift; other children and any
                // attributes are ignored.
                buffer.AppendFormat(Resources.GetString("NoiseAndDrift_ResultsDrift"),
                    root["Drift"].InnerText);
                buffer.AppendFormat(Resources.GetString("NoiseAndDrift_ResultsNoise"),
                    root["SegmentedPeakNoise"].InnerText);

                // No separators are added between the three pieces, so any line breaks must come
                // from the resource strings themselves.
                return buffer.ToString();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the Print click path gets no
                // exception from the formatting step.
                TraceLog.WriteException(ex);
            }
            // Reached only after an exception; the caller then prints the unparsed XML string
            // unchanged, or null if null was passed in.
            return xmlIn;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRNoiseAndDrift));
            this.testSelectInput = new Talrelor.Controls.ConsoleDropdown();
            this.startStopButton = new Talrelor.Controls.ConsoleButton();
            this.closeButton = new Talrelor.Controls.ConsoleButton();
            this.functionState = new Talrelor.Controls.ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel2 = new Talrelor.Controls.ConsoleLabel();
            this.printButton = new Talrelor.Controls.ConsoleButton();
            this.consoleLabel5 = new Talrelor.Controls.ConsoleLabel();
            this.consoleLabel44 = new Talrelor.Controls.ConsoleLabel();
            this.consoleLabel45 = new Talrelor.Controls.ConsoleLabel();
            this.totalDrift = new Talrelor.Controls.ConsoleLabel();
            this.segmentPeakNoise = new Talrelor.Controls.ConsoleLabel();
            this.consoleLabel4 = new Talrelor.Controls.ConsoleLabel();
            this.parmsPanel = new Talrelor.Controls.ConsolePanel();
            this.consoleLabel1 = new Talrelor.Controls.ConsoleLabel();
            this.label10 = new Talrelor.Controls.ConsoleLabel();
            this.consoleLabel3 = new Talrelor.Controls.ConsoleLabel();
            this.resultsButton = new Talrelor.Controls.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.testSelectInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentPeakNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parmsPanel)).BeginInit();
            this.parmsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // testSelectInput
            // 
            this.testSelectInput.BackColor = System.Drawing.Color.White;
            this.testSelectInput.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Input;
            this.testSelectInput.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlCurrentValueSmall;
            this.testSelectInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.testSelectInput.Exclusive = false;
            resources.ApplyResources(this.testSelectInput, "testSelectInput");
            this.testSelectInput.ForeColor = System.Drawing.Color.Navy;
            this.testSelectInput.HasError = false;
            this.testSelectInput.Items.AddRange(new object[] {
            resources.GetString("testSelectInput.Items"),
            resources.GetString("testSelectInput.Items1")});
            this.testSelectInput.Name = "testSelectInput";
            this.testSelectInput.Offline = false;
            this.testSelectInput.ToolTip = "";
            this.testSelectInput.SelectedIndexChanged += new System.EventHandler(this.testSelectInput_SelectedIndexChanged);
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Button;
            this.startStopButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ButtonStandard;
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
            this.closeButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Button;
            this.closeButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ButtonStandard;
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
            this.functionState.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Content;
            this.functionState.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlTitle;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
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
            this.runtimeCounter.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Content;
            this.runtimeCounter.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlSubTitleSmall;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.Maximum = 60;
            this.runtimeCounter.Minimum = 0;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 60;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Text = null;
            this.runtimeCounter.Unbounded = false;
            this.runtimeCounter.Value = 0;
            this.runtimeCounter.WarningPoint = 60;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel44);
            this.resultsPanel.Controls.Add(this.consoleLabel45);
            this.resultsPanel.Controls.Add(this.totalDrift);
            this.resultsPanel.Controls.Add(this.segmentPeakNoise);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.consoleLabel2.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlFullTextSmall;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Button;
            this.printButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ButtonStandard;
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
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.consoleLabel5.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlLabel;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel44
            // 
            this.consoleLabel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel44.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.consoleLabel44.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlFullText;
            this.consoleLabel44.DecimalPlaces = -1;
            this.consoleLabel44.Exclusive = false;
            resources.ApplyResources(this.consoleLabel44, "consoleLabel44");
            this.consoleLabel44.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel44.Name = "consoleLabel44";
            this.consoleLabel44.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel44.Offline = false;
            this.consoleLabel44.WordWrap = false;
            // 
            // consoleLabel45
            // 
            this.consoleLabel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel45.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.consoleLabel45.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlLabel;
            this.consoleLabel45.DecimalPlaces = -1;
            this.consoleLabel45.Exclusive = false;
            resources.ApplyResources(this.consoleLabel45, "consoleLabel45");
            this.consoleLabel45.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel45.Name = "consoleLabel45";
            this.consoleLabel45.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel45.Offline = false;
            this.consoleLabel45.WordWrap = false;
            // 
            // totalDrift
            // 
            this.totalDrift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalDrift.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.totalDrift.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Data;
            this.totalDrift.DecimalPlaces = 6;
            this.totalDrift.Exclusive = false;
            resources.ApplyResources(this.totalDrift, "totalDrift");
            this.totalDrift.ForeColor = System.Drawing.Color.Navy;
            this.totalDrift.Name = "totalDrift";
            this.totalDrift.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.totalDrift.Offline = false;
            this.totalDrift.WordWrap = false;
            // 
            // segmentPeakNoise
            // 
            this.segmentPeakNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentPeakNoise.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.segmentPeakNoise.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Data;
            this.segmentPeakNoise.DecimalPlaces = 6;
            this.segmentPeakNoise.Exclusive = false;
            resources.ApplyResources(this.segmentPeakNoise, "segmentPeakNoise");
            this.segmentPeakNoise.ForeColor = System.Drawing.Color.Navy;
            this.segmentPeakNoise.Name = "segmentPeakNoise";
            this.segmentPeakNoise.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.segmentPeakNoise.Offline = false;
            this.segmentPeakNoise.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.consoleLabel4.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlFullText;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // parmsPanel
            // 
            this.parmsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.parmsPanel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.parmsPanel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlParameter;
            this.parmsPanel.Controls.Add(this.consoleLabel1);
            this.parmsPanel.Controls.Add(this.label10);
            this.parmsPanel.Controls.Add(this.testSelectInput);
            this.parmsPanel.Exclusive = false;
            resources.ApplyResources(this.parmsPanel, "parmsPanel");
            this.parmsPanel.ForeColor = System.Drawing.Color.Red;
            this.parmsPanel.Name = "parmsPanel";
            this.parmsPanel.Offline = false;
            this.parmsPanel.RoundedCorners = true;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.consoleLabel1.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlFullText;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.WindowSheet;
            this.label10.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlFullTextSmall;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.SlateGray;
            this.label10.Name = "label10";
            this.label10.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel3.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Content;
            this.consoleLabel3.ConsoleFontStyle = Talrelor.Controls.FontStyleType.GroupControlFullText;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.LocaleBasedFormat;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.Button;
            this.resultsButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ButtonStandard;
            this.resultsButton.Exclusive = false;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // FLRNoiseAndDrift
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.parmsPanel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.startStopButton);
            this.Name = "FLRNoiseAndDrift";
            this.Deactivate += new System.EventHandler(this.FLRNoiseAndDrift_Deactivate);
            this.Activated += new System.EventHandler(this.FLRNoiseAndDrift_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.testSelectInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentPeakNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parmsPanel)).EndInit();
            this.parmsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
	}
}
