/*
 * Provides a base dialog for running one instrument diagnostic, showing its live status and
 * handling its results. A realtime helper raises one event to fetch a status queue through
 * GetStatusAndData and another to display it. The display handler parses the first queue item as
 * XML status and derives idle, running and error flags from it. It uses those flags to enable the
 * buttons after the first status, to detect the end of a run and then fetch, display and log
 * results, and to refresh the runtime counter and state label. Derived dialogs supply the buttons,
 * counter and label through the public properties and override the virtual hooks.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Talrelor.Controls;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Keeps this form type hidden from COM clients.
    /// </summary>
    [ComVisibleAttribute(false)]
	public class FlrDiagDialogBaseClass : System.Windows.Forms.Form,System.ComponentModel.ISupportInitialize
	{
        #region GlobalDialogItems
        /// <summary>
        /// One-second timer (its interval is set in InitializeComponent) that counts countDown down
        /// and then re-enables the start/stop button.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Text for the start state; startStopButton_Click compares the button text against it to
        /// decide between starting and stopping.
        /// </summary>
        protected string START = Resources.GetString("DiagBase_Start");
        private string STOP = Resources.GetString("DiagBase_Stop");
        /// <summary>
        /// Ticks left before the start/stop button is re-enabled, and -1 until the first click.
        /// Both click paths set it to 6, which at the 1000 ms interval keeps the button disabled
        /// for about six seconds.
        /// </summary>
        private int countDown = -1;
        #endregion

        #region PrivateMemberVariables
        /// <summary>
        /// Starting maximum for the runtime counter when the status reports a total run time of
        /// zero or less.
        /// </summary>
        private const double BASERUNTIME = 3.0;      // seconds
        /// <summary>
        /// Set once the first-status branch has run, so FirstStatus and the first button setup
        /// happen only once; in abortable mode this waits for an idle status.
        /// </summary>
        private bool firstStatusRec = false;
        /// <summary>
        /// Limits the error-reset warning and abort to one occurrence per dialog.
        /// </summary>
        private bool firstAbortAtt = false;
        /// <summary>
        /// Form height without results, captured on first activation; zero means it has not been
        /// captured yet.
        /// </summary>
        protected int heightHideResults;
        /// <summary>
        /// Expanded height, recomputed from bottomControl on each expand.
        /// </summary>
        protected int heightShowResults;
        protected bool bShowResults;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in CommonInitialization; its two events drive all status handling.
        /// </summary>
        private RealtimeThread realtimeThread;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private System.Windows.Forms.Button startStopButton;
        private System.Windows.Forms.Button closeButton;
        private Talrelor.DALLENOR.ConsoleLabel functionState;
        private System.Windows.Forms.Control bottomControl;
        private System.Windows.Forms.Button _resultsButton;
        private String functionName;
        private String functionNameToLog;
        private string instrName;
        /// <summary>
        /// Set by the Stop click so the end of the run is still processed but no results are
        /// fetched; cleared after the next successful start.
        /// </summary>
        private bool aborted = false;
        /// <summary>
        /// Selects which first-status path runs and whether a started test turns the button into a
        /// Stop button.
        /// </summary>
        private bool testIsAbortable;
        /// <summary>
        /// Latched true when a status shows the running state for functionName, and cleared when
        /// the state returns to idle or error.
        /// </summary>
        private bool currentlyRunningThisTest = false;
        /// <summary>
        /// These three flags are recomputed from each status; startStopButton_Click relies on
        /// stateIsIdle to refuse starts while busy.
        /// </summary>
        private bool stateIsIdle = false;
        private bool stateIsRunning = false;
        private bool stateIsError = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Defaults to an abortable test; exceptions are traced rather than rethrown, so the form
        /// can be left partly initialized.
        /// </summary>
        public FlrDiagDialogBaseClass()
        {
            try
            {
                testIsAbortable = true;
                CommonInitialization();
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Lets a derived dialog declare its test non-abortable, which changes how the first status
        /// and the Start click set up the buttons.
        /// </summary>
        public FlrDiagDialogBaseClass(bool abortable)
        {
            try
            {
                testIsAbortable = abortable;
                CommonInitialization();
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }
        #endregion

        /// <summary>
        /// components owns timer1, so disposing it also stops and frees the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Designer code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FlrDiagDialogBaseClass));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // timer1
            //
            this.timer1.Enabled = false;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FlrDiagDialogBaseClass
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CausesValidation = false;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FlrDiagDialogBaseClass";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Activated += new System.EventHandler(this.FlrDiagDialogBaseClass_Activated);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region RealtimeThread
        /// <summary>
        /// Produces the object later passed to the display handler; while no remote connection
        /// exists it stays null and the display handler does nothing.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
        {
            statusObject = null;

            if (Globals.s_IRemote != null)
            {
                statusObject = GetStatusAndData();
            }
        }

        /// <summary>
        /// Handles one status snapshot: parse state, run first-status setup, finish a completed
        /// run, then refresh the running display or the idle/error message.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusAndData)
        {
            try
            {
                string strXmlStatus;
                if (oStatusAndData != null)
                {
                    // The first queue item is the XML status string; dequeuing it leaves only
                    // extra data items in the queue.
                    Queue queue = (Queue)oStatusAndData;
                    strXmlStatus = (string)queue.Dequeue();

                    XmlDocument statusAndData = new XmlDocument();
                    // A null resolver stops the loader from fetching external DTDs or entities
                    // referenced in the status text.
                    statusAndData.XmlResolver = null;
                    statusAndData.LoadXml(strXmlStatus);

                    XmlNode diagStatusRoot = statusAndData.DocumentElement;
                    // Each flag compares the State text with one system-state enumeration string;
                    // for any other state all three stay false, as while the instrument is still
                    // being identified.
                    stateIsIdle = (diagStatusRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1"));
                    stateIsRunning = (diagStatusRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"));
                    stateIsError = (diagStatusRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"));
                    string strFunction = diagStatusRoot["Function"].InnerText;
                    // A status for a different function never marks this dialog's test as running.
                    bool isFunction = (strFunction == functionName);
                    if (isFunction && stateIsRunning)
                        currentlyRunningThisTest = true;

                    if (testIsAbortable)
                    {
                        // Abortable tests wait for an idle state before enabling Start and Close
                        // and running FirstStatus.
                        if (!firstStatusRec && stateIsIdle)
                        {
                            firstStatusRec = true;
                            ClearResults();
                            if (startStopButton != null)
                                startStopButton.Enabled = true;
                            if (closeButton != null)
                                closeButton.Enabled = true;
                            if (runtimeCounter != null)
                                runtimeCounter.Unbounded = true;
                            FirstStatus(diagStatusRoot);
                        }
                        else if (!firstStatusRec && !firstAbortAtt && stateIsError)
                        {
                            // Error Reset may be required
                            firstAbortAtt = true;
                            // An error seen before any idle status shows a one-time warning and
                            // requests an abort; firstStatusRec stays false, so a later idle
                            // status still runs the setup above.
                            string message = Resources.GetString("DiagBase_ResetErrorMessage");
                            DallenorMessageBox.Show(1, message, Resources.GetString("DiagBase_ResettingCaption"),
                                MessageBoxButtons.OK, DallenorMessageBox.MessageType.WARNING);
                            InstrumentAbort();
                        }
                    }
                    else
                    {       // Non-abortable
                        // Non-abortable tests take the first status in any state and set up
                        // buttons according to it.
                        if (!firstStatusRec)
                        {
                            firstStatusRec = true;
                            ClearResults();
                            if (stateIsIdle)
                            {
                                if (startStopButton != null)
                                    startStopButton.Enabled = true;
                                if (closeButton != null)
                                    closeButton.Enabled = true;
                                if (runtimeCounter != null)
                                    runtimeCounter.Unbounded = true;
                            }
                            else if (currentlyRunningThisTest)
                            {
                                // Test was running when form is open; enable user to stop test
                                if (runtimeCounter != null)
                                    runtimeCounter.Unbounded = false;
                                // The test is already running when the dialog opens, so only Close
                                // is enabled; Start returns once the run ends.
                                if (startStopButton != null)
                                    startStopButton.Enabled = false;
                                if (closeButton != null)
                                    closeButton.Enabled = true;
                            }
                            else
                            {       // Not Idle, test is in the process of identifying instr.
                                // The instrument is busy with something other than this test, so
                                // Start stays disabled until an idle status ends a run.
                                if (startStopButton != null)
                                    startStopButton.Enabled = false;
                                if (closeButton != null)
                                    closeButton.Enabled = true;
                            }
                            // Lets the derived dialog take its initial data from the first status.
                            FirstStatus(diagStatusRoot);
                        } // if FirstStatusRec
                    }
                    // Runs for every status, whatever the state.
                    AdditionalStatusUpdateRunningOrNot(diagStatusRoot);
                    // Extra data items are passed on only when the status came with some.
                    if (queue.Count > 0)
                    {
                        AdditionalUpdateWithResidualQueue(queue);
                    }

                    // A run is over when the state is idle or error and either this test was
                    // running or the user aborted.
                    if (stateIsIdle || stateIsError)
                    {
                        if (currentlyRunningThisTest || aborted)
                        {
                            // Restores the idle UI: Start text, both buttons enabled, state text
                            // cleared.
                            currentlyRunningThisTest = false;
                            functionState.Text = "";
                            if (startStopButton != null)
                            {
                                startStopButton.Text = START;
                                startStopButton.Enabled = true;
                            }
                            if (closeButton != null)
                                closeButton.Enabled = true;
                            // Derived dialogs are told about the stop before any results are
                            // fetched.
                            OnDiagStopped();

                            // Results are collected only for a run that ended idle without an
                            // abort; an error state or Stop click skips them.
                            if (!stateIsError && !aborted)
                            { // Normal End with or without Aborted
                                string strResults = "";
                                bool xmlResults;
                                // The base version returns an empty string, so without an override
                                // nothing below runs.
                                GetResults(out strResults, out xmlResults);
                                if (strResults != null && strResults != "")
                                {
                                    // Only XML results are parsed and passed to DisplayResults;
                                    // plain results skip display but are still logged.
                                    if (xmlResults)
                                    {       // Results in Xml
                                        XmlDocument resultsDocument = new XmlDocument();
                                        resultsDocument.XmlResolver = null;
                                        resultsDocument.LoadXml(strResults);
                                        XmlNode resultsRoot = resultsDocument.DocumentElement;
                                        DisplayResults(resultsRoot);
                                    }
                                    string strResultsLog = String.Empty;
                                    // The base version logs the results text unchanged; an
                                    // override can reduce or reformat it.
                                    GetResultsToLog(strResults, out strResultsLog);
                                    if (strResultsLog != String.Empty)
                                    {
                                        // The log entry records the log function name, the
                                        // instrument identifier and the log text.
                                        LogWriter log = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                                        log.Diagnostic(functionNameToLog, instrName, strResultsLog);
                                    }
                                    // Signalled only when a non-empty results string was returned.
                                    OnDiagResultsAvailable();
                                } // result string empty
                            }   // not aborted
                        } // if running
                    } // idle or error

                    // Live display for this dialog's own running test.
                    if (currentlyRunningThisTest && isFunction)
                    {
                        if (runtimeCounter != null)
                        {
                            // Invariant culture parsing makes "12.5" read the same whatever the
                            // user's locale.
                            double runTime =
                                System.Convert.ToDouble(diagStatusRoot["RunTime"].InnerText, NumberFormatInfo.InvariantInfo);
                            double totalRunTime =
                                System.Convert.ToDouble(diagStatusRoot["TotalRunTime"].InnerText, NumberFormatInfo.InvariantInfo);
                            // A total of zero or less switches the counter to unbounded and starts
                            // its maximum at three seconds.
                            bool unbounded = (totalRunTime <= 0);
                            runtimeCounter.Unbounded = unbounded;
                            if (unbounded)
                            {
                                totalRunTime = BASERUNTIME;
                            }
                            // Grows the maximum by 30% while the runtime passes 95% of it, at most
                            // 50 times. For example, total 3 and runtime 4: 2.85 < 4 gives 3.9;
                            // 3.705 < 4 gives 5.07; 4.8165 >= 4 stops, so the maximum is 5.07.
                            for (int ii = 0; (runTime > 0.95 * totalRunTime) && ii < 50; ii++)
                            {
                                totalRunTime *= 1.3;
                            }
                            // Negative runtimes are shown as zero.
                            runtimeCounter.Value = (runTime < 0) ? 0 : runTime;
                            runtimeCounter.Maximum = totalRunTime;
                        }

                        if (functionState != null)
                        {
                            // An empty alarm type shows the function text, or a generic error in
                            // the error state; any alarm type is shown instead, in error style.
                            XmlNode alarmRoot = diagStatusRoot["LedAlarm"];
                            if (alarmRoot["Type"].InnerText == string.Empty)
                            {
                                if (stateIsError)
                                {
                                    functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ERROR;
                                    functionState.Text = Resources.GetString("Error_FLRError");
                                }
                                else
                                {
                                    functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SYSTEM_INIT;
                                    functionState.Text = diagStatusRoot["FunctionTextID"].InnerText;
                                }
                            }
                            else
                            {
                                functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ERROR;
                                functionState.TruncatedText = alarmRoot["Type"].InnerText;
                            }
                        }

                        // Lets a derived dialog update its own controls while its test runs.
                        AdditionalStatusUpdateRunning(diagStatusRoot);
                    }
                    else
                    {   // Not the current diagnostic or idle:  Set message from Led/Alarm status
                        // Led/Alarm message will always get presedence, but may not update fast enough!
                        if (stateIsError)
                        {
                            // Here the state label is used without a null check, so a dialog must
                            // assign FunctionStateLabel; otherwise the exception is traced below.
                            functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ERROR;
                            XmlNode alarmRoot = diagStatusRoot["LedAlarm"];
                            if (alarmRoot["Type"].InnerText == string.Empty)
                                functionState.Text = Resources.GetString("Error_FLRError");
                            else
                                functionState.Text = alarmRoot["Type"].InnerText;
                        }
                        else
                        {
                            // No error and not this test's run: clears the state text and resets
                            // the counter.
                            functionState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SYSTEM_INIT;
                            functionState.Text = "";
                            if (runtimeCounter != null)
                                runtimeCounter.Value = 0;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A missing XML element, an unparsable number or a wrong queue type ends handling
                // of this status; it is traced and the next status is processed as usual.
                TraceLog.WriteException(exc);
            }
        }
        #endregion

        #region CommonEventHandlers
        /// <summary>
        /// Turning updates off before closing keeps status events from reaching a closing form.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // User hit close button
            realtimeThread.EnableUpdates = false;
            Close();
        }

        /// <summary>
        /// The button text, not a separate flag, decides between start and stop.
        /// </summary>
        private void startStopButton_Click(object sender, System.EventArgs e)
        {
            if (startStopButton.Text == START)
            {		// Start
                // A start is attempted only when the last status was idle; otherwise a busy
                // message is shown.
                if (stateIsIdle)
                {
                    ClearResults();
                    // A false return from Start leaves the buttons and flags unchanged.
                    if (Start())
                    {
                        if (testIsAbortable)
                        {
                            // Abortable: the button becomes Stop but stays disabled, and Close is
                            // disabled, until the timer re-enables Stop after six ticks.
                            startStopButton.Text = STOP;
                            startStopButton.Enabled = false;
                            closeButton.Enabled = false;
                            countDown = 6;
                            timer1.Enabled = true;
                        }
                        else
                        {
                            // Non-abortable: the button keeps its Start text and stays disabled
                            // until a status marks the run as ended.
                            startStopButton.Enabled = false;
                        }
                        if (runtimeCounter != null)
                        {
                            runtimeCounter.Unbounded = true;
                            runtimeCounter.Value = 0;
                        }

                        OnDiagStarted();
                        functionState.Text = "";
                        // Clearing the abort flag lets the next completed run fetch results.
                        aborted = false;
                    }
                }
                else
                {
                    DallenorMessageBox.Show(1, Resources.GetString("DiagBase_InstrumentBusyMessage"), Resources.GetString("ErrorCaption"),
                        MessageBoxButtons.OK, DallenorMessageBox.MessageType.ERROR);
                }
            }
            else
            {   // Stop
                // Setting aborted first makes the next idle or error status finish the run and
                // skip the results fetch.
                aborted = true;
                InstrumentAbort();
                // Button text and state will be changed based on a status from instrument
                startStopButton.Text = START;
                startStopButton.Enabled = false;
                closeButton.Enabled = true;
                // The timer re-enables the button after six ticks even if no status arrives.
                countDown = 6;
                timer1.Enabled = true;
            }

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Optional; every use is null-checked.
        /// </summary>
        public Talrelor.Controls.CounterControl RuntimeCounter
        {
            set { this.runtimeCounter = value; }
            get { return this.runtimeCounter; }
        }

        /// <summary>
        /// Its bottom edge gives the expanded height; a Panel also gets the form background style.
        /// </summary>
        public System.Windows.Forms.Control BottomControl
        {
            set
            {
                this.bottomControl = value;
                if (bottomControl is System.Windows.Forms.Panel)
                {	// Set background style if Panel
                    ConsoleStyles.ChangeBackground(bottomControl, Talrelor.DALLENOR.BackgroundStyleType.FORM);
                }
            }
            get { return this.bottomControl; }
        }

        /// <summary>
        /// Assigning a button subscribes resultsButton_Click to its Click event.
        /// </summary>
        public System.Windows.Forms.Button ResultsButton
        {
            set
            {
                _resultsButton = value;
                _resultsButton.Click += new System.EventHandler(this.resultsButton_Click);
            }
            get { return this._resultsButton; }
        }

        /// <summary>
        /// The assigned button starts disabled and is enabled by the first suitable status.
        /// </summary>
        public System.Windows.Forms.Button StartStopButton
        {
            set
            {
                startStopButton = value;
                startStopButton.Enabled = false;
                startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            }
            get { return this.startStopButton; }
        }

        /// <summary>
        /// The assigned button starts enabled, so the dialog can always be closed.
        /// </summary>
        public System.Windows.Forms.Button CloseButton
        {
            set
            {
                closeButton = value;
                closeButton.Enabled = true;
                closeButton.Click += new System.EventHandler(this.closeButton_Click);
            }
            get { return this.closeButton; }
        }

        /// <summary>
        /// The label is written both with and without null checks in the status handler, so it
        /// should be assigned.
        /// </summary>
        public Talrelor.DALLENOR.ConsoleLabel FunctionStateLabel
        {
            set { this.functionState = value; }
            get { return this.functionState; }
        }
        #endregion

        #region ProtecteProperties
        /// <summary>
        /// Appears in the print header and the diagnostic log entry.
        /// </summary>
        protected string InstrIdentifier
        {
            set {instrName = value;}
            get {return instrName;}
        }

        /// <summary>
        /// Used as the log function name and as the default print title.
        /// </summary>
        protected string FunctionNameToLog
        {
            set {functionNameToLog = value;}
            get {return functionNameToLog;}
        }

        /// <summary>
        /// Must equal the status Function text for a run to count as this dialog's test.
        /// </summary>
        protected string FunctionName
        {
            set {functionName = value;}
            get {return functionName;}
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the form before creating the realtime helper, and subscribes both handlers before
        /// enabling updates so no status is missed.
        /// </summary>
        private void CommonInitialization()
        {
            try
            {
                InitializeComponent();
                functionName = "";
                functionNameToLog = "";
                instrName = "";
                stateIsIdle = false;
                stateIsRunning = false;
                stateIsError = false;
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.EnableUpdates = true;
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Overrides return true once the test has been started; the base version never starts
        /// anything.
        /// </summary>
        protected virtual bool Start()
        {
            // Only return false when something unexpected has lead to no action in
            // derived class (i.e. instrument not idle)
            return false;
        }

        protected virtual void OnDiagStarted()
        {
        }

        protected virtual void OnDiagStopped()
        {
        }

        protected virtual void OnDiagResultsAvailable()
        {
        }

        protected virtual void ClearResults()
        {
        }

        protected virtual void InstrumentAbort()
        {
        }

        /// <summary>
        /// Overrides return the results and whether they are XML.
        /// </summary>
        protected virtual void GetResults(out string resultsXml, out bool xmlResults)
        {
            resultsXml = "";
            xmlResults = false;
        }

        /// <summary>
        /// Returning an empty string suppresses the log entry.
        /// </summary>
        protected virtual void GetResultsToLog(string resultsXml, out string logXml)
        {
            logXml = resultsXml;
        }

        protected virtual void DisplayResults(XmlNode resultsRoot)
        {
        }

        /// <summary>
        /// Called only on receipt of first status.  Derived Instrument class may update
        /// status data and not display nor update it, or it may later.
        /// </summary>
        protected virtual void FirstStatus(XmlNode asRoot)
        {
        }

        /// <summary>
        /// Instrument-derived Diagnostic class overrides this method to get status and data
        /// from instrument
        /// </summary>
        /// <returns>Queue:  [0] = Status; [1..n] = Any data</returns>
        protected virtual Queue GetStatusAndData()
        {
            // Derived classes must put the XML status string first; any later items reach
            // AdditionalUpdateWithResidualQueue.
            Queue queue = new Queue();
            queue.Enqueue("");
            return queue;
        }

        protected virtual void AdditionalStatusUpdateRunning(XmlNode asRoot)
        {
        }

        protected virtual void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
        {
        }

        protected virtual void AdditionalUpdateWithResidualQueue(Queue queue)
        {
        }

        /// <summary>
        /// Builds one header line from the user, system and instrument texts, adding each only when
        /// non-empty, and ends it with CRLF.
        /// </summary>
        protected string GetPrintHeader()
        {
            StringBuilder line = new StringBuilder();
            string user = Globals.User;
            string system = Globals.systemStyle.Name;
            string instrument = InstrIdentifier;
            if (user.Length > 0)
            {
                line.AppendFormat(Resources.GetString("DiagBase_User"), user);
            }
            if (system.Length > 0)
            {
                line.AppendFormat(Resources.GetString("DiagBase_System"), system);
            }
            if (instrument.Length > 0)
            {
                line.AppendFormat(Resources.GetString("DiagBase_Instrument"), instrument);
            }
            line.Append("\r\n");
            return line.ToString();
        }

        /// <summary>
        /// Prints under the log function name as title.
        /// </summary>
        protected virtual void Print(string body)
        { // Uses FunctionNameToLog for title
            Print(FunctionNameToLog, body);
        }

        /// <summary>
        /// Shows a print dialog and prints with the chosen printer settings only when the user
        /// confirms.
        /// </summary>
        protected virtual void Print(string title, string body)
        {
            string header = GetPrintHeader();
            DallenorPrintDocument doc = new DallenorPrintDocument(title, header);
            doc.AddText(body);
            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                doc.PrinterSettings = dlg.PrinterSettings;
                doc.Print();
            }
        }

        #endregion

        /// <summary>
        /// Counts down once per tick and, at zero or below, stops the timer and re-enables
        /// Start/Stop.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            countDown--;
            if (countDown <= 0)
            {
                timer1.Enabled = false;
                startStopButton.Enabled = true;
            }
        }

        #region Results View
        /// <summary>
        /// Also records the collapsed height on the first activation only.
        /// </summary>
        private void FlrDiagDialogBaseClass_Activated(object sender, System.EventArgs e)
        {	// Set CancelButton here because Designer randomly switched between CancelButton and
            // AcceptButton properties.
            if (closeButton != null)
            {
                this.CancelButton = closeButton;
                closeButton.CausesValidation = false;
            }
            // Save the hide height before initialization of the results
            if (heightHideResults == 0)
                heightHideResults = this.Size.Height;
        }

        /// <summary>
        /// Each click flips between the expanded and collapsed heights and swaps the button text.
        /// </summary>
        protected void resultsButton_Click(object sender, System.EventArgs e)
        {
            bShowResults = !bShowResults;
            if (bShowResults)
            {
                // The expanded height is the bottom edge of bottomControl plus the caption height;
                // for example top 300, height 200 and caption 23 give 523.
                heightShowResults = bottomControl.Top + bottomControl.Size.Height + SystemInformation.CaptionHeight;
                this.Height = heightShowResults;
                ResultsButton.Text = Resources.GetString("CollapseResults");
            }
            else
            {
                this.Height = heightHideResults;
                ResultsButton.Text = Resources.GetString("ExpandResults");
            }
        }
        #endregion

        #region ISupportInitialize Members
        public void BeginInit()
        {
        }

        /// <summary>
        /// Called through the EndInit at the end of InitializeComponent; applies the base dialog
        /// background unless the process name equals the one checked.
        /// </summary>
        public void EndInit()
        {
            // Do not change color when running in Microsoft Visual studio
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                ConsoleStyles.ChangeBackground(this, Talrelor.DALLENOR.BackgroundStyleType.BASE_DIALOG);
            }
        }
        #endregion
    }
}
