// Stand-in for the FLR detector's remote interface (IRemoteFLR, ILeakDetector): the live state the
// console shows, read off the simulated detector: online, LED, lamp state, alarm, lamp hours and
// threshold, signal units and the leak detector's LED.
using System.Globalization;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedRemoteFLR : ILeakDetector
    {
        public bool IsOnLine
        {
            get { lock (detector.Sync) return detector.OnLine; }
        }

        public string LedState
        {
            get { return detector.LedState; }
        }

        public string LampState
        {
            get
            {
                lock (detector.Sync)
                    return Text("tLampState", detector.LampFailed ? "LampError_4" : detector.LampOn ? "LampOn_3" : "LampOff_0");
            }
        }

        /// <summary>The alarm's text; empty while there is none.</summary>
        public string Alarm
        {
            get { lock (detector.Sync) return Text("tAlarmType", detector.AlarmId); }
        }

        public string SignalUnits
        {
            get { lock (detector.Sync) return detector.SignalUnits; }
        }

        public string LampHours
        {
            get { return detector.LampHours.ToString("0.##", CultureInfo.InvariantCulture); }
        }

        public string LampHoursThreshold
        {
            get { lock (detector.Sync) return SimulatedFLR.Number(detector.LampHoursThreshold); }
        }

        public void SetLampHoursThreshold(float hours)
        {
            lock (detector.Sync)
                detector.LampHoursThreshold = hours;
        }

        /// <summary>The detector has one leak detector, index 0; others are off.</summary>
        public string LeakDetectorLedState(int index)
        {
            return index == 0 ? detector.LeakLedState : "Off";
        }
    }
}
