// Stand-in: this file is part of a simulator that plays the dust-measuring instruments (and their router)
// so the program can be run and tested without hardware. It is not the instrument firmware.
// SimDevice holds the state of one simulated instrument or router; every reply is computed from it.
using System;
using System.Collections.Generic;
using System.Text;

namespace Instrument
{
    /// <summary>Alarm bits of the 0x3E measurement telegram (payload bytes 38..41).</summary>
    [Flags]
    public enum AlarmBits
    {
        None = 0,
        Signal1Output = 1 << 0, Signal2Output = 1 << 1, Signal3Output = 1 << 2,
        Relay1Output = 1 << 3, Relay2Output = 1 << 4, Relay3Output = 1 << 5,
        MANamurLow = 1 << 6, MANamurHigh = 1 << 7,
        Input1NamurLow = 1 << 8, Input1NamurHigh = 1 << 9, Input2NamurLow = 1 << 10, Input2NamurHigh = 1 << 11,
        Input3NamurLow = 1 << 12, Input3NamurHigh = 1 << 13,
        PeltierTemp = 1 << 14, BoardTemp = 1 << 15, Fan = 1 << 16, Humidity = 1 << 17,
        ADC = 1 << 18, Zero = 1 << 19, Span = 1 << 20, GasFlow = 1 << 21,
    }

    /// <summary>Status word of the 0x3E telegram: low 16 bits = state1Low (P[42..43]), high 16 bits = state1High (P[44..45]).</summary>
    [Flags]
    public enum StatusBits : uint
    {
        None = 0,
        AutoSetupRunning = 0x0010, AutoSetupAlarm = 0x0020, MAFixed = 0x0400, MAMeasurement = 0x1000, BootCheck = 0x4000,
        RfLink = 0x0002u << 16, ZeroSpanRunning = 0x4000u << 16, ZeroSpanFailed = 0x8000u << 16,
    }

    /// <summary>What a simulated device is created from (and restored to by a factory reset).</summary>
    public class DeviceSpec
    {
        public byte Address = 0x10;
        public byte DevType = 213;          // TB_MONITOR: Parameters, Measurement, Calibration, Commands, Properties tabs
        public ushort AppId = 7100;         // 7000..7999 = "S200 family"
        public byte[] AtmelSerial;          // 15 bytes; null = made from the address
        public string Name;                 // null = "Stand-in <AppId>"
        public string Serial;               // null = "SIM<AppId>-<addr>"
        public string Firmware = "FW 2.1.0 stand-in";
        public byte Channel = 3;            // Channel reported in 0x03 / routing row: 0..2 USART, 3 USB, 4 RF
        public double Value = 20.0;         // initial measured value in mg/m3 (through the default calibration)
        public string Pattern = "sine";     // sine | ramp | steps | random | constant
        public double Amplitude = -1;       // < 0: 25 % of Value
        public double PeriodSeconds = 60;
        public AlarmBits Alarms = AlarmBits.None;
        public StatusBits Status = StatusBits.None;
        public bool Locked1, Locked2 = true;
        public string Password1 = "", Password2 = "0000";
        public bool ZeroSpanFails;
        public int AutoSetupSeconds = 30;
        public int ZeroSpanSeconds = 10;    // how long a zero/span check runs
        public bool HeardLater;             // router: out of the routing table until a network search (0x00) hears it
        public double AlarmBlinkSeconds;    // > 0: the set Alarms/Status bits go on and off by turns, this long each
    }

    public class SimDevice
    {
        public readonly DeviceSpec Spec;
        public SimDevice(DeviceSpec spec) { Spec = spec; ApplyIdentity(); ResetToDefaults(); Locked1 = spec.Locked1; Locked2 = spec.Locked2; Password1 = spec.Password1 ?? ""; Password2 = spec.Password2 ?? ""; }

        // ---- identity ----
        public byte Address;
        public byte DevType;
        public ushort AppId;
        public byte[] AtmelSerial = new byte[15];
        public string Name, SerialNumber, Firmware;
        public byte Channel;
        public byte RfPower = 3;
        public bool IsRouter => Address == 1;
        public bool IsCurveOrMonitor => DevType == 207 || DevType == 213;

