// Stand-in for the maker's FLR remote interface (Talrelor.DALLENOR.Remote.IRemoteFLR): what the FLR
// console plug-in (003) calls on the detector. Texts of states are the FLR enumeration texts
// (DallenorFLR-Resource-r100.xml); numbers are strings in invariant culture.
using System;

namespace Talrelor.DALLENOR.Remote
{
    public interface IRemoteFLR : IInstrumentBase
    {
        #region Status
        /// <summary>Status XML: State, Function, FunctionTextID, RunTime, TotalRunTime, LedAlarm/Type ...</summary>
        string StatusXml { get; }
        /// <summary>The name the console shows for the detector.</summary>
        string ProductName { set; }
        string Name { get; }
        bool IsOnLine { get; }
        bool IsExclusive { get; }
        bool IsAvailable { get; }
        /// <summary>"Off", "Green", "Green Flashing", "Red", "Red Flashing" or "Visual Identify".</summary>
        string LedState { get; }
        string LampState { get; }
        string StatusState { get; }
        string Alarm { get; }
        string Function { get; }
        string FunctionText { get; }
        string Gain { get; set; }
        FLRChannel ChannelA { get; }
        string SignalUnits { get; }
        string DataMode { get; }
        #endregion

        #region Lamp
        string LampHours { get; }
        string LampHoursThreshold { get; }
        string LampGoodIgnitions { get; }
        string LampTotalIgnitions { get; }
        void SetLamp(bool on);
        void SetLampHoursThreshold(float hours);
        void ChangeLamp(string serialNumber, float month, float day, float year);
        void GetLampHistory(out string[] installDate, out string[] serialNumber, out string[] hours);
        #endregion

        #region Control
        void AutoZero();
        void CancelAutoZero();
        void ResetInstrument();
        string AutoZeroOffsetChannelA { get; }
        string AutoZeroOffsetChannelB { get; }
        string AutoZeroOffsetChannelC { get; }
        string AutoZeroOffsetChannelD { get; }
        #endregion

        #region Align mirrors
        void AlignMirror(bool on);
        string Ratio { get; }
        string Resolution { get; }
        string Sample { get; }
        string Reference { get; }
        #endregion

        #region Diagnostics (each starts a run and returns true when it started; results are XML)
        bool AutoOptimizeGain();
        void GetAutoOptimizeGainResults(out string resultsXml);
        bool CalibratePmt();
        void GetPmtCalibrationResults(out string resultsXml);
        bool PerformCalibration();
        void GetCalibrationResults(out string resultsXml);
        bool PerformNoiseTest();
        void GetNoiseTestResults(out string resultsXml);
        bool PerformDriftTest();
        void GetDriftTestResults(out string resultsXml);
        bool RamanNoiseTest();
        void GetRamanNoiseTestResults(out string resultsXml);
        bool NormalizeUnits();
        void GetNormalizeUnitsResults(out string resultsXml);
        bool PerformZeroScan(float startNm, float endNm, float scanRate, bool movingIsFluorescence, float fixedNm, float gain, bool energyUnits);
        bool PerformSampleScan(float startNm, float endNm, float scanRate, bool movingIsFluorescence, float fixedNm, float gain, bool energyUnits);
        void GetSampleScanResults(out string resultsXml);
        /// <summary>The scan points measured since the last call; false when there are none.</summary>
        bool GetScanData(out float[] waveLengths, out float[] spectrum);
        #endregion
    }

    /// <summary>A detector channel's settings as the control panel shows them.</summary>
    [Serializable]
    public class FLRChannel
    {
        public string excitationWavelength;
        public string emissionWavelength;
        /// <summary>The channel's emission reading (energy) in the detector's signal units.</summary>
        public string emission;
    }

    /// <summary>Positions of the FLR filter wheel.</summary>
    public enum FLRFilterPosition
    {
        NONE,
        ORDER_SORTING,
        ERBIUM_RETROFILTRATION,
        SHUTTER
    }
}
