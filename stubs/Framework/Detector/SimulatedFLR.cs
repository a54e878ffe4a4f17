// Stand-in for the FLR detector (a device): one simulated detector that the instrument server's
// FLRCom and the console's remote interface both drive. Its status texts come from the FLR
// enumeration file that RemoteFLR (004), the detector's remote side, registers when it starts here,
// so they match the texts the parts compare against.
using System;
using System.Globalization;
using System.Reflection;

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedFLR
    {
        public const string DetectorType = "ACQ-FLR";
        public const string IcsToken = "DallenorFLR";
        public const string RemoteAssembly = "Talrelor.DALLENOR.RemoteFLR";

        /// <summary>The one detector of this machine.</summary>
        public static readonly SimulatedFLR Instance = new SimulatedFLR();

        readonly object sync = new object();
        readonly Random noise = new Random(7);

        public string SerialNumber = "F0042";
        public double Gain;
        public double ExcitationWavelength;
        public double EmissionWavelength;
        public double ZeroOffset;
        public string DataMode;
        public string State;
        public double Temperature = 30.0;

        public SimulatedFLR()
        {
            DallenorResources.InitializeAssembly(Assembly.Load(RemoteAssembly));
            Reset();
        }

        public object Sync { get { return sync; } }

        /// <summary>Returns to the state the detector has after power-up: lamp off, defaults loaded, idle.</summary>
        public void Reset()
        {
            lock (sync)
            {
                LampOn = false;
                Gain = 1.0;
                ExcitationWavelength = 280;
                EmissionWavelength = 350;
                ZeroOffset = 0;
                DataMode = "DataSingle_3";
                State = "SystemStateIdle_1";
                ResetLive();
                StopRun();
                ResetMaintenance();
            }
        }

        public void SetLamp(bool on)
        {
            lock (sync)
            {
                bool striking = on && !LampOn;
                LampOn = on;
                if (striking)
                    CountIgnition();
            }
        }

        /// <summary>Takes the present signal as the new zero.</summary>
        public void AutoZero()
        {
            lock (sync)
            {
                ZeroOffset = RawSignal();
                ZeroChannels();
            }
        }

        /// <summary>Emission energy reaching the PMT: lamp light scaled by gain, plus dark noise.</summary>
        public double RawSignal()
        {
            lock (sync)
            {
                double light = LampOn ? 5000.0 * Math.Exp(-Math.Pow((EmissionWavelength - ExcitationWavelength - 70) / 120.0, 2)) : 0;
                return Gain * light + noise.NextDouble();
            }
        }

        /// <summary>Signal less the auto-zero offset.</summary>
        public double Energy
        {
            get { lock (sync) return RawSignal() - ZeroOffset; }
        }

        public static string Text(string type, string id)
        {
            return DallenorResources.GetICSEnumeration(IcsToken, type, id);
        }

        public static string Number(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
