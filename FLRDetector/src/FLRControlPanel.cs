/*
 * Builds a COM-visible control panel for a fluorescence detector. It shows the detector's state,
 * gain, channel A wavelengths, operating mode, lamp state and a status LED, and it lets the
 * operator switch the lamp, auto-zero, reset or open help. ConnectToServer or SetConfig obtains
 * the remote IRemoteFLR interface. The realtimeThread created in the constructor then drives
 * refreshes through two events: one fetches the status XML, and the other copies the remote
 * properties onto the labels, buttons and LED. Instrument actions go through the same interface
 * and are skipped while it is null, and failures are logged through TraceLog rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    partial class FLRControlPanel
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path disposes the container. It holds the tool tip created with
            // this.components in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRControlPanel));
            this.consoleLabel1 = new ConsoleLabel();
            this.statusLed = new System.Windows.Forms.PictureBox();
            this.stateText = new ConsoleLabel();
            this.lampButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.emissionUnits = new ConsoleLabel();
            this.excitationWavelengthLabel = new ConsoleLabel();
            this.emissionWavelengthLabel = new ConsoleLabel();
            this.excitationWavelength = new ConsoleLabel();
            this.emissionWavelength = new ConsoleLabel();
            this.emissionWavelengthUnits = new ConsoleLabel();
            this.excitationWavelengthUnits = new ConsoleLabel();
            this.gainLabel = new ConsoleLabel();
            this.gain = new ConsoleLabel();
            this.emissionUnitsLabel = new ConsoleLabel();
            this.modeLabel = new ConsoleLabel();
            this.mode = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mode)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.consoleLabel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Name = "statusLed";
            this.statusLed.TabStop = false;
            this.statusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.stateText.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InfoText;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // lampButton
            // 
            this.lampButton.Image = ((System.Drawing.Image)(resources.GetObject("lampButton.Image")));
            resources.ApplyResources(this.lampButton, "lampButton");
            this.lampButton.Name = "lampButton";
            this.toolTip1.SetToolTip(this.lampButton, resources.GetString("lampButton.ToolTip"));
            this.lampButton.Click += new System.EventHandler(this.lampButton_Click);
            this.lampButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // emissionUnits
            // 
            resources.ApplyResources(this.emissionUnits, "emissionUnits");
            this.emissionUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.emissionUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Text;
            this.emissionUnits.DecimalPlaces = 1;
            this.emissionUnits.Exclusive = false;
            this.emissionUnits.ForeColor = System.Drawing.Color.Navy;
            this.emissionUnits.Name = "emissionUnits";
            this.emissionUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.emissionUnits.Offline = false;
            this.emissionUnits.WordWrap = false;
            // 
            // excitationWavelengthLabel
            // 
            this.excitationWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.excitationWavelengthLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.excitationWavelengthLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.excitationWavelengthLabel.DecimalPlaces = -1;
            this.excitationWavelengthLabel.Exclusive = false;
            resources.ApplyResources(this.excitationWavelengthLabel, "excitationWavelengthLabel");
            this.excitationWavelengthLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.excitationWavelengthLabel.Name = "excitationWavelengthLabel";
            this.excitationWavelengthLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.excitationWavelengthLabel.Offline = false;
            this.excitationWavelengthLabel.WordWrap = true;
            // 
            // emissionWavelengthLabel
            // 
            this.emissionWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionWavelengthLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.emissionWavelengthLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.emissionWavelengthLabel.DecimalPlaces = -1;
            this.emissionWavelengthLabel.Exclusive = false;
            resources.ApplyResources(this.emissionWavelengthLabel, "emissionWavelengthLabel");
            this.emissionWavelengthLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.emissionWavelengthLabel.Name = "emissionWavelengthLabel";
            this.emissionWavelengthLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.emissionWavelengthLabel.Offline = false;
            this.emissionWavelengthLabel.WordWrap = true;
            // 
            // excitationWavelength
            // 
            resources.ApplyResources(this.excitationWavelength, "excitationWavelength");
            this.excitationWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.excitationWavelength.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.excitationWavelength.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Text;
            this.excitationWavelength.DecimalPlaces = 0;
            this.excitationWavelength.Exclusive = false;
            this.excitationWavelength.ForeColor = System.Drawing.Color.Navy;
            this.excitationWavelength.Name = "excitationWavelength";
            this.excitationWavelength.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.excitationWavelength.Offline = false;
            this.excitationWavelength.WordWrap = false;
            // 
            // emissionWavelength
            // 
            resources.ApplyResources(this.emissionWavelength, "emissionWavelength");
            this.emissionWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionWavelength.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.emissionWavelength.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Text;
            this.emissionWavelength.DecimalPlaces = 0;
            this.emissionWavelength.Exclusive = false;
            this.emissionWavelength.ForeColor = System.Drawing.Color.Navy;
            this.emissionWavelength.Name = "emissionWavelength";
            this.emissionWavelength.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.emissionWavelength.Offline = false;
            this.emissionWavelength.WordWrap = false;
            // 
            // emissionWavelengthUnits
            // 
            this.emissionWavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionWavelengthUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.emissionWavelengthUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.emissionWavelengthUnits.DecimalPlaces = -1;
            this.emissionWavelengthUnits.Exclusive = false;
            resources.ApplyResources(this.emissionWavelengthUnits, "emissionWavelengthUnits");
            this.emissionWavelengthUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.emissionWavelengthUnits.Name = "emissionWavelengthUnits";
            this.emissionWavelengthUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.emissionWavelengthUnits.Offline = false;
            this.emissionWavelengthUnits.WordWrap = true;
            // 
            // excitationWavelengthUnits
            // 
            this.excitationWavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.excitationWavelengthUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.excitationWavelengthUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.excitationWavelengthUnits.DecimalPlaces = -1;
            this.excitationWavelengthUnits.Exclusive = false;
            resources.ApplyResources(this.excitationWavelengthUnits, "excitationWavelengthUnits");
            this.excitationWavelengthUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.excitationWavelengthUnits.Name = "excitationWavelengthUnits";
            this.excitationWavelengthUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.excitationWavelengthUnits.Offline = false;
            this.excitationWavelengthUnits.WordWrap = true;
            // 
            // gainLabel
            // 
            this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.gainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.gainLabel.DecimalPlaces = -1;
            this.gainLabel.Exclusive = false;
            resources.ApplyResources(this.gainLabel, "gainLabel");
            this.gainLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.gainLabel.Name = "gainLabel";
            this.gainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.gainLabel.Offline = false;
            this.gainLabel.WordWrap = true;
            // 
            // gain
            // 
            resources.ApplyResources(this.gain, "gain");
            this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Text;
            this.gain.DecimalPlaces = 0;
            this.gain.Exclusive = false;
            this.gain.ForeColor = System.Drawing.Color.Navy;
            this.gain.Name = "gain";
            this.gain.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.gain.Offline = false;
            this.gain.WordWrap = false;
            // 
            // emissionUnitsLabel
            // 
            this.emissionUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.emissionUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.emissionUnitsLabel.DecimalPlaces = -1;
            this.emissionUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.emissionUnitsLabel, "emissionUnitsLabel");
            this.emissionUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.emissionUnitsLabel.Name = "emissionUnitsLabel";
            this.emissionUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.emissionUnitsLabel.Offline = false;
            this.emissionUnitsLabel.WordWrap = true;
            // 
            // modeLabel
            // 
            this.modeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.modeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.modeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormSubTitle;
            this.modeLabel.DecimalPlaces = -1;
            this.modeLabel.Exclusive = false;
            resources.ApplyResources(this.modeLabel, "modeLabel");
            this.modeLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.modeLabel.Offline = false;
            this.modeLabel.WordWrap = true;
            // 
            // mode
            // 
            resources.ApplyResources(this.mode, "mode");
            this.mode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.mode.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.FormGraden;
            this.mode.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Text;
            this.mode.DecimalPlaces = 0;
            this.mode.Exclusive = false;
            this.mode.ForeColor = System.Drawing.Color.Navy;
            this.mode.Name = "mode";
            this.mode.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.None;
            this.mode.Offline = false;
            this.mode.WordWrap = false;
            // 
            // FLRControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.modeLabel);
            this.Controls.Add(this.mode);
            this.Controls.Add(this.gainLabel);
            this.Controls.Add(this.emissionUnitsLabel);
            this.Controls.Add(this.excitationWavelengthUnits);
            this.Controls.Add(this.emissionWavelengthUnits);
            this.Controls.Add(this.gain);
            this.Controls.Add(this.emissionWavelength);
            this.Controls.Add(this.excitationWavelength);
            this.Controls.Add(this.emissionWavelengthLabel);
            this.Controls.Add(this.excitationWavelengthLabel);
            this.Controls.Add(this.emissionUnits);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lampButton);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.stateText);
            this.Name = "FLRControlPanel";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FLRControlPanel_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Runs when the assembly is registered for COM, receiving the type being registered.
        /// ComHelper marks that type as safe for scripting.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }
        
        /// <summary>
        /// Counterpart of RegisterFunction, run when the type is unregistered from COM, to remove
        /// the safe-for-scripting marking.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        /// <summary>
        /// Shared by both constructors. Resources is initialised with this assembly before the menu
        /// captions are looked up. InitializeComponent must create pictureBox1 and statusLed before
        /// their image and region are touched below. The realtime thread is wired last, after the
        /// controls its handlers use exist. Any exception is logged and swallowed, so a failure
        /// part way leaves later fields such as popup or realtimeThread unset.
        /// </summary>
        private void ConstructFLRControlPanel()
        {
            try
            {
                // User painting with double buffering keeps the panel from flickering when the
                // status handler invalidates it on every refresh.
                this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
                this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
                statusLEDResource = new ConsoleStatusLED();
                Utilities.DemandLoad();
                Resources.Initialize(this.GetType().Assembly);

                InitializeComponent();

                Crownwood.DotNetMagic.Menus.MenuCommand cmdAutoZero = new Crownwood.DotNetMagic.Menus.MenuCommand(
                    Resources.GetString("ControlPanel_Menu_AutoZero"),
                    new System.EventHandler(this.autoZeroMenu_Click));
                Crownwood.DotNetMagic.Menus.MenuCommand cmdReset = new Crownwood.DotNetMagic.Menus.MenuCommand(
                    Resources.GetString("ControlPanel_Menu_Reset"),
                    new System.EventHandler(this.resetMenu_Click));
                Crownwood.DotNetMagic.Menus.MenuCommand cmdHelp = new Crownwood.DotNetMagic.Menus.MenuCommand(
                    Resources.GetString("ControlPanel_Menu_Help"),
                    new System.EventHandler(this.helpMenu_Click));
                popup = new Crownwood.DotNetMagic.Menus.PopupMenu();
                popup.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    cmdAutoZero,
                    cmdReset,
                    cmdHelp});
                // Auto-zero and reset get an Update handler that enables them only when connected
                // and not exclusive. Help has no such handler.
                cmdAutoZero.Update += new EventHandler(MenuItemNotExclusive);
                cmdReset.Update += new EventHandler(MenuItemNotExclusive);

                // The three lamp images are loaded once here and swapped onto lampButton by the
                // status handler according to the lamp state.
                lampError = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampErrorTool_small.gif", new Point(0, 0));
                lampOff = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampOffTool_small.gif", new Point(0, 0));
                lampOn = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampOnTool_small.gif", new Point(0, 0));
                TraceLog.Initialize("DallenorConsoleLog.txt", true);
                // Remove the blue border from the Status LED bitmap
                Bitmap LEDBitmap = (Bitmap)this.pictureBox1.Image;
                // The pixel at (1,1) is taken as the border colour. MakeTransparent then clears
                // every pixel of that colour in the warning image shown when lamp hours pass the
                // threshold.
                Color borderColor = LEDBitmap.GetPixel(1, 1);
                LEDBitmap.MakeTransparent(borderColor);
                this.pictureBox1.Image = LEDBitmap;

                // Set the status LED's mask region
                maskBmp = statusLEDResource.LEDBitmap(
                    LED.Mode.Mask);
                // The mask bitmap is turned into a region keyed on black and applied to statusLed,
                // so the LED image is drawn only inside that region.
                maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
                statusLed.Region = maskLEDRegion;

                // Prefix for emissionUnitsLabel. The status handler appends the remote SignalUnits
                // to it on every update.
                this.channelALabel = Resources.GetString("ControlPanel_ChannelALabel");

                // The thread gets this panel and two handlers. RealTimeThreadEvent supplies the
                // status object, and DisplayStatusDataEvent applies the remote values to the
                // controls. ConnectToServer later sets EnableUpdates to true.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// This initialiser runs before either constructor body, so the resource string assigned in
        /// ConstructFLRControlPanel replaces this empty default.
        /// </summary>
        private string channelALabel = String.Empty;

        public FLRControlPanel()
        {
            ConstructFLRControlPanel();
        }

        /// <summary>
        /// Stores the configuration id but does not connect. SetConfig or ConnectToServer must
        /// still supply the remote interface.
        /// </summary>
        public FLRControlPanel(string id)
        {
            configID = id;
            ConstructFLRControlPanel();
        }

        /// <summary>
        /// Looks up the interface for id through the shared Globals.Remote, which ConnectToServer
        /// assigns, and logs whether one was found. A null result leaves iRemoteFLR null, so the
        /// status, menu and lamp handlers skip the instrument.
        /// </summary>
        public void SetConfig(string id)
        {
            configID = id;
            bool connected = false;
            iRemoteFLR = (Talrelor.DALLENOR.Remote.IRemoteFLR)Globals.Remote.GetControlPanelRemoteInterface(configID);
            connected = (iRemoteFLR != null);
            TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + connected.ToString(), "FLR Control Panel");
        }

        #region Name Properties

        /// <summary>
        /// Setting true copies the remote instrument name into consoleLabel1, reading iRemoteFLR,
        /// so a connection must exist first. Setting false leaves the current caption unchanged.
        /// </summary>
        public bool UseLongName
        {
            get { return (useLongName); }
            set
            {
                useLongName = value;
                if (useLongName == true)
                {
                    this.consoleLabel1.Text = this.iRemoteFLR.Name;
                }
            }
        }

        #endregion //Name Properties
        #region Rounded Corner Properties

        /// <summary>
        /// Only stored here. OnLayout reads it on every layout pass.
        /// </summary>
        public bool RoundedCorners
        {
            get { return (roundedCorners); }
            set { roundedCorners = value; }
        }

        #endregion //Rounded Corner Properties

        /// <summary>
        /// When RoundedCorners is set, ConsoleStyles reshapes the panel before each base layout, so
        /// the corners follow later size changes.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (RoundedCorners == true)
                ConsoleStyles.MakeRoundedCorners(this);
            base.OnLayout(levent);
        }

        /// <summary>
        /// Supplies the status object for realtimeThread. It returns StatusXml from the remote
        /// interface, or null when not connected or when the read throws; a throw is logged.
        /// </summary>
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            try
            {
                if (iRemoteFLR != null)
                {
                    statusObject = iRemoteFLR.StatusXml;
                }
            }
            catch (Exception fault)
            {
                TraceLog.WriteException(fault);
            }
            return;
        }

        /// <summary>
        /// Applies the current remote state to the controls. Every value is read directly from
        /// iRemoteFLR, and nothing changes when it is null. An exception, for example from a gain
        /// or lamp-hours string that does not parse, is logged and ends the update there. Controls
        /// handled after that point keep the values from the previous update.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                if (iRemoteFLR != null)
                {
                    // Cached once per update, so the lamp button and the console controls at the
                    // end see the same exclusive flag.
                    this.Exclusive = iRemoteFLR.IsExclusive;
                    string state = iRemoteFLR.StatusState;
                    // The error state switches the state text to the error font. Every other state
                    // uses the normal info font.
                    if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
                        stateText.ConsoleFontStyle = FontStyleType.InfoErrorText;
                    else
                        stateText.ConsoleFontStyle = FontStyleType.InfoText;

                    // The text depends on the state. In error it shows the alarm, or a generic FLR
                    // error text when the alarm is empty. While running it shows the function
                    // text, except for the LC chromatogram function, where the state name is
                    // shown. While initializing it shows the state followed by the function text.
                    // When idle it shows the alarm. Any other state shows its own name.
                    if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
                    {
                        if (iRemoteFLR.Alarm != "")
                            stateText.TruncatedText = iRemoteFLR.Alarm;
                        else
                            stateText.TruncatedText = Resources.GetString("Error_FLRError");
                    }
                    else if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"))
                    {
                        if (iRemoteFLR.Function != Resources.GetICSEnumeration("tFunction", "Fid_LcChromatogram_1001"))
                            stateText.TruncatedText = iRemoteFLR.FunctionText;
                        else
                            stateText.TruncatedText = state;
                    }
                    else if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0"))
                    {
                        stateText.TruncatedText = state + ": " + iRemoteFLR.FunctionText;
                    }
                    else if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2"))
                    {
                        stateText.TruncatedText = state;
                    }
                    else if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateReady_3"))
                    {
                        stateText.TruncatedText = state;
                    }
                    else if (state == Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1"))
                    {
                        stateText.TruncatedText = iRemoteFLR.Alarm;
                    }
                    else
                    {
                        stateText.TruncatedText = state;
                    }

                    // The gain is parsed with the invariant culture, so a point is expected as the
                    // decimal separator. Values below 1 get two decimals and others none: "0.456"
                    // shows 0.46 and "12.7" shows 13, formatted in the current culture.
                    double gainValue = Convert.ToDouble(iRemoteFLR.Gain,System.Globalization.NumberFormatInfo.InvariantInfo);

                    if (gainValue < 1.0)
                    {
                        this.gain.DecimalPlaces = 2;
                        this.gain.Text = String.Format("{0:0.00}", gainValue);
                    }
                    else
                    {
                        this.gain.DecimalPlaces = 0;
                        this.gain.Text = String.Format("{0:0}", gainValue);
                    }

                    // Only channel A values are shown, copied as the remote strings.
                    this.excitationWavelength.Text = iRemoteFLR.ChannelA.excitationWavelength;
                    this.emissionWavelength.Text = iRemoteFLR.ChannelA.emissionWavelength;
                    this.emissionUnits.Text = iRemoteFLR.ChannelA.emission;

                    //Set Status LED
                    string ledState = iRemoteFLR.LedState;
                    // Each known LedState text maps to one LED bitmap. An unrecognised text leaves
                    // the previous image in place.
                    switch (ledState)
                    {
                        case "Off":
                            statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.Off);
                            break;
                        case "Green":
                            statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.On_Green);
                            break;
                        case "Green Flashing":
                            statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.Flashing_Green);
                            break;
                        case "Red":
                            statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.On_Red);
                            break;
                        case "Red Flashing":
                            statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.Flashing_Red);
                            break;
                        case "Visual Identify":
                            statusLed.Image = statusLEDResource.LEDBitmap(LED.Mode.Visual_Identify);
                            break;
                    }

                    // Set lamp hours alarm
                    double lampHours = 0.0;
                    double lampHoursThreshold = 0.0;
                    lampHours = double.Parse(iRemoteFLR.LampHours,System.Globalization.NumberFormatInfo.InvariantInfo);
                    lampHoursThreshold = double.Parse(iRemoteFLR.LampHoursThreshold,System.Globalization.NumberFormatInfo.InvariantInfo);
                    int appendAlarm = 0;
                    string alarmText = string.Empty;
                    // A threshold of zero or less turns the warning off. For example, 1200 hours
                    // against a 1000 threshold shows pictureBox1 with the lamp-hours tool tip. 800
                    // hours, or any hours with a threshold of 0, hides it.
                    if ((lampHours > lampHoursThreshold) && (lampHoursThreshold > 0))
                    {
                        appendAlarm++;
                        alarmText += Resources.GetString("LampHoursWarning");
                    }
                    // appendAlarm counts the warnings added to alarmText. With the single check
                    // above it is 0 or 1.
                    if (appendAlarm > 0)
                    {
                        pictureBox1.Visible = true;
                        this.toolTip1.SetToolTip(pictureBox1, alarmText);
                    }
                    else
                    {
                        pictureBox1.Visible = false;
                    }

                    string lampState = iRemoteFLR.LampState;
                    // A known lamp state sets the matching image and enables the button only when
                    // the instrument is online and not exclusive. Any other state shows the error
                    // image and disables the button.
                    if (lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"))
                    {
                        this.lampButton.Image = lampOn;
                        this.lampButton.Enabled = iRemoteFLR.IsOnLine & !Exclusive;
                    }
                    else if (lampState == Resources.GetICSEnumeration("tLampState", "LampOff_0"))
                    {
                        this.lampButton.Image = lampOff;
                        this.lampButton.Enabled = iRemoteFLR.IsOnLine & !Exclusive;
                    }
                    else
                    {
                        this.lampButton.Image = lampError;
                        this.lampButton.Enabled = false;
                    }

                    // Combines the channel A prefix loaded in the constructor with the remote
                    // signal units, e.g. prefix plus the units string.
                    this.emissionUnitsLabel.Text = this.channelALabel + iRemoteFLR.SignalUnits;

                    // Each of the four multi-wavelength modes writes its name into mode and shows
                    // the wavelength and emission controls. The DataQuad_7 and DataScanning_8 keys
                    // show the 3D texts and hide those controls. An unknown mode clears the mode
                    // text but keeps the visibility set by the previous update.
                    string operatingMode = iRemoteFLR.DataMode;
                    if (operatingMode == Resources.GetICSEnumeration("tOperatingMode", "DataSingle_3"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_SingleWavelength");
                        this.excitationWavelengthLabel.Visible = true;
                        this.emissionWavelengthLabel.Visible = true;
                        this.excitationWavelength.Visible = true;
                        this.emissionWavelength.Visible = true;
                        this.excitationWavelengthUnits.Visible = true;
                        this.emissionWavelengthUnits.Visible = true;
                        this.emissionUnitsLabel.Visible = true;
                        this.emissionUnits.Visible = true;
                    }
                    else if (operatingMode == Resources.GetICSEnumeration("tOperatingMode", "DataDual_4"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_DualWavelength");
                        this.excitationWavelengthLabel.Visible = true;
                        this.emissionWavelengthLabel.Visible = true;
                        this.excitationWavelength.Visible = true;
                        this.emissionWavelength.Visible = true;
                        this.excitationWavelengthUnits.Visible = true;
                        this.emissionWavelengthUnits.Visible = true;
                        this.emissionUnitsLabel.Visible = true;
                        this.emissionUnits.Visible = true;
                    }
                    else if (operatingMode == Resources.GetICSEnumeration("tOperatingMode", "DataTriple_5"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_TripleWavelength");
                        this.excitationWavelengthLabel.Visible = true;
                        this.emissionWavelengthLabel.Visible = true;
                        this.excitationWavelength.Visible = true;
                        this.emissionWavelength.Visible = true;
                        this.excitationWavelengthUnits.Visible = true;
                        this.emissionWavelengthUnits.Visible = true;
                        this.emissionUnitsLabel.Visible = true;
                        this.emissionUnits.Visible = true;
                    }
                    else if (operatingMode == Resources.GetICSEnumeration("tOperatingMode", "DataQuad_6"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_QuadrupleWavelength");
                        this.excitationWavelengthLabel.Visible = true;
                        this.emissionWavelengthLabel.Visible = true;
                        this.excitationWavelength.Visible = true;
                        this.emissionWavelength.Visible = true;
                        this.excitationWavelengthUnits.Visible = true;
                        this.emissionWavelengthUnits.Visible = true;
                        this.emissionUnitsLabel.Visible = true;
                        this.emissionUnits.Visible = true;
                    }
                    else if (operatingMode == Resources.GetICSEnumeration("tOperatingMode", "DataQuad_7"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_3DScan");
                        this.excitationWavelengthLabel.Visible = false;
                        this.emissionWavelengthLabel.Visible = false;
                        this.excitationWavelength.Visible = false;
                        this.emissionWavelength.Visible = false;
                        this.excitationWavelengthUnits.Visible = false;
                        this.emissionWavelengthUnits.Visible = false;
                        this.emissionUnitsLabel.Visible = false;
                        this.emissionUnits.Visible = false;
                    }
                    else if (operatingMode == Resources.GetICSEnumeration("tOperatingMode", "DataScanning_8"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_3DPlot");
                        this.excitationWavelengthLabel.Visible = false;
                        this.emissionWavelengthLabel.Visible = false;
                        this.excitationWavelength.Visible = false;
                        this.emissionWavelength.Visible = false;
                        this.excitationWavelengthUnits.Visible = false;
                        this.emissionWavelengthUnits.Visible = false;
                        this.emissionUnitsLabel.Visible = false;
                        this.emissionUnits.Visible = false;
                    }
                    else
                    {
                        this.mode.Text = String.Empty;
                    }

                    // Invalidate(true) repaints the child controls as well as the user-painted
                    // panel.
                    this.Invalidate(true);

                    // Every child that implements IConsoleControl is marked offline when the
                    // instrument is not online and takes the cached exclusive flag, so its
                    // appearance follows the remote state.
                    foreach (System.Windows.Forms.Control thisControl in this.Controls)
                    {
                        if (thisControl is IConsoleControl)
                        {
                            IConsoleControl consoleControl = (IConsoleControl)thisControl;
                            if (iRemoteFLR == null)
                            {
                                consoleControl.Offline = true;
                            }
                            else
                            {
                                consoleControl.Offline = !iRemoteFLR.IsOnLine;
                            }
                            consoleControl.Exclusive = Exclusive;
                        }
                    }
                }
            }
            catch (Exception fault)
            {
                TraceLog.WriteException(fault);
            }
            return;
        }

        /// <summary>
        /// Repeats the connection with the arguments saved by the last ConnectToServer call. Before
        /// any call, those arguments are null.
        /// </summary>
        private bool ReconnectToServer()
        {
            return ConnectToServer(theConsoleArgs);
        }

        #region Public Methods
        /// <summary>
        /// Connects to the server.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            bool connected = false;

            // The arguments are saved before the attempt, so ReconnectToServer can retry even
            // after a failure.
            theConsoleArgs = consoleArgs;
            Connection connection = new Connection();

            try
            {
                // The remote system becomes Globals.Remote, which SetConfig later uses for its own
                // lookups.
                Talrelor.DALLENOR.Remote.IRemote rem = connection.CreateRemoteSystem(consoleArgs);
                // To allow control panel access to the IRemoteFLR interface, it      
                // is necessary to use a Global variable.
                Globals.Remote = rem;
                string systemConfigXml = rem.RemoteSystem.SystemConfigXml;
                // set SystemType to Normal by default
                Globals.systemStyle.Type = SystemTypes.Normal;
                // if it has Nano Pump set SystemType to Nanoflow
                Talrelor.DALLENOR.Remote.IInstrumentBase pump = rem.RemoteSystem.Pump(0);
                // Only the first pump is asked. A null pump or a false reply keeps the Normal
                // type.
                if (pump != null && pump.DoCommand("<IsNanoPump/>"))
                {
                    Globals.systemStyle.Type = SystemTypes.Nanoflow;
                }
                // When this Globals check returns true, the instrument list replaces the system
                // configuration XML passed to SetType.
                if (Globals.MassLynxIsRunning())
                {
                    systemConfigXml = rem.RemoteSystem.InstrumentList;
                }

                Globals.systemStyle.SetType(systemConfigXml);

                // Unlike SetConfig, this looks up the interface by the fixed id "ACQ-FLR" rather
                // than by configID.
                iRemoteFLR = (Talrelor.DALLENOR.Remote.IRemoteFLR)rem.GetControlPanelRemoteInterface("ACQ-FLR");
                connected = (iRemoteFLR != null);
                TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + connected.ToString(), "Fluorescence Detector Control Panel");
            }
            catch (Exception fault)
            {
                // Any failure while creating the remote system, detecting the pump or fetching the
                // interface is logged and reported as not connected.
                TraceLog.WriteException(fault);
                connected = false;
            }

            // If we get this far, UI elements may be changed.
            realtimeThread.EnableUpdates = true;

            // Updates are enabled even when connecting failed. With iRemoteFLR null, both status
            // handlers then leave the controls unchanged.
            return connected;
        }

        public bool SetLamp()
        {
            bool success = true;
            try
            {
                if (iRemoteFLR != null)
                {

                }
            }
            catch (Exception fault)
            {
                TraceLog.WriteException(fault);
                success = false;
            }
            return (success);
        }

        /// <summary>
        /// Resets the FLR.
        /// </summary>
        public bool ResetInstrument()
        {
            // Returns true also when not connected. It returns false only when the remote reset
            // throws, and that exception is logged.
            bool success = true;
            try
            {
                if (iRemoteFLR != null)
                {
                    iRemoteFLR.ResetInstrument();
                }
            }
            catch (Exception fault)
            {
                TraceLog.WriteException(fault);
                success = false;
            }
            return (success);
        }
        #endregion // Public Methods


        #region Property Pages

        /// <summary>
        /// Context menu handler. The result of ResetInstrument is discarded.
        /// </summary>
        private void resetMenu_Click(object sender, System.EventArgs e)
        {
            ResetInstrument();
        }

        /// <summary>
        /// Context menu handler. It does nothing when there is no remote interface.
        /// </summary>
        private void autoZeroMenu_Click(object sender, System.EventArgs e)
        {
            if (iRemoteFLR != null)
            {
                iRemoteFLR.AutoZero();
            }
        }

        #endregion //Property Pages


        #region Context Menus

        /// <summary>
        /// Shared right-click handler for the panel and several of its children. The click point is
        /// converted from the sender's coordinates to screen coordinates, so the popup opens at the
        /// mouse whichever control was clicked.
        /// </summary>
        private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //Show context menu on Right-Click mouse up
            if (e.Button == MouseButtons.Right)
            {
                popup.TrackPopup(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
            }
        }

        private void MenuItemOnlineOffline(object sender, System.EventArgs e)
        {
            if (iRemoteFLR != null)
            {
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = iRemoteFLR.IsAvailable;
            }
            else
            {
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
            }
        }

        /// <summary>
        /// Update handler for auto-zero and reset. It reads IsExclusive live from the instrument
        /// instead of the cached Exclusive field, and it disables the item when there is no
        /// interface.
        /// </summary>
        private void MenuItemNotExclusive(object sender, System.EventArgs e)
        {
            if (iRemoteFLR != null)
            {
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = !iRemoteFLR.IsExclusive;
            }
            else
            {
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
            }
        }

        /// <summary>
        /// The help topic must be set on this control before ShowContextHelp, which opens the topic
        /// that is currently set.
        /// </summary>
        private void helpMenu_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetHelpID(this, "acqflr.chm::", "Preparing_the_FLR_Detector/scan_FLR_wavelengths.htm");
            F1HelpFilter.ShowContextHelp();
        }

        #endregion //Context Menus

        #region Lamp On/Off

        private void lampButton_Click(object sender, System.EventArgs e)
        {
            // Not connected yet: there is no lamp to switch.
            if (iRemoteFLR == null)
            {
                // Without a remote interface, the click neither prompts nor changes anything.
                return;
            }
            // The prompt names the action opposite to the current state, and Yes requests that
            // state. If the lamp is on, the prompt offers to turn it off and calls SetLamp(false);
            // any other state, including an error, offers to turn it on.
            string theLampOn = Resources.GetICSEnumeration("tLampState", "LampOn_3");
            bool isLampOn = iRemoteFLR.LampState == theLampOn;
            string message = String.Format(
                Resources.GetString("LampControl_SetLampCaption"),
                isLampOn ? Resources.GetString("LampControl_SetLampOff") : Resources.GetString("LampControl_SetLampOn"));
            if (DallenorMessageBox.Show(
                message,
                Resources.GetString("LampControl_SetLampPrompt"),
                MessageBoxButtons.YesNo, DallenorMessageBox.MessageType.Question, null, "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm") == DialogResult.Yes)
            {
                iRemoteFLR.SetLamp(!isLampOn);
            }
        }

        #endregion // lampButton_Click

        private void FLRControlPanel_Load(object sender, EventArgs e)
        {
        }
    }
}
