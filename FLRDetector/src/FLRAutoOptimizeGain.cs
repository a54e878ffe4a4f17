/*
 * Runs the instrument's auto-optimize-gain function from a dialog built on FlrDiagDialogBaseClass,
 * with every instrument call made through an IRemoteFLR. Start launches the run, GetStatusAndData
 * and GetResults pull XML from the instrument, and DisplayResults lists one time and gain row for
 * each result. Every results document holds a NumberOfResults count plus EventTimeNN and
 * OptimalGainNN element pairs, which DisplayResults, GetResultsToLog and XmlToText all read.
 * DisplayResults keeps the displayed XML in xmlResult, which the Print button turns into text. The
 * Activated and Deactivate handlers swap the F1 help topic in and out through the filename and
 * keyword fields.
 */
using System;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.Controls;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Form for running the auto optimize gain function of the FLR.
    /// </summary>
    [ComVisible(false)]
    public class FLRAutoOptimizeGain : FlrDiagDialogBaseClass
    {
        /// <summary>
        /// Looked up once, when the class is first used, and used as both the displayed and the
        /// logged function name.
        /// </summary>
        static string AUTO_OPTIMIZE_GAIN = Resources.GetICSEnumeration(
            "tFunction",
            "Fid_AutoGain_1013"
        );

        /// <summary>
        /// The only route to the instrument for every override below, and null when the
        /// parameterless constructor is used.
        /// </summary>
        private IRemoteFLR iRemoteFLR;
        private ConsoleLabel functionState;
        private ConsoleLabel runTimeLabel;
        private CounterControl runtimeCounter;
        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;
        private ConsoleButton resultsButton;
        private Panel resultsPanel;
        private ConsoleLabel resultsPanelLabel;
        private ConsoleButton printButton;
        private ConsoleListView runResultsList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// Outer XML of the last result set shown. Null until DisplayResults runs, and read only by
        /// the Print button.
        /// </summary>
        private String xmlResult;
        /// <summary>
        /// Together with keyword, holds the help ID that was active before this dialog was
        /// activated, so Deactivate can restore it.
        /// </summary>
        private string filename;
        private string keyword;
        private ConsoleLabel consoleLabel1;
        private Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FLRAutoOptimizeGain()
        {
            // The parameterless constructor only builds the controls and never sets iRemoteFLR.
            // The overrides below need the IRemoteFLR constructor.
            try
            {
                //
                // Windows Form Designer requirement.
                //
                InitializeComponent();
            }
            catch (Exception x)
            {
                // Failures are logged and swallowed, so the form can still open with some controls
                // not built.
                TraceLog.WriteException(x);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FLRAutoOptimizeGain(IRemoteFLR iRemote) : base(false)	// indicate it is a test function
        {
            // Any exception in this block is logged and swallowed. A failure partway leaves the
            // later base properties unset.
            try
            {
                //
                // Windows Form Designer requirement.
                //
                InitializeComponent();

                //Set View to Details
                runResultsList.View = View.Details;
                // Selecting a row highlights both its time and gain cells.
                runResultsList.FullRowSelect = true;
                runResultsList.GridLines = true;

                // Must be assigned before InstrIdentifier reads iRemoteFLR.Name below. A null
                // iRemote throws there, which leaves the identifier and function names unset.
                iRemoteFLR = iRemote;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.StandardConsoleWindow);
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.StandardConsoleDialog);

                // Hands the designer-built controls to the base class properties.
                this.StartStopButton = startStopButton;
                this.CloseButton = closeButton;
                this.FunctionStateLabel = functionState;
                this.RuntimeCounter = runtimeCounter;
                // The results panel is registered as the base class's bottom control.
                this.BottomControl = resultsPanel;
                this.ResultsButton = resultsButton;

                this.InstrIdentifier = iRemoteFLR.Name;
                this.FunctionName = AUTO_OPTIMIZE_GAIN;
                this.FunctionNameToLog = AUTO_OPTIMIZE_GAIN;
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRAutoOptimizeGain));
            this.startStopButton = new ConsoleButton();
            this.closeButton = new ConsoleButton();
            this.functionState = new ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.runResultsList = new ConsoleListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.resultsPanelLabel = new ConsoleLabel();
            this.printButton = new ConsoleButton();
            this.runTimeLabel = new ConsoleLabel();
            this.resultsButton = new ConsoleButton();
            this.consoleLabel1 = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runResultsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanelLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = BackgroundStyleType.TransparentBackground;
            this.startStopButton.ConsoleFontStyle = FontStyleType.BodyFont;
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
            this.closeButton.ConsoleBackStyle = BackgroundStyleType.TransparentBackground;
            this.closeButton.ConsoleFontStyle = FontStyleType.BodyFont;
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
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.functionState.ConsoleBackStyle = BackgroundStyleType.DarkBackground;
            this.functionState.ConsoleFontStyle = FontStyleType.DataFont;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ConsoleLabel.NumericFormatEnum.OsidAndStandardFormat;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = BackgroundStyleType.DarkBackground;
            this.runtimeCounter.ConsoleFontStyle = FontStyleType.NumbersFont;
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
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.resultsPanel.Controls.Add(this.runResultsList);
            this.resultsPanel.Controls.Add(this.resultsPanelLabel);
            this.resultsPanel.Controls.Add(this.printButton);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // runResultsList
            // 
            this.runResultsList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.runResultsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.runResultsList.ConsoleBackStyle = BackgroundStyleType.DarkBackground;
            this.runResultsList.ConsoleFontStyle = FontStyleType.DataTableFont;
            this.runResultsList.Exclusive = false;
            resources.ApplyResources(this.runResultsList, "runResultsList");
            this.runResultsList.ForeColor = System.Drawing.Color.SlateGray;
            this.runResultsList.Name = "runResultsList";
            this.runResultsList.Offline = false;
            this.runResultsList.ToolTip = "";
            this.runResultsList.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // resultsPanelLabel
            // 
            this.resultsPanelLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.resultsPanelLabel.ConsoleBackStyle = BackgroundStyleType.StandardConsoleDialogWithRaisedGroupBox;
            this.resultsPanelLabel.ConsoleFontStyle = FontStyleType.HeaderFont;
            this.resultsPanelLabel.DecimalPlaces = -1;
            this.resultsPanelLabel.Exclusive = false;
            resources.ApplyResources(this.resultsPanelLabel, "resultsPanelLabel");
            this.resultsPanelLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.resultsPanelLabel.Name = "resultsPanelLabel";
            this.resultsPanelLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.OsidAndStandardFormat;
            this.resultsPanelLabel.Offline = false;
            this.resultsPanelLabel.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = BackgroundStyleType.TransparentBackground;
            this.printButton.ConsoleFontStyle = FontStyleType.BodyFont;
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
            // runTimeLabel
            // 
            this.runTimeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.runTimeLabel.ConsoleBackStyle = BackgroundStyleType.DarkBackground;
            this.runTimeLabel.ConsoleFontStyle = FontStyleType.DataLabelFont;
            this.runTimeLabel.DecimalPlaces = -1;
            this.runTimeLabel.Exclusive = false;
            resources.ApplyResources(this.runTimeLabel, "runTimeLabel");
            this.runTimeLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.runTimeLabel.Name = "runTimeLabel";
            this.runTimeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.OsidAndStandardFormat;
            this.runTimeLabel.Offline = false;
            this.runTimeLabel.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = BackgroundStyleType.TransparentBackground;
            this.resultsButton.ConsoleFontStyle = FontStyleType.BodyFont;
            this.resultsButton.Exclusive = false;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.DarkBackground;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.DataLabelFont;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.OsidAndStandardFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = true;
            // 
            // FLRAutoOptimizeGain
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.runTimeLabel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.functionState);
            this.Name = "FLRAutoOptimizeGain";
            this.Deactivate += new System.EventHandler(this.FLRAutoOptimizeGain_Deactivate);
            this.Activated += new System.EventHandler(this.FLRAutoOptimizeGain_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.runResultsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanelLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Overridden functions

        /// <summary>
        /// Returns whatever AutoOptimizeGain reports, so a false result comes straight from the
        /// instrument call.
        /// </summary>
        protected override bool Start()
        {
            // Disabled while the run is in progress, so Print can't output the previous run's
            // xmlResult. DisplayResults enables it again.
            printButton.Enabled = false;
            return iRemoteFLR.AutoOptimizeGain();
        }

        /// <summary>
        /// Clears only the list rows. xmlResult keeps the previous run's XML until DisplayResults
        /// replaces it.
        /// </summary>
        protected override void ClearResults()
        {
            runResultsList.Items.Clear();
        }

        protected override Queue GetStatusAndData()
        {
            // Holds exactly one item, the current status XML.
            Queue q = new Queue();
            q.Enqueue(iRemoteFLR.StatusXml);
            return q;
        }

        protected override void InstrumentAbort()
        {
            // Aborting resets the whole instrument.
            iRemoteFLR.ResetInstrument();
        }

        protected override void DisplayResults(XmlNode resultsRoot)
        {
            // Keeps the full result XML, not the 24-entry log copy, so Print outputs every result
            // the instrument returned.
            xmlResult = resultsRoot.OuterXml;

            // NumberOfResults drives the loop, so every index from 0 to count-1 needs both an
            // EventTimeNN and an OptimalGainNN element. A missing element or a non-numeric count
            // throws out of this method, because nothing here catches it.
            int results = Int32.Parse(resultsRoot["NumberOfResults"].InnerText);
            // Add the run results list.
            for (int i = 0; i < results; i++)
            {
                // Row cells go time first, then gain, matching the column order added in
                // InitializeComponent. For example, a NumberOfResults of 3 adds rows from
                // EventTime00/OptimalGain00 through EventTime02/OptimalGain02.
                string time = GetTestResultTime(resultsRoot, i);
                string gain = GetTestResultGain(resultsRoot, i);

                ListViewItem item = new ListViewItem(new string[] { time, gain });
                runResultsList.Items.Add(item);
            }
            // Print stays disabled from Start until a result set has been displayed. This keeps
            // xmlResult from being printed before a run has filled it.
            printButton.Enabled = true;
        }

        /// <summary>
        /// The instrument fills resultsXml directly. This method does no parsing.
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            iRemoteFLR.GetAutoOptimizeGainResults(out resultsXml);
            // Tells the base class that resultsXml is XML.
            xmlResults = true;
        }

        /// <summary>
        /// Produces a copy of the results that holds at most 24 time and gain pairs. For example, a
        /// document with a count of 50 and indexes 00 to 49 is logged with a count of 24 and only
        /// indexes 00 to 23.
        /// </summary>
        protected override void GetResultsToLog(string resultsXml, out string logXml)
        {
            // Preset so that any failure below leaves the log text empty instead of unassigned.
            logXml = string.Empty;

            try
            {
                XmlDocument XmlDocResult = new XmlDocument();
                // With no resolver, loading the instrument XML never fetches external entities or
                // DTDs. XmlToText does the same.
                XmlDocResult.XmlResolver = null;
                XmlDocResult.LoadXml(resultsXml);

                XmlNode rootNode = XmlDocResult.DocumentElement;

                // limit to 24 scans
                int results = Int32.Parse(rootNode["NumberOfResults"].InnerText);
                // This caps the logged count at 24 so that it matches the nodes left after the
                // removal loop. Counts of 24 or fewer are left as they are.
                if (results > 24)
                {
                    // Only the count text changes. Trimming the entries is left to the loop below.
                    rootNode["NumberOfResults"].InnerText = "24";
                }
                // Strips EventTime and OptimalGain entries 24 through 49, so the logged XML holds
                // at most indexes 00 to 23. If either element is missing for any index in that
                // range, RemoveChild throws. The catch below then returns an empty logXml, so
                // nothing is logged at all.
                for (int i = 24; i < 50; i++)
                {
                    // Formats the index the same way as GetTestResultTime, so index 24 gives
                    // "EventTime24".
                    string xmlResultString = string.Format("EventTime{0:00}", i);
                    XmlNode eventResultNode = rootNode.SelectSingleNode(xmlResultString);
                    rootNode.RemoveChild(eventResultNode);

                    // Get 'optimal gain'.
                    xmlResultString = string.Format("OptimalGain{0:00}", i);
                    eventResultNode = rootNode.SelectSingleNode(xmlResultString);
                    rootNode.RemoveChild(eventResultNode);
                }

                // Serializes the whole trimmed document, root element included.
                logXml = XmlDocResult.InnerXml;
            }
            catch (Exception x)
            {
                TraceLog.WriteException(x);
            }
        }

        /// <summary>
        /// Override to add functionality upon availability of diag results
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            // When no results GUI is shown, fetching results is triggered here the same way as
            // clicking the results button.
            if (!this.bShowResults) // no GUI, get meaningful results
            {
                resultsButton_Click(this, new EventArgs());
            }
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Shared by DisplayResults and XmlToText, so both read the same element names for a given
        /// index.
        /// </summary>
        private static string GetTestResultTime(XmlNode resultsRoot, int index)
        {
            // The index is zero-padded to two digits: index 3 gives "EventTime03" and index 12
            // gives "EventTime12". Indexes of 100 or more would give three digits.
            String xmlResultString = String.Format(
                "EventTime{0:00}",
                index
            );
            // The XmlNode indexer returns null for an absent element, so a missing entry fails
            // here with a NullReferenceException.
            return resultsRoot[xmlResultString].InnerText;
        }

        /// <summary>
        /// Uses the same two-digit padding as the time lookup, so index 7 gives "OptimalGain07".
        /// </summary>
        private static string GetTestResultGain(XmlNode resultsRoot, int index)
        {
            String xmlResultString = String.Format(
                "OptimalGain{0:00}",
                index
            );
            return resultsRoot[xmlResultString].InnerText;
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // Prints the text form of the last displayed result set rather than the list view
            // rows.
            Print(XmlToText(xmlResult));
        }

        #endregion

        private void FLRAutoOptimizeGain_Activated(object sender, EventArgs e)
        {
            // Saves the help ID that was active before this dialog took focus. Deactivate restores
            // it, so this call must come before SetHelpID.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // Points F1 at the FLR detector optimizing topic while this dialog is active.
            F1HelpFilter.SetHelpID(
                this, "acqflr.chm::",
                "Maintaining_the_FLR_detector/Optimizing_the_FLR_detector.htm");
        }

        private void FLRAutoOptimizeGain_Deactivate(object sender, EventArgs e)
        {
            // Puts back the help ID saved in the Activated handler.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        /// <summary>
        /// Convert auto optimize gain xml to text
        /// </summary>
        /// <param name="xmlIn">xml sting as input</param>
        public static string XmlToText(string xmlIn)
        {
            // Static and independent of any form state, so it can convert any auto-optimize-gain
            // results XML.
            try
            {
                XmlDocument XmlDocResult = new XmlDocument();
                XmlDocResult.XmlResolver = null;
                XmlDocResult.LoadXml(xmlIn);

                XmlNode rootNode = XmlDocResult.DocumentElement;

                StringBuilder sb = new StringBuilder();
                // The title resource is emitted first, followed by one formatted line for each
                // result.
                sb.AppendFormat(Resources.GetString("AutoOptimizeGain_Title"));

                int results = Int32.Parse(rootNode["NumberOfResults"].InnerText);
                for (int i = 0; i < results; i++)
                {
                    string time = GetTestResultTime(rootNode, i);
                    string gain = GetTestResultGain(rootNode, i);
                    // The resource format receives the event time as argument 0 and the optimal
                    // gain as argument 1.
                    sb.AppendFormat(Resources.GetString("AutoOptimizeGain_Time_Gain"), time, gain);
                }

                return sb.ToString();
            }
            catch (Exception x)
            {
                TraceLog.WriteException(x);
            }

            // If parsing or formatting fails, the raw XML is returned, so the caller still gets
            // something printable.
            return xmlIn;
        }
    }
}
