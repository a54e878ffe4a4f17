/*
 * Puts an FLRInterface for the shared simulated detector into a ShellForm, then reads named
 * controls off its page and items off its instrument menu. Because the page follows the detector
 * asynchronously, each check waits with Until instead of asserting at once. The constructor keeps
 * only host and port of the fixture's URL and resets the singleton detector, so every test starts
 * from the detector's reset state. A test on an address with no service checks the page's no-data
 * state and the disabled menu items.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.CompactShell;
using Talrelor.DALLENOR.CompactUtilities;
using Talrelor.DALLENOR.Simulation;
using Xunit;

namespace FLR.Tests
{
    /// <summary>002's page and menu as the compact shell joins them, against the instrument server's one detector.</summary>
    [Collection("InstrumentServer")]
    public class CompactPageTests
    {
        /// <summary>
        /// Host and port only: a fixture URL with host h and port 8080 gives "h:8080".
        /// </summary>
        readonly string address;
        readonly SimulatedFLR detector = SimulatedFLR.Instance;

        public CompactPageTests(InstrumentServerFixture server)
        {
            address = new Uri(server.Url).Authority;
            // The detector is one instance shared by every test in the collection, so it is reset
            // before each test.
            detector.Reset();
        }

        [Fact]
        public void PageShowsTheDetectorsStatusAndFollowsIt()
        {
            FLRInterface flr = new FLRInterface(address);
            using (Show(flr))
            {
                // Waiting for Idle first means the status fields below are read after the page has
                // filled them.
                Until(() => Page(flr, "crl_State").Text == "Idle");
                Assert.Equal(new[] { "1", "280", "350", "Single Wavelength" },
                    new[] { "crl_GainStatus", "crl_ExcitationStatus", "crl_EmissionStatus", "crl_ModeStatus" }.Select(n => Page(flr, n).Text));
                // The page shows a new gain only after it reads the detector again, so this waits
                // rather than asserts.
                detector.Gain = 4;
                Until(() => Page(flr, "crl_GainStatus").Text == "4");
            }
        }

        [Fact]
        public void PageDefaultsAreApplied()
        {
            FLRInterface flr = new FLRInterface(address);
            using (Show(flr))
                Until(() => Page(flr, "cl_Gain").Text == "Gain" && Page(flr, "cl_EmissionUnits").Text == "nm");
        }

        [Fact]
        public void LampMenuSwitchesTheLampBothWays()
        {
            FLRInterface flr = new FLRInterface(address);
            using (ShellForm shell = Show(flr))
            {
                // Offline, the first two menu items are disabled (see the last test), so clicking
                // before Online could do nothing.
                Until(() => ((UpdatingPageControl)flr.PageControlInstance).Online);
                // The same item reads "Lamp On" now and "Lamp Off" after the switch, so its text
                // follows the lamp.
                Assert.Equal("Lamp On", Choose(shell, 1));
                // Both the detector and the page's lamp view must agree before the next click, or
                // the item could still read "Lamp On".
                Until(() => detector.LampOn && ((ILamp)flr.PageControlInstance).LampOn);
                Assert.Equal("Lamp Off", Choose(shell, 1));
                Until(() => !detector.LampOn);
            }
        }

        [Fact]
        public void ResetInstrumentResetsTheDetector()
        {
            // Gain 5 and a lit lamp differ from the reset state, so the reset shows as gain 1 and
            // lamp off.
            detector.SetLamp(true);
            detector.Gain = 5;
            FLRInterface flr = new FLRInterface(address);
            // A second instrument's interface keeps to its own address.
            new FLRInterface("127.0.0.1:1");
            using (ShellForm shell = Show(flr))
            {
                // Seeing 5 first keeps the later "1" from being the page's initial value.
                Until(() => Page(flr, "crl_GainStatus").Text == "5");
                Assert.Equal("Reset Instrument", Choose(shell, 2));
                Until(() => Page(flr, "crl_GainStatus").Text == "1" && !detector.LampOn);
            }
        }
        [Fact]
        public void WithoutServiceThePageReportsNoData()
        {
            FLRInterface flr = new FLRInterface("127.0.0.1:1");
            Assert.Equal("http://127.0.0.1:1/ICSWebServices/ACQ-FLR.asmx", flr.InstrumentControl.Url);
            using (ShellForm shell = Show(flr))
            {
                Control state = Page(flr, "crl_State");
                // The control is looked up once and its text polled.
                Until(() => state.Text == UpdatingPageControl.NoData);
                // Defaults can't be read without the service, so this returns false.
                Assert.False(((FLRControl)flr.PageControlInstance).InitializeDefaults());
                // The first two items are disabled and the third stays enabled.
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
            // Only direct children are searched by name; a missing name gives null, and the
            // caller's .Text then throws.
            return flr.PageControlInstance.Controls[name];
        }

        /// <summary>Opens the instrument's menu as a user does and chooses item <paramref name="index"/>; returns its text.</summary>
        static string Choose(ShellForm shell, int index)
        {
            shell.InstrumentMenu.ShowDropDown();
            ToolStripItem item = shell.InstrumentMenu.DropDownItems[index];
            // The text is read before the click because the click can change it, as with Lamp On
            // and Lamp Off.
            string text = item.Text;
            item.PerformClick();
            shell.InstrumentMenu.HideDropDown();
            return text;
        }

        /// <summary>Opens the instrument's menu as a user does and returns its items.</summary>
        static ToolStripMenuItem[] Menu(ShellForm shell)
        {
            shell.InstrumentMenu.ShowDropDown();
            // Cast throws if any item isn't a ToolStripMenuItem.
            ToolStripMenuItem[] items = shell.InstrumentMenu.DropDownItems.Cast<ToolStripMenuItem>().ToArray();
            shell.InstrumentMenu.HideDropDown();
            return items;
        }

        /// <summary>
        /// Polls the condition, pumping window messages so the form can update on this thread, and
        /// fails after 15 s.
        /// </summary>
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