        // ---- stored values ----
        /// <summary>0x19 property block (11 bytes): channel flags USART0, USART1, USART2, USB, RF, feature bytes 0..4, whoType.</summary>
        public byte[] Properties = new byte[11];
        /// <summary>Parameters by number, stored exactly as the PC writes them (0x14) and returned by 0x15.</summary>
        public Dictionary<byte, byte[]> Parameters = new Dictionary<byte, byte[]>();
        /// <summary>Copy made by the save-to-flash commands (3C 0B / 3C 15).</summary>
        public Dictionary<byte, byte[]> FlashParameters = new Dictionary<byte, byte[]>();
        public byte Sensitivity;
        public byte ModbusId;
        /// <summary>Frame counters USART0, USART1, USART2, USB (0x21 statistics); the one of <see cref="Channel"/> grows per request.</summary>
        public uint[] Counters = new uint[4];
        public bool Locked1, Locked2;
        public string Password1 = "", Password2 = "";

        // ---- outputs / activities ----
        public bool[] RelayOutput = new bool[2];
        public bool MAFixed;
        public bool MAMeasurement = true;
        public ushort MAFixedX100 = 400;
        public bool AutoSetupRunning;
        public int AutoSetupDurationSeconds = 30;
        public double AutoSetupRemaining;
        /// <summary>Sum and count of the signal levels during an auto-setup run (its result is worked out from their mean).</summary>
        public double AutoSetupSum; public int AutoSetupSamples;
        public bool ZeroSpanRunning;
        public int ZeroSpanDurationSeconds = 10;
        /// <summary>Seconds since the last zero/span check started (an automatic check starts every ZeroSpanIntervalHours).</summary>
        public double ZeroSpanRemaining, ZeroSpanSinceLast;
        public bool ZeroSpanFails, ZeroSpanFailed;
        /// <summary>Zero reference, zero result, span reference, span result (1A 1E/1F).</summary>
        public uint[] ZeroSpanResults = new uint[4];
        /// <summary>Alarm/status bits set from outside (options, tests); OR-ed with the computed ones.</summary>
        public AlarmBits Alarms;
        public StatusBits Status;
        /// <summary>Whether the set Alarms/Status bits are sent now (they blink when AlarmBlinkSeconds &gt; 0).</summary>
        public bool SetBitsOn = true;
        public double AlarmBlinkSeconds;

        // ---- measurement ----
        public string Pattern;
        public double BaseRaw, AmplitudeRaw, PeriodSeconds;
        public int LastRaw;
        public int LastCalibratedX100 = -1;
        public bool SendMeasurements = true;

        // ---- what happened ----
        public int Requests, IdentifyCount, ResetCount, FlashSaveCount, EchoCount;
        public bool Disconnected, ProgrammingMode;
        /// <summary>Not heard by the router yet (DeviceSpec.HeardLater): left out of the routing table until a network search.</summary>
        public bool Unheard;
        public List<string> CommandLog = new List<string>();

        void ApplyIdentity()
        {
            var s = Spec;
            Address = s.Address; DevType = s.DevType; AppId = s.AppId; Channel = s.Channel;
            if (s.AtmelSerial != null && s.AtmelSerial.Length == 15) AtmelSerial = (byte[])s.AtmelSerial.Clone();
            else { for (int i = 0; i < 15; i++) AtmelSerial[i] = (byte)(0x20 + i); AtmelSerial[0] = s.Address; AtmelSerial[1] = (byte)(s.AppId >> 8); AtmelSerial[2] = (byte)s.AppId; AtmelSerial[14] = 0x11; }
            Name = s.Name ?? ("Stand-in " + s.AppId);
            SerialNumber = s.Serial ?? ("SIM" + s.AppId + "-" + s.Address);
            Firmware = s.Firmware ?? "FW 2.1.0 stand-in";
            Pattern = s.Pattern ?? "sine"; PeriodSeconds = s.PeriodSeconds > 0 ? s.PeriodSeconds : 60;
            Alarms = s.Alarms; Status = s.Status; ZeroSpanFails = s.ZeroSpanFails; AutoSetupDurationSeconds = s.AutoSetupSeconds; ZeroSpanDurationSeconds = s.ZeroSpanSeconds;
            Unheard = s.HeardLater; AlarmBlinkSeconds = s.AlarmBlinkSeconds;
        }

