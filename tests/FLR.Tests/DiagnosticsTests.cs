/*
 * Opens each diagnostics dialog that FLRTopForm creates and runs it on the simulated detector with
 * time sped up. It then checks the dialog's results, the detector's state and the entry written to
 * the diagnostic log. The constructor builds the remote system, the form manager and the top form.
 * It deletes the log, so an existing log file means the run under test wrote it. A UI timer
 * records and closes modal forms, which would otherwise stop the test's message pump. Open waits
 * for the start button; RunToResults clicks it and waits for Print and the log. Dispose restores
 * the static speed settings and resets the detector.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.ConsoleHost;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Simulation;
using Xunit;

namespace FLR.Tests
{
    /// <summary>The diagnostics dialogs as FLRTopForm opens them, run on the simulated detector with a fast run clock.</summary>
    [Collection("InstrumentServer")]
    public class DiagnosticsTests : IDisposable
    {
        readonly SimulatedFLR detector = SimulatedFLR.Instance;
        readonly FLRFormManager manager = new FLRFormManager();
        readonly FLRTopForm top;
        /// <summary>
        /// Captions of closed modal forms, in the order they were closed.
        /// </summary>
        readonly List<string> modalCaptions = new List<string>();
        /// <summary>
        /// A Forms timer ticks from the message loop, which a modal dialog keeps running, so it can
        /// close that dialog.
        /// </summary>
        readonly System.Windows.Forms.Timer modalCloser = new System.Windows.Forms.Timer();
        readonly string logFile;

        public DiagnosticsTests()
        {
            detector.Reset();
            detector.SetLamp(true);
            // Simulated runs go 100 times faster; one test lowers this to 5 to stop a scan midway.
            SimulatedFLR.TimeScale = 100;
            RealtimeThread.Interval = 10;
            Globals.Remote = new Connection().CreateRemoteSystem("");
            manager.Initialize("ACQ-FLR", null, null, null);
            top = new FLRTopForm((IRemoteFLR)manager.Instrument);
            // The log is deleted so File.Exists means an entry written by this test.
            logFile = Globals.s_IRemote.RemoteSystem.GetContext().DiagnosticLogFile;
            File.Delete(logFile);
            // Message boxes and the print dialog are modal: note their captions and close them.
            modalCloser.Interval = 20;
            modalCloser.Tick += delegate
            {
                // Only the first modal form is closed per tick; any others go on later ticks.
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal != null)
                {
                    modalCaptions.Add(modal.Text);
                    modal.Close();
                }
            };
            modalCloser.Start();
        }

        public void Dispose()
        {
            modalCloser.Dispose();
            top.Dispose();
            // These settings are static, so they are put back for the tests that follow.
            SimulatedFLR.TimeScale = 1;
            RealtimeThread.Interval = 1000;
            detector.Reset();
        }

        static void Until(Func<bool> done, double seconds = 15)
        {
            // Polls until done, failing once the deadline passes (15 s by default), pumping
            // messages every 5 ms.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>A click as the user makes it, also on Stop while the base keeps it disabled for its 6 s.</summary>
        static void Click(Form form, string name)
        {
            // Invoking OnClick raises Click even on a disabled button, which PerformClick does
            // not; DoEvents then lets the click's queued work run.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(form, name), new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        Form Open(string key, string start = "startStopButton")
        {
            // The dialog is shown modeless so the test keeps control; its start button is enabled
            // only once the dialog is ready.
            Form dialog = top.CreateDialog(key);
            dialog.Show();
            Until(() => Find(dialog, start).Enabled);
            return dialog;
        }

        /// <summary>Starts the dialog's run and waits for its results (Print enabled) and its log entry.</summary>
        void RunToResults(Form dialog, string start = "startStopButton")
        {
            Click(dialog, start);
            // The detector is already running when the click returns.
            Assert.Equal("SystemStateRunning_4", detector.State);
            // Print enables only with results, and the log file appears only once the run's entry
            // is written; then the detector is idle.
            Until(() => Find(dialog, "printButton").Enabled && File.Exists(logFile));
            Assert.Equal("SystemStateIdle_1", detector.State);
        }

        /// <summary>The log as the console's log view shows it; its last entry is the function's.</summary>
        string LoggedText(string function)
        {
            XmlDocument entry = new XmlDocument();
            // Each log line is one XML element; the last must carry the function's name.
            entry.LoadXml(File.ReadAllLines(logFile).Last());
            Assert.Equal(function, entry.DocumentElement.GetAttribute("Function"));
            string text = DiagnosticLogForm.Render(logFile, new IFormManager[] { manager });
            // No "<" means every entry was turned into text, with no raw XML left.
            Assert.DoesNotContain("<", text);
            return text;
        }

        static double Number(Form dialog, string name)
        {
            // Invariant culture reads "." as the decimal point on any machine; text that is not a
            // number throws.
            return double.Parse(Find(dialog, name).Text, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void AutoOptimizeGainListsItsGainStepsAndSetsTheLast()
        {
            using (Form dialog = Open(FLRTopForm.AutoOptimizeGain))
            {
                RunToResults(dialog);
                ListView list = (ListView)Find(dialog, "runResultsList");
                // The second column of the last row holds the gain the run ended on.
                string last = list.Items[list.Items.Count - 1].SubItems[1].Text;
                Assert.Equal(SimulatedFLR.Number(detector.Gain), last);
                Assert.Contains(last, LoggedText("Auto Optimize Gain"));
            }
            // Without light every gain step stays under full scale.
            detector.SetLamp(false);
            using (Form dialog = Open(FLRTopForm.AutoOptimizeGain))
            {
                RunToResults(dialog);
                // Without light the run ends on gain 1000.
                Assert.Equal(1000, detector.Gain);
            }
        }

        [Fact]
        public void CalibratePmtShowsItsCoefficients()
        {
            using (Form dialog = Open(FLRTopForm.CalibratePmt))
            {
                RunToResults(dialog);
                foreach (string name in new[] { "a0", "a1", "a2", "a3", "a4", "ro" })
                    Number(dialog, name);
                Assert.Contains(Find(dialog, "a0").Text, LoggedText("Calibrate PMT"));
            }
        }

        [Fact]
        public void CalibrateWavelengthFindsTheOffsetAndTakesItOut()
        {
            // Read before the run: an offset of 1.2 must show an error between -1.5 and -0.9, and
            // afterwards the offset is near zero.
            double offset = detector.WavelengthOffset;
            using (Form dialog = Open(FLRTopForm.CalibrateWavelength))
            {
                RunToResults(dialog);
                Assert.InRange(Number(dialog, "calErrorNm") + offset, -0.3, 0.3);
                Assert.Equal("Yes", Find(dialog, "calPassed").Text);
                Assert.InRange(detector.WavelengthOffset, -0.3, 0.3);
                Assert.Contains(Find(dialog, "calErrorNm").Text, LoggedText("Calibrate Wavelength"));
            }
        }

        [Fact]
        public void NoiseAndDriftRunsTheTestTheUserChose()
        {
            using (Form dialog = Open(FLRTopForm.NoiseAndDrift))
            {
                ((ComboBox)Find(dialog, "testSelectInput")).SelectedIndex = 1;
                RunToResults(dialog);
                Assert.True(Number(dialog, "totalDrift") > 0);
                Assert.Contains(Find(dialog, "totalDrift").Text, LoggedText("Drift Test"));
            }
        }

        [Fact]
        public void RamanNoiseTestAndNormalizeUnitsMeasureTheRamanLine()
        {
            using (Form dialog = Open(FLRTopForm.RamanNoiseTest))
            {
                RunToResults(dialog);
                Assert.InRange(Number(dialog, "ramanSn"), 30, 1000);
                Assert.Contains(Find(dialog, "ramanSn").Text, LoggedText("Raman Noise Test"));
            }
            using (Form dialog = Open(FLRTopForm.NormalizeUnits))
            {
                RunToResults(dialog);
                // The last argument compares both values rounded to one decimal place.
                Assert.Equal(detector.RamanCounts, Number(dialog, "ramanCounts"), 1);
                Assert.Contains(Find(dialog, "ramanCounts").Text, LoggedText("Normalize Units"));
            }
        }

        [Fact]
        public void SampleScansOverTwoRangesFindTheirOwnPeaks()
        {
            using (Form dialog = Open(FLRTopForm.ScanWavelengths, "startScanButton"))
            {
                ((RadioButton)Find(dialog, "sampleScanRadio")).Checked = true;
                RunToResults(dialog, "startScanButton");
                ListView peaks = (ListView)Find(dialog, "peakList");
                // The default range finds a peak within 5 nm of 450, and the list's second column
                // is headed Energy.
                Assert.Contains(peaks.Items.Cast<ListViewItem>(), p => Math.Abs(double.Parse(p.Text) - 450) < 5);
                Assert.Equal("Energy", peaks.Columns[1].Text);
                Assert.Contains("Peak 1", LoggedText("Sample Scan"));

                // Without this the second run's wait would pass on the first run's log file.
                File.Delete(logFile);
                Find(dialog, "startWavelen").Text = "480";
                Find(dialog, "endWavelen").Text = "700";
                RunToResults(dialog, "startScanButton");
                // Over 480 to 700 no peak lies below the start, and peaks near 520 and 610 are
                // found.
                double[] found = peaks.Items.Cast<ListViewItem>().Select(p => double.Parse(p.Text)).ToArray();
                Assert.DoesNotContain(found, w => w < 480);
                Assert.Contains(found, w => Math.Abs(w - 520) < 5);
                Assert.Contains(found, w => Math.Abs(w - 610) < 5);
            }
        }

        [Fact]
        public void AZeroScanIsTheBaselineASampleScanTakesOff()
        {
            string trace = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DallenorTrace.txt");
            // The trace's current length is kept so only text written by this test is searched.
            long traced = File.Exists(trace) ? new FileInfo(trace).Length : 0;
            using (Form dialog = Open(FLRTopForm.ScanWavelengths, "startScanButton"))
            {
                ListView peaks = (ListView)Find(dialog, "peakList");
                ((RadioButton)Find(dialog, "sampleScanRadio")).Checked = true;
                RunToResults(dialog, "startScanButton");
                double before = double.Parse(peaks.Items[0].SubItems[1].Text, CultureInfo.InvariantCulture);

                File.Delete(logFile);
                ((RadioButton)Find(dialog, "zeroScanRadio")).Checked = true;
                // A zero scan enables no Print and writes no log, so it is waited on by its start
                // button and the idle state.
                Click(dialog, "startScanButton");
                Until(() => Find(dialog, "startScanButton").Enabled && detector.State == "SystemStateIdle_1");
                // A further pump lets the end of the zero scan be handled before the checks.
                Application.DoEvents();
                Assert.False(File.Exists(logFile));
                // A zero scan has no results to read: its end throws nothing.
                Assert.DoesNotContain("XmlException", File.Exists(trace) ? File.ReadAllText(trace).Substring((int)traced) : "");

                ((RadioButton)Find(dialog, "sampleScanRadio")).Checked = true;
                RunToResults(dialog, "startScanButton");
                // With the zero scan's baseline taken off, the first peak's energy falls by more
                // than 2000.
                Assert.True(double.Parse(peaks.Items[0].SubItems[1].Text, CultureInfo.InvariantCulture) < before - 2000);
            }
        }

        [Fact]
        public void StoppingAScanEndsItWithNoResults()
        {
            // Slower time keeps the scan running long enough to be stopped.
            SimulatedFLR.TimeScale = 5;
            using (Form dialog = Open(FLRTopForm.ScanWavelengths, "startScanButton"))
            {
                ((RadioButton)Find(dialog, "sampleScanRadio")).Checked = true;
                Click(dialog, "startScanButton");
                // More than one unit of run time means the scan is under way when Stop is clicked.
                Until(() => detector.RunTime > 1);
                Click(dialog, "startScanButton");
                Until(() => Find(dialog, "startScanButton").Enabled);
                Assert.Equal("SystemStateIdle_1", detector.State);
                Assert.False(Find(dialog, "printButton").Enabled);
                Assert.Empty(((ListView)Find(dialog, "peakList")).Items);
                Assert.False(File.Exists(logFile));
            }
        }

        [Fact]
        public void AFailedRunShowsItsAlarmAndNoResults()
        {
            // Without light the PMT calibration fails with an alarm and leaves its results empty.
            detector.SetLamp(false);
            using (Form dialog = Open(FLRTopForm.CalibratePmt))
            {
                Click(dialog, "startStopButton");
                Until(() => Find(dialog, "errorMessage").Text == "Calibration Failed");
                Assert.Equal("SystemStateError_5", detector.State);
                Assert.Equal("Calibration Failed", Find(dialog, "functionState").Text);
                Assert.Equal("", Find(dialog, "a0").Text);
                Assert.False(File.Exists(logFile));
            }
        }

        [Fact]
        public void StartIsRefusedWhileTheDetectorIsBusy()
        {
            using (Form dialog = Open(FLRTopForm.RamanNoiseTest))
            {
                IRemoteFLR remote = (IRemoteFLR)manager.Instrument;
                // A drift test started directly holds the detector, so a second start is refused.
                Assert.True(remote.PerformDriftTest());
                Assert.False(remote.PerformNoiseTest());
                // Waits 0.1 s so the dialog's status polling sees the drift test before Start is
                // clicked.
                DateTime polled = DateTime.Now.AddSeconds(0.1);
                Until(() => DateTime.Now > polled);
                Click(dialog, "startStopButton");
                Until(() => modalCaptions.Count > 0);
                // The refused start shows an Error box, and the drift test keeps running.
                Assert.Equal("Error", modalCaptions[0]);
                Assert.Equal("Drift Test", remote.Function);
            }
        }

        [Fact]
        public void ScanRangesOutsideTheGratingsAreRefusedOrMoved()
        {
            IRemoteFLR remote = (IRemoteFLR)manager.Instrument;
            // The remote calls return false for a start past the end and for a start of 150.
            Assert.False(remote.PerformSampleScan(480, 470, 100, true, 365, 1, true));
            Assert.False(remote.PerformZeroScan(150, 470, 100, true, 365, 1, true));
            using (Form dialog = Open(FLRTopForm.ScanWavelengths, "startScanButton"))
            {
                // An end before the start starts nothing.
                Find(dialog, "endWavelen").Text = "370";
                Click(dialog, "startScanButton");
                // A single box is shown for the refused start, and the detector stays idle.
                Until(() => modalCaptions.Count == 1);
                Assert.Equal("SystemStateIdle_1", detector.State);
                // A fixed wavelength past the start moves the start above it.
                ((ConsoleTextBox)Find(dialog, "fixedWavelen")).Value = 400;
                // Losing focus triggers the check: a fixed wavelength of 400 moves the start to
                // 410, with a box.
                typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(dialog, "fixedWavelen"), new object[] { EventArgs.Empty });
                Until(() => modalCaptions.Count >= 2);
                Assert.Equal(410, ((ConsoleTextBox)Find(dialog, "startWavelen")).Value);
            }
        }

        [Fact]
        public void PrintBuildsTheHeaderAndResultsPage()
        {
            using (Form dialog = Open(FLRTopForm.CalibrateWavelength))
            {
                RunToResults(dialog);
                Click(dialog, "printButton");
                // The timer closes the print dialog, and the page text is read from the last print
                // document built.
                Until(() => modalCaptions.Contains("Print"));
                string page = DallenorPrintDocument.Last.Text;
                Assert.Contains(Globals.User, page);
                Assert.Contains(((IRemoteFLR)manager.Instrument).Name, page);
                Assert.Contains("Calibration error: " + Find(dialog, "calErrorNm").Text, page);
            }
        }

        [Theory]
        [InlineData("<DallenorFLRAutoOptimizeGain><NumberOfResults>1</NumberOfResults><EventTime00>10:00:05</EventTime00><OptimalGain00>20</OptimalGain00></DallenorFLRAutoOptimizeGain>", "20")]
        [InlineData("<DallenorFLRPmtCalibration><A0>1.01</A0><A1>-0.2</A1><A2>0.3</A2><A3>0.04</A3><A4>-0.005</A4><Ro>6.5</Ro></DallenorFLRPmtCalibration>", "-0.005")]
        [InlineData("<DallenorFLRCalibration><CalErrorNm>-1.27</CalErrorNm><CalPassed>True</CalPassed></DallenorFLRCalibration>", "-1.27")]
        [InlineData("<DallenorFLRNoiseDriftTest><Drift>180.5</Drift><SegmentedPeakNoise>52.25</SegmentedPeakNoise></DallenorFLRNoiseDriftTest>", "52.25")]
        [InlineData("<DallenorFLRRamanNoiseTest><ExcitationWavelength>350</ExcitationWavelength><EmissionWavelength>397.3</EmissionWavelength><Gain>1</Gain><RamanSn>114</RamanSn></DallenorFLRRamanNoiseTest>", "114")]
        [InlineData("<DallenorFLRNormalizeUnits><RamanWavelength>397.3</RamanWavelength><RamanCounts>1741.2</RamanCounts><RamanGain>1</RamanGain></DallenorFLRNormalizeUnits>", "1741.2")]
        [InlineData("<DallenorFLRSampleScanResult><NumberOfPeaks>1</NumberOfPeaks><Peak1Wavelen>450</Peak1Wavelen><Peak1Absorb>21800</Peak1Absorb><SignalUnits>EU</SignalUnits></DallenorFLRSampleScanResult>", "21800 EU")]
        public void XmlToTextRendersEachResultKind(string xml, string value)
        {
            string text;
            // Each result kind renders to text without XML; a sample scan's energy is joined to
            // its units, as "21800 EU".
            Assert.True(manager.XmlToText(xml, out text));
            Assert.DoesNotContain("<", text);
            Assert.Contains(value, text);
        }

        [Fact]
        public void XmlToTextRefusesAnUnknownResult()
        {
            string text;
            // A status element is not a result kind, and text that is not XML is refused, not
            // thrown on.
            Assert.False(manager.XmlToText("<DallenorFLRStatus><State>Idle</State></DallenorFLRStatus>", out text));
            Assert.False(manager.XmlToText("not xml", out text));
        }
    }
}
