using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.CompactShell;
using Talrelor.DALLENOR.CompactUtilities;
using Xunit;

namespace FLR.Tests
{
    /// <summary>002's page and menu as the compact shell joins them (FLRInterface's proxy is static: one class, run in turn).</summary>
    public class CompactPageTests
    {
        [Fact]
        public void WithoutServiceThePageReportsNoData()
        {
            FLRInterface flr = new FLRInterface("127.0.0.1:1");
            Assert.Equal("http://127.0.0.1:1/ICSWebServices/ACQ-FLR.asmx", FLRInterface.InstrumentControl.Url);
            using (ShellForm shell = Show(flr))
            {
                Control state = Page(flr, "crl_State");
                Until(() => state.Text == UpdatingPageControl.NoData);
                Assert.False(((FLRControl)flr.PageControlInstance).InitializeDefaults());
                Assert.Equal(new[] { false, false, true }, Menu(shell).Select(i => i.Enabled));
            }
        }

        static ShellForm Show(FLRInterface flr)
        {
            ShellForm shell = new ShellForm(flr);
            shell.Show();
            return shell;
        }

        static Control Page(FLRInterface flr, string name)
        {
            return flr.PageControlInstance.Controls[name];
        }

        /// <summary>Opens the instrument's menu as a user does and returns its items.</summary>
        static ToolStripMenuItem[] Menu(ShellForm shell)
        {
            shell.InstrumentMenu.ShowDropDown();
            ToolStripMenuItem[] items = shell.InstrumentMenu.DropDownItems.Cast<ToolStripMenuItem>().ToArray();
            shell.InstrumentMenu.HideDropDown();
            return items;
        }

        static void Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 15, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
