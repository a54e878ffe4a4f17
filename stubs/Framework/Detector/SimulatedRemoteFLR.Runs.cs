// Stand-in for the FLR detector's remote interface (IRemoteFLR), continued: the diagnostic functions
// as the console's dialogs start them, each a timed run of the simulated detector
// (SimulatedFLR.Runs.cs), and what the status tells of a run: its function and its text (a failed
// run's alarm is the detector's alarm). A start returns false (nothing starts) unless the detector is idle.

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedRemoteFLR
    {
        /// <summary>The tFunction text of the run under way (or failed), else empty.</summary>
        public string Function
        {
            get
            {
                lock (detector.Sync)
                    return detector.RunFunction == null ? string.Empty : Text("tFunction", detector.RunFunction);
            }
        }

        /// <summary>The function's text and what its run is at, e.g. "Sample Scan 412 nm".</summary>
        public string FunctionText
        {
            get
            {
                lock (detector.Sync)
                    return detector.RunDetail == null ? Function : Function + " " + detector.RunDetail;
            }
        }

        public bool AutoOptimizeGain() { return detector.StartAutoOptimizeGain(); }
        public void GetAutoOptimizeGainResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_AutoGain_1013"); }
        public bool CalibratePmt() { return detector.StartCalibratePmt(); }
        public void GetPmtCalibrationResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_CalibratePMT_1012"); }
        public bool PerformCalibration() { return detector.StartCalibrateWavelength(); }
        public void GetCalibrationResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_Calibrate_1004"); }
        public bool PerformNoiseTest() { return detector.StartNoiseOrDriftTest(false); }
        public void GetNoiseTestResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_NoiseTest_1007"); }
        public bool PerformDriftTest() { return detector.StartNoiseOrDriftTest(true); }
        public void GetDriftTestResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_DriftTest_1008"); }
        public bool RamanNoiseTest() { return detector.StartRamanTest(false); }
        public void GetRamanNoiseTestResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_RamanNoiseTest_1014"); }
        public bool NormalizeUnits() { return detector.StartRamanTest(true); }
        public void GetNormalizeUnitsResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_Normalize_1011"); }

        public bool PerformZeroScan(float startNm, float endNm, float scanRate, bool movingIsFluorescence, float fixedNm, float gain, bool energyUnits)
        {
            return detector.StartScan(false, startNm, endNm, scanRate, movingIsFluorescence, fixedNm, gain, energyUnits);
        }

        public bool PerformSampleScan(float startNm, float endNm, float scanRate, bool movingIsFluorescence, float fixedNm, float gain, bool energyUnits)
        {
            return detector.StartScan(true, startNm, endNm, scanRate, movingIsFluorescence, fixedNm, gain, energyUnits);
        }

        public void GetSampleScanResults(out string resultsXml) { resultsXml = detector.GetResults("Fid_LcSampleScan_1006"); }

        public bool GetScanData(out float[] waveLengths, out float[] spectrum)
        {
            return detector.TakeScanData(out waveLengths, out spectrum);
        }
    }
}
