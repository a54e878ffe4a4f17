// Stand-in for the compact instrument shell: a window showing an instrument interface's main menu
// item and page, its web service reached at the address given on the command line.
using System;
using System.Windows.Forms;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR.CompactShell
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: CompactShell.exe <service address, e.g. 127.0.0.1:8080>");
                return 2;
            }
            Application.Run(new ShellForm(new FLRInterface(args[0])));
            return 0;
        }
    }

    public class ShellForm : Form
    {
        readonly InstrumentPageInterface instrument;
        readonly ToolStripStatusLabel status = new ToolStripStatusLabel();

        /// <summary>The instrument's main menu item; opening it raises Click, choosing a sub-item raises its Select.</summary>
        public readonly ToolStripMenuItem InstrumentMenu = new ToolStripMenuItem();

        public ShellForm(InstrumentPageInterface instrument)
        {
            this.instrument = instrument;
            BaseMenuItem main = instrument.MainMenuItem;
            Text = "Compact shell - " + main.MenuInfo;
            InstrumentMenu.Text = main.Text;
            foreach (BaseMenuItem item in main.MenuItems)
            {
                ToolStripMenuItem sub = new ToolStripMenuItem(item.Text);
                sub.Tag = item;
                sub.Click += delegate { Run(item.PerformSelect); };
                InstrumentMenu.DropDownItems.Add(sub);
            }
            InstrumentMenu.DropDownOpening += delegate { ShowMenu(); };

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(InstrumentMenu);
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(status);
            status.Text = instrument.StatusPrefix + " " + instrument.ServiceIPAddress;
            Control page = instrument.PageControlInstance;
            System.Drawing.Size pageSize = page.Size;
            page.Dock = DockStyle.Fill;
            Controls.Add(page);
            Controls.Add(menu);
            Controls.Add(statusStrip);
            MainMenuStrip = menu;
            ClientSize = new System.Drawing.Size(pageSize.Width, pageSize.Height + menu.Height + statusStrip.Height);
        }

        /// <summary>Lets the interface refresh its items, then shows them; offline only those meant for it are enabled.</summary>
        void ShowMenu()
        {
            Run(instrument.MainMenuItem.PerformClick);
            UpdatingPageControl page = instrument.PageControlInstance as UpdatingPageControl;
            bool online = page == null || page.Online;
            foreach (ToolStripMenuItem sub in InstrumentMenu.DropDownItems)
            {
                BaseMenuItem item = (BaseMenuItem)sub.Tag;
                sub.Text = item.Text;
                sub.Enabled = item.Enabled && (online || item.OfflineEnabled);
            }
        }

        void Run(Action action)
        {
            try
            {
                action();
                status.Text = instrument.StatusPrefix + " " + instrument.ServiceIPAddress;
            }
            catch (Exception e)
            {
                status.Text = instrument.StatusPrefix + " " + e.Message;
            }
        }
    }
}
