// Stand-in for the console that hosts instrument plug-ins: an MDI main window with a menu, the
// system toolbar, a navigator of the instruments' forms and a side area with their control panels,
// status, counters, leak detectors and pictures, refreshed on a timer. It connects to the system
// named by its arguments and joins the plug-in of each instrument in the system's instrument list
// as a console does (IFormManager).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.ConsoleHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new ConsoleForm(string.Join(" ", args)));
        }
    }

    public class ConsoleForm : Form, IParentForm
    {
        /// <summary>The plug-in assembly of each instrument type.</summary>
        static readonly Dictionary<string, string> plugInAssemblies = new Dictionary<string, string> {
            { "ACQ-FLR", "Talrelor.DALLENOR.FLRDetector" } };

        public readonly MenuControl SystemMenu = new MenuControl();
        public readonly ConsoleToolBar ToolBar = new ConsoleToolBar();
        public readonly ConsoleTreeView Navigator = new ConsoleTreeView();
        public readonly FlowLayoutPanel SideArea = new FlowLayoutPanel();
        public readonly List<IFormManager> PlugIns = new List<IFormManager>();
        readonly List<ICounterControl> counters = new List<ICounterControl>();
        readonly List<LeakDetectorUserControl> leakDetectors = new List<LeakDetectorUserControl>();
        readonly ToolStripStatusLabel status = new ToolStripStatusLabel();
        readonly Timer timer = new Timer();

        public ConsoleForm(string consoleArgs)
        {
            Text = "Console";
            IsMdiContainer = true;
            ClientSize = new Size(1000, 700);
            AddMenuItem("&File", "E&xit", delegate { Close(); });
            // Menu entries of later jobs go here, e.g. AddMenuItem("&Tools", "Diagnostic log", ...).
            AddMenuItem("&Tools", "Diagnostic log", delegate { new DiagnosticLogForm(Globals.Remote.RemoteSystem.GetContext().DiagnosticLogFile, PlugIns).Show(this); });
            new MethodParameters(this);

            Navigator.Dock = DockStyle.Top;
            Navigator.Height = 120;
            Navigator.HideSelection = false;
            SideArea.Dock = DockStyle.Fill;
            SideArea.FlowDirection = FlowDirection.TopDown;
            SideArea.WrapContents = false;
            SideArea.AutoScroll = true;
            Panel side = new Panel();
            side.Dock = DockStyle.Left;
            side.Width = 310;
            side.Controls.Add(SideArea);
            side.Controls.Add(Navigator);
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(status);
            Controls.Add(side);
            Controls.Add(ToolBar);
            Controls.Add(SystemMenu);
            Controls.Add(statusStrip);
            MainMenuStrip = SystemMenu;

            Globals.Remote = new Connection().CreateRemoteSystem(consoleArgs);
            IRemoteSystem system = Globals.Remote.RemoteSystem;
            XmlDocument instruments = new XmlDocument();
            instruments.LoadXml(system.InstrumentList);
            foreach (XmlElement instrument in instruments.SelectNodes("//Instrument"))
                Join(instrument.GetAttribute("Id"), consoleArgs, system.SystemConfigXml);
            Navigator.ExpandAll();

            timer.Interval = 1000;
            timer.Tick += delegate { UpdateGui(); };
            timer.Start();
        }

        /// <summary>The text of the status bar.</summary>
        public string StatusText
        {
            set { status.Text = value; }
        }

        /// <summary>Adds an entry to the menu named <paramref name="menu"/>, which is made when missing.</summary>
        public ToolStripItem AddMenuItem(string menu, string text, EventHandler click)
        {
            ToolStripMenuItem top = null;
            foreach (ToolStripMenuItem item in SystemMenu.Items)
                if (item.Text == menu)
                    top = item;
            if (top == null)
            {
                top = new ToolStripMenuItem(menu);
                SystemMenu.Items.Add(top);
            }
            return top.DropDownItems.Add(text, null, click);
        }

        /// <summary>Loads the plug-in of the instrument's type and gives it its place in the console.</summary>
        void Join(string instrumentId, string consoleArgs, string configuration)
        {
            string assemblyName;
            if (!plugInAssemblies.TryGetValue(instrumentId.Split('#')[0], out assemblyName))
                return;
            IFormManager plugIn = LoadPlugIn(Assembly.Load(assemblyName));
            IConsoleArguments arguments = plugIn as IConsoleArguments;
            if (arguments != null)
                arguments.ConsoleArguments = consoleArgs;
            plugIn.UseLongName = true;
            plugIn.Initialize(instrumentId, this, ShowSystem, ShowPage);
            plugIn.SetSystemMenu(SystemMenu);
            plugIn.SetSystemToolBar(ToolBar);
            plugIn.RegisterCallbacks(Navigator);
            Navigator.Nodes.Add(plugIn.GetSubSystemNavigatorNode(configuration));

            SideArea.Controls.Add(plugIn.ControlPanel);
            SideArea.Controls.Add(plugIn.StatusControl);
            foreach (ICounterControl counter in plugIn.CounterControls)
            {
                if (counter != null)
                {
                    counters.Add(counter);
                    SideArea.Controls.Add((Control)counter);
                }
            }
            ILeakDetectors leaks = plugIn as ILeakDetectors;
            if (leaks != null && leaks.LeakDetControls != null)
            {
                foreach (LeakDetectorUserControl leak in leaks.LeakDetControls)
                {
                    leakDetectors.Add(leak);
                    SideArea.Controls.Add(leak);
                }
            }
            SideArea.Controls.Add(plugIn.Image);
            plugIn.LoadForms();
            PlugIns.Add(plugIn);
        }

        /// <summary>Initializes the assembly's resources, then makes its form manager.</summary>
        static IFormManager LoadPlugIn(Assembly assembly)
        {
            DallenorResources.InitializeAssembly(assembly);
            Type formManager = null;
            foreach (Type type in assembly.GetTypes())
                if (typeof(IFormManager).IsAssignableFrom(type) && !type.IsAbstract)
                    formManager = type;
            return (IFormManager)Activator.CreateInstance(formManager);
        }

        /// <summary>Shows the plug-ins' state in the toolbar, the counters and the leak detectors.</summary>
        public void UpdateGui()
        {
            try
            {
                foreach (IFormManager plugIn in PlugIns)
                    plugIn.UpdateSystemGui();
                foreach (ICounterControl counter in counters)
                    counter.UpdateControl();
                foreach (LeakDetectorUserControl leak in leakDetectors)
                    leak.UpdateControl();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Console");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateGui();
            if (PlugIns.Count > 0)
                PlugIns[0].ShowForm(PlugIns[0].TopFormNodeName);
        }

        /// <summary>A plug-in form's toolbar button was used; the console has no other system view, so it tells which.</summary>
        void ShowSystem(object sender, EventArgs e)
        {
            status.Text = ((ToolStripItem)sender).Text;
        }

        void ShowPage(object sender, EventArgs e)
        {
            status.Text = ((ToolStripItem)sender).Text;
        }

        public bool FreezePainting
        {
            set
            {
                if (value)
                    SuspendLayout();
                else
                    ResumeLayout();
            }
        }

        public void SetFormCaption(string caption)
        {
            Text = "Console - " + caption;
        }

        /// <summary>Makes the window large enough for a schematic beside the side area.</summary>
        public void SetSchematicSize()
        {
            if (WindowState == FormWindowState.Normal)
                ClientSize = new Size(Math.Max(ClientSize.Width, 1000), Math.Max(ClientSize.Height, 700));
        }
    }
}