        /// <summary>Factory defaults for everything stored (not identity, name, locks). Used at start and by 3C 02/0A/14.</summary>
        public void ResetToDefaults()
        {
            Parameters.Clear();
            Properties = new byte[] { 0x21, 0x2B, 0x01, 0x49, 0x00, 0x40, 0x20, 0x00, 0x21, 0x00, 0x00 };
            AveragingTimeTenths = 100;
            Parameters[0x03] = new byte[] { 0x00, 0x08 };             // relay 1 auto, relay 2 manual
            Parameters[0x16] = new byte[] { 0x00, 0x00, 0x00, 0x08 }; // same for TB_CURVE / TB_MONITOR
            MultiCalibration = true;
            MultipointCount = 3;
            MultipointX = new[] { 0, 10000, 20000 };
            MultipointYX100 = new[] { 0, 5000, 10000 };               // 0, 50.00, 100.00 mg/m3
            MACount = 2;
            MAX = new[] { 0, 10000 };                                 // ×100 (multi-cal): 0 and 100 mg/m3
            MAYX100 = new[] { 400, 2000 };                            // 4 mA .. 20 mA
            AlarmLevelA = 5000; AlarmLevelB = 8000;                   // 50.00 / 80.00 mg/m3 (×100, multi-cal)
            AlarmDelay = 5; SetU16(0x15, 5);
            PollPeriod = 10; PollCount = 3;
            SetUsart(0, 9600, 4, 0); SetUsart(1, 38400, 0, 0); SetUsart(2, 115200, 4, 0);
            ZeroSpanIntervalHours = 24;
            RegressionA = 1.5f; RegressionB = 2.5f;
            FlowAt4mA = 3.14f; FlowAt20mA = 12.5f;
            SetF32Pair(0xCA, 5f, 20f);
            SetF32Pair(0xCB, 4.5f, 19.5f);
            Sensitivity = 128; ModbusId = 7;
            MAFixed = false; MAMeasurement = true; MAFixedX100 = 400;
            RelayOutput[0] = RelayOutput[1] = false;
            AutoSetupRunning = false; ZeroSpanRunning = false; ZeroSpanFailed = false;
            ZeroSpanResults = new uint[] { 1000000, 1012000, 5000000, 5030000 };
            // the signal: raw counts (IEU) that give Spec.Value mg/m3 through the default table
            BaseRaw = InverseCalibrate(Spec.Value);
            AmplitudeRaw = Spec.Amplitude >= 0 ? InverseCalibrate(Spec.Value + Spec.Amplitude) - BaseRaw : BaseRaw * 0.25;
        }

        // ---- typed views on the parameter store ----
        public byte[] GetParam(byte p) { lock (Parameters) return Parameters.TryGetValue(p, out var v) ? v : null; }
        public void SetParam(byte p, byte[] v) { lock (Parameters) Parameters[p] = v; }
        public int U8(byte p) { var v = GetParam(p); return v != null && v.Length > 0 ? v[0] : 0; }
        public int U16(byte p) { var v = GetParam(p); return v != null && v.Length > 1 ? (v[0] << 8) | v[1] : 0; }
        public int I32(byte p, int i) { var v = GetParam(p); return v != null && v.Length >= 4 * i + 4 ? Be.I32(v, 4 * i) : 0; }
        public float F32(byte p, int i) { var v = GetParam(p); return v != null && v.Length >= 4 * i + 4 ? Be.F32(v, 4 * i) : 0f; }
        public void SetU8(byte p, int x) => SetParam(p, new[] { (byte)x });
        public void SetU16(byte p, int x) => SetParam(p, new[] { (byte)(x >> 8), (byte)x });
        public void SetF32Pair(byte p, float a, float b) { var v = new byte[8]; Be.PutF32(v, 0, a); Be.PutF32(v, 4, b); SetParam(p, v); }
        int[] Table(byte p) { var r = new int[10]; for (int i = 0; i < 10; i++) r[i] = I32(p, i); return r; }
        void SetTable(byte p, int[] x) { var v = new byte[40]; for (int i = 0; i < 10 && i < x.Length; i++) Be.PutI32(v, 4 * i, x[i]); SetParam(p, v); }
        void SetF32(byte p, float x) { var v = new byte[4]; Be.PutF32(v, 0, x); SetParam(p, v); }

