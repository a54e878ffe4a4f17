// Stand-in for the FLR detector (a device), its live state as the console shows it: online or not,
// the lamp and its hours (counted while it burns, on the detector's clock) against a threshold,
// faults (a failed lamp, a leak) with their alarm, and the status LED and leak detector LED.
using System;

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedFLR
    {
        /// <summary>False while the detector does not answer the instrument server.</summary>
        public bool OnLine = true;
        /// <summary>Lamp hours past which the console warns; 0 or less warns never.</summary>
        public double LampHoursThreshold = 2000;
        /// <summary>The lamp does not light until the detector is reset.</summary>
        public bool LampFailed;
        /// <summary>The leak detector senses liquid.</summary>
        public bool Leak;
        /// <summary>The present alarm, a tAlarmType id.</summary>
        public string AlarmId = "Alarm_None_0";
        /// <summary>The units of the signal: "EU" emission units (the detector's own).</summary>
        public string SignalUnits = "EU";

        bool lampOn;
        double lampHours = 1500;
        DateTime lampOnSince;

        /// <summary>Switching the lamp on starts counting its hours; a failed lamp stays off.</summary>
        public bool LampOn
        {
            get { lock (sync) return lampOn; }
            set
            {
                lock (sync)
                {
                    if (value && LampFailed)
                        return;
                    if (value && !lampOn)
                        lampOnSince = DateTime.UtcNow;
                    else if (!value && lampOn)
                        lampHours += (DateTime.UtcNow - lampOnSince).TotalHours;
                    lampOn = value;
                }
            }
        }

        /// <summary>Hours the fitted lamp has burnt.</summary>
        public double LampHours
        {
            get { lock (sync) return lampHours + (lampOn ? (DateTime.UtcNow - lampOnSince).TotalHours : 0); }
            set
            {
                lock (sync)
                {
                    lampHours = value;
                    lampOnSince = DateTime.UtcNow;
                }
            }
        }

        /// <summary>Lets <paramref name="hours"/> pass on the detector's clock at once (a burning lamp ages by them).</summary>
        public void PassTime(double hours)
        {
            lock (sync)
                if (lampOn)
                    lampHours += hours;
        }

        /// <summary>Stops with an error: state Error, the alarm given (a tAlarmType id).</summary>
        public void Fail(string alarmId)
        {
            lock (sync)
            {
                State = "SystemStateError_5";
                AlarmId = alarmId;
            }
        }

        /// <summary>The lamp goes out and will not light again until reset.</summary>
        public void FailLamp()
        {
            lock (sync)
            {
                LampOn = false;
                LampFailed = true;
                Fail("Alarm_LampFail_20");
            }
        }

        /// <summary>Liquid reaches the leak detector: the detector stops with a leak alarm.</summary>
        public void SenseLeak()
        {
            lock (sync)
            {
                Leak = true;
                Fail("Alarm_Leak_21");
            }
        }

        /// <summary>Status LED: off while offline, red on error, flashing green while getting ready, else green.</summary>
        public string LedState
        {
            get
            {
                lock (sync)
                {
                    if (!OnLine)
                        return "Off";
                    if (State == "SystemStateError_5")
                        return "Red";
                    if (State == "SystemStateInitializing_0" || State == "SystemStateGettingReady_2")
                        return "Green Flashing";
                    return "Green";
                }
            }
        }

        /// <summary>The leak detector's LED: off while offline, red while it senses a leak, else green.</summary>
        public string LeakLedState
        {
            get { lock (sync) return !OnLine ? "Off" : Leak ? "Red" : "Green"; }
        }

        /// <summary>Power-up clears faults and alarms (and the wiped-up leak); lamp hours and threshold stay.</summary>
        void ResetLive()
        {
            OnLine = true;
            LampFailed = false;
            Leak = false;
            AlarmId = "Alarm_None_0";
        }
    }
}
