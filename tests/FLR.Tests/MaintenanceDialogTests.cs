/*
 * Exercises the FLR maintenance dialogs and method-parameter dialogs against the simulated
 * detector with no user at the screen. The constructor connects Globals.Remote, creates the form
 * manager, takes the IRemoteFLR interface for the simulated detector type, resets the simulator
 * and builds the top form that creates the dialogs. Helpers call protected On* handlers by
 * reflection in place of real clicks and focus changes, pump the message loop until a condition
 * holds, and answer modal dialogs from a Windows Forms timer that fires inside ShowDialog. Tests
 * then check both the dialog's text and the simulator's state.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Simulation;
using Xunit;

namespace FLR.Tests
{
    /// <summary>The maintenance dialogs as FLRTopForm opens them, against the simulated detector.</summary>
    [Collection("InstrumentServer")]
    public class MaintenanceDialogTests
    {
        readonly SimulatedFLR detector = SimulatedFLR.Instance;
        readonly IRemoteFLR remote;
        readonly FLRTopForm top;

        public MaintenanceDialogTests()
        {
            // Set to 50 before any dialog exists, so that live values can reach the dialogs well
            // inside the 5 s that Until waits.
            RealtimeThread.Interval = 50;
            Globals.Remote = new Connection().CreateRemoteSystem("");
            // The manager is created only so that its constructor runs; the reference is not kept.
            new FLRFormManager();
            remote = (IRemoteFLR)Globals.Remote.GetRemoteInterface(SimulatedFLR.DetectorType);
            // The reset comes after the remote interface is taken and before the top form is
            // built, so the form starts from the reset detector.
            detector.Reset();
            top = new FLRTopForm(remote);
        }

        /// <summary>Shows the toolbar dialog and gives it the focus, as the window manager would.</summary>
        Form Open(string key)
        {
            Form dialog = top.CreateDialog(key);
            dialog.Show();
            // A test process may never receive the focus, so activation is raised by hand rather
            // than left to Show.
            Raise(dialog, "OnActivated");
            return dialog;
        }

        internal static void Raise(Control control, string method)
        {
            // Looks up a non-public instance method by name on the control's runtime type and
            // passes EventArgs.Empty, so it suits On* handlers that take one EventArgs. The name
            // must match exactly one method, or the lookup or the Invoke call throws.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static string Text(Form form, string name)
        {
            // Find searches nested child controls by Name; [0] throws if no control has that name.
            return form.Controls.Find(name, true)[0].Text;
        }

        static double Number(string text)
        {
            return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static void Click(Form form, string name)
        {
            Raise(form.Controls.Find(name, true)[0], "OnClick");
        }

        /// <summary>Runs the UI until the condition holds (or 5 s pass) and returns it.</summary>
        static bool Until(Func<bool> condition)
        {
            // Unlike the SOAP Poll, this loop calls Application.DoEvents, so timer ticks and UI
            // updates on this thread run while it waits. The condition is checked once more at the
            // end, so the result reflects the final state.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>Answers the next modal dialog of type T as the user would.</summary>
        internal static void Answer<T>(Action<T> user) where T : Form
        {
            // A Windows Forms timer ticks through the thread's message loop, so it keeps firing
            // while ShowDialog or a click handler blocks the test in a modal loop. Answer must
            // therefore be called before the call that opens the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                T form = null;
                try
                {
                    // Only visible forms with a created handle are taken, so a form that is built
                    // but not yet shown is passed over until a later tick.
                    form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated);
                }
                catch (InvalidOperationException)
                {
                    // Another test's thread opened or closed a form meanwhile: look again next tick.
                }
                if (form != null)
                {
                    // The timer is disposed before the callback runs, so the callback runs only
                    // once even if it pumps messages itself.
                    timer.Dispose();
                    user(form);
                }
            };
            timer.Start();
        }

        [Fact]
        public void AlignMirrorsShowsLiveReadingsSetsTheGainAndCancelLeavesAlignMode()
        {
            // The lamp is switched on before opening the dialog, so the sample and reference
            // readings are live and non-zero.
            detector.SetLamp(true);
            using (Form dialog = Open(FLRTopForm.AlignMirrors))
            {
                Assert.True(detector.AligningMirrors);
                // Gain 1 and a filled reference field mark the first live refresh of the dialog.
                Assert.True(Until(() => Text(dialog, "gain") == "1" && Text(dialog, "reference") != ""));
                Assert.InRange(Number(Text(dialog, "sample")), 4900, 5100);
                // Ratio times reference gives back the sample reading, which must land in the same
                // 4900 to 5100 range as the sample itself.
                Assert.InRange(Number(Text(dialog, "ratio")) * Number(Text(dialog, "reference")), 4900, 5100);

                // The answer is queued before the gain control is clicked; the click opens a
                // ParameterForm, which the callback fills with 10 and accepts.
                Answer<ParameterForm>(form => { form.Setting = "10"; Raise((Control)form.AcceptButton, "OnClick"); });
                Raise(dialog.Controls.Find("gain", true)[0], "OnClick");
                Assert.Equal(10, detector.Gain);
                Assert.True(Until(() => Text(dialog, "gain") == "10"));

                // Cancel has to undo the dialog's work: align mode ends, the gain returns to 1 and
                // the remote ratio is empty.
                Click(dialog, "cancelButton");
                Assert.False(detector.AligningMirrors);
                Assert.Equal(1, detector.Gain);
                Assert.Equal("", remote.Ratio);
            }

            // A detector that can no longer be reached: the dialog still opens and activates.
            using (Form lost = new FLRAlignMirrors((IRemoteFLR)new UnreachableDetector().GetTransparentProxy()))
                Raise(lost, "OnActivated");
        }

        /// <summary>A detector whose every call fails, as one that is gone from the remoting channel.</summary>
        class UnreachableDetector : RealProxy
        {
            public UnreachableDetector() : base(typeof(IRemoteFLR)) { }

            public override IMessage Invoke(IMessage call)
            {
                // Every call on the transparent proxy returns a message carrying a
                // RemotingException, which the proxy throws at the caller; opening and activating
                // FLRAlignMirrors must survive this.
                return new ReturnMessage(new RemotingException("unreachable"), (IMethodCallMessage)call);
            }
        }

        [Fact]
        public void AutoZeroOffsetsShowsTheFourChannelsAndResetOrCancelTakesBackTheAutoZero()
        {
            detector.DataMode = "DataQuad_6";
            detector.SetLamp(true);
            remote.AutoZero();
            using (Form dialog = Open(FLRTopForm.AutoZeroOffsets))
            {
                // The test waits until channel D matches the remote value, then reads channels A
                // and C directly, since by then the refresh has filled them.
                Assert.True(Until(() => Text(dialog, "channelD") == remote.AutoZeroOffsetChannelD));
                Assert.Equal(remote.AutoZeroOffsetChannelA, Text(dialog, "channelA"));
                Assert.Equal(remote.AutoZeroOffsetChannelC, Text(dialog, "channelC"));
                Assert.InRange(Number(Text(dialog, "channelB")), 5000, 5001);

                // Reset must zero all four offsets in the simulator at once, and the dialog must
                // then show 0 for channels A and D.
                Click(dialog, "resetOffsetButton");
                for (int channel = 0; channel < 4; channel++)
                    Assert.Equal(0, detector.ChannelZeroOffset(channel));
                Assert.True(Until(() => Text(dialog, "channelA") == "0" && Text(dialog, "channelD") == "0"));

                // A fresh AutoZero followed by Cancel still leaves channel 3 at zero, so
                // cancelling also takes back an auto-zero made while the dialog was open.
                remote.AutoZero();
                Click(dialog, "cancelButton");
                Assert.Equal(0, detector.ChannelZeroOffset(3));
            }
        }

        [Fact]
        public void ChangeLampInstallsANewLampOnOkOnlyWithNoHoursAndShowsItInTheHistory()
        {
            detector.SetLamp(true);
            // The 1200 hours set here later show as "1200.0" on the previous lamp's history row
            // after the new lamp is installed.
            detector.LampHours = 1200;
            int lamps = detector.Lamps.Count;
            using (Form dialog = Open(FLRTopForm.ChangeLamp))
            {
                ListView history = (ListView)dialog.Controls.Find("lampHist", true)[0];
                Assert.Equal(lamps, history.Items.Count);
                Assert.Equal(remote.LampTotalIgnitions, Text(dialog, "totalIgnit"));
                Assert.NotEqual("0", Text(dialog, "goodIgnit"));

                // Cancelling the serial-number dialog must leave the lamp count unchanged, even
                // though a serial was typed.
                Answer<FLRSetLampSerialNumber>(form => { form.SerialNumberString = "XL-7"; Raise((Control)form.CancelButton, "OnClick"); });
                Click(dialog, "installButton");
                Assert.Equal(lamps, detector.Lamps.Count);

                // Accepting with serial XL-7 installs a lamp, so the history grows by one row.
                Answer<FLRSetLampSerialNumber>(form => { form.SerialNumberString = "XL-7"; Raise((Control)form.AcceptButton, "OnClick"); });
                Click(dialog, "installButton");
                Assert.True(Until(() => history.Items.Count == lamps + 1));
                ListViewItem lamp = history.Items[lamps];
                Assert.Equal(DateTime.Today.ToShortDateString(), lamp.Text);
                Assert.Equal("XL-7", lamp.SubItems[1].Text);
                // The new lamp row shows 0.0 hours, and both ignition counters restart at 0.
                Assert.Equal("0.0", lamp.SubItems[2].Text);
                Assert.Equal("1200.0", history.Items[lamps - 1].SubItems[2].Text);
                Assert.Equal("0", Text(dialog, "goodIgnit"));
                Assert.Equal("0", Text(dialog, "totalIgnit"));
            }
        }
    }

    /// <summary>The method parameter dialogs as a method editor opens them: with a current value, read back on OK.</summary>
    public class MethodParameterDialogTests
    {
        [Fact]
        public void FilterPositionComesBackAsChosenOnOkAndAsGivenOnCancel()
        {
            // The same dialog is run twice: once confirmed and once cancelled, with the same
            // starting value and the same change.
            foreach (bool ok in new[] { true, false })
            {
                using (FLRFilterPositionForm form = new FLRFilterPositionForm())
                {
                    form.FilterPosition = FLRFilterPosition.ORDER_SORTING;
                    bool shown = false;
                    MaintenanceDialogTests.Answer<FLRFilterPositionForm>(f =>
                    {
                        // The radio state is captured when the dialog appears, proving that the
                        // given ORDER_SORTING value was shown before Shutter is picked.
                        shown = ((RadioButton)f.Controls.Find("filterPositionOrder", true)[0]).Checked;
                        ((RadioButton)f.Controls.Find("filterPositionShutter", true)[0]).Checked = true;
                        MaintenanceDialogTests.Click(f, ok ? "okButton" : "cancelButton");
                    });
                    // ShowDialog blocks until the queued Answer callback clicks OK or Cancel
                    // inside the modal loop.
                    Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, form.ShowDialog());
                    Assert.True(shown);
                    // On Cancel the property keeps the value it was given, even though Shutter was
                    // checked in the dialog.
                    Assert.Equal(ok ? FLRFilterPosition.SHUTTER : FLRFilterPosition.ORDER_SORTING, form.FilterPosition);
                }
            }
        }

        [Fact]
        public void ThermalCompensationGivesTheFactorAndSwitchTheUserSet()
        {
            using (FLRThermalCompensation form = new FLRThermalCompensation())
            {
                form.CompensationFactor = 2.5f;
                form.CompensationEnabled = true;
                string shown = null;
                MaintenanceDialogTests.Answer<FLRThermalCompensation>(f =>
                {
                    Control factor = f.Controls.Find("compensationFactor", true)[0];
                    shown = factor.Text;
                    factor.Text = "4.25";
                    ((CheckBox)f.Controls.Find("compensationEnabled", true)[0]).Checked = false;
                    MaintenanceDialogTests.Raise((Control)f.AcceptButton, "OnClick");
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                // 2.5f is expected to appear as the text "2.5" when the dialog opens.
                Assert.Equal("2.5", shown);
                Assert.Equal(4.25f, form.CompensationFactor);
                Assert.False(form.CompensationEnabled);
            }
        }
    }
}