        public int AveragingTimeTenths { get => U16(0x01); set => SetU16(0x01, value); }
        public bool MultiCalibration { get => U8(0x07) != 0; set => SetU8(0x07, value ? 1 : 0); }
        public int MultipointCount { get => U8(0x08); set => SetU8(0x08, value); }
        public int[] MultipointX { get => Table(0x09); set => SetTable(0x09, value); }
        public int[] MultipointYX100 { get => Table(0x0A); set => SetTable(0x0A, value); }
        public int AlarmLevelA { get => I32(0x0B, 0); set { var v = GetParam(0x0B) ?? new byte[8]; v = Fit(v, 8); Be.PutI32(v, 0, value); SetParam(0x0B, v); } }
        public int AlarmLevelB { get => I32(0x0B, 1); set { var v = GetParam(0x0B) ?? new byte[8]; v = Fit(v, 8); Be.PutI32(v, 4, value); SetParam(0x0B, v); } }
        public int MACount { get => U8(0x0C); set => SetU8(0x0C, value); }
        public int[] MAX { get => Table(0x0D); set => SetTable(0x0D, value); }
        public int[] MAYX100 { get => Table(0x0E); set => SetTable(0x0E, value); }
        public int AlarmDelay { get => U16(0x14); set => SetU16(0x14, value); }
        public int PollPeriod { get => U16(0x77); set => SetU16(0x77, value); }
        public int PollCount { get => U16(0x78); set => SetU16(0x78, value); }
        /// <summary>Param 0xA3: hours between automatic zero/span checks (0 = only when started).</summary>
        public int ZeroSpanIntervalHours { get => U16(0xA3); set => SetU16(0xA3, value); }
        public float RegressionA { get => F32(0xA7, 0); set => SetF32(0xA7, value); }
        public float RegressionB { get => F32(0xA8, 0); set => SetF32(0xA8, value); }
        public float FlowAt4mA { get => F32(0xAE, 0); set => SetF32(0xAE, value); }
        public float FlowAt20mA { get => F32(0xAF, 0); set => SetF32(0xAF, value); }
        public float AutoSetupFactorA => F32(0xCA, 0);
        public float AutoSetupFactorB => F32(0xCA, 1);
        public float AutoSetupMALow => F32(0xCB, 0);
        public float AutoSetupMAHigh => F32(0xCB, 1);
        /// <summary>Signal control source bytes: param 0x16 for TB_CURVE/TB_MONITOR, else 0x03.</summary>
        public byte[] SignalSource => GetParam(IsCurveOrMonitor ? (byte)0x16 : (byte)0x03);
        /// <summary>Relay n (0/1) is manual when bit 3 of its source byte is set.</summary>
        public bool RelayManual(int n) { var s = SignalSource; int i = IsCurveOrMonitor ? 1 + 2 * n : n; return s != null && s.Length > i && (s[i] & 0x08) != 0; }

        // USART settings (param 0xA2: 3 × {i32be baud, data bits, parity 0 even/1 odd/4 none, stop 0/1/2, reserved})
        public int UsartBaud(int u) => I32(0xA2, 2 * u);
        public int UsartParity(int u) { var v = GetParam(0xA2); return v != null && v.Length >= 8 * u + 8 ? v[8 * u + 5] : 0; }
        public int UsartStopBits(int u) { var v = GetParam(0xA2); return v != null && v.Length >= 8 * u + 8 ? v[8 * u + 6] : 0; }
        public void SetUsart(int u, int baud, int parity, int stop)
        {
            var v = Fit(GetParam(0xA2) ?? new byte[24], 24);
            Be.PutI32(v, 8 * u, baud); v[8 * u + 4] = 8; v[8 * u + 5] = (byte)parity; v[8 * u + 6] = (byte)stop; v[8 * u + 7] = 0;
            SetParam(0xA2, v);
        }
        /// <summary>Property flag by 0x17 index: byte index>>3, bit index&amp;7.</summary>
        public bool GetFlag(int index) => (Properties[index >> 3] & (1 << (index & 7))) != 0;
        public void SetFlag(int index, bool on) { if (on) Properties[index >> 3] |= (byte)(1 << (index & 7)); else Properties[index >> 3] &= (byte)~(1 << (index & 7)); }

        static byte[] Fit(byte[] v, int n) { if (v.Length >= n) return (byte[])v.Clone(); var r = new byte[n]; Array.Copy(v, r, v.Length); return r; }

