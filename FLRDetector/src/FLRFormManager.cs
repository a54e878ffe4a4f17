/*
 * Connects one instrument to a host console by getting a remote interface for its instrument id in
 * Initialize. It then hands out panels, a status control, counter and leak detector controls,
 * navigator nodes, toolbar buttons and MDI forms, and all of these share that one remote
 * reference. Initialize must run before most other members, because the node name, toolbar, forms
 * and lamp logic read the remote interface and serial number it stores. LoadForms creates the two
 * forms once, under a lock; tree callbacks and ShowForm route to the private show methods that
 * call it. UpdateSystemGui polls the remote state to refresh the LED image and the toolbar
 * buttons, and XmlToText picks a report converter by the XML root element name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using System.Drawing;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The image, counter array and leak detector array are created on first use and then cached,
    /// while the panel and status control are built new on every read.
    /// </summary>
    public class FLRFormManager : IFormManager, ILeakDetectors, IConsoleArguments
    {
        #region constructor
        public FLRFormManager()
        {
            try
            {
                // Any failure is swallowed, so construction never throws; later Resources lookups
                // then depend on whatever state this call left.
                Resources.Initialize(this.GetType().Assembly);
            }
            catch
            { }
        }
        #endregion

        #region Public Properties (IFormManager)
        public string TopFormNodeName
        {
            // Recomputed on every read. With the long name on, the ProductSerialNumber resource is
            // appended and the joined text is used as a format string with serialNumber as its
            // argument; e.g. "Name" + " #{0}" with serial "A12" gives "Name #A12".
            get 
            {
                string productName = Resources.GetString("ProductName");
                if (useLongName == true)
                {
                    productName = string.Format(productName + Resources.GetString("ProductSerialNumber"), serialNumber);
                }
                return productName; 
            }
        }


        /// <summary>
        /// Set this before Initialize and before reading Image, ControlPanel or StatusControl,
        /// since those copy the flag or the computed name when they run.
        /// </summary>
        public bool UseLongName
        {
            set
            {
                useLongName = value;
            }
        }

        public string[] AdditionalForms
        {
            get { return null; }
        }

        /// <summary>
        /// Each read builds a new panel that connects to the server using ConsoleArguments, so
        /// callers should keep the result rather than read it again.
        /// </summary>
        public UserControl ControlPanel
        {
            get 
            {
                FLRControlPanel panel = new FLRControlPanel(instrumentId);
                panel.RoundedCorners = true;

                panel.ConnectToServer (ConsoleArguments);
                panel.UseLongName = useLongName;
               
                return panel;
            }
        }

        public UserControl StatusControl
        {
            get
            {
                return new FLRStatusControl(iRemoteFLR, useLongName);
            }
        }

        public ICounterControl[] CounterControls
        {
            get
            {
                // A lamp counter is built on every read, but only the first read stores it; later
                // reads return the cached array and drop the new control.
                FLRLampCounterControl flrLampCounter = new FLRLampCounterControl();
                flrLampCounter.RemoteFLR = iRemoteFLR;

                if (counterControls == null)
                {
                    // The array length comes from leakDetCount (1), so slot 0 is the only slot.
                    counterControls = new ICounterControl[leakDetCount];
                    counterControls[0] = flrLampCounter;
                }
                return counterControls;
            }
        }

        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                // The status is fetched and parsed before any control is created, so if either
                // step throws, the exception is logged and this read returns null, or the earlier
                // array.
                try
                {
                    // Get the first leak detector, any additional leak detectors will require other work
                    string xmlStatus = this.iRemoteFLR.StatusXml;
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(xmlStatus);
                    XmlNode xmlRoot = xmlDocument.DocumentElement;


                    #region Leak Detector 1 of 1

                    // Create the leak detector user controls
                    if (leakDetControls == null)
                    {
                        // Created only once; later reads return the same controls.
                        leakDetControls = new LeakDetectorUserControl[leakDetCount];

                        for (int leakDet = 0; leakDet < leakDetCount; leakDet++)
                        {
                            // Create on LeakDetector user contol and initialized it

                            leakDetControls[leakDet] = new LeakDetectorUserControl();
                            leakDetControls[leakDet].Index = leakDet;
                            leakDetControls[leakDet].InstrumentId = InstrumentId;
                            leakDetControls[leakDet].Name = Resources.GetString("ProductName");
                            // The as-cast leaves LeakDetector null when the remote object does not
                            // implement ILeakDetector.
                            leakDetControls[leakDet].LeakDetector = this.iRemoteFLR as ILeakDetector;

                        }    //  for (int leakDet = 0; leakDet < leakDetCount ; leakDet++)
                    }   //  if (leakDetControls == null)
                    #endregion

                }
                catch (Exception exception)
                {
                    TraceLog.WriteException(exception, "FLRFormManager");
                }

                return leakDetControls;
            }
        }

        public InstrumentImage Image
        {
            get
            {
                // The node name is captured when the image is first created, so later changes to
                // UseLongName do not reach it.
                if (instrumentImage == null)
                {
                    instrumentImage = new FLRInstrumentImage(TopFormNodeName);
                }
                return instrumentImage;
            }
        }

        public IInstrumentBase Instrument
        {
            get { return iRemoteFLR; }
        }

        public string InstrumentId
        {
            get { return this.instrumentId; }
        }
        #endregion

        #region IFM Methods
        /// <summary>
        /// Expects a remote interface for the id that implements IRemoteFLR; the last statement
        /// reads through iRemoteFLR and needs it set.
        /// </summary>
        public void Initialize(string instrumentId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            this.instrumentId = instrumentId;
            showSystem = showSystemHandler;
            showPage = showPageHandler;

            IInstrumentBase remote = Globals.s_IRemote.GetRemoteInterface(instrumentId);
            if (remote != null)
            {
                iRemoteFLR = remote as IRemoteFLR;
            }

            // Takes the text after the first '#' as the serial number; e.g. "FLR#A12" gives index
            // 3, and Remove(0, 4) leaves "A12". With no '#', or '#' in the first position,
            // serialNumber stays empty.
            Int32 index = instrumentId.IndexOf("#");
            if (index > 0)
            {
                serialNumber = instrumentId.Remove(0, index + 1);
            }

            // Sends the display name to the remote, so it must follow the serial parse above.
            iRemoteFLR.ProductName = TopFormNodeName;
        }

        /// <summary>
        /// Each tooltip is the instrument name, a separator and the button text, and both delegates
        /// receive the name. UpdateSystemGui uses the stored toolbar, so it can only set buttons
        /// after this call.
        /// </summary>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            string name = iRemoteFLR.Name;
            string tooltip = "";

            // Add the set lamp button and associate the UserControl that handles it.
            tooltip = name + Resources.GetString("InstrumentNameSeperator") + Resources.GetString("ToolTip_LampButton");
            toolBar.AddButton(ConsoleToolBar.ToolButton.LampOn, tooltip, c_FLRSetLampButton);
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.LampOn, new ConsoleToolBar.ToolButtonDelegate(this.SetLamp_Click), name);

            // Add the auto zero button and the onClick handler.
            tooltip = name + Resources.GetString("InstrumentNameSeperator") + Resources.GetString("ToolTip_AutoZeroButton");
            toolBar.AddButton(ConsoleToolBar.ToolButton.ZeroOffset, tooltip, c_FLRAutoZeroButton);
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ZeroOffset, new ConsoleToolBar.ToolButtonDelegate(this.AutoZero_Click), name);

            // Save the toolbar for UpdateGui
            systemToolBar = toolBar;
        }

        /// <summary>
        /// Adds nothing to the system menu.
        /// </summary>
        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // The callback keys are built inside the English context, matching the node Names set
            // in the same context in GetSubSystemNavigatorNode; a child path is the parent key,
            // "|" and the child name.
            using (EnglishResourceContext context = new EnglishResourceContext ())
            {
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowDetectorTopForm));
                navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowFLRSchematicForm));
            }
        }

        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // Build a node for the product with appropriate subnodes
            string interactiveString = Resources.GetString("InteractiveDisplayName");
            // The node Text uses the current-language strings, while the Names set below under the
            // English context give keys that do not change with language.
            TreeNode interactiveNode = new TreeNode(interactiveString);
            interactiveNode.Name = interactiveString;

            TreeNode tNodeParent = new TreeNode(TopFormNodeName, new TreeNode[] { interactiveNode });

            using (EnglishResourceContext enContext = new EnglishResourceContext ())
            {
             interactiveNode.Name = Resources.GetString("InteractiveDisplayName");

             tNodeParent.Name = TopFormNodeName;
            }

            return tNodeParent;
        }

        public void LoadForms()
        {
            // Casting throws if the MDI parent does not implement IParentForm.
            iParentForm = (IParentForm)parentForm;

            // The lock makes sure each form is created only once. The schematic form takes the top
            // form, so the top form is created first; both toolbars raise the showSystem handler.
            lock (syncObject)
            {
                if (flrTopForm == null)
                {
                    flrTopForm = new FLRTopForm(iRemoteFLR);
                    flrTopForm.MdiParent = parentForm;
                    flrTopForm.Dock = DockStyle.Fill;
                    flrTopForm.toolBar.ToolButtonClick += showSystem;
                }

                if (flrSchematicForm == null)
                {
                    flrSchematicForm = new FLRSchematicForm(iRemoteFLR, flrTopForm);
                    flrSchematicForm.MdiParent = parentForm;
                    flrSchematicForm.Dock = DockStyle.Fill;
                    flrSchematicForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        public void ShowForm(string formName)
        {
            // Compares against current-language names, not the English keys; a name that matches
            // neither form is ignored.
            if (formName == TopFormNodeName)
            {
                ShowDetectorTopForm();
            }
            else
            {
                if (formName == Resources.GetString("InteractiveDisplayName"))
                {
                    ShowFLRSchematicForm();
                }
            }
        }

        public void UpdateSystemGui()
        {
            // Enable/disable lamp button
            // define the 3 possible states
            try
            {
                // The LED array holds "Off" or "Green" for the connection, then the remote LED
                // state; it is only updated once Image has been read.
                if (instrumentImage != null)
                {
                    string instrumentStatus = "Off";
                    if (iRemoteFLR.IsOnLine)
                    {
                        instrumentStatus = "Green";
                    }
                    string[] state = { instrumentStatus, iRemoteFLR.LedState };
                    instrumentImage.UpdateLedStates(state);
                }

                // The lamp error is checked first, so it disables the button with image 2 even
                // when offline. Otherwise offline or exclusive access disables it with image 1,
                // lamp on enables it with image 1, and any other state enables it with image 0.
                if (iRemoteFLR.LampState == Resources.GetICSEnumeration("tLampState", "LampError_4"))
                {
                    systemToolBar.EnableButton(c_FLRSetLampButton, false);
                    systemToolBar.SetButtonImage(c_FLRSetLampButton, 2);
                }
                else if ((iRemoteFLR.IsOnLine == false) || 
                         (iRemoteFLR.IsExclusive == true))
                {
                    systemToolBar.EnableButton(c_FLRSetLampButton, false);
                    systemToolBar.SetButtonImage(c_FLRSetLampButton, 1);
                }
                else if (iRemoteFLR.LampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"))
                {
                    systemToolBar.EnableButton(c_FLRSetLampButton, true);
                    systemToolBar.SetButtonImage(c_FLRSetLampButton, 1);
                }
                else
                {
                    systemToolBar.EnableButton(c_FLRSetLampButton, true);
                    systemToolBar.SetButtonImage(c_FLRSetLampButton, 0);
                }

                // Auto zero is enabled only while the remote reports it is available.
                systemToolBar.EnableButton(c_FLRAutoZeroButton, iRemoteFLR.IsAvailable);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool converted = false;
            try
            {
                // Picks the converter by the root element name. An unknown root or any exception
                // gives empty text and false, and textOut is set on every path.
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(xmlIn);
                XmlNode root = xd.DocumentElement;
                
                //Call the appropriate xml conversion function:
                if (root.Name == "DallenorFLRAutoOptimizeGain")
                {
                    textOut = FLRAutoOptimizeGain.XmlToText(xmlIn);
                    converted = true;
                }
                else if (root.Name == "DallenorFLRPmtCalibration")
                {
                    textOut = FLRCalibratePmt.XmlToText(xmlIn);
                    converted = true;
                }
                else if (root.Name == "DallenorFLRCalibration")
                {
                    textOut = FLRCalibrateWavelength.XmlToText(xmlIn);
                    converted = true;
                }
                else if (root.Name == "DallenorFLRNoiseDriftTest")
                {
                    textOut = FLRNoiseAndDrift.XmlToText(xmlIn);
                    converted = true;
                }
                else if (root.Name == "DallenorFLRRamanNoiseTest")
                {
                    textOut = FLRNoiseTest.XmlToText(xmlIn);
                    converted = true;
                }
                else if (root.Name == "DallenorFLRNormalizeUnits")
                {
                    textOut = FLRNormailzeUnits.XmlToText(xmlIn);
                    converted = true;
                }
                else if (root.Name == "DallenorFLRSampleScanResult")
                {
                    textOut = FLRScanWavelengths.XmlToText(xmlIn);
                    converted = true;
                }
                else
                {
                    textOut = "";
                    converted = false;
                }
            }
            catch
            {
                textOut = "";
                converted = false;
            }

            return converted;
        }
        #endregion

        #region private methods
        private void ShowDetectorTopForm()
        {
            // The wait cursor covers the form loading, which may create the forms on first use.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (flrTopForm != null)
            {
                // Painting is frozen while the form is shown and brought to the front, then the
                // MDI caption is set to the node name.
                iParentForm.FreezePainting = true;
                flrTopForm.Show();
                flrTopForm.BringToFront();
                iParentForm.FreezePainting = false;

                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        private void ShowFLRSchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (flrSchematicForm != null)
            {
                iParentForm.FreezePainting = true;
                flrSchematicForm.Show();
                flrSchematicForm.BringToFront();
                iParentForm.FreezePainting = false;

                // The caption adds the interactive display name, and the parent is then resized
                // for the schematic.
                iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
                iParentForm.SetSchematicSize();
            }
        }

        private void SetLamp_Click(object sender, EventArgs e)
        {
            // The lamp counts as on only when its state matches the LampOn_3 enumeration; any
            // other state, including an error, counts as off.
            string lampStateOn = Resources.GetICSEnumeration("tLampState", "LampOn_3");
            bool lampStateWasOn = (iRemoteFLR.LampState == lampStateOn);

            // Display Yes/No only when setting the lamp to off
            DialogResult dr = DallenorMessageBox.Show(
                String.Format(Resources.GetString("LampControl_SetLampCaption"), lampStateWasOn == true ? Resources.GetString("LampControl_SetLampOff") : Resources.GetString("LampControl_SetLampOn")),
                Resources.GetString("LampControl_SetLampPrompt"),
                MessageBoxButtons.YesNo,
                DallenorMessageBox.MessageType.Question, null, "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm");

            if (dr == DialogResult.Yes)
            {
                this.iRemoteFLR.SetLamp(!lampStateWasOn);
            }
        }

        private void AutoZero_Click(object sender, EventArgs e)
        {
            // Runs with no confirmation, unlike the lamp button.
            iRemoteFLR.AutoZero();
        }
        #endregion

        #region IConsoleArguments Members

        /// <summary>
        /// Must be set before ControlPanel is read, since the panel connects with these arguments.
        /// </summary>
        public string ConsoleArguments
        {
            get
            {
                return consoleArgs;
            }
            set
            {
                consoleArgs = value;
            }
        }
        #endregion

        #region local variable & constants

        /// <summary>
        /// Sets the size of both the counter and leak detector arrays.
        /// </summary>
        private const int leakDetCount = 1;
        /// <summary>
        /// These keys tie the buttons added in SetSystemToolBar to the enable and image calls in
        /// UpdateSystemGui.
        /// </summary>
        private const string c_FLRSetLampButton = "FLR_SetLamp";
        private const string c_FLRAutoZeroButton = "FLR_AutoZero";
        Form parentForm;
        /// <summary>
        /// Guards the lazy form creation in LoadForms.
        /// </summary>
        private object syncObject = new object();

        string serialNumber = string.Empty;
        /// <summary>
        /// Default id until Initialize replaces it.
        /// </summary>
        string instrumentId = "FLR";
        string consoleArgs = string.Empty;

        FLRTopForm flrTopForm;
        FLRSchematicForm flrSchematicForm;

        IParentForm iParentForm;
        EventHandler showSystem;
        EventHandler showPage;

        bool useLongName = false;
        /// <summary>
        /// Set by Initialize and shared by every control, form and toolbar handler made here.
        /// </summary>
        IRemoteFLR iRemoteFLR;
        InstrumentImage instrumentImage = null;
        ICounterControl[] counterControls;
        LeakDetectorUserControl[] leakDetControls = null;
        ConsoleToolBar systemToolBar = null;

        #endregion        
    }   //  public class FLRFormManager : IFormManager, ILeakDetectors, IConsoleArguments
}   //  namespace Talrelor.DALLENOR
