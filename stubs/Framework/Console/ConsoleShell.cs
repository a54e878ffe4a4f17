// Stand-in for the maker's console plug-in contract (Talrelor.DALLENOR.IFormManager and its
// companions ILeakDetectors, IConsoleArguments, ICounterControl, IParentForm) and the console's
// system toolbar and navigator (ConsoleToolBar, ConsoleTreeView) that a plug-in adds to.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>What a console asks of an instrument plug-in.</summary>
    public interface IFormManager
    {
        string TopFormNodeName { get; }
        bool UseLongName { set; }
        string[] AdditionalForms { get; }
        UserControl ControlPanel { get; }
        UserControl StatusControl { get; }
        ICounterControl[] CounterControls { get; }
        InstrumentImage Image { get; }
        IInstrumentBase Instrument { get; }
        string InstrumentId { get; }
        void Initialize(string instrumentId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler);
        void SetSystemToolBar(ConsoleToolBar toolBar);
        void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu);
        void RegisterCallbacks(ConsoleTreeView navigatorTree);
        TreeNode GetSubSystemNavigatorNode(string configuration);
        void LoadForms();
        void ShowForm(string formName);
        void UpdateSystemGui();
        bool XmlToText(string xmlIn, out string textOut);
    }

    /// <summary>A plug-in whose instrument has leak detectors the console shows.</summary>
    public interface ILeakDetectors
    {
        LeakDetectorUserControl[] LeakDetControls { get; }
    }

    /// <summary>A plug-in given the console's command line arguments.</summary>
    public interface IConsoleArguments
    {
        string ConsoleArguments { get; set; }
    }

    /// <summary>A maintenance counter the console shows and refreshes.</summary>
    public interface ICounterControl
    {
        void UpdateControl();
    }

    /// <summary>The console's MDI main window, as plug-ins see it.</summary>
    public interface IParentForm
    {
        bool FreezePainting { set; }
        void SetFormCaption(string caption);
        void SetSchematicSize();
    }

    /// <summary>The console's system toolbar: plug-ins add buttons by kind and key.</summary>
    public class ConsoleToolBar : ToolStrip
    {
        public enum ToolButton
        {
            LampOn,
            ZeroOffset
        }

        public delegate void ToolButtonDelegate(object sender, EventArgs e);

        readonly Dictionary<string, ToolStripButton> buttons = new Dictionary<string, ToolStripButton>();
        readonly Dictionary<ToolButton, ToolStripButton> byKind = new Dictionary<ToolButton, ToolStripButton>();
        readonly Dictionary<ToolButton, ToolButtonDelegate> handlers = new Dictionary<ToolButton, ToolButtonDelegate>();
        readonly Dictionary<string, Image[]> images = new Dictionary<string, Image[]>();

        public void AddButton(ToolButton kind, string tooltip, string key)
        {
            ToolStripButton button = new ToolStripButton();
            button.Name = key;
            button.ToolTipText = tooltip;
            Image[] kindImages = ImagesOf(kind);
            if (kindImages.Length > 0)
                button.Image = kindImages[0];
            else
                button.Text = tooltip;
            button.Click += delegate(object sender, EventArgs e)
            {
                ToolButtonDelegate handler;
                if (handlers.TryGetValue(kind, out handler))
                    handler(sender, e);
            };
            buttons[key] = button;
            byKind[kind] = button;
            images[key] = kindImages;
            Items.Add(button);
        }

        /// <summary>Clicks on the button of this kind go to <paramref name="handler"/>, for the named instrument.</summary>
        public void SetButtonDelegate(ToolButton kind, ToolButtonDelegate handler, string instrumentName)
        {
            handlers[kind] = handler;
            ToolStripButton button;
            if (byKind.TryGetValue(kind, out button))
                button.Tag = instrumentName;
        }

        public void EnableButton(string key, bool enable)
        {
            buttons[key].Enabled = enable;
        }

        /// <summary>Shows image <paramref name="imageIndex"/> of the button's kind (lamp: 0 off, 1 on, 2 error).</summary>
        public void SetButtonImage(string key, int imageIndex)
        {
            Image[] keyImages = images[key];
            if (imageIndex >= 0 && imageIndex < keyImages.Length)
                buttons[key].Image = keyImages[imageIndex];
        }

        static Image[] ImagesOf(ToolButton kind)
        {
            if (kind != ToolButton.LampOn)
                return new Image[0];
            return new Image[] { CommonImage("LampOffTool_small.gif"), CommonImage("LampOnTool_small.gif"), CommonImage("LampErrorTool_small.gif") };
        }

        /// <summary>An image of the console's common forms assembly.</summary>
        static Image CommonImage(string name)
        {
            Assembly assembly = Assembly.Load("Talrelor.DALLENOR.CommonForms");
            using (Stream stream = assembly.GetManifestResourceStream("Talrelor.DALLENOR.Images." + name))
                return new Bitmap(stream);
        }
    }

    /// <summary>The console's navigator: selecting a node runs the callback registered under its key,
    /// the node names from the instrument's node down joined with '|'.</summary>
    public class ConsoleTreeView : TreeView
    {
        public delegate void TreeViewDelegate();

        readonly Dictionary<string, TreeViewDelegate> callbacks = new Dictionary<string, TreeViewDelegate>();

        public void SetCallback(string nodeKey, TreeViewDelegate callback)
        {
            callbacks[nodeKey] = callback;
        }

        /// <summary>Runs the callback of <paramref name="node"/>; false when none is registered.</summary>
        public bool RunCallback(TreeNode node)
        {
            string key = node.Name;
            for (TreeNode parent = node.Parent; ; parent = parent.Parent)
            {
                TreeViewDelegate callback;
                if (callbacks.TryGetValue(key, out callback))
                {
                    callback();
                    return true;
                }
                if (parent == null)
                    return false;
                key = parent.Name + "|" + key;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (e.Node != null)
                RunCallback(e.Node);
        }
    }
}
