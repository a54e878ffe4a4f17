// Stand-in for Crownwood.DotNetMagic.Menus (commercial, not served): a menu command and a popup menu
// shown at a screen point, built on WinForms' ContextMenuStrip. Only the members the FLR plug-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>One menu entry: its text, its click handler, and Update raised before it is shown.</summary>
    public class MenuCommand
    {
        readonly string text;
        readonly EventHandler click;
        bool enabled = true;

        public MenuCommand(string text, EventHandler clickHandler)
        {
            this.text = text;
            click = clickHandler;
        }

        /// <summary>Raised before the command is shown, so handlers can set Enabled.</summary>
        public event EventHandler Update;

        public string Text
        {
            get { return text; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        internal void OnUpdate()
        {
            if (Update != null)
                Update(this, EventArgs.Empty);
        }

        internal void OnClick()
        {
            if (click != null)
                click(this, EventArgs.Empty);
        }
    }

    public class MenuCommandCollection : List<MenuCommand>
    {
    }

    /// <summary>A menu of commands shown at a screen position.</summary>
    public class PopupMenu
    {
        readonly MenuCommandCollection commands = new MenuCommandCollection();
        ContextMenuStrip strip;

        public MenuCommandCollection MenuCommands
        {
            get { return commands; }
        }

        /// <summary>The menu last shown by TrackPopup (tests choose its items).</summary>
        public ContextMenuStrip Shown
        {
            get { return strip; }
        }

        /// <summary>Updates the commands and shows them at <paramref name="screenPos"/>. The menu stays open
        /// after this returns (as a WinForms context menu does), so no chosen command is returned.</summary>
        public MenuCommand TrackPopup(Point screenPos)
        {
            if (strip != null)
                strip.Dispose();
            strip = new ContextMenuStrip();
            foreach (MenuCommand command in commands)
            {
                command.OnUpdate();
                MenuCommand chosen = command;
                ToolStripItem item = strip.Items.Add(command.Text);
                item.Enabled = command.Enabled;
                item.Click += delegate { chosen.OnClick(); };
            }
            strip.Show(screenPos);
            return null;
        }
    }

    /// <summary>The console's menu bar; the plug-in only receives it (IFormManager.SetSystemMenu).</summary>
    public class MenuControl : MenuStrip
    {
    }
}
