// FLRChangeLamp.cs contains the class that changes the lamp.

using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Text;
using Talrelor.DALLENOR.Remote;
using System.Runtime.InteropServices;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Used to change the FLR detector lamp
    /// </summary>
    [ComVisible(false)]
    public class FLRChangeLamp : System.Windows.Forms.Form
    {
        #region Private members variables

        /// <summary>
        /// Shows the FLR detector lamp's current state, its good and total ignition counts and its
        /// install history, all read from the remote instrument held in iRemoteFLR. The Load
        /// handler fills the screen once through UpdateLampHistory. The install button opens a
        /// serial-number dialog, and on OK it sends the serial number and today's date to the
        /// instrument and writes a diagnostic log entry. It then starts timer1, whose single tick
        /// refreshes the screen a second later. Printing reads the labels and table as they are
        /// shown, and the Activated and Deactivate handlers switch the F1 help topic in and out.
        /// </summary>
        private IRemoteFLR iRemoteFLR;
        /// <summary>
        /// Resource text used as the category of the diagnostic log entry written after a lamp
        /// install.
        /// </summary>
        private string CHANGELAMP = Resources.GetString("ChangeLamp_ChangeLamp");
        /// <summary>
        /// filename and keyword hold the help ID that was active before this form was activated, so
        /// Deactivate can restore it.
        /// </summary>
        string filename = string.Empty;
        string keyword = string.Empty;

        #endregion Private members variables
        #region UI items

        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private ConsolePanel consolePanel1;
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel currentState;
        private ConsoleLabel totalIgnit;
        private ConsoleListView lampHist;
        /// <summary>
        /// The designer sets a 1000 ms interval but leaves it disabled, so it only runs once the
        /// install handler enables it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ConsoleButton installButton;
        private ConsoleButton printButton;
        private ConsoleButton cancelButton;
        private System.ComponentModel.IContainer components;
        private ConsoleLabel goodIgnit;
        private ConsoleLabel consoleLabel2;

        #endregion UI items

        #region Constructor
        /// <summary>
        /// Required designer variable for this class
        /// </summary>
        public FLRChangeLamp()
        {
            // This constructor leaves iRemoteFLR unset and skips the popup background, and any
            // exception from InitializeComponent is written to the trace log.
            try
            {
                // Required designer variable for this class
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="iRemote">used to access the remote instrument</param>
        public FLRChangeLamp(IRemoteFLR iRemote)
        {
            // iRemoteFLR is assigned after InitializeComponent, so if that call throws, the
            // exception is ignored and iRemoteFLR stays unset.
            try
            {
                // Required designer variable for this class
                InitializeComponent();

                // Change to popup style background
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PopupBackground);

                // Save the reference to the remote instrument
                iRemoteFLR = iRemote;
            }
            catch (Exception)
            {
            }
        }
        #endregion Constructor

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">indicates if resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Check if should dispose of resources
            if (disposing)
            {
                // components owns timer1, so disposing it here also disposes the timer.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Form designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRChangeLamp));
            this.installButton = new ConsoleButton();
            this.lampHist = new ConsoleListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.printButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.consolePanel1 = new ConsolePanel();
            this.totalIgnit = new ConsoleLabel();
            this.currentState = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.consoleLabel10 = new ConsoleLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.consoleLabel2 = new ConsoleLabel();
            this.goodIgnit = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.installButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.totalIgnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.goodIgnit)).BeginInit();
            this.SuspendLayout();
            // 
            // installButton
            // 
            this.installButton.BackColor = System.Drawing.Color.GreenYellow;
            this.installButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ButtonBackground;
            this.installButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonFont;
            this.installButton.Exclusive = false;
            resources.ApplyResources(this.installButton, "installButton");
            this.installButton.ForeColor = System.Drawing.Color.Black;
            this.installButton.HasError = false;
            this.installButton.Name = "installButton";
            this.installButton.Offline = false;
            this.installButton.ToolTip = "";
            this.installButton.UseVisualStyleBackColor = false;
            this.installButton.Click += new System.EventHandler(OnInstallButtonClicked);
            // 
            // lampHist
            // 
            this.lampHist.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.lampHist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lampHist.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.lampHist.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.LVCellFont;
            this.lampHist.Exclusive = false;
            resources.ApplyResources(this.lampHist, "lampHist");
            this.lampHist.ForeColor = System.Drawing.Color.Navy;
            this.lampHist.GridLines = true;
            this.lampHist.Name = "lampHist";
            this.lampHist.Offline = false;
            this.lampHist.ToolTip = "";
            this.lampHist.UseCompatibleStateImageBehavior = false;
            this.lampHist.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ButtonBackground;
            this.printButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonFont;
            this.printButton.Exclusive = false;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ButtonBackground;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ButtonFont;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.FLRChangeLampScreenCancelButton_Click);
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consolePanel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.consolePanel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GenericFont;
            this.consolePanel1.Controls.Add(this.goodIgnit);
            this.consolePanel1.Controls.Add(this.totalIgnit);
            this.consolePanel1.Controls.Add(this.currentState);
            this.consolePanel1.Controls.Add(this.consoleLabel3);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Controls.Add(this.consoleLabel1);
            this.consolePanel1.Controls.Add(this.consoleLabel10);
            this.consolePanel1.Exclusive = false;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            // 
            // totalIgnit
            // 
            this.totalIgnit.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.totalIgnit.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.totalIgnit.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ContentsFont;
            this.totalIgnit.DecimalPlaces = -1;
            this.totalIgnit.Exclusive = false;
            resources.ApplyResources(this.totalIgnit, "totalIgnit");
            this.totalIgnit.ForeColor = System.Drawing.Color.Navy;
            this.totalIgnit.Name = "totalIgnit";
            this.totalIgnit.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.totalIgnit.Offline = false;
            this.totalIgnit.WordWrap = false;
            // 
            // currentState
            // 
            this.currentState.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.currentState.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.currentState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ContentsUntrimmedFont;
            this.currentState.DecimalPlaces = -1;
            this.currentState.Exclusive = false;
            resources.ApplyResources(this.currentState, "currentState");
            this.currentState.ForeColor = System.Drawing.Color.Navy;
            this.currentState.Name = "currentState";
            this.currentState.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.currentState.Offline = false;
            this.currentState.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel3.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.consoleLabel3.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.TableFont;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.consoleLabel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.TableFont;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel10.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.consoleLabel10.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.TapeFont;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.WordWrap = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel2.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.consoleLabel2.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.TableFont;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // goodIgnit
            // 
            this.goodIgnit.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.goodIgnit.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlBackground;
            this.goodIgnit.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ContentsFont;
            this.goodIgnit.DecimalPlaces = -1;
            this.goodIgnit.Exclusive = false;
            resources.ApplyResources(this.goodIgnit, "goodIgnit");
            this.goodIgnit.ForeColor = System.Drawing.Color.Navy;
            this.goodIgnit.Name = "goodIgnit";
            this.goodIgnit.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Floating;
            this.goodIgnit.Offline = false;
            this.goodIgnit.WordWrap = false;
            // 
            // FLRChangeLamp
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.consolePanel1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.lampHist);
            this.Controls.Add(this.installButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLRChangeLamp";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Deactivate += new System.EventHandler(this.FLRChangeLamp_Deactivate);
            this.Activated += new System.EventHandler(this.FLRChangeLamp_Activated);
            this.Load += new System.EventHandler(this.FLRChangeLamp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.installButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.totalIgnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.goodIgnit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Form designer code

        #region Button press handlers
        /// <summary>
        /// Closes the change lamp screen without making any changes.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void FLRChangeLampScreenCancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

		#region Remote Client Methods
		/// <summary>
        /// The InstallButton was pressed. Set the lamp serial number.
		/// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnInstallButtonClicked(object sender, System.EventArgs e)
        {
            FLRSetLampSerialNumber flrSetLampSerialNumber = new FLRSetLampSerialNumber(iRemoteFLR);
            // The install is recorded on the instrument and logged only when the dialog returns
            // OK.
            if (flrSetLampSerialNumber.ShowDialog() == DialogResult.OK)
            {
                //set serial# screen okay
                //get the current time and date
                DateTime dt = DateTime.Now;
                // The month, day and year are passed to ChangeLamp as floats, so a day of 7 is
                // sent as 7f.
                float month = dt.Month;
                float day = dt.Day;
                float year = dt.Year;
                iRemoteFLR.ChangeLamp(flrSetLampSerialNumber.SerialNumberString,
                                                           month, day, year);
                //Create string for logging
                string logMessage = Resources.GetString("ChangeLamp_Date") + dt.ToString() + "   " + 
                    Resources.GetString("ChangeLamp_SerialNumberPrompt") + flrSetLampSerialNumber.SerialNumberString;

                // The logger is built from the global remote system's context, not from
                // iRemoteFLR, while iRemoteFLR.Name names the source of the entry.
                LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                logWriter.Diagnostic(CHANGELAMP, iRemoteFLR.Name, logMessage);
 
            }
            flrSetLampSerialNumber.Dispose();
            // The refresh is started whether the dialog returned OK or was cancelled.
            timer1.Enabled = true;
        }

        private void FLRChangeLamp_Load(object sender, EventArgs e)
        {
            UpdateLampHistory();
        }

        private void UpdateLampHistory()
        {
            // Uses the same lock as printButton_Click, so a print never reads the labels and table
            // while they are being rebuilt.
            lock (this)
            {
                //update the lamp current Status
                currentState.Text = iRemoteFLR.LampState;
                goodIgnit.Text = iRemoteFLR.LampGoodIgnitions;
                totalIgnit.Text = iRemoteFLR.LampTotalIgnitions;
                // get lamp history
                string[] installDate;
                string[] serialNumber;
                string[] hours;
                // Returns three parallel arrays, in which index i of each array describes one lamp
                // install.
                iRemoteFLR.GetLampHistory(out installDate,
                    out serialNumber,
                    out hours);
                // check if lamp history data is valid
                if ((null == installDate) || (null == serialNumber) || (null == hours))
                {
                    // The three labels have already been updated at this point, so a null array
                    // leaves only the history table unchanged.
                    return;
                }

                // go through each line of lamp history and convert the installDate to short date format
                for (int i = 0; i < installDate.Length; i++)
                {
                    // protect from exception.
                    try
                    {
                        // creat the CultureInfo from known language, 
                        //we know the date string is in this format, so we use universal culture
                        // and parseDateTime to get the short data format.
                        CultureInfo MyCultureInfo = new CultureInfo("en-US", true);
                        // Parsing with en-US reads the instrument's strings month first, whatever
                        // the local culture is. The result is then rewritten in the local
                        // culture's short date form. If a string does not parse, it is left as it
                        // is.
                        DateTime myDateTime = DateTime.Parse(installDate[i], MyCultureInfo);
                        installDate[i] = myDateTime.ToShortDateString();
                    }
                    catch
                    {
                    }
                }

                //nuke the table from before
                lampHist.Items.Clear();
                //populate the lamp history table
                for (int i = 0; i < installDate.Length; ++i)
                {
                    // One row is added for each installDate entry, and serialNumber and hours are
                    // indexed by the same i.
                    ListViewItem lvi = new ListViewItem(installDate[i]);
                    lvi.SubItems.Add(serialNumber[i]);
                    lvi.SubItems.Add(hours[i]);
                    lampHist.Items.Add(lvi);
                }

            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer before the refresh makes it fire only once for each install.
            timer1.Enabled = false;
            UpdateLampHistory();
        }
		#endregion
		#region f1 help
				
		private void FLRChangeLamp_Activated(object sender, System.EventArgs e)
		{
			// Saves the help ID currently in effect into filename and keyword before pointing F1
			// at this form's help topic.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this,"acqFLR.chm::", "Maintaining_the_FLR_Detector/Changing_the_lamp.htm");
		}

		private void FLRChangeLamp_Deactivate(object sender, System.EventArgs e)
		{
			// Restores the help ID that was saved when the form was activated.
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}
		#endregion

        private void printButton_Click(object sender, EventArgs e)
        {
            DallenorPrintDocument doc = new DallenorPrintDocument(Resources.GetString("ChangeLamp_PrintTitle"));

            // Takes the lock that UpdateLampHistory uses, so the printout matches one consistent
            // refresh.
            lock (this)
            {
                //print the current Status
                StringBuilder builder = new StringBuilder();
                builder.Append(Resources.GetString("ChangeLamp_CurrentLamp"));
                builder.AppendFormat(Resources.GetString("ChangeLamp_State"), currentState.Text);
                builder.AppendFormat(Resources.GetString("ChangeLamp_GoodIgnitions"), goodIgnit.Text);
                builder.AppendFormat(Resources.GetString("ChangeLamp_TotalIgnitions"), totalIgnit.Text);
                doc.AddText(builder.ToString());

                //print lamp history
                int rows = lampHist.Items.Count;
                string name = Resources.GetString("ChangeLamp_PrintFontName");
                // The print font name, size and style come from resource strings, and float.Parse
                // and Enum.Parse throw if those strings are not valid.
                float size = float.Parse(Resources.GetString("ChangeLamp_PrintFontSize"));
                FontStyle style = (FontStyle)Enum.Parse(typeof(FontStyle), Resources.GetString("ChangeLamp_PrintFontStyle"));
                Font font = new Font(name, size, style);
                
                // Clears the status text, which has already been added to the document, so the
                // builder can be reused for the history rows.
                builder.Length = 0;

                for (int i = 0; i < rows; ++i)
                {
                    ListViewItem lvi = lampHist.Items[i];
                    builder.Length = 0;
                    string printLineNumberFormatString = Resources.GetString("ChangeLamp_PrintLineNumber");
                    builder.AppendFormat(printLineNumberFormatString, (i + 1));
                    // Pads the row number so the columns line up for up to three digits: row 7
                    // gets two spaces, row 42 gets one and row 150 gets none.
                    if ((i + 1) < 10)
                    {
                        builder.Append("  ");
                    }
                    else if ((i + 1) < 100)
                    {
                        builder.Append(" ");
                    }
                    builder.AppendFormat(Resources.GetString("ChangeLamp_InstallDate"), lvi.SubItems[0].Text);
                    // The serial number and hours are printed only when the row has those
                    // sub-items.
                    if (lvi.SubItems.Count > 1)
                    {
                        builder.AppendFormat(Resources.GetString("ChangeLamp_SerialNumber"), lvi.SubItems[1].Text);
                    }
                    if (lvi.SubItems.Count > 2)
                    {
                        builder.AppendFormat(Resources.GetString("ChangeLamp_Hours"), lvi.SubItems[2].Text);
                    }
                    builder.Append("\r\n");
                    // Each history row is added as its own text block in the resource font, while
                    // the status block uses the document's default font.
                    doc.AddText(builder.ToString(), font);
                }
            }

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = doc;

            // The document is printed only when the user confirms the dialog, and the printer
            // settings chosen there are copied onto the document first.
            DialogResult result = printDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                doc.PrinterSettings = printDialog.PrinterSettings;
                doc.Print();
            }
            printDialog.Dispose();
            // The dialog and the document are disposed whether or not anything was printed.
            doc.Dispose();
        }
    }
}