        // ---- calibration maths ----
        /// <summary>Calibrated value ×100 for a raw count through the multipoint table, or -1 (none) without multi-cal.</summary>
        public int CalibrateX100(int raw)
        {
            if (!MultiCalibration) return -1;
            int n = Math.Max(0, Math.Min(10, MultipointCount));
            if (n < 2) return -1;
            return (int)Math.Round(Interp(raw, MultipointX, MultipointYX100, n));
        }
        double InverseCalibrate(double mg)
        {
            int n = Math.Max(0, Math.Min(10, MultipointCount));
            if (!MultiCalibration || n < 2) return mg * 200;
            return Interp(mg * 100, MultipointYX100, MultipointX, n);
        }
        static double Interp(double v, int[] x, int[] y, int n)
        {
            int i = 0;
            while (i < n - 2 && v > x[i + 1]) i++;
            double dx = x[i + 1] - x[i];
            if (dx == 0) return y[i];
            return y[i] + (v - x[i]) * (y[i + 1] - y[i]) / dx;
        }

        /// <summary>mA output ×100 now: fixed value, or the measurement through the mA table.</summary>
        public int MAOutputX100()
        {
            if (MAFixed) return MAFixedX100;
            int n = Math.Max(0, Math.Min(10, MACount));
            if (n < 2) return 400;
            double v = MultiCalibration ? Math.Max(0, LastCalibratedX100) : LastRaw;
            double ma = Interp(v, MAX, MAYX100, n);
            return (int)Math.Max(350, Math.Min(2200, Math.Round(ma)));
        }

        // ---- time step ----
        static readonly Random Rnd = new Random(7);
        /// <summary>Advance the signal and the running activities by dt seconds at time t.</summary>
        public void Tick(double t, double dt)
        {
            double w = 2 * Math.PI * t / PeriodSeconds, raw;
            SetBitsOn = AlarmBlinkSeconds <= 0 || (int)(t / AlarmBlinkSeconds) % 2 == 0;
            switch ((Pattern ?? "sine").ToLowerInvariant())
            {
                case "constant": raw = BaseRaw; break;
                case "ramp": raw = BaseRaw + AmplitudeRaw * (2 * ((t / PeriodSeconds) % 1.0) - 1); break;
                case "steps": raw = BaseRaw + AmplitudeRaw * (((int)(4 * t / PeriodSeconds) % 4) - 1.5) / 1.5; break;
                case "random": raw = BaseRaw + AmplitudeRaw * (2 * Rnd.NextDouble() - 1); break;
                default: raw = BaseRaw + AmplitudeRaw * Math.Sin(w) + AmplitudeRaw * 0.05 * (2 * Rnd.NextDouble() - 1); break;
            }
            LastRaw = (int)Math.Max(0, Math.Round(raw));
            LastCalibratedX100 = CalibrateX100(LastRaw);
            // relays in automatic mode follow the alarm levels (scale as the PC writes them)
            double level = MultiCalibration ? LastCalibratedX100 : LastRaw;
            if (!RelayManual(0)) RelayOutput[0] = level > AlarmLevelA;
            if (!RelayManual(1)) RelayOutput[1] = level > AlarmLevelB;
            if (AutoSetupRunning)
            {
                AutoSetupSum += level; AutoSetupSamples++;
                AutoSetupRemaining -= dt;
                if (AutoSetupRemaining <= 0) FinishAutoSetup();
            }
            ZeroSpanSinceLast += dt;
            if (!ZeroSpanRunning && ZeroSpanIntervalHours > 0 && ZeroSpanSinceLast >= ZeroSpanIntervalHours * 3600.0) StartZeroSpan();
            if (ZeroSpanRunning)
            {
                ZeroSpanRemaining -= dt;
                if (ZeroSpanRemaining <= 0) FinishZeroSpan();
            }
        }

