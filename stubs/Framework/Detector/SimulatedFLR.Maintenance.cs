// Stand-in for the FLR detector (a device), its maintenance functions: mirror alignment mode and
// its readings (sample and reference beams, their ratio, the resolution of one count), the
// auto-zero offsets of the four channels, and the lamp record (ignitions of the present lamp and
// the history of the lamps installed).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Talrelor.DALLENOR.Simulation
{
    public partial class SimulatedFLR
    {
        /// <summary>Counts of the PMT's converter over its full scale.</summary>
        const int Counts = 65536;

        /// <summary>A lamp as the detector records it: installed on a date, with a serial number and its hours.</summary>
        public class LampRecord
        {
            public DateTime Installed;
            public string SerialNumber;
            /// <summary>Hours burnt, set when the lamp is taken out (the present lamp's are LampHours).</summary>
            public double Hours;
            public int GoodIgnitions;
            public int TotalIgnitions;
        }

        public bool AligningMirrors;
        /// <summary>Auto-zero offsets of channels B, C and D (channel A's is ZeroOffset).</summary>
        public readonly double[] ChannelZeroOffsets = new double[3];
        /// <summary>Lamps installed, oldest first; the last is the present lamp. Kept over resets.</summary>
        public readonly List<LampRecord> Lamps = new List<LampRecord>();

        /// <summary>The present lamp; a detector leaves the factory with one.</summary>
        public LampRecord Lamp
        {
            get
            {
                lock (sync)
                {
                    if (Lamps.Count == 0)
                        Lamps.Add(new LampRecord { Installed = DateTime.Today, SerialNumber = SerialNumber + "-L1" });
                    return Lamps[Lamps.Count - 1];
                }
            }
        }

        /// <summary>Leaves alignment mode and takes back the auto-zero offsets (part of a reset).</summary>
        void ResetMaintenance()
        {
            AligningMirrors = false;
            CancelAutoZero();
        }

        /// <summary>Counts a switch-on of the lamp, a good one when the lamp lit.</summary>
        void CountIgnition()
        {
            LampRecord lamp = Lamp;
            lamp.TotalIgnitions++;
            if (LampOn)
                lamp.GoodIgnitions++;
        }

        /// <summary>A new lamp: its record starts with no hours and no ignitions; the old one keeps its hours.</summary>
        public void ChangeLamp(string serialNumber, DateTime installed)
        {
            lock (sync)
            {
                Lamp.Hours = LampHours;
                Lamps.Add(new LampRecord { Installed = installed, SerialNumber = serialNumber });
                LampHours = 0;
            }
        }

        /// <summary>Active channels of the data mode: one to four wavelengths.</summary>
        public int ActiveChannels
        {
            get
            {
                switch (DataMode)
                {
                    case "DataDual_4": return 2;
                    case "DataTriple_5": return 3;
                    case "DataQuad_6": return 4;
                    default: return 1;
                }
            }
        }

        /// <summary>Auto-zero of channels B to D: each active channel takes its present signal as its zero.</summary>
        void ZeroChannels()
        {
            for (int i = 0; i < ChannelZeroOffsets.Length; i++)
                ChannelZeroOffsets[i] = i + 1 < ActiveChannels ? RawSignal() : 0;
        }

        /// <summary>Takes back the auto-zero of every channel.</summary>
        public void CancelAutoZero()
        {
            lock (sync)
            {
                ZeroOffset = 0;
                Array.Clear(ChannelZeroOffsets, 0, ChannelZeroOffsets.Length);
            }
        }

        /// <summary>Auto-zero offset of channel 0 (A) to 3 (D).</summary>
        public double ChannelZeroOffset(int channel)
        {
            lock (sync)
                return channel == 0 ? ZeroOffset : ChannelZeroOffsets[channel - 1];
        }

        /// <summary>What the PMT reads of the sample beam (the flow cell) in alignment mode.</summary>
        public double SampleSignal()
        {
            lock (sync)
                return Measure(ExcitationWavelength, EmissionWavelength, Gain, false, 0);
        }

        /// <summary>What the reference photodiode reads of the lamp in alignment mode.</summary>
        public double ReferenceSignal()
        {
            lock (sync)
                return Reference(ExcitationWavelength);
        }

        /// <summary>Emission units of one converter count at the present gain.</summary>
        public double CountResolution
        {
            get { lock (sync) return FullScale / Counts / Gain; }
        }
    }
}
