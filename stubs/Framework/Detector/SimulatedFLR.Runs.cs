// Stand-in for the FLR detector (a device), continued: the timed runs of its diagnostic functions.
// A run holds state Running with its tFunction id for its run time, measuring the detector's simulated
// light (lamp, wavelengths, gain, noise) as the time passes, then goes Idle with its results XML; a
// run that finds nothing to measure ends in state Error with its alarm (SimulatedFLR.Live.cs). A reset
// (or any state but Running, e.g. a fault) ends a run without results. The run clock goes TimeScale
// run seconds a second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml;

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedFLR
    {
        /// <summary>Run seconds per second of the clock (tests speed runs up).</summary>
        public static double TimeScale = 1.0;

        /// <summary>The energy the PMT's converter reads at most.</summary>
        public const double FullScale = 100000;

        /// <summary>Raman shift of the water in the flow cell, cm-1.</summary>
        public const double RamanShift = 3400;

        const string Running = "SystemStateRunning_4";

        /// <summary>How far the emission grating's true wavelength lies above the set one (nm); wavelength calibration takes it out.</summary>
        public double WavelengthOffset = 1.3;

        /// <summary>The Raman counts of the last normalization of units.</summary>
        public double RamanCounts;

        /// <summary>The tFunction id of the run under way or of the run that ended in error.</summary>
        public string RunFunction;

        /// <summary>What the run under way is doing (a wavelength, a gain), or null.</summary>
        public string RunDetail;

        static readonly double[] GainSteps = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000 };

        readonly Dictionary<string, string> results = new Dictionary<string, string>();
        readonly List<float> scanWavelengths = new List<float>();
        readonly List<float> scanValues = new List<float>();
        Scan zeroScan;
        Run run;
        Timer runTimer;
        DateTime runStart;

        class Run
        {
            public string Function;
            /// <summary>Run seconds the run takes, and between two measurements.</summary>
            public double Total, Interval;
            public int Count;
            /// <summary>Takes measurement (index, run time); false ends the run at once.</summary>
            public Func<int, double, bool> Measure;
            /// <summary>The results XML, or null when the run failed (state Error with its alarm).</summary>
            public Func<string> Finish;
        }

        class Scan
        {
            public bool MovingIsFluorescence, EnergyUnits;
            public float Fixed, Gain;
            public readonly List<float> X = new List<float>(), Y = new List<float>();
        }

        #region Run clock
        /// <summary>Run seconds since the run started (0 when no run is under way).</summary>
        public double RunTime
        {
            get { lock (sync) return run == null ? 0 : Math.Min(Elapsed, run.Total); }
        }

        public double TotalRunTime
        {
            get { lock (sync) return run == null ? 0 : run.Total; }
        }

        double Elapsed
        {
            get { return (DateTime.Now - runStart).TotalSeconds * TimeScale; }
        }

        bool StartRun(Run next)
        {
            lock (sync)
            {
                if (State != "SystemStateIdle_1")
                    return false;
                StopRun();
                run = next;
                RunFunction = next.Function;
                results.Remove(next.Function);
                State = Running;
                runStart = DateTime.Now;
                runTimer = new Timer(delegate { Advance(); }, null, 20, 20);
                return true;
            }
        }

        /// <summary>Ends the run under way without results and forgets a failed run.</summary>
        void StopRun()
        {
            lock (sync)
            {
                if (runTimer != null)
                    runTimer.Dispose();
                runTimer = null;
                run = null;
                RunFunction = RunDetail = null;
                scanWavelengths.Clear();
                scanValues.Clear();
            }
        }

        /// <summary>Takes the measurements whose time has come; ends the run when its time is up.</summary>
        void Advance()
        {
            lock (sync)
            {
                if (run == null)
                    return;
                if (State != Running)
                {
                    StopRun();
                    return;
                }
                double now = Math.Min(Elapsed, run.Total);
                bool going = true;
                while (going && run.Count * run.Interval <= now + 1e-9)
                {
                    going = run.Measure(run.Count, run.Count * run.Interval);
                    run.Count++;
                }
                if (going && Elapsed < run.Total)
                    return;
                Run ended = run;
                string xml = ended.Finish();
                runTimer.Dispose();
                runTimer = null;
                run = null;
                RunDetail = null;
                if (xml != null)
                {
                    results[ended.Function] = xml;
                    RunFunction = null;
                    State = "SystemStateIdle_1";
                }
            }
        }

        /// <summary>The results of the last run of a function that ended normally, else empty.</summary>
        public string GetResults(string function)
        {
            string xml;
            lock (sync)
                return results.TryGetValue(function, out xml) ? xml : string.Empty;
        }

        /// <summary>The scan points measured since the last call.</summary>
        public bool TakeScanData(out float[] wavelengths, out float[] values)
        {
            lock (sync)
            {
                wavelengths = scanWavelengths.ToArray();
                values = scanValues.ToArray();
                scanWavelengths.Clear();
                scanValues.Clear();
                return wavelengths.Length > 0;
            }
        }
        #endregion

        #region Light
        /// <summary>Relative output of the lamp at an excitation wavelength.</summary>
        static double LampProfile(double ex)
        {
            return 0.4 + 0.6 * Math.Exp(-Math.Pow((ex - 420) / 200, 2));
        }

        static double Band(double x, double centre, double width)
        {
            return Math.Exp(-Math.Pow((x - centre) / width, 2));
        }

        /// <summary>The emission wavelength of the water's Raman line for an excitation wavelength.</summary>
        public static double RamanWavelength(double ex)
        {
            return 1e7 / (1e7 / ex - RamanShift);
        }

        /// <summary>Light on the PMT at gain 1 for true wavelengths: the cell's background band (as in
        /// RawSignal), scattered light, the water's Raman line and, with the sample in the cell, its
        /// four fluorescence bands (excitation/emission maxima 280/340, 350/450, 400/520, 420/610 nm).</summary>
        double Light(double ex, double em, bool sample)
        {
            if (!LampOn)
                return 0;
            double lamp = LampProfile(ex);
            double light = 5000 * Band(em - ex, 70, 120) + 50000 * lamp * Band(em, ex, 4)
                + 2000 * lamp * Band(em, RamanWavelength(ex), 5);
            if (sample)
                light += lamp * (30000 * Band(ex, 280, 40) * Band(em, 340, 20) + 25000 * Band(ex, 350, 50) * Band(em, 450, 25)
                    + 20000 * Band(ex, 400, 50) * Band(em, 520, 20) + 15000 * Band(ex, 420, 60) * Band(em, 610, 25));
            return light;
        }

        double Gauss()
        {
            return Math.Sqrt(-2 * Math.Log(1 - noise.NextDouble())) * Math.Cos(2 * Math.PI * noise.NextDouble());
        }

        /// <summary>One PMT reading at set wavelengths: the light times the gain with its shot noise,
        /// a slow thermal drift over the run, dark noise, and the converter's full scale.</summary>
        double Measure(double ex, double em, double gain, bool sample, double runTime)
        {
            double light = Light(ex, em + WavelengthOffset, sample);
            light *= 1 + 1e-5 * (Temperature - 25) * runTime;
            double energy = gain * (light + 0.2 * Math.Sqrt(light) * Gauss()) + 2 * (noise.NextDouble() - 0.5);
            return Math.Min(energy, FullScale);
        }

        /// <summary>What the reference photodiode reads of the lamp at an excitation wavelength.</summary>
        double Reference(double ex)
        {
            return (LampOn ? 1000 * LampProfile(ex) : 0) + noise.NextDouble();
        }
        #endregion

        #region Functions
        /// <summary>Raises the gain step by step while the signal stays under 60% of full scale; each
        /// step kept is an event (time, gain). The last one becomes the detector's gain.</summary>
        public bool StartAutoOptimizeGain()
        {
            List<string> events = new List<string>();
            Run r = new Run { Function = "Fid_AutoGain_1013", Total = GainSteps.Length, Interval = 1 };
            r.Measure = delegate (int i, double t)
            {
                if (i >= GainSteps.Length)
                    return false;
                RunDetail = "gain " + Number(GainSteps[i]);
                double highest = 0;
                for (int k = 0; k < 5; k++)
                    highest = Math.Max(highest, Measure(ExcitationWavelength, EmissionWavelength, GainSteps[i], false, t));
                if (highest >= 0.6 * FullScale)
                    return false;
                events.Add(runStart.AddSeconds(t / TimeScale).ToString("HH:mm:ss", CultureInfo.InvariantCulture));
                events.Add(Number(GainSteps[i]));
                return true;
            };
            r.Finish = delegate
            {
                int count = events.Count / 2;
                if (count > 0)
                    Gain = double.Parse(events[events.Count - 1], CultureInfo.InvariantCulture);
                List<string> xml = new List<string> { "NumberOfResults", count.ToString(CultureInfo.InvariantCulture) };
                // The detector always reports its 50 event slots; the unused ones are empty.
                for (int i = 0; i < 50; i++)
                {
                    xml.Add(string.Format("EventTime{0:00}", i));
                    xml.Add(i < count ? events[2 * i] : string.Empty);
                    xml.Add(string.Format("OptimalGain{0:00}", i));
                    xml.Add(i < count ? events[2 * i + 1] : string.Empty);
                }
                return Results("DallenorFLRAutoOptimizeGain", xml.ToArray());
            };
            return StartRun(r);
        }

        /// <summary>Measures the signal at each gain step and fits the PMT's response per gain,
        /// S(g) / (g S(1)), as A0 + A1 x + ... + A4 x^4 with x = log10(g); Ro is S(1) over the
        /// reference. Without light the calibration fails.</summary>
        public bool StartCalibratePmt()
        {
            double[] response = new double[GainSteps.Length];
            double reference = 0;
            Run r = new Run { Function = "Fid_CalibratePMT_1012", Total = 2 * GainSteps.Length - 0.5, Interval = 0.5 };
            r.Measure = delegate (int i, double t)
            {
                int step = i / 4;
                if (step >= GainSteps.Length)
                    return true;
                RunDetail = "gain " + Number(GainSteps[step]);
                response[step] += Measure(ExcitationWavelength, EmissionWavelength, GainSteps[step], false, t) / 4;
                if (step == 0)
                    reference += Reference(ExcitationWavelength) / 4;
                return true;
            };
            r.Finish = delegate
            {
                if (response[0] < 50)
                    return FailRun("Alarm_CalibrateFail_10");
                double[] x = new double[GainSteps.Length], y = new double[GainSteps.Length];
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Math.Log10(GainSteps[i]);
                    y[i] = response[i] / (GainSteps[i] * response[0]);
                }
                double[] a = FitPolynomial(x, y, 4);
                return Results("DallenorFLRPmtCalibration", "A0", G(a[0]), "A1", G(a[1]), "A2", G(a[2]), "A3", G(a[3]), "A4", G(a[4]),
                    "Ro", G(response[0] / Math.Max(reference, 1)));
            };
            return StartRun(r);
        }

        /// <summary>Scans the emission grating over the water's Raman line (excitation 350 nm) and
        /// takes the line's centre; the error is where it was found less where it is. Within 2 nm the
        /// calibration passes and takes the error out; with no line found it fails.</summary>
        public bool StartCalibrateWavelength()
        {
            const double ex = 350;
            double expected = RamanWavelength(ex);
            double[] em = new double[41], value = new double[41];
            Run r = new Run { Function = "Fid_Calibrate_1004", Total = 10, Interval = 0.25 };
            r.Measure = delegate (int i, double t)
            {
                if (i >= em.Length)
                    return true;
                em[i] = Math.Round(expected) - 10 + 0.5 * i;
                RunDetail = Number(em[i]) + " nm";
                value[i] = Measure(ex, em[i], Gain, false, t);
                return true;
            };
            r.Finish = delegate
            {
                // The line over a straight baseline through the two ends; its centre from the
                // parabola through the logarithms of the highest reading and those 3 nm either side.
                int top = 6;
                double[] net = new double[em.Length];
                for (int i = 0; i < em.Length; i++)
                {
                    net[i] = value[i] - (value[0] + (value[em.Length - 1] - value[0]) * i / (em.Length - 1));
                    if (i >= 6 && i < em.Length - 6 && net[i] > net[top])
                        top = i;
                }
                if (net[top] < 20 * Gain || net[top - 6] <= 0 || net[top + 6] <= 0)
                    return FailRun("Alarm_CalibrateFail_10");
                double below = Math.Log(net[top - 6]), at = Math.Log(net[top]), above = Math.Log(net[top + 6]);
                double found = em[top] + 3.0 * (below - above) / (2 * (below - 2 * at + above));
                double error = found - expected;
                bool passed = Math.Abs(error) <= 2;
                if (passed)
                    WavelengthOffset += error;
                return Results("DallenorFLRCalibration", "CalErrorNm", error.ToString("0.00", CultureInfo.InvariantCulture),
                    "CalPassed", Text("gBoolean", passed ? "BooleanTrue_1C" : "BooleanFalse_0C"));
            };
            return StartRun(r);
        }

        /// <summary>Noise (20 s) or drift (60 s) test at the detector's settings: 10 readings a
        /// second; the segmented peak noise is the mean peak-to-peak of 2 s segments, the drift the
        /// slope of the fitted line per hour.</summary>
        public bool StartNoiseOrDriftTest(bool drift)
        {
            List<double> t = new List<double>(), y = new List<double>();
            Run r = new Run { Function = drift ? "Fid_DriftTest_1008" : "Fid_NoiseTest_1007", Total = drift ? 60 : 20, Interval = 0.1 };
            r.Measure = delegate (int i, double time)
            {
                t.Add(time);
                y.Add(Measure(ExcitationWavelength, EmissionWavelength, Gain, false, time) - ZeroOffset);
                return true;
            };
            r.Finish = delegate
            {
                double noiseSum = 0;
                int segments = 0;
                for (int start = 0; start + 20 <= y.Count; start += 20, segments++)
                {
                    double low = double.MaxValue, high = double.MinValue;
                    for (int i = start; i < start + 20; i++)
                    {
                        low = Math.Min(low, y[i]);
                        high = Math.Max(high, y[i]);
                    }
                    noiseSum += high - low;
                }
                double[] line = FitPolynomial(t.ToArray(), y.ToArray(), 1);
                return Results("DallenorFLRNoiseDriftTest", "Drift", (line[1] * 3600).ToString("0.000000", CultureInfo.InvariantCulture),
                    "SegmentedPeakNoise", (noiseSum / Math.Max(segments, 1)).ToString("0.000000", CultureInfo.InvariantCulture));
            };
            return StartRun(r);
        }

        /// <summary>The water's Raman line (excitation 350 nm) at the detector's gain: the line's
        /// height over the baseline 20 nm either side, and its signal to noise (height over the
        /// standard deviation of the line's readings). Normalizing keeps the height as the Raman counts.</summary>
        public bool StartRamanTest(bool normalize)
        {
            const double ex = 350;
            double em = RamanWavelength(ex);
            List<double> line = new List<double>(), baseline = new List<double>();
            Run r = new Run { Function = normalize ? "Fid_Normalize_1011" : "Fid_RamanNoiseTest_1014", Total = normalize ? 10 : 15, Interval = 0.1 };
            r.Measure = delegate (int i, double t)
            {
                double at = (i % 3 == 0) ? em : em + ((i % 3 == 1) ? -20 : 20);
                RunDetail = Number(Math.Round(at)) + " nm";
                (at == em ? line : baseline).Add(Measure(ex, at, Gain, false, t));
                return true;
            };
            r.Finish = delegate
            {
                double height = Mean(line) - Mean(baseline);
                double deviation = 0;
                foreach (double v in line)
                    deviation += (v - Mean(line)) * (v - Mean(line));
                // A line read at full scale tells nothing of its noise: no signal to noise then.
                deviation = line.Exists(v => v >= FullScale) ? double.PositiveInfinity : Math.Sqrt(deviation / Math.Max(line.Count - 1, 1));
                string wavelength = em.ToString("0.0", CultureInfo.InvariantCulture);
                if (normalize)
                {
                    RamanCounts = height;
                    return Results("DallenorFLRNormalizeUnits", "RamanWavelength", wavelength, "RamanCounts", height.ToString("0.0", CultureInfo.InvariantCulture),
                        "RamanGain", Number(Gain));
                }
                return Results("DallenorFLRRamanNoiseTest", "ExcitationWavelength", Number(ex), "EmissionWavelength", wavelength, "Gain", Number(Gain),
                    "RamanSn", (height / Math.Max(deviation, 1)).ToString("0", CultureInfo.InvariantCulture));
            };
            return StartRun(r);
        }

        /// <summary>Scans one grating from start to end nm at rate nm/min, the other fixed, one
        /// reading a nm, in energy or in units of the lamp reference. A zero scan keeps its spectrum
        /// as the baseline that a sample scan with the same settings takes off; a sample scan reports
        /// its (at most four) highest peaks. Out-of-range settings start nothing.</summary>
        public bool StartScan(bool sample, float startNm, float endNm, float scanRate, bool movingIsFluorescence, float fixedNm, float gain, bool energyUnits)
        {
            if (startNm < 200 || endNm > 900 || endNm <= startNm || fixedNm < 200 || fixedNm > 900 || scanRate <= 0 || gain <= 0)
                return false;
            Scan scan = new Scan { MovingIsFluorescence = movingIsFluorescence, Fixed = fixedNm, Gain = gain, EnergyUnits = energyUnits };
            int points = (int)(endNm - startNm) + 1;
            Run r = new Run { Function = sample ? "Fid_LcSampleScan_1006" : "Fid_LcZeroScan_1005", Total = (endNm - startNm) / scanRate * 60 };
            r.Interval = r.Total / (points - 1);
            r.Measure = delegate (int i, double t)
            {
                if (i >= points)
                    return true;
                float at = startNm + i;
                double ex = movingIsFluorescence ? fixedNm : at, em = movingIsFluorescence ? at : fixedNm;
                double value = Measure(ex, em, gain, sample, t);
                if (!energyUnits)
                    value /= Math.Max(Reference(ex), 1);
                value -= Baseline(scan, at);
                RunDetail = Number(at) + " nm";
                scan.X.Add(at);
                scan.Y.Add((float)value);
                scanWavelengths.Add(at);
                scanValues.Add((float)value);
                return true;
            };
            r.Finish = delegate
            {
                if (!sample)
                {
                    zeroScan = scan;
                    return string.Empty;
                }
                return PeaksXml(scan, energyUnits ? "EU" : "AU");
            };
            return StartRun(r);
        }

        /// <summary>The zero scan's value at a wavelength when it was taken with the same settings over it, else 0.</summary>
        double Baseline(Scan scan, float at)
        {
            Scan z = zeroScan;
            if (z == null || z.MovingIsFluorescence != scan.MovingIsFluorescence || z.Fixed != scan.Fixed || z.Gain != scan.Gain || z.EnergyUnits != scan.EnergyUnits)
                return 0;
            int i = z.X.IndexOf(at);
            return i < 0 ? 0 : z.Y[i];
        }

        /// <summary>Peaks: the points of a 5-point running mean highest within 8 nm either side that
        /// stand above the lowest within 30 nm on both sides by more than 5% of the spectrum's span.</summary>
        static string PeaksXml(Scan scan, string units)
        {
            int n = scan.Y.Count;
            double[] smooth = new double[n];
            double low = double.MaxValue, high = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                int from = Math.Max(0, i - 2), to = Math.Min(n - 1, i + 2);
                for (int k = from; k <= to; k++)
                    smooth[i] += scan.Y[k] / (to - from + 1);
                low = Math.Min(low, smooth[i]);
                high = Math.Max(high, smooth[i]);
            }
            List<int> peaks = new List<int>();
            for (int i = 8; i < n - 8; i++)
            {
                double top = double.MinValue, left = double.MaxValue, right = double.MaxValue;
                for (int k = i - 8; k <= i + 8; k++)
                    top = Math.Max(top, smooth[k]);
                for (int k = Math.Max(0, i - 30); k < i; k++)
                    left = Math.Min(left, smooth[k]);
                for (int k = i + 1; k <= Math.Min(n - 1, i + 30); k++)
                    right = Math.Min(right, smooth[k]);
                if (smooth[i] == top && smooth[i] - Math.Max(left, right) > 0.05 * (high - low))
                    peaks.Add(i);
            }
            peaks.Sort((a, b) => smooth[b].CompareTo(smooth[a]));
            if (peaks.Count > 4)
                peaks.RemoveRange(4, peaks.Count - 4);
            peaks.Sort();
            List<string> xml = new List<string> { "NumberOfPeaks", peaks.Count.ToString(CultureInfo.InvariantCulture) };
            for (int p = 0; p < peaks.Count; p++)
            {
                xml.Add("Peak" + (p + 1) + "Wavelen");
                xml.Add(Number(scan.X[peaks[p]]));
                xml.Add("Peak" + (p + 1) + "Absorb");
                xml.Add(G(smooth[peaks[p]]));
            }
            xml.Add("SignalUnits");
            xml.Add(units);
            return Results("DallenorFLRSampleScanResult", xml.ToArray());
        }
        #endregion

        #region Helpers
        /// <summary>Ends the run in error with its alarm (a tAlarmType id): no results.</summary>
        string FailRun(string alarm)
        {
            Fail(alarm);
            return null;
        }

        static string Results(string root, params string[] namesAndTexts)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement(root);
            doc.AppendChild(element);
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                element.AppendChild(doc.CreateElement(namesAndTexts[i])).InnerText = namesAndTexts[i + 1];
            return doc.OuterXml;
        }

        static string G(double value)
        {
            return value.ToString("G5", CultureInfo.InvariantCulture);
        }

        static double Mean(List<double> values)
        {
            double sum = 0;
            foreach (double v in values)
                sum += v;
            return values.Count == 0 ? 0 : sum / values.Count;
        }

        /// <summary>Least-squares polynomial of a degree through (x, y): coefficients from x^0 up.</summary>
        static double[] FitPolynomial(double[] x, double[] y, int degree)
        {
            int m = degree + 1;
            double[,] a = new double[m, m + 1];
            for (int p = 0; p < x.Length; p++)
                for (int i = 0; i < m; i++)
                {
                    for (int j = 0; j < m; j++)
                        a[i, j] += Math.Pow(x[p], i + j);
                    a[i, m] += y[p] * Math.Pow(x[p], i);
                }
            for (int c = 0; c < m; c++)
            {
                int pivot = c;
                for (int i = c + 1; i < m; i++)
                    if (Math.Abs(a[i, c]) > Math.Abs(a[pivot, c]))
                        pivot = i;
                for (int j = 0; j <= m; j++)
                {
                    double swap = a[c, j];
                    a[c, j] = a[pivot, j];
                    a[pivot, j] = swap;
                }
                for (int i = 0; i < m; i++)
                    if (i != c && a[c, c] != 0)
                    {
                        double f = a[i, c] / a[c, c];
                        for (int j = c; j <= m; j++)
                            a[i, j] -= f * a[c, j];
                    }
            }
            double[] coefficients = new double[m];
            for (int i = 0; i < m; i++)
                coefficients[i] = a[i, i] == 0 ? 0 : a[i, m] / a[i, i];
            return coefficients;
        }
        #endregion
    }
}
