// Stand-in for the FLR detector's remote interface (IRemoteFLR), its maintenance members over the
// simulated detector: mirror alignment mode and readings, the four channels' auto-zero offsets,
// the present lamp's ignitions, the lamp history and installing a new lamp.
using System;
using System.Globalization;

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedRemoteFLR
    {
        #region Align mirrors
        public void AlignMirror(bool on)
        {
            lock (detector.Sync)
                detector.AligningMirrors = on;
        }

        /// <summary>A reading of alignment mode, empty outside it.</summary>
        string AlignReading(Func<double> reading)
        {
            lock (detector.Sync)
                return detector.AligningMirrors ? SimulatedFLR.Number(reading()) : string.Empty;
        }

        /// <summary>Sample over reference: what aligning the mirrors brings to its highest.</summary>
        public string Ratio
        {
            get
            {
                return AlignReading(delegate
                {
                    double reference = detector.ReferenceSignal();
                    return reference > 0 ? detector.SampleSignal() / reference : 0;
                });
            }
        }

        public string Resolution
        {
            get { return AlignReading(delegate { return detector.CountResolution; }); }
        }

        public string Sample
        {
            get { return AlignReading(detector.SampleSignal); }
        }

        public string Reference
        {
            get { return AlignReading(detector.ReferenceSignal); }
        }
        #endregion

        #region Auto-zero offsets
        public void CancelAutoZero()
        {
            detector.CancelAutoZero();
        }

        public string AutoZeroOffsetChannelA
        {
            get { return SimulatedFLR.Number(detector.ChannelZeroOffset(0)); }
        }

        public string AutoZeroOffsetChannelB
        {
            get { return SimulatedFLR.Number(detector.ChannelZeroOffset(1)); }
        }

        public string AutoZeroOffsetChannelC
        {
            get { return SimulatedFLR.Number(detector.ChannelZeroOffset(2)); }
        }

        public string AutoZeroOffsetChannelD
        {
            get { return SimulatedFLR.Number(detector.ChannelZeroOffset(3)); }
        }
        #endregion

        #region Lamp record
        public string LampGoodIgnitions
        {
            get { lock (detector.Sync) return detector.Lamp.GoodIgnitions.ToString(CultureInfo.InvariantCulture); }
        }

        public string LampTotalIgnitions
        {
            get { lock (detector.Sync) return detector.Lamp.TotalIgnitions.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Records a new lamp, installed on the date given.</summary>
        public void ChangeLamp(string serialNumber, float month, float day, float year)
        {
            detector.ChangeLamp(serialNumber, new DateTime((int)year, (int)month, (int)day));
        }

        /// <summary>The lamps installed, oldest first: install date (M/d/yyyy), serial number and hours.</summary>
        public void GetLampHistory(out string[] installDate, out string[] serialNumber, out string[] hours)
        {
            lock (detector.Sync)
            {
                SimulatedFLR.LampRecord present = detector.Lamp;
                int count = detector.Lamps.Count;
                installDate = new string[count];
                serialNumber = new string[count];
                hours = new string[count];
                for (int i = 0; i < count; i++)
                {
                    SimulatedFLR.LampRecord lamp = detector.Lamps[i];
                    installDate[i] = lamp.Installed.ToString("M/d/yyyy", CultureInfo.InvariantCulture);
                    serialNumber[i] = lamp.SerialNumber;
                    hours[i] = (lamp == present ? detector.LampHours : lamp.Hours).ToString("0.0", CultureInfo.InvariantCulture);
                }
            }
        }
        #endregion
    }
}
