/*
 * Runs a zero or sample wavelength scan on an FLR detector through IRemoteFLR, draws the spectrum
 * as it arrives and lists up to four peaks, all as overrides of FlrDiagDialogBaseClass. Start
 * parses and checks the entry fields, resets the plot, names the run and asks the instrument for
 * the scan. GetStatusAndData then queues status XML and new points, and
 * AdditionalUpdateWithResidualQueue appends those points to the one plot curve keyed by SCANGROB.
 * GetResults fetches peak XML only for a sample scan, DisplayResults lists the peaks and keeps the
 * XML, and printButton_Click reparses that XML for the printout. The two grating dropdowns always
 * hold opposite entries, and AdjustScanRange keeps the start and end fields on the allowed side of
 * the fixed wavelength, while OnDiagStarted and OnDiagStopped lock and unlock all settings around
 * a run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Talrelor.Controls;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Scans over a wavelength range with the two monochromators
    /// The scan is either with a Sample screen or a Zero screen defined by the user
    /// The range of the Monochromators is 200 to 900 nm 
    /// The chopper position may be defined by the user
    /// The gain can be defined as well
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FLRScanWavelengths : Talrelor.DALLENOR.FlrDiagDialogBaseClass
    {
        /// <summary>
        /// Scan type of the latest Start, either ZEROSCAN or SAMPLESCAN. GetResults compares it
        /// with SAMPLESCAN to decide whether peak results are fetched, and it is null until Start
        /// has run once.
        /// </summary>
        private string currentFunctionName;
        /// <summary>
        /// Form width captured by the constructor. resultsButton_Click1 uses it as the minimum
        /// width in both states and as the fixed width when collapsed.
        /// </summary>
        private int widthHideResults;
        /// <summary>
        /// Instrument interface passed to the constructor. Only the constructor checks it for null;
        /// Start, GetResults, InstrumentAbort and GetStatusAndData call through it directly, so a
        /// run needs it set.
        /// </summary>
        private Talrelor.DALLENOR.Remote.IRemoteFLR iRemoteFLR;
        /// <summary>
        /// OuterXml of the last results given to DisplayResults, kept so the print path can rebuild
        /// the peak text from it.
        /// </summary>
        private string xmlResult;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private Talrelor.DALLENOR.ConsoleLabel functionState;
        private Talrelor.DALLENOR.ConsolePanel consolePanel1;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel8;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel7;
        private Talrelor.DALLENOR.ConsoleTextBox scanRate;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel6;
        private Talrelor.DALLENOR.ConsoleTextBox endWavelen;
        private Talrelor.DALLENOR.ConsoleTextBox startWavelen;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel4;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel3;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel2;
        private Talrelor.DALLENOR.ConsoleRadioButton zeroScanRadio;
        private Talrelor.DALLENOR.ConsoleRadioButton sampleScanRadio;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel10;
        private Talrelor.DALLENOR.ConsoleButton resultsButton;
        private Talrelor.DALLENOR.ConsoleButton closeButton;
        private Talrelor.DALLENOR.ConsoleButton startScanButton;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private Talrelor.DALLENOR.ConsoleLabel label15;
        private System.Windows.Forms.Panel resultsPanel;
        private ScanPlot scanWavelengthsPlot;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel5;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel1;
        private Talrelor.DALLENOR.ConsoleListView peakList;
        private Talrelor.DALLENOR.ConsoleButton printButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel11;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel9;
        private Talrelor.DALLENOR.ConsoleDropdown stationaryGratingDropdown;
        private Talrelor.DALLENOR.ConsoleDropdown scanGratingDropdown;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel13;
        private Talrelor.DALLENOR.ConsoleTextBox fixedWavelen;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel12;
        private Talrelor.DALLENOR.ConsoleDropdown dataUnitsDropdown;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel15;
        private Talrelor.DALLENOR.ConsoleTextBox gain;
        private Talrelor.DALLENOR.ConsoleLabel consoleLabel14;
        /// <summary>
        /// Help file and keyword that were current before this dialog was activated, saved by the
        /// Activated handler and handed back by the Deactivate handler.
        /// </summary>
        private string filename;
        private string keyword;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Function names looked up once per instance from the tFunction enumeration. They become
        /// FunctionName and FunctionNameToLog in Start, the title of a printout, and the value
        /// GetResults tests against.
        /// </summary>
        private string ZEROSCAN = Resources.GetICSEnumeration("tFunction", "Fid_LcZeroScan_1005");
        private string SAMPLESCAN = Resources.GetICSEnumeration("tFunction", "Fid_LcSampleScan_1006");
        /// <summary>
        /// Key of the single curve on the plot; AddGrob, AppendPlotdata and ClearData must all use
        /// this same key to work on that one curve.
        /// </summary>
        private string SCANGROB = "ScanGrob";

        /// <summary>
        /// Range and rate of the latest zero scan, written only in Start when the zero scan radio
        /// is checked; -1 means no zero scan has started in this dialog.
        /// </summary>
        private float lastStartNm = -1.0F;
        private float lastEndNm = -1.0F;
        private float lastScnRate = -1.0F;

        /// <summary>
        /// See FlrDiagDialogBaseClass class
        /// </summary>
        public FLRScanWavelengths()
        {
            // Builds only the controls and leaves iRemoteFLR null; the base-class bindings and
            // size limits set by the other constructor are not applied. An exception during layout
            // is logged and not rethrown.
            try
            {
                InitializeComponent();
            }
            catch (Exception excep)
            {
                TraceLog.WriteException(excep);
            }
        }

        /// <summary>
        /// See FlrDiagDialogBaseClass class
        /// </summary>
        public FLRScanWavelengths(Talrelor.DALLENOR.Remote.IRemoteFLR iRemote)
        {
            // An exception at any step is logged and swallowed, so the later steps are skipped and
            // the dialog opens only partly set up.
            try
            {
                InitializeComponent();
                // The width is captured here, before the size is fixed, and reused as the minimum
                // width for both the collapsed and expanded sizes.
                widthHideResults = this.Size.Width;

                // Minimum and maximum are set to the current size, so the dialog opens at a fixed
                // size until results are shown.
                this.MinimumSize = new System.Drawing.Size(this.Width, this.Height);
                this.MaximumSize = new System.Drawing.Size(this.Width, this.Height);

                iRemoteFLR = iRemote;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Dialog);
                ConsoleStyles.ChangeBackground(runtimeCounter, BackgroundStyleType.Dialog);
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.NoticeBox);

                // Hands the base class the controls it works with: the start/stop button, the
                // close button, the state label, the runtime counter and the results panel as its
                // bottom control.
                this.startScanButton.Text = START;
                this.StartStopButton = this.startScanButton;
                this.CloseButton = this.closeButton;
                this.FunctionStateLabel = this.functionState;
                this.RuntimeCounter = this.runtimeCounter;
                this.BottomControl = this.resultsPanel;

                // Without a remote interface, the instrument identifier is left unset.
                if (this.iRemoteFLR != null)
                {
                    InstrIdentifier = this.iRemoteFLR.Name;
                }

                // Setting the scan grating fires its handler, which sets the stationary grating to
                // the opposite entry and runs the range check.
                this.scanGratingDropdown.SelectedIndex = 0;
                // Index 0 means energy units: Start then passes energyUnits as true and labels the
                // axis with the energy text.
                this.dataUnitsDropdown.SelectedIndex = 0;

                // Prepares an empty plot. Start calls InitializePlot again before each scan.
                this.scanWavelengthsPlot.InitializePlot();
                // Overrides the blue pen set in InitializeComponent, so the scan curve is drawn in
                // black.
                this.scanWavelengthsPlot.PenDataLine1 = Color.Black;
            }
            catch (Exception excep)
            {
                TraceLog.WriteException(excep);
            }
        }

        /// <summary>
        /// F1 help activate 
        /// </summary>
        /// <param name="sender">
        /// An object to sender.
        /// </param>
        /// <param name="e">
        /// An object to e.
        /// </param>
        private void FLRScanWavelengths_Activated(object sender, EventArgs e)
        {
            // Saves the current help ID so Deactivate can restore it when focus leaves this
            // dialog.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);

            // Points F1 help at this dialog's topic in the acqflr help file for as long as the
            // dialog is active.
            F1HelpFilter.SetHelpID(this, "acqflr.chm::", "Preparing_the_FLR_Detector/scan_FLR_wavelengths.htm");
        }

        /// <summary>
        /// This method is to set help filter
        /// </summary>
        /// <param name="sender">
        /// An object to sender.
        /// </param>
        /// <param name="e">
        /// An object to e.
        /// </param>
        private void FLRScanWavelengths_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }

        /// <summary>
        /// Designer layout. Besides styling, it wires the handlers: the results and print buttons,
        /// the scan grating dropdown, one handler shared by the stationary grating and data units
        /// dropdowns, the fixed wavelength's LostFocus, the results panel's Resize, and the form's
        /// Activated and Deactivate. It sets entry limits and defaults: scan rate 30 to 1000 at
        /// 100, gain 1 to 1000 at 1, start and end 200 to 900 at 375 and 475, fixed wavelength 210
        /// to 900 at 365. AdjustScanRange later narrows these limits.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRScanWavelengths));
            this.panel1 = new System.Windows.Forms.Panel();
            this.resultsButton = new Talrelor.DALLENOR.ConsoleButton();
            this.closeButton = new Talrelor.DALLENOR.ConsoleButton();
            this.startScanButton = new Talrelor.DALLENOR.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consolePanel1 = new Talrelor.DALLENOR.ConsolePanel();
            this.dataUnitsDropdown = new Talrelor.DALLENOR.ConsoleDropdown();
            this.stationaryGratingDropdown = new Talrelor.DALLENOR.ConsoleDropdown();
            this.scanGratingDropdown = new Talrelor.DALLENOR.ConsoleDropdown();
            this.consoleLabel15 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel11 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel9 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel13 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel8 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel7 = new Talrelor.DALLENOR.ConsoleLabel();
            this.scanRate = new Talrelor.DALLENOR.ConsoleTextBox();
            this.consoleLabel6 = new Talrelor.DALLENOR.ConsoleLabel();
            this.gain = new Talrelor.DALLENOR.ConsoleTextBox();
            this.endWavelen = new Talrelor.DALLENOR.ConsoleTextBox();
            this.fixedWavelen = new Talrelor.DALLENOR.ConsoleTextBox();
            this.startWavelen = new Talrelor.DALLENOR.ConsoleTextBox();
            this.consoleLabel4 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel14 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel3 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel12 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel2 = new Talrelor.DALLENOR.ConsoleLabel();
            this.zeroScanRadio = new Talrelor.DALLENOR.ConsoleRadioButton();
            this.sampleScanRadio = new Talrelor.DALLENOR.ConsoleRadioButton();
            this.consoleLabel10 = new Talrelor.DALLENOR.ConsoleLabel();
            this.functionState = new Talrelor.DALLENOR.ConsoleLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel5 = new Talrelor.DALLENOR.ConsoleLabel();
            this.consoleLabel1 = new Talrelor.DALLENOR.ConsoleLabel();
            this.peakList = new Talrelor.DALLENOR.ConsoleListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.printButton = new Talrelor.DALLENOR.ConsoleButton();
            this.scanWavelengthsPlot = new ScanPlot();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startScanButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataUnitsDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationaryGratingDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanGratingDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endWavelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedWavelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startWavelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zeroScanRadio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleScanRadio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.resultsButton);
            this.panel1.Controls.Add(this.closeButton);
            this.panel1.Controls.Add(this.startScanButton);
            this.panel1.Controls.Add(this.runtimeCounter);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.consolePanel1);
            this.panel1.Controls.Add(this.functionState);
            this.panel1.Controls.Add(this.splitter1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // resultsButton
            // 
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Button;
            this.resultsButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonBold;
            this.resultsButton.Exclusive = false;
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            this.resultsButton.Click += new System.EventHandler(this.resultsButton_Click1);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Button;
            this.closeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonBold;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // startScanButton
            // 
            resources.ApplyResources(this.startScanButton, "startScanButton");
            this.startScanButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startScanButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Button;
            this.startScanButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonBold;
            this.startScanButton.Exclusive = false;
            this.startScanButton.ForeColor = System.Drawing.Color.Black;
            this.startScanButton.HasError = false;
            this.startScanButton.Name = "startScanButton";
            this.startScanButton.Offline = false;
            this.startScanButton.ToolTip = "";
            this.startScanButton.UseVisualStyleBackColor = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.runtimeCounter.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GreenStatus;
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
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label15.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Dialog;
            this.label15.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Instruction;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.SlateGray;
            this.label15.Name = "label15";
            this.label15.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.label15.Offline = false;
            this.label15.WordWrap = false;
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consolePanel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalNoesis;
            this.consolePanel1.Controls.Add(this.dataUnitsDropdown);
            this.consolePanel1.Controls.Add(this.stationaryGratingDropdown);
            this.consolePanel1.Controls.Add(this.scanGratingDropdown);
            this.consolePanel1.Controls.Add(this.consoleLabel15);
            this.consolePanel1.Controls.Add(this.consoleLabel11);
            this.consolePanel1.Controls.Add(this.consoleLabel9);
            this.consolePanel1.Controls.Add(this.consoleLabel13);
            this.consolePanel1.Controls.Add(this.consoleLabel8);
            this.consolePanel1.Controls.Add(this.consoleLabel7);
            this.consolePanel1.Controls.Add(this.scanRate);
            this.consolePanel1.Controls.Add(this.consoleLabel6);
            this.consolePanel1.Controls.Add(this.gain);
            this.consolePanel1.Controls.Add(this.endWavelen);
            this.consolePanel1.Controls.Add(this.fixedWavelen);
            this.consolePanel1.Controls.Add(this.startWavelen);
            this.consolePanel1.Controls.Add(this.consoleLabel4);
            this.consolePanel1.Controls.Add(this.consoleLabel14);
            this.consolePanel1.Controls.Add(this.consoleLabel3);
            this.consolePanel1.Controls.Add(this.consoleLabel12);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Controls.Add(this.zeroScanRadio);
            this.consolePanel1.Controls.Add(this.sampleScanRadio);
            this.consolePanel1.Controls.Add(this.consoleLabel10);
            this.consolePanel1.Exclusive = false;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            this.Deactivate += new System.EventHandler(this.FLRScanWavelengths_Deactivate);
            this.Activated += new System.EventHandler(this.FLRScanWavelengths_Activated);
            // 
            // dataUnitsDropdown
            // 
            this.dataUnitsDropdown.BackColor = System.Drawing.Color.White;
            this.dataUnitsDropdown.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBorder;
            this.dataUnitsDropdown.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.dataUnitsDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataUnitsDropdown.Exclusive = false;
            resources.ApplyResources(this.dataUnitsDropdown, "dataUnitsDropdown");
            this.dataUnitsDropdown.ForeColor = System.Drawing.Color.Navy;
            this.dataUnitsDropdown.FormattingEnabled = true;
            this.dataUnitsDropdown.HasError = false;
            this.dataUnitsDropdown.Items.AddRange(new object[] {
            resources.GetString("dataUnitsDropdown.Items"),
            resources.GetString("dataUnitsDropdown.Items1")});
            this.dataUnitsDropdown.Name = "dataUnitsDropdown";
            this.dataUnitsDropdown.Offline = false;
            this.dataUnitsDropdown.ToolTip = "";
            this.dataUnitsDropdown.SelectedIndexChanged += new System.EventHandler(this.stationaryGratingDropdown_SelectedIndexChanged);
            // 
            // stationaryGratingDropdown
            // 
            this.stationaryGratingDropdown.BackColor = System.Drawing.Color.White;
            this.stationaryGratingDropdown.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBorder;
            this.stationaryGratingDropdown.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.stationaryGratingDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stationaryGratingDropdown.Exclusive = false;
            resources.ApplyResources(this.stationaryGratingDropdown, "stationaryGratingDropdown");
            this.stationaryGratingDropdown.ForeColor = System.Drawing.Color.Navy;
            this.stationaryGratingDropdown.FormattingEnabled = true;
            this.stationaryGratingDropdown.HasError = false;
            this.stationaryGratingDropdown.Items.AddRange(new object[] {
            resources.GetString("stationaryGratingDropdown.Items"),
            resources.GetString("stationaryGratingDropdown.Items1")});
            this.stationaryGratingDropdown.Name = "stationaryGratingDropdown";
            this.stationaryGratingDropdown.Offline = false;
            this.stationaryGratingDropdown.ToolTip = "";
            this.stationaryGratingDropdown.SelectedIndexChanged += new System.EventHandler(this.stationaryGratingDropdown_SelectedIndexChanged);
            // 
            // scanGratingDropdown
            // 
            this.scanGratingDropdown.BackColor = System.Drawing.Color.White;
            this.scanGratingDropdown.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBorder;
            this.scanGratingDropdown.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.scanGratingDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanGratingDropdown.Exclusive = false;
            resources.ApplyResources(this.scanGratingDropdown, "scanGratingDropdown");
            this.scanGratingDropdown.ForeColor = System.Drawing.Color.Navy;
            this.scanGratingDropdown.FormattingEnabled = true;
            this.scanGratingDropdown.HasError = false;
            this.scanGratingDropdown.Items.AddRange(new object[] {
            resources.GetString("scanGratingDropdown.Items"),
            resources.GetString("scanGratingDropdown.Items1")});
            this.scanGratingDropdown.Name = "scanGratingDropdown";
            this.scanGratingDropdown.Offline = false;
            this.scanGratingDropdown.ToolTip = "";
            this.scanGratingDropdown.SelectedIndexChanged += new System.EventHandler(this.scanGratingDropdown_SelectedIndexChanged);
            // 
            // consoleLabel15
            // 
            this.consoleLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel15.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel15.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel15.DecimalPlaces = -1;
            this.consoleLabel15.Exclusive = false;
            resources.ApplyResources(this.consoleLabel15, "consoleLabel15");
            this.consoleLabel15.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel15.Name = "consoleLabel15";
            this.consoleLabel15.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel15.Offline = false;
            this.consoleLabel15.WordWrap = false;
            // 
            // consoleLabel11
            // 
            this.consoleLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel11.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel11.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel11.DecimalPlaces = -1;
            this.consoleLabel11.Exclusive = false;
            resources.ApplyResources(this.consoleLabel11, "consoleLabel11");
            this.consoleLabel11.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel11.Name = "consoleLabel11";
            this.consoleLabel11.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel11.Offline = false;
            this.consoleLabel11.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel9.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel9.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.WordWrap = false;
            // 
            // consoleLabel13
            // 
            this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel13.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel13.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstructionBold;
            this.consoleLabel13.DecimalPlaces = -1;
            this.consoleLabel13.Exclusive = false;
            resources.ApplyResources(this.consoleLabel13, "consoleLabel13");
            this.consoleLabel13.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel13.Name = "consoleLabel13";
            this.consoleLabel13.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel13.Offline = false;
            this.consoleLabel13.WordWrap = false;
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel8.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel8.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstructionBold;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel7.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.WordWrap = false;
            // 
            // scanRate
            // 
            this.scanRate.BackColor = System.Drawing.Color.White;
            this.scanRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scanRate.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBox;
            this.scanRate.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.scanRate.DecimalPlaces = 0;
            this.scanRate.Exclusive = false;
            resources.ApplyResources(this.scanRate, "scanRate");
            this.scanRate.ForeColor = System.Drawing.Color.Navy;
            this.scanRate.HasError = false;
            this.scanRate.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Float;
            this.scanRate.InvariantText = "100";
            this.scanRate.Maximum = 1000F;
            this.scanRate.Minimum = 30F;
            this.scanRate.Name = "scanRate";
            this.scanRate.OffIsZero = false;
            this.scanRate.Offline = true;
            this.scanRate.ToolTip = "";
            this.scanRate.ValidationElement = "";
            this.scanRate.ValidationSchema = "";
            this.scanRate.ValidationXPath = null;
            this.scanRate.Value = 100F;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel6.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstructionBold;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.WordWrap = false;
            // 
            // gain
            // 
            this.gain.BackColor = System.Drawing.Color.White;
            this.gain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBox;
            this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.gain.DecimalPlaces = 0;
            this.gain.Exclusive = false;
            resources.ApplyResources(this.gain, "gain");
            this.gain.ForeColor = System.Drawing.Color.Navy;
            this.gain.HasError = false;
            this.gain.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Float;
            this.gain.InvariantText = "1";
            this.gain.Maximum = 1000F;
            this.gain.Minimum = 1F;
            this.gain.Name = "gain";
            this.gain.OffIsZero = false;
            this.gain.Offline = true;
            this.gain.ToolTip = "";
            this.gain.ValidationElement = "";
            this.gain.ValidationSchema = "";
            this.gain.ValidationXPath = null;
            this.gain.Value = 1F;
            // 
            // endWavelen
            // 
            this.endWavelen.BackColor = System.Drawing.Color.White;
            this.endWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.endWavelen.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBox;
            this.endWavelen.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.endWavelen.DecimalPlaces = 0;
            this.endWavelen.Exclusive = false;
            resources.ApplyResources(this.endWavelen, "endWavelen");
            this.endWavelen.ForeColor = System.Drawing.Color.Navy;
            this.endWavelen.HasError = false;
            this.endWavelen.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Float;
            this.endWavelen.InvariantText = "475";
            this.endWavelen.Maximum = 900F;
            this.endWavelen.Minimum = 200F;
            this.endWavelen.Name = "endWavelen";
            this.endWavelen.OffIsZero = false;
            this.endWavelen.Offline = true;
            this.endWavelen.ToolTip = "";
            this.endWavelen.ValidationElement = "";
            this.endWavelen.ValidationSchema = "";
            this.endWavelen.ValidationXPath = null;
            this.endWavelen.Value = 475F;
            // 
            // fixedWavelen
            // 
            this.fixedWavelen.BackColor = System.Drawing.Color.White;
            this.fixedWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fixedWavelen.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBox;
            this.fixedWavelen.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.fixedWavelen.DecimalPlaces = 0;
            this.fixedWavelen.Exclusive = false;
            resources.ApplyResources(this.fixedWavelen, "fixedWavelen");
            this.fixedWavelen.ForeColor = System.Drawing.Color.Navy;
            this.fixedWavelen.HasError = false;
            this.fixedWavelen.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Float;
            this.fixedWavelen.InvariantText = "365";
            this.fixedWavelen.Maximum = 900F;
            this.fixedWavelen.Minimum = 210F;
            this.fixedWavelen.Name = "fixedWavelen";
            this.fixedWavelen.OffIsZero = false;
            this.fixedWavelen.Offline = true;
            this.fixedWavelen.ToolTip = "";
            this.fixedWavelen.ValidationElement = "";
            this.fixedWavelen.ValidationSchema = "";
            this.fixedWavelen.ValidationXPath = null;
            this.fixedWavelen.Value = 365F;
            this.fixedWavelen.LostFocus += new System.EventHandler(this.fixedWavelen_LostFocus);
            // 
            // startWavelen
            // 
            this.startWavelen.BackColor = System.Drawing.Color.White;
            this.startWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.startWavelen.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBox;
            this.startWavelen.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.startWavelen.DecimalPlaces = 0;
            this.startWavelen.Exclusive = false;
            resources.ApplyResources(this.startWavelen, "startWavelen");
            this.startWavelen.ForeColor = System.Drawing.Color.Navy;
            this.startWavelen.HasError = false;
            this.startWavelen.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Float;
            this.startWavelen.InvariantText = "375";
            this.startWavelen.Maximum = 900F;
            this.startWavelen.Minimum = 200F;
            this.startWavelen.Name = "startWavelen";
            this.startWavelen.OffIsZero = false;
            this.startWavelen.Offline = true;
            this.startWavelen.ToolTip = "";
            this.startWavelen.ValidationElement = "";
            this.startWavelen.ValidationSchema = "";
            this.startWavelen.ValidationXPath = null;
            this.startWavelen.Value = 375F;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel4.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstructionBold;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel14
            // 
            this.consoleLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel14.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel14.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel14.DecimalPlaces = -1;
            this.consoleLabel14.Exclusive = false;
            resources.ApplyResources(this.consoleLabel14, "consoleLabel14");
            this.consoleLabel14.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel14.Name = "consoleLabel14";
            this.consoleLabel14.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel14.Offline = false;
            this.consoleLabel14.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel3.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstructionBold;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel12
            // 
            this.consoleLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel12.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel12.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel12.DecimalPlaces = -1;
            this.consoleLabel12.Exclusive = false;
            resources.ApplyResources(this.consoleLabel12, "consoleLabel12");
            this.consoleLabel12.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel12.Name = "consoleLabel12";
            this.consoleLabel12.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel12.Offline = false;
            this.consoleLabel12.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel2.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // zeroScanRadio
            // 
            this.zeroScanRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.zeroScanRadio.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.zeroScanRadio.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.zeroScanRadio.Exclusive = false;
            resources.ApplyResources(this.zeroScanRadio, "zeroScanRadio");
            this.zeroScanRadio.ForeColor = System.Drawing.Color.Navy;
            this.zeroScanRadio.HasError = false;
            this.zeroScanRadio.Name = "zeroScanRadio";
            this.zeroScanRadio.Offline = false;
            this.zeroScanRadio.ToolTip = "";
            this.zeroScanRadio.UseVisualStyleBackColor = false;
            // 
            // sampleScanRadio
            // 
            this.sampleScanRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleScanRadio.Checked = true;
            this.sampleScanRadio.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.sampleScanRadio.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.sampleScanRadio.Exclusive = false;
            resources.ApplyResources(this.sampleScanRadio, "sampleScanRadio");
            this.sampleScanRadio.ForeColor = System.Drawing.Color.Navy;
            this.sampleScanRadio.HasError = false;
            this.sampleScanRadio.Name = "sampleScanRadio";
            this.sampleScanRadio.Offline = false;
            this.sampleScanRadio.TabStop = true;
            this.sampleScanRadio.ToolTip = "";
            this.sampleScanRadio.UseVisualStyleBackColor = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel10.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Instruction;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.WordWrap = false;
            // 
            // functionState
            // 
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Dialog;
            this.functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ErrorData;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // resultsPanel
            // 
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel1);
            this.resultsPanel.Controls.Add(this.peakList);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.scanWavelengthsPlot);
            this.resultsPanel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Resize += new System.EventHandler(this.resultsPanel_Resize);
            // 
            // consoleLabel5
            // 
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel5.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SubHeadingBold;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NoticeBox;
            this.consoleLabel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Instruction;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // peakList
            // 
            this.peakList.BackColor = System.Drawing.Color.White;
            this.peakList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.peakList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.peakList.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.EntryBox;
            this.peakList.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalData;
            this.peakList.Exclusive = false;
            resources.ApplyResources(this.peakList, "peakList");
            this.peakList.ForeColor = System.Drawing.Color.Navy;
            this.peakList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.peakList.Name = "peakList";
            this.peakList.Offline = false;
            this.peakList.ToolTip = "";
            this.peakList.UseCompatibleStateImageBehavior = false;
            this.peakList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Button;
            this.printButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonBold;
            this.printButton.Exclusive = false;
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // scanWavelengthsPlot
            // 
            resources.ApplyResources(this.scanWavelengthsPlot, "scanWavelengthsPlot");
            this.scanWavelengthsPlot.GridLinesPerMinorTick = false;
            this.scanWavelengthsPlot.GridLineStyle = "None";
            this.scanWavelengthsPlot.HoverTimePause = 5000;
            this.scanWavelengthsPlot.HoverTimeStart = 1500;
            this.scanWavelengthsPlot.InitialXml = null;
            this.scanWavelengthsPlot.InWindowForm = false;
            this.scanWavelengthsPlot.Name = "scanWavelengthsPlot";
            this.scanWavelengthsPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.scanWavelengthsPlot.PlotId = null;
            this.scanWavelengthsPlot.PlotImagePath = null;
            this.scanWavelengthsPlot.PlotLabel = "";
            this.scanWavelengthsPlot.PropPage = null;
            this.scanWavelengthsPlot.SelectedGrobId = "";
            this.scanWavelengthsPlot.SessionId = null;
            this.scanWavelengthsPlot.StoreDrawDefInIso = true;
            this.scanWavelengthsPlot.UseScrollBars = false;
            this.scanWavelengthsPlot.VisibleChromatogramsXml = "";
            // 
            // FLRScanWavelengths
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.resultsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FLRScanWavelengths";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startScanButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            this.consolePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataUnitsDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationaryGratingDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanGratingDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endWavelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedWavelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startWavelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zeroScanRadio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleScanRadio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
  
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Standard form disposal: the components container is disposed only on an explicit
            // dispose call, and the base class dispose always runs.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// See FlrDiagDialogBaseClass class
        /// </summary>
        protected override void ClearResults()
        {
            // Only the peak list and this dialog's curve are cleared. The plot's axes are reset
            // later in Start.
            peakList.Items.Clear();
            // Clears the points stored under the SCANGROB key.
            scanWavelengthsPlot.ClearData(SCANGROB);
        }

        /// <summary>
        /// See FlrDiagDialogBaseClass class
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // Only a sample scan fetches peak results. A zero scan reports an empty string, which
            // still counts as XML.
            if (currentFunctionName == SAMPLESCAN)
            {
                // The instrument's peak XML goes straight out as resultsXml.
                iRemoteFLR.GetSampleScanResults(out resultsXml);
            }
            else
            {
                resultsXml = "";
            }

            xmlResults = true;
        }
        /// <summary>
        /// Starts the ScanWavelength experiment
        /// </summary>
        protected override bool Start()
        {
            // Reads every setting as invariant-culture text, so a decimal comma in a field makes
            // Convert.ToSingle throw instead of returning a value.
            bool status = true;

            // Printing is turned off before the fields are checked, so a rejected start also
            // leaves it off until DisplayResults turns it on again.
            this.printButton.Enabled = false;

            // Text is parsed rather than Value, so the numbers sent match what the fields show. An
            // empty or nonnumeric field throws FormatException out of Start.
            float startNm = System.Convert.ToSingle(this.startWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float endNm = System.Convert.ToSingle(this.endWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float scnRate = System.Convert.ToSingle(this.scanRate.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            // The fixed wavelength field is passed to the instrument as the chopper position
            // argument.
            float chopPos = System.Convert.ToSingle(this.fixedWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float gainSet = System.Convert.ToSingle(this.gain.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            // An equal start and end is rejected as well, so a scan always covers a nonzero range.
            // Returning false stops the run before the plot is reset or anything is sent to the
            // instrument.
            if (endNm <= startNm)
            {
                // For example, a start of 475 with an end of 375, or both at 400, shows this error
                // box with the system error caption.
                System.Windows.Forms.MessageBox.Show(Resources.GetString("ScanWavelengths_StartEndWavelength"),
                    Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand
                    );

                return false;
            }
            // The plot is reset before the curve is added, so each run draws only its own data.
            scanWavelengthsPlot.InitializePlot();

            if (zeroScanRadio.Checked)
            {
                // Only a zero scan records its settings in the last* fields; a sample scan leaves
                // the previous values in place.
                lastStartNm = startNm;
                lastEndNm = endNm;
                lastScnRate = scnRate;

                // FunctionNameToLog and FunctionName are base-class values; currentFunctionName
                // keeps a local copy for GetResults.
                this.FunctionNameToLog = ZEROSCAN;
                this.FunctionName = ZEROSCAN;
                this.currentFunctionName = ZEROSCAN;
            }
            else
            {
                this.FunctionNameToLog = SAMPLESCAN;
                this.FunctionName = SAMPLESCAN;
                this.currentFunctionName = SAMPLESCAN;
            }

            // Index 0 selects energy; any other index selects absorbance, both for the axis label
            // and for the flag sent to the instrument.
            bool energyUnits = (dataUnitsDropdown.SelectedIndex == 0);

            string axsLabel = Resources.GetString("ScanWavelengths_Energy");
            if (!energyUnits)
            {
                axsLabel = Resources.GetString("ScanWavelengths_Absorbance");
            }

            // The curve's x range is fixed from the start and end values entered for this run.
            scanWavelengthsPlot.AddGrob(SCANGROB, FunctionName, axsLabel, startNm, endNm);
            // The peak list's second column takes the same label, so its heading matches the plot
            // axis.
            this.peakList.Columns[1].Text = axsLabel;

            // The first scan grating entry means the moving monochromator is the fluorescence one.
            bool movingIsFluorescence = scanGratingDropdown.SelectedIndex == 0;

            if (zeroScanRadio.Checked)
            {
                // Both scan calls take the same arguments in the same order, and their bool result
                // becomes Start's return value.
                status = iRemoteFLR.PerformZeroScan(
                    startNm,
                    endNm,
                    scnRate,
                    movingIsFluorescence,
                    chopPos,
                    gainSet,
                    energyUnits);
            }
            else
            {
                status = iRemoteFLR.PerformSampleScan(
                    startNm,
                    endNm,
                    scnRate, 
                    movingIsFluorescence, 
                    chopPos,
                    gainSet,
                    energyUnits);
            }
            return status;
        }
        /// <summary>
        /// Reset the instrument
        /// </summary>
        protected override void InstrumentAbort()
        {
            // Aborting a run resets the whole instrument through the remote interface.
            iRemoteFLR.ResetInstrument();
        }
        /// <summary>
        /// Display Results of the ScanWavelenths 
        /// </summary>
        /// <param name="resultsRoot"></param>
        protected override void DisplayResults(System.Xml.XmlNode resultsRoot)
        {
            // Printing attributes
            string printFN = Resources.GetString("Scan_PrintFontName");
            // Font settings come from resources, so their values can change per locale.
            float printFS = ConsoleFontDef.GetFontSize(Resources.GetString("Scan_PrintFontSize"));
            FontStyle printFStyle = ConsoleFontDef.GetFontStyle(Resources.GetString("Scan_PrintFontStyle"));
            Font printFont = new System.Drawing.Font(printFN, printFS, printFStyle);

            // Kept for printing. printButton_Click parses it again through XmlResults.
            xmlResult = resultsRoot.OuterXml;

            // At most four peaks are listed, so any count above four shows only the first four. A
            // missing element for a listed peak throws a null reference.
            int numberOfPeaks = System.Convert.ToInt32(resultsRoot["NumberOfPeaks"].InnerText);

            // Rows are appended to whatever the list already holds; only ClearResults empties it.
            // Each row is the peak's wavelength and its Absorb value. For example, NumberOfPeaks 2
            // adds rows for peaks 1 and 2 and ignores any Peak3 or Peak4 elements.
            if (numberOfPeaks > 0)
            {
                string[] items = { resultsRoot["Peak1Wavelen"].InnerText, resultsRoot["Peak1Absorb"].InnerText };
                ListViewItem item = new ListViewItem(items);
                peakList.Items.Add(item);
            }

            if (numberOfPeaks > 1)
            {
                string[] items = { resultsRoot["Peak2Wavelen"].InnerText, resultsRoot["Peak2Absorb"].InnerText };
                ListViewItem item = new ListViewItem(items);
                peakList.Items.Add(item);
            }

            if (numberOfPeaks > 2)
            {
                string[] items = { resultsRoot["Peak3Wavelen"].InnerText, resultsRoot["Peak3Absorb"].InnerText };
                ListViewItem item = new ListViewItem(items);
                peakList.Items.Add(item);
            }

            if (numberOfPeaks > 3)
            {
                string[] items = { resultsRoot["Peak4Wavelen"].InnerText, resultsRoot["Peak4Absorb"].InnerText };
                ListViewItem item = new ListViewItem(items);
                peakList.Items.Add(item);
            }
            printFont.Dispose();
            // Printing is enabled only after results arrive. Start disables it again for each new
            // run.
            this.printButton.Enabled = true;
        }

        /// <summary>
        /// Queue order is the contract with AdditionalUpdateWithResidualQueue: status XML first,
        /// then wavelengths, then spectrum. The two arrays are only added when GetScanData returns
        /// true.
        /// </summary>
        protected override System.Collections.Queue GetStatusAndData()
        {
            System.Collections.Queue queue = new Queue();

            // The status XML is always the first entry, even when no new scan data is available.
            queue.Enqueue(this.iRemoteFLR.StatusXml);

            float[] waveLengths;
            float[] spectrum;

            if (this.iRemoteFLR.GetScanData(
                out waveLengths,
                out spectrum))
            {
                queue.Enqueue(waveLengths);
                queue.Enqueue(spectrum);
            }

            return queue;
        }

        /// <summary>
        /// Takes the next two entries as the wavelength and spectrum arrays and relies on both
        /// being present. Dequeue on an empty queue throws InvalidOperationException, and an entry
        /// of another type makes the cast throw.
        /// </summary>
        protected override void AdditionalUpdateWithResidualQueue(System.Collections.Queue queue)
        {
            // These two arrays must be dequeued in the same order GetStatusAndData enqueued them:
            // wavelengths, then spectrum.
            float[] waveLengths = (float[])queue.Dequeue();
            float[] spectrum = (float[])queue.Dequeue();

            // Data is appended to the existing curve, so the spectrum grows point by point as the
            // scan runs. ClearResults and InitializePlot start a new curve.
            scanWavelengthsPlot.AppendPlotdata(SCANGROB, waveLengths, spectrum);
        }
        protected override void OnDiagStarted()
        {
            // Settings are locked while a scan runs, so the values used for printing match the
            // running scan until it stops.
            this.zeroScanRadio.Enabled = false;
            this.sampleScanRadio.Enabled = false;
            this.scanGratingDropdown.Enabled = false;
            this.scanRate.Enabled = false;
            this.startWavelen.Enabled = false;
            this.endWavelen.Enabled = false;
            this.stationaryGratingDropdown.Enabled = false;
            this.fixedWavelen.Enabled = false;
            this.dataUnitsDropdown.Enabled = false;
            this.gain.Enabled = false;
        }
        /// <summary>
        /// Re-enables the same ten controls that OnDiagStarted disables. A setting added to one
        /// list must be added to the other.
        /// </summary>
        protected override void OnDiagStopped()
        {
            this.zeroScanRadio.Enabled = true;
            this.sampleScanRadio.Enabled = true;
            this.scanGratingDropdown.Enabled = true;
            this.scanRate.Enabled = true;
            this.startWavelen.Enabled = true;
            this.endWavelen.Enabled = true;
            this.stationaryGratingDropdown.Enabled = true;
            this.fixedWavelen.Enabled = true;
            this.dataUnitsDropdown.Enabled = true;
            this.gain.Enabled = true;
        }

        protected override void OnDiagResultsAvailable()
        {
            // if not visible then show.
            if (!this.bShowResults)
            {
                // Opens the results area only when it is closed. Calling the toggle while it is
                // open would collapse it.
                this.resultsButton_Click1(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// This method shows or hides the Print Peaks box at the bottom of the window.
        /// </summary>
        /// <param name="sender">
        /// Sender of the method.
        /// </param>
        /// <param name="e">
        /// complete argument.
        /// </param>
        private void resultsButton_Click1(object sender, System.EventArgs e)
        {
            // Toggles between a fixed collapsed size and an expanded size twice the collapsed
            // height. A maximum size of 0 by 0 removes the upper limit, so the expanded form can
            // be resized.
            this.bShowResults = !this.bShowResults;

            if (this.bShowResults)
            {
                // For example, a collapsed height of 300 gives an expanded height of 600.
                this.heightShowResults = 2 * heightHideResults;

                this.Height = this.heightShowResults;
                this.resultsButton.Text = Resources.GetString("CollapseResults");

                // The expanded form can grow freely but cannot shrink below the collapsed width or
                // the doubled height.
                this.MinimumSize = new System.Drawing.Size(this.widthHideResults, this.heightShowResults);
                this.MaximumSize = new System.Drawing.Size(0, 0);
            }
            else
            {
                this.Height = this.heightHideResults;
                this.resultsButton.Text = Resources.GetString("ExpandResults");

                // An equal minimum and maximum pin the collapsed form to one size, so the user
                // cannot resize it.
                this.MinimumSize = new System.Drawing.Size(this.widthHideResults, this.heightHideResults);
                this.MaximumSize = new System.Drawing.Size(this.widthHideResults, this.heightHideResults);
            }
        }
        /// <summary>
        /// Prints the results of the ScanWavelength experiment.
        /// </summary>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            string scanType;

            // The scan type comes from the radio button at print time, not from the run that
            // produced the results.
            if (zeroScanRadio.Checked)
            {
                scanType = ZEROSCAN;
            }
            else
            {
                scanType = SAMPLESCAN;
            }            

            // Range and rate are also read from the fields at print time, so edits made after the
            // run appear in the printout. A nonnumeric field throws FormatException here.
            float startNm = System.Convert.ToSingle(this.startWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float endNm = System.Convert.ToSingle(this.endWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float scnRate = System.Convert.ToSingle(this.scanRate.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            DallenorPrintDocument printDoc = new DallenorPrintDocument(scanType);

            printDoc.AddText(this.GetPrintHeader());

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The title format receives the scan type as {0}; the range format receives start, end
            // and rate as {0}, {1} and {2}.
            sb.AppendFormat(Resources.GetString("ScanWavelengths_Title"), scanType);
            sb.AppendFormat(Resources.GetString("ScanWavelengths_Range"), startNm, endNm, scnRate);

            printDoc.AddText(sb.ToString());
            // Reparses the stored results. If no run has finished, xmlResult is still null.
            printDoc.AddText(XmlResults(this.xmlResult));

            printDoc.AddText("\r\n");

            // The printout carries the plot image only when GetImage returns a bitmap.
            System.Drawing.Bitmap bitmap = this.scanWavelengthsPlot.GetImage();
            if (bitmap != null)
            {
                printDoc.AddImage(bitmap, true);
            }

            // Landscape is set before the print dialog opens, so the dialog starts with that
            // orientation.
            printDoc.DefaultPageSettings.Landscape = true;

            System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
            printDialog.Document = printDoc;

            System.Windows.Forms.DialogResult result = printDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The printer chosen in the dialog is applied before printing. Cancel prints
                // nothing.
                printDoc.PrinterSettings = printDialog.PrinterSettings;
                printDoc.Print();
            }
        }
        /// <summary>
        /// The two gratings always take opposite entries. Setting the other dropdown fires its
        /// handler, which sets this dropdown back to the index it already has. ComboBox raises
        /// SelectedIndexChanged only on a real change, so the pair stops after one round trip.
        /// </summary>
        private void scanGratingDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int sgIndex = scanGratingDropdown.SelectedIndex;            

            if (sgIndex == 0)
            {
                stationaryGratingDropdown.SelectedIndex = 1;
            }
            else
            {
                stationaryGratingDropdown.SelectedIndex = 0;
            }

            this.AdjustScanRange();
        }

        /// <summary>
        /// Mirror of the scan grating handler. Both handlers end in AdjustScanRange, so one user
        /// change can run the range check twice.
        /// </summary>
        private void stationaryGratingDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int sgIndex = stationaryGratingDropdown.SelectedIndex;            

            if (sgIndex == 0)
            {
                scanGratingDropdown.SelectedIndex = 1;
            }
            else
            {
                scanGratingDropdown.SelectedIndex = 0;
            }

            this.AdjustScanRange();
        }

        /// <summary>
        /// Keeps the start and end limits on the side of the fixed wavelength that the scanning
        /// grating allows, with a 10 nm gap. With the first scan grating entry and a fixed
        /// wavelength of 365, the range is 375 to 900. With the other entry it is 200 to 355.
        /// Returns true when either value had to be moved.
        /// </summary>
        private bool AdjustScanRange()
        {
            bool dataChanged = false;

            float lowLimit = 0;
            float highLimit = 0;

            // The fixed wavelength's own limits change with the grating choice. This keeps at
            // least 10 nm of scan range inside 200 to 900 nm on the allowed side.
            if (scanGratingDropdown.SelectedIndex == 0)
            {
                // With the first entry, the fixed wavelength may be 200 to 890 and the scan must
                // lie above it. With the other entry, it may be 210 to 900 and the scan must lie
                // below it.
                this.fixedWavelen.Minimum = 200;
                this.fixedWavelen.Maximum = 890;

                lowLimit = this.fixedWavelen.Value + 10;
                highLimit = 900;
            }
            else
            {
                this.fixedWavelen.Minimum = 210;
                this.fixedWavelen.Maximum = 900;

                lowLimit = 200;
                highLimit = this.fixedWavelen.Value - 10;
            }

            // An out-of-range start is moved to the low limit and an out-of-range end to the high
            // limit, so after a correction the scan covers the whole allowed range.
            if (startWavelen.Value < lowLimit || startWavelen.Value > highLimit)
            {
                // For example, with limits 375 to 900, a start of 300 becomes 375, and the message
                // gives both limits as {0} and {1}.
                startWavelen.Value = lowLimit;

                System.Text.StringBuilder message = new System.Text.StringBuilder();

                message.AppendFormat(Resources.GetString("ScanWavelenghts_StartWavelengthRange_Error"), lowLimit, highLimit);

                DallenorMessageBox.Show(3, message.ToString(), Resources.GetString("ScanWavelenghts_Error_Caption"),
                    MessageBoxButtons.OK, DallenorMessageBox.MessageType.Modal);

                dataChanged = true;
            }
            // The limits are set after the value check, so the check above compares against the
            // new range rather than the old bounds.
            this.startWavelen.Minimum = lowLimit;
            this.startWavelen.Maximum = highLimit;

            if (endWavelen.Value < lowLimit || endWavelen.Value > highLimit)
            {
                // For example, switching the scan grating to the other entry with a fixed
                // wavelength of 365 gives limits 200 to 355. A start of 375 becomes 200, an end of
                // 475 becomes 355, and two messages are shown.
                endWavelen.Value = highLimit;

                System.Text.StringBuilder message = new System.Text.StringBuilder();

                message.AppendFormat(Resources.GetString("ScanWavelenghts_EndWavelengthRange_Error"), lowLimit, highLimit);

                DallenorMessageBox.Show(3, message.ToString(), Resources.GetString("ScanWavelenghts_Error_Caption"),
                    MessageBoxButtons.OK, DallenorMessageBox.MessageType.Modal);

                dataChanged = true;
            }
            this.endWavelen.Minimum = lowLimit;
            this.endWavelen.Maximum = highLimit;

            return dataChanged;
        }

        /// <summary>
        /// The range is checked again when the fixed wavelength loses focus, because its value
        /// moves the allowed start and end limits.
        /// </summary>
        private void fixedWavelen_LostFocus(object sender, System.EventArgs e)
        {
            this.AdjustScanRange();
        }

        /// <summary>
        /// Builds one block of text for each listed peak, up to four, each with the shared signal
        /// units. It throws on XML that cannot be parsed or on a missing element.
        /// </summary>
        private static string XmlResults(string xmlIn)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the XML are not fetched during parsing.
            xmlDoc.XmlResolver = null;
            // LoadXml throws XmlException on malformed input, and XmlToText catches it.
            xmlDoc.LoadXml(xmlIn);

            XmlNode resultsRoot = xmlDoc.DocumentElement;

            // NumberOfPeaks must be an integer, or Convert.ToInt32 throws FormatException. A value
            // of 0 or less yields an empty string.
            int numberOfPeaks = System.Convert.ToInt32(resultsRoot["NumberOfPeaks"].InnerText);

            if (numberOfPeaks > 0)
            {
                // ScanWavelengths_Peak receives the peak number as {0}. ScanWavelengths_Wavelength
                // receives the wavelength, the Absorb value and the signal units as {0}, {1} and
                // {2}. For example, NumberOfPeaks 3 gives blocks numbered 1, 2 and 3.
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Peak"), 1);
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Wavelength"),
                    resultsRoot["Peak1Wavelen"].InnerText,
                    resultsRoot["Peak1Absorb"].InnerText,
                    resultsRoot["SignalUnits"].InnerText);
            }

            if (numberOfPeaks > 1)
            {
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Peak"), 2);
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Wavelength"),
                    resultsRoot["Peak2Wavelen"].InnerText,
                    resultsRoot["Peak2Absorb"].InnerText,
                    resultsRoot["SignalUnits"].InnerText);
            }

            if (numberOfPeaks > 2)
            {
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Peak"), 3);
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Wavelength"),
                    resultsRoot["Peak3Wavelen"].InnerText,
                    resultsRoot["Peak3Absorb"].InnerText,
                    resultsRoot["SignalUnits"].InnerText);
            }

            if (numberOfPeaks > 3)
            {
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Peak"), 4);
                sb.AppendFormat(Resources.GetString("ScanWavelengths_Wavelength"),
                    resultsRoot["Peak4Wavelen"].InnerText,
                    resultsRoot["Peak4Absorb"].InnerText,
                    resultsRoot["SignalUnits"].InnerText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Converts the results of the Scan Wavelength experiment to text.
        /// </summary>
        /// <param name="xmlIn">
        /// Results of the Scan Wavelength experiment in an Xml string.
        /// </param>
        public static string XmlToText(string xmlIn)
        {
            // On any failure the raw XML is returned unchanged, so the caller always gets some
            // text back.
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
                // The Title2 heading is placed first. If XmlResults throws, the partly built text
                // is dropped and the catch path returns the input instead.
                sb.Append(Resources.GetString("ScanWavelengths_Title2"));
                sb.Append(XmlResults(xmlIn));

                return sb.ToString();
            }
            catch (Exception excep)
            {
                TraceLog.WriteException(excep);
            }

            return xmlIn;            
        }
        /// <summary>
        /// This is to resize Results Panel
        /// </summary>
        /// <param name="sender">
        /// An object to sender
        /// </param>
        /// <param name="e">
        /// An object to e
        /// </param>
        private void resultsPanel_Resize(object sender, EventArgs e)
        {
            // The peak list fills 90% of the space under its top edge. For example, a panel height
            // of 300 with the list top at 50 gives a list height of 225.
            peakList.Height = 9 * (this.resultsPanel.Height - peakList.Top) / 10;
        }
    }
}
