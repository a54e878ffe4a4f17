/*
 * Runs the FLR plug-in inside a ConsoleForm against the shared simulated detector, and checks what
 * its navigator, control panel, toolbar, side controls and context menu show and do. The
 * constructor resets the detector and sets lamp hours to 1500 against a threshold of 2000. It
 * shortens the realtime interval and swaps the message box for a recorder that answers with
 * `answer`. It then opens the console and takes its FLRControlPanel. Most tests change the
 * detector through Show(change), which then bumps the gain to a fresh marker value and waits until
 * the panel displays it. Every later read therefore sees a status taken after the change. LEDs and
 * lamp images are read as the pixel at (8, 8).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.ConsoleHost;
using Talrelor.DALLENOR.Simulation;
using Xunit;

namespace FLR.Tests
{
    /// <summary>The FLR plug-in as the console joins it, against the simulated detector.</summary>
    [Collection("InstrumentServer")]
    public class ConsolePluginTests : IDisposable
    {
        /// <summary>
        /// The LED colours the tests compare pixels against.
        /// </summary>
        static readonly Color Green = Color.FromArgb(50, 205, 50), Red = Color.FromArgb(255, 0, 0), Off = Color.FromArgb(105, 105, 105);
        readonly SimulatedFLR detector = SimulatedFLR.Instance;
        readonly ConsoleForm console;
        readonly Control panel;
        /// <summary>
        /// Texts of every message box asked, in order.
        /// </summary>
        readonly List<string> asked = new List<string>();
        /// <summary>
        /// What the recorded message box answers; tests set No to decline.
        /// </summary>
        DialogResult answer = DialogResult.Yes;
        /// <summary>
        /// Starts at 100 and each Show raises it, so the first Show sets gain 101, the next 102,
        /// values no test sets on its own.
        /// </summary>
        int marker = 100;

        public ConsolePluginTests()
        {
            detector.Reset();
            // 1500 hours under a 2000 threshold keeps the lamp-hours warning off at the start.
            detector.LampHours = 1500;
            detector.LampHoursThreshold = 2000;
            // A short interval lets the realtime threads bring new status well inside Until's 5 s.
            RealtimeThread.Interval = 20;
            // No dialog is shown: the text is recorded and the current answer returned.
            DallenorMessageBox.Answer = (text, caption) => { asked.Add(text); return answer; };
            console = new ConsoleForm("");
            console.Show();
            panel = Side<FLRControlPanel>();
        }

        public void Dispose()
        {
            // The hooks are static, so they are cleared for the tests that follow.
            DallenorMessageBox.Answer = null;
            SetMaintenanceLevelForm.Answer = null;
            console.Dispose();
        }

        T Side<T>()
        {
            // Only direct children of the side area are searched; First throws if none is of type
            // T.
            return console.SideArea.Controls.OfType<T>().First();
        }

        static Control Find(Control parent, string name)
        {
            // Searches nested controls too; [0] throws if no control has the name.
            return parent.Controls.Find(name, true)[0];
        }

        static Color Led(Control parent, string name)
        {
            // The image must be a Bitmap of at least 9 by 9 pixels.
            return ((Bitmap)((PictureBox)Find(parent, name)).Image).GetPixel(8, 8);
        }

        /// <summary>Which lamp tool image is shown: its middle is yellow (on), red (error) or grey (off).</summary>
        static string Lamp(Image image)
        {
            Color c = ((Bitmap)image).GetPixel(8, 8);
            // Green is tested first, so yellow (255, 255, 0) reads "on", red (255, 0, 0) "error"
            // and grey (105, 105, 105) "off".
            return c.G > 200 ? "on" : c.R > 200 ? "error" : "off";
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Calls the protected Control handler by name, raising the event as user input would.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>Pumps the UI until the condition holds (the realtime threads show status through it).</summary>
        static void Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Makes the change, then waits until the control panel has shown the detector after it.</summary>
        void Show(Action change)
        {
            change();
            // A gain no status has shown yet proves the panel has read the detector after the
            // change.
            detector.Gain = ++marker;
            Until(() => Find(panel, "gain").Text == marker.ToString());
            // Also refreshes the console's views, as the lamp counter test does before reading its
            // counter.
            console.UpdateGui();
        }

        [Fact]
        public void NavigatorShowsTheDetectorUnderItsLongNameAndOpensItsForms()
        {
            // The navigator shows the long name, while the plug-in's id uses "ACQ-FLR#" and the
            // serial.
            string name = "FLR Detector #" + detector.SerialNumber;
            TreeNode top = console.Navigator.Nodes[0];
            Assert.Equal(name, top.Text);
            Assert.Equal("ACQ-FLR#" + detector.SerialNumber, console.PlugIns[0].InstrumentId);
            // Selecting the child node opens the schematic form and adds the node's name to the
            // console title.
            console.Navigator.SelectedNode = top.Nodes["Interactive Display"];
            Until(() => console.ActiveMdiChild is FLRSchematicForm);
            Assert.Equal("Console - " + name + " Interactive Display", console.Text);
            console.Navigator.SelectedNode = top;
            Until(() => console.ActiveMdiChild is FLRTopForm);
            Assert.Equal("Console - " + name, console.Text);
        }

        [Fact]
        public void ControlPanelShowsStateGainWavelengthsModeAndLed()
        {
            detector.ExcitationWavelength = 300;
            detector.EmissionWavelength = 420;
            detector.DataMode = "DataDual_4";
            // The gain is set last and waited on, so the three values set before it are read
            // straight after; 0.257 shows as "0.26".
            detector.Gain = 0.257;
            Until(() => Find(panel, "gain").Text == "0.26");
            Assert.Equal("FLR Detector #" + detector.SerialNumber, Find(panel, "consoleLabel1").Text);
            Assert.Equal("300", Find(panel, "excitationWavelength").Text);
            Assert.Equal("420", Find(panel, "emissionWavelength").Text);
            Assert.Equal("Dual Wavelength", Find(panel, "mode").Text);
            Assert.Equal("Ch A EU", Find(panel, "emissionUnitsLabel").Text);
            Assert.Equal(Green, Led(panel, "statusLed"));

            // An alarm turns the state text to its message and the LED red.
            detector.Fail("Alarm_CalibrateFail_10");
            Until(() => Find(panel, "stateText").Text == "Calibration Failed");
            Assert.Equal(Red, Led(panel, "statusLed"));
        }

        [Fact]
        public void LampButtonsAskThenSwitchTheLampAndTheirImagesFollowIt()
        {
            Control lamp = Find(panel, "lampButton");
            ToolStripItem tool = console.ToolBar.Items["FLR_SetLamp"];
            // Declining leaves the lamp off, so the second click asks the same "on" question and
            // then switches it.
            answer = DialogResult.No;
            ((Button)lamp).PerformClick();
            Assert.False(detector.LampOn);
            answer = DialogResult.Yes;
            ((Button)lamp).PerformClick();
            Assert.Equal(new[] { "Do you want to turn the lamp on?", "Do you want to turn the lamp on?" }, asked);
            Assert.True(detector.LampOn);
            // Waits for a fresh status so both images reflect the lamp.
            Show(() => { });
            Assert.Equal("on", Lamp(((Button)lamp).Image));
            Assert.Equal("on", Lamp(tool.Image));

            // The toolbar item asks too; its "off" question is the third recorded.
            tool.PerformClick();
            Assert.Equal("Do you want to turn the lamp off?", asked[2]);
            Assert.False(detector.LampOn);
            Show(() => { });
            Assert.Equal("off", Lamp(((Button)lamp).Image));
            Assert.Equal("off", Lamp(tool.Image));
        }

        [Fact]
        public void ContextMenuAutoZeroAndResetReachTheDetector()
        {
            detector.SetLamp(true);
            detector.Gain = 5;
            // The panel's private popup field is read by reflection; Shown is the menu it has
            // open.
            PopupMenu popup = (PopupMenu)typeof(FLRControlPanel).GetField("popup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            // A right-button mouse-up on the state text opens the popup.
            Raise(Find(panel, "stateText"), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            popup.Shown.Items.Cast<ToolStripItem>().First(item => item.Text == "Auto-Zero").PerformClick();
            // Auto-zero leaves a large zero offset and an energy near zero.
            Assert.True(detector.ZeroOffset > 1000);
            Assert.True(Math.Abs(detector.Energy) < 2);

            // A right-click on the panel itself opens the same popup.
            Raise(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            popup.Shown.Items.Cast<ToolStripItem>().First(item => item.Text == "Reset Detector").PerformClick();
            Assert.False(detector.LampOn);
            Assert.Equal(1, detector.Gain);
            // Closes the popup so it does not outlive the test.
            popup.Shown.Close();
        }

        [Fact]
        public void LampCounterShowsTheHoursAndSetsANewThresholdPastWhichItWarns()
        {
            Control counter = Side<FLRLampCounterControl>();
            MaintenanceCounter hours = (MaintenanceCounter)Find(counter, "counter");
            // The counter is not waited on, so the console is refreshed before it is read.
            console.UpdateGui();
            Assert.Equal("Lamp Hours", Find(counter, "caption").Text);
            Assert.Equal("1500 hours", hours.Text);
            Assert.False(hours.OverThreshold);

            // Setting 1000.7 stores 1000, so the fraction is dropped rather than rounded up.
            SetMaintenanceLevelForm.Answer = form => { form.Setting = 1000.7; return DialogResult.OK; };
            Raise(hours, "OnClick", EventArgs.Empty);
            Assert.Equal(1000, detector.LampHoursThreshold);
            Show(() => { });
            // 1500 hours is now past the 1000 threshold, so the counter and the panel's warning
            // picture both show it.
            Assert.True(hours.OverThreshold);
            Assert.True(Find(panel, "pictureBox1").Visible);
        }

        [Fact]
        public void StatusLeakDetectorAndImageLedsFollowTheDetector()
        {
            Control status = Side<FLRStatusControl>(), leak = Side<LeakDetectorUserControl>(), image = Side<InstrumentImage>();
            Show(() => { });
            // The status control updates on its own, so its LED is waited on separately.
            Until(() => Led(status, "statusLed") == Green);
            Assert.Equal(new[] { Green, Green, Green }, new[] { Led(leak, "led"), Led(image, "ledPictureBox1"), Led(image, "ledPictureBox2") });

            Show(() => detector.SenseLeak());
            Until(() => Led(status, "statusLed") == Red);
            Assert.Equal("Leak Detected", Find(status, "stateText").Text);
            // A leak turns the leak LED and the image's second LED red, while its first stays
            // green.
            Assert.Equal(new[] { Red, Green, Red }, new[] { Led(leak, "led"), Led(image, "ledPictureBox1"), Led(image, "ledPictureBox2") });

            Show(() => detector.OnLine = false);
            Until(() => Led(status, "statusLed") == Off);
            // Offline, every LED is grey.
            Assert.Equal(new[] { Off, Off, Off }, new[] { Led(leak, "led"), Led(image, "ledPictureBox1"), Led(image, "ledPictureBox2") });
        }

        [Fact]
        public void LampButtonsAreDisabledOnLampErrorAndOffline()
        {
            Button lamp = (Button)Find(panel, "lampButton");
            ToolStripItem tool = console.ToolBar.Items["FLR_SetLamp"];
            // A lamp failure disables the button and the toolbar item and shows the error image on
            // both.
            Show(() => detector.FailLamp());
            Assert.False(lamp.Enabled || tool.Enabled);
            Assert.Equal("error", Lamp(lamp.Image));
            Assert.Equal("error", Lamp(tool.Image));

            Show(() => { detector.Reset(); detector.OnLine = false; });
            Assert.False(lamp.Enabled || tool.Enabled);
            Assert.Equal("off", Lamp(lamp.Image));
            Assert.Equal("on", Lamp(tool.Image));

            // A panel not yet connected to the detector asks nothing.
            using (FLRControlPanel unconnected = new FLRControlPanel("ACQ-FLR"))
                Raise(Find(unconnected, "lampButton"), "OnClick", EventArgs.Empty);
            // Neither disabled button nor the unconnected panel asked anything during the whole
            // test.
            Assert.Empty(asked);
        }

        [Fact]
        public void LampHoursWarningShowsOnlyPastAPositiveThreshold()
        {
            Control warning = Find(panel, "pictureBox1");
            // Hours equal to the threshold show no warning, and a threshold of 0 never warns.
            Show(() => detector.LampHoursThreshold = 1500);
            Assert.False(warning.Visible);
            Show(() => detector.LampHoursThreshold = 0);
            Assert.False(warning.Visible);
            // Running the lamp for a while pushes the hours past 1500, so the warning shows.
            Show(() => { detector.LampHoursThreshold = 1500; detector.SetLamp(true); detector.PassTime(0.5); });
            Assert.True(warning.Visible);
        }

        [Fact]
        public void DataModeShowsItsNameAndScanModesHideTheWavelengths()
        {
            Control mode = Find(panel, "mode"), excitation = Find(panel, "excitationWavelength");
            // Scan modes show their names and hide the excitation wavelength, single wavelength
            // shows it again, and an unknown mode shows nothing.
            Show(() => detector.DataMode = "DataQuad_7");
            Assert.Equal("3D Scan", mode.Text);
            Assert.False(excitation.Visible);
            Show(() => detector.DataMode = "DataScanning_8");
            Assert.Equal("3D Plot", mode.Text);
            Show(() => detector.DataMode = "DataSingle_3");
            Assert.Equal("Single Wavelength", mode.Text);
            Assert.True(excitation.Visible);
            Show(() => detector.DataMode = "NoMode_9");
            Assert.Equal("", mode.Text);
        }

        [Fact]
        public void StateTextShowsTheStateOrWhatGoesWrong()
        {
            ConsoleLabel state = (ConsoleLabel)Find(panel, "stateText");
            // An alarm with no specific message gets a generic text in the error font. Other
            // states use the info font, and Idle shows nothing.
            Show(() => detector.Fail("Alarm_None_0"));
            Assert.Equal("FLR detector error", state.Text);
            Assert.Equal(FontStyleType.InfoErrorText, state.ConsoleFontStyle);
            Show(() => detector.State = "SystemStateGettingReady_2");
            Assert.Equal("Getting Ready", state.Text);
            Assert.Equal(FontStyleType.InfoText, state.ConsoleFontStyle);
            Show(() => detector.State = "SystemStateInitializing_0");
            Assert.StartsWith("Initializing: ", state.Text);
            Show(() => detector.State = "SystemStateIdle_1");
            Assert.Equal("", state.Text);
        }
    }
}