        public void StartAutoSetup() { AutoSetupRunning = true; AutoSetupRemaining = AutoSetupDurationSeconds; AutoSetupSum = 0; AutoSetupSamples = 0; }
        /// <summary>End of a run: the alarm levels and the 20 mA point become the factors (0xCA A, B; 0xCB mA high) times the mean level measured.</summary>
        void FinishAutoSetup()
        {
            AutoSetupRunning = false; AutoSetupRemaining = 0;
            double m = AutoSetupSamples > 0 ? AutoSetupSum / AutoSetupSamples : 0;
            AlarmLevelA = (int)Math.Round(m * AutoSetupFactorA); AlarmLevelB = (int)Math.Round(m * AutoSetupFactorB);
            MACount = 2; MAX = new[] { 0, (int)Math.Round(m * AutoSetupMAHigh) }; MAYX100 = new[] { 400, 2000 };
            CommandLog.Add($"auto-setup finished: alarms {AlarmLevelA}/{AlarmLevelB}, 20 mA at {MAX[1]}");
        }
        public void StartZeroSpan() { ZeroSpanRunning = true; ZeroSpanFailed = false; ZeroSpanRemaining = Math.Max(1, ZeroSpanDurationSeconds); ZeroSpanSinceLast = 0; }
        void FinishZeroSpan()
        {
            ZeroSpanRunning = false; ZeroSpanRemaining = 0;
            uint zr = 1000000, sr = 5000000;
            double drift = ZeroSpanFails ? 0.2 : 0.004 + 0.01 * Rnd.NextDouble();
            ZeroSpanResults = new uint[] { zr, (uint)(zr * (1 + drift / 2)), sr, (uint)(sr * (1 + drift)) };
            ZeroSpanFailed = ZeroSpanFails;
            CommandLog.Add("zero/span finished" + (ZeroSpanFailed ? " (failed)" : ""));
        }

        public int CurrentAlarms()
        {
            int a = SetBitsOn ? (int)Alarms : 0;
            if (RelayOutput[0]) a |= (int)AlarmBits.Relay1Output;
            if (RelayOutput[1]) a |= (int)AlarmBits.Relay2Output;
            if (ZeroSpanFailed) a |= (int)(AlarmBits.Zero | AlarmBits.Span);
            return a;
        }
        public uint CurrentStatus()
        {
            uint s = SetBitsOn ? (uint)Status : 0;
            if (AutoSetupRunning) s |= (uint)StatusBits.AutoSetupRunning;
            if (MAFixed) s |= (uint)StatusBits.MAFixed;
            else if (MAMeasurement) s |= (uint)StatusBits.MAMeasurement;
            if (ZeroSpanRunning) s |= (uint)StatusBits.ZeroSpanRunning;
            if (ZeroSpanFailed) s |= (uint)StatusBits.ZeroSpanFailed;
            if (Channel == 4) s |= (uint)StatusBits.RfLink;
            return s;
        }

        /// <summary>0x3E payload (50 bytes).</summary>
        public byte[] MeasurementPayload()
        {
            var p = new byte[50];
            Be.PutI32(p, 12, LastRaw);
            Be.PutI32(p, 16, LastCalibratedX100);
            Be.PutI32(p, 38, CurrentAlarms());
            uint s = CurrentStatus();
            p[42] = (byte)(s >> 8); p[43] = (byte)s; p[44] = (byte)(s >> 24); p[45] = (byte)(s >> 16);
            return p;
        }

        public static byte[] AsciiZ(string s, int minLen = 0)
        {
            var b = Encoding.GetEncoding(28591).GetBytes(s ?? "");
            var r = new byte[Math.Max(b.Length + 1, minLen)];
            Array.Copy(b, r, b.Length);
            return r;
        }
        public static string FromAsciiZ(byte[] p, int start)
        {
            int end = start; while (end < p.Length && p[end] != 0) end++;
            return Encoding.GetEncoding(28591).GetString(p, start, end - start);
        }
        public override string ToString() => $"{(IsRouter ? "router" : "instrument")} {Address} type {DevType} AppId {AppId} '{Name}' ({SerialNumber})";
    }

    /// <summary>Big-endian helpers.</summary>
    public static class Be
    {
        public static int I32(byte[] b, int o) => (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];
        public static void PutI32(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        public static float F32(byte[] b, int o) { var t = new[] { b[o + 3], b[o + 2], b[o + 1], b[o] }; return BitConverter.ToSingle(t, 0); }
        public static void PutF32(byte[] b, int o, float v) { var t = BitConverter.GetBytes(v); b[o] = t[3]; b[o + 1] = t[2]; b[o + 2] = t[1]; b[o + 3] = t[0]; }
        public static string Hex(byte[] b, int max = 24)
        {
            if (b == null) return "";
            var sb = new StringBuilder();
            for (int i = 0; i < b.Length && i < max; i++) sb.Append(i == 0 ? "" : " ").Append(b[i].ToString("X2"));
            if (b.Length > max) sb.Append(" …");
            return sb.ToString();
        }
    }
}
