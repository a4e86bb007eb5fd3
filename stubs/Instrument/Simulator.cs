// Stand-in: a simulator that plays the dust-measuring instruments (one instrument, or a router with instruments
// behind it) on the far end of a serial link, so the program can be run and tested without hardware.
// Every reply is computed from the SimDevice state and the request.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Instrument
{
    public enum SimMode { Single, Router }
    public enum LinkState { Announcing, Running, Silent }

    /// <summary>One frame as seen on the wire.</summary>
    public class Frame
    {
        public byte Receiver, Target, Sender, Origin, NetworkId, Type;
        public int FrameId;
        public byte[] Payload = new byte[0];

        public byte[] ToBytes()
        {
            int n = Payload.Length;
            var b = new byte[n + 15];
            b[0] = 0xD3; b[1] = 0x91; b[2] = (byte)(n + 12);
            b[3] = Receiver; b[4] = Target; b[5] = Sender; b[6] = Origin; b[7] = NetworkId;
            b[8] = (byte)(FrameId >> 16); b[9] = (byte)(FrameId >> 8); b[10] = (byte)FrameId;
            b[11] = Type; b[12] = (byte)n;
            Array.Copy(Payload, 0, b, 13, n);
            ushort c = Crc16(b, 2, n + 11);
            b[n + 13] = (byte)c; b[n + 14] = (byte)(c >> 8);
            return b;
        }

        public static ushort Crc16(byte[] d, int off, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = off; i < off + len; i++)
            {
                crc ^= d[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Cut frames out of a byte buffer the way the PC does (resync on D3 91, length from byte 2, CRC over 2..end = 0).</summary>
        public static IEnumerable<Frame> Parse(List<byte> buf)
        {
            while (buf.Count > 3)
            {
                if (buf[0] != 0xD3 || buf[1] != 0x91) { buf.RemoveAt(0); continue; }
                int L = buf[2];
                if (buf.Count < L + 3) yield break;
                var b = buf.GetRange(0, L + 3).ToArray();
                buf.RemoveRange(0, L + 3);
                if (L < 12 || Crc16(b, 2, L + 1) != 0) continue;
                int n = Math.Min(b[12], L - 12);
                var f = new Frame { Receiver = b[3], Target = b[4], Sender = b[5], Origin = b[6], NetworkId = b[7], FrameId = (b[8] << 16) | (b[9] << 8) | b[10], Type = b[11], Payload = new byte[n] };
                Array.Copy(b, 13, f.Payload, 0, n);
                yield return f;
            }
        }
        public override string ToString() => $"{Type:X2} rx={Receiver} tg={Target} snd={Sender} org={Origin} [{Payload.Length}] {Be.Hex(Payload)}";
    }

    /// <summary>One routing-table row (rows are numbered from 2). Device == null: the row is empty.</summary>
    public class RoutingRow
    {
        public int Row;
        public SimDevice Device;
    }

    public class SimOptions
    {
        public SimMode Mode = SimMode.Single;
        public string PortPath = "/tmp/instrument.pty";
        /// <summary>Single: one entry (the instrument). Router: the instruments behind it.</summary>
        public List<DeviceSpec> Instruments = new List<DeviceSpec>();
        public DeviceSpec RouterSpec = new DeviceSpec { Address = 1, DevType = 212, AppId = 9000, Name = "Stand-in Router", Value = 0, Pattern = "constant", Locked2 = true };
        /// <summary>Router: routing rows left empty (row numbers ≥ 2); instruments take the other rows in order.</summary>
        public List<int> EmptyRows = new List<int>();
        /// <summary>How an empty routing row is answered: "06" → 06 [row, 00]; "ff07" → FF [07] then FF [01]; "ff07only" → FF [07] alone.</summary>
        public string EmptyRowReply = "06";
        public int PollMs = 300;
        public int MeasurementMs = 1000;
        public int PlatformStatusMs = 5000;
        public int AnnounceMs = 1000;
        /// <summary>PC silent this long → start announcing (0x01) again.</summary>
        public int SilenceMs = 3000;
        /// <summary>Send one 0x04 if the first 3 polls after 0x03 get only FF [02].</summary>
        public bool KickWith04 = true;
        public byte NetworkId = 5;

        public static SimOptions Default(SimMode mode, int instrumentsBehindRouter = 2)
        {
            var o = new SimOptions { Mode = mode };
            if (mode == SimMode.Single) o.Instruments.Add(new DeviceSpec());
            else
                for (int i = 0; i < instrumentsBehindRouter; i++)
                    o.Instruments.Add(i % 2 == 0
                        ? new DeviceSpec { Address = (byte)(2 + i), DevType = 213, AppId = 7100, Channel = 4, Value = 20 + 10 * i }
                        : new DeviceSpec { Address = (byte)(2 + i), DevType = 207, AppId = 6100, Channel = 4, Value = 20 + 10 * i, Pattern = "ramp" });
            return o;
        }
    }

    public delegate void RequestHandler(SimDevice device, Frame request, IReadOnlyList<Frame> replies);

    /// <summary>
    /// The simulator: speaks first (0x01 until 0x02, then 0x03), polls every PollMs, answers every request from
    /// the state of the addressed SimDevice, sends 0x3E measurements and (router) 0x1F status telegrams.
    /// </summary>
    public class Simulator : IDisposable
    {
        public readonly SimOptions Options;
        public SimDevice Router { get; private set; }
        public List<SimDevice> Instruments { get; } = new List<SimDevice>();
        public List<RoutingRow> RoutingTable { get; } = new List<RoutingRow>();
        public IEnumerable<SimDevice> AllDevices => (Router != null ? new[] { Router } : new SimDevice[0]).Concat(Instruments);
        /// <summary>The device that speaks for the link: the router, or the single instrument.</summary>
        public SimDevice Head => Router ?? Instruments[0];

        public volatile LinkState State = LinkState.Announcing;
        public int PollsSent, FramesReceived, FramesSent, Announcements;
        /// <summary>A line per received request and per link event; null = silent.</summary>
        public Action<string> Log;
        public event RequestHandler RequestReceived;
        public readonly object Sync = new object();

        Stream _in, _out;
        readonly bool _ownsStream;
        Thread _reader, _loop;
        volatile bool _running;
        readonly BlockingCollection<Frame> _rx = new BlockingCollection<Frame>();
        int _frameId;
        DateTime _start, _lastRx, _lastAnnounce, _lastMeas, _lastStatus, _silentUntil;
        int _idleAfterAccept; bool _requestSinceAccept, _kicked, _send04;

        public Simulator(SimOptions options) : this(options, null, null) { }
        /// <summary>Use given streams instead of opening Options.PortPath (e.g. for tests).</summary>
        public Simulator(SimOptions options, Stream input, Stream output)
        {
            Options = options;
            if (input != null) { _in = input; _out = output ?? input; } else _ownsStream = true;
            if (options.Mode == SimMode.Router) Router = new SimDevice(options.RouterSpec);
            if (options.Instruments.Count == 0 && options.Mode == SimMode.Single) options.Instruments.Add(new DeviceSpec());
            foreach (var s in options.Instruments) Instruments.Add(new SimDevice(s));
            if (Router != null) Router.SendMeasurements = false;
            BuildRoutingTable();
        }

        /// <summary>(Re)build the routing table from the instruments heard and not disconnected, skipping Options.EmptyRows.</summary>
        public void BuildRoutingTable()
        {
            lock (Sync)
            {
                RoutingTable.Clear();
                if (Router == null) return;
                int row = 2;
                foreach (var d in Instruments.Where(x => !x.Disconnected && !x.Unheard))
                {
                    while (Options.EmptyRows.Contains(row)) RoutingTable.Add(new RoutingRow { Row = row++ });
                    RoutingTable.Add(new RoutingRow { Row = row++, Device = d });
                }
                foreach (var e in Options.EmptyRows.Where(r => r >= row)) RoutingTable.Add(new RoutingRow { Row = e });
            }
        }
        public int RowsInUse { get { lock (Sync) return RoutingTable.Count(r => r.Device != null); } }

        public void Start()
        {
            if (_running) return;
            if (_in == null)
            {
                // A pty (socat's far end) opened as a plain file: raw mode is set by socat, reads block in a thread.
                _in = new FileStream(Options.PortPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                _out = new FileStream(Options.PortPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            _running = true;
            _start = DateTime.UtcNow; _lastRx = _start; _lastMeas = _start; _lastStatus = _start; _lastAnnounce = DateTime.MinValue;
            _reader = new Thread(ReadLoop) { IsBackground = true, Name = "sim-reader" };
            _loop = new Thread(MainLoop) { IsBackground = true, Name = "sim-loop" };
            _reader.Start(); _loop.Start();
        }

        public void Stop()
        {
            _running = false;
            _loop?.Join(2000);
            if (_ownsStream)
            {
                try { _in?.Dispose(); } catch { }
                try { _out?.Dispose(); } catch { }
                _in = _out = null;
            }
            _reader?.Join(500);
        }
        public void Dispose() => Stop();

        /// <summary>Go back to announcing (0x01), as after a power cycle.</summary>
        public void Reannounce() { State = LinkState.Announcing; _lastAnnounce = DateTime.MinValue; while (_rx.TryTake(out _)) { } }
        /// <summary>Send 0x04 (search complete: the PC rebuilds the network) on the next cycle.</summary>
        public void SendSearchComplete() => _send04 = true;

        void Emit(string s) { try { Log?.Invoke(s); } catch { } }

        void ReadLoop()
        {
            var buf = new List<byte>();
            var chunk = new byte[512];
            while (_running)
            {
                int n;
                try { n = _in.Read(chunk, 0, chunk.Length); }
                catch (Exception e) { if (_running) { Emit("read error: " + e.Message); Thread.Sleep(200); } continue; }
                if (n <= 0) { Thread.Sleep(20); continue; }
                for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                foreach (var f in Frame.Parse(buf)) { Interlocked.Increment(ref FramesReceived); _rx.Add(f); }
            }
        }

        Frame Send(SimDevice from, byte type, params byte[] payload)
        {
            var f = new Frame
            {
                Receiver = 0, Target = 0,
                Sender = Router != null ? (byte)1 : from.Address,
                Origin = from.Address,
                NetworkId = Options.NetworkId,
                FrameId = Interlocked.Increment(ref _frameId) & 0xFFFFFF,
                Type = type, Payload = payload ?? new byte[0],
            };
            var b = f.ToBytes();
            try { lock (_out) { _out.Write(b, 0, b.Length); _out.Flush(); } Interlocked.Increment(ref FramesSent); }
            catch (Exception e) { Emit("write error: " + e.Message); }
            _sent?.Add(f);
            return f;
        }
        List<Frame> _sent;

        void MainLoop()
        {
            while (_running)
            {
                try { Cycle(); }
                catch (Exception e) { Emit("loop error: " + e); Thread.Sleep(200); }
            }
        }

        void Cycle()
        {
            var now = DateTime.UtcNow;
            if (State == LinkState.Silent)
            {
                while (_rx.TryTake(out _)) { }
                if (now < _silentUntil) { Thread.Sleep(50); return; }
                lock (Sync) foreach (var d in AllDevices) d.ProgrammingMode = false;
                Reannounce();
            }
            if (State == LinkState.Announcing)
            {
                if ((now - _lastAnnounce).TotalMilliseconds >= Options.AnnounceMs)
                {
                    var h = Head;
                    Send(h, 0x01, Router != null ? (byte)1 : (byte)0, 0, (byte)RowsInUse, 0xC8, h.RfPower);
                    _lastAnnounce = now; Announcements++;
                    Emit($"-> 01 announce as {(Router != null ? "router" : "instrument")} {h.Address}");
                }
                if (_rx.TryTake(out var f, 100) && f.Type == 0x02)
                {
                    var h = Head;
                    var p = new byte[20];
                    p[0] = h.DevType; p[1] = (byte)(h.AppId >> 8); p[2] = (byte)h.AppId;
                    Array.Copy(h.AtmelSerial, 0, p, 3, 15); p[18] = 0; p[19] = h.Channel;
                    Send(h, 0x03, p);
                    Emit("<- 02, -> 03 accept");
                    State = LinkState.Running; _lastRx = DateTime.UtcNow;
                    _idleAfterAccept = 0; _requestSinceAccept = false; _kicked = false;
                    Thread.Sleep(Options.PollMs);
                }
                return;
            }

            // Running: poll, then handle frames until the PC's answer to this poll (it carries the poll's
            // FrameId) has been handled, so the link never runs one answer behind. Late answers to older
            // polls are handled as they come.
            var poll = Send(Head, 0x3D);
            PollsSent++;
            var cycleStart = DateTime.UtcNow;
            var deadline = cycleStart.AddMilliseconds(Math.Max(600, Options.PollMs * 2));
            while (State == LinkState.Running)
            {
                int wait = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                if (!_rx.TryTake(out var fr, Math.Max(0, wait))) break;
                Handle(fr);
                if (fr.FrameId == poll.FrameId && fr.Type != 0x02) break;
            }
            if (State != LinkState.Running) return;
            now = DateTime.UtcNow;
            if ((now - _lastRx).TotalMilliseconds > Options.SilenceMs) { Emit("PC silent: announcing again"); Reannounce(); return; }

            if (_send04) { _send04 = false; Send(Head, 0x04); Emit("-> 04 search complete"); }

            double dt = Options.PollMs / 1000.0;
            double t = (now - _start).TotalSeconds;
            lock (Sync) foreach (var d in AllDevices) d.Tick(t, dt);

            if ((now - _lastMeas).TotalMilliseconds >= Options.MeasurementMs)
            {
                _lastMeas = now;
                foreach (var d in Instruments)
                    if (d.SendMeasurements && !d.Disconnected && (Router == null || RoutingTable.Any(r => r.Device == d)))
                        lock (Sync) Send(d, 0x3E, d.MeasurementPayload());
            }
            if (Router != null && (now - _lastStatus).TotalMilliseconds >= Options.PlatformStatusMs)
            {
                _lastStatus = now;
                Send(Router, 0x1F, new byte[8]);
            }
            int rest = Options.PollMs - (int)(DateTime.UtcNow - cycleStart).TotalMilliseconds;
            if (rest > 0) Thread.Sleep(rest);
        }

        SimDevice DeviceAt(int address)
        {
            if (Router == null) return Instruments[0];                       // a single instrument answers everything sent to it
            if (address == 1) return Router;
            lock (Sync) return RoutingTable.FirstOrDefault(r => r.Device != null && r.Device.Address == address)?.Device;
        }

        void Handle(Frame f)
        {
            _lastRx = DateTime.UtcNow;
            if (f.Type == 0x02) return;                                       // a late copy of the 0x02 reply
            if (f.Type == 0xFF)
            {
                if (!_requestSinceAccept && !_kicked && Options.KickWith04 && ++_idleAfterAccept >= 3)
                {
                    _kicked = true; Send(Head, 0x04); Emit("PC idle after 03: -> 04");
                }
                return;
            }
            _requestSinceAccept = true;
            var dev = DeviceAt(f.Target);
            var replies = new List<Frame>();
            _sent = replies;
            string note;
            try
            {
                if (dev == null)
                {
                    // no such device behind the router: "no routing entry", then OK so the PC does not resend it
                    Send(Router ?? Head, 0xFF, 0x07); Send(Router ?? Head, 0xFF, 0x01);
                    note = "unknown target";
                }
                else
                {
                    lock (Sync)
                    {
                        dev.Requests++;
                        if (dev.Channel < 4) dev.Counters[dev.Channel]++;
                        note = Answer(dev, f);
                    }
                }
            }
            finally { _sent = null; }
            Emit($"<- {f.Type:X2} tg={f.Target} [{Be.Hex(f.Payload, 12)}]{(note != null ? " " + note : "")} -> {string.Join(", ", replies.Select(r => $"{r.Type:X2}[{Be.Hex(r.Payload, 6)}]"))}");
            try { RequestReceived?.Invoke(dev, f, replies); } catch { }
        }

        void Ok(SimDevice d) => Send(d, 0xFF, 0x01);
        void Denied(SimDevice d) => Send(d, 0xFF, 0x08);
        void Illegal(SimDevice d) => Send(d, 0xFF, 0x04);

        /// <summary>Compute and send the reply frames for one request. Returns a short note for the log.</summary>
        string Answer(SimDevice d, Frame f)
        {
            var p = f.Payload;
            switch (f.Type)
            {
                case 0x1A: return Info(d, p.Length > 0 ? p[0] : (byte)0, p.Length > 1 ? p[1] : (byte)0);
                case 0x15:
                    {
                        byte sel = p.Length > 0 ? p[0] : (byte)0, par = p.Length > 1 ? p[1] : (byte)0;
                        if (par == 0x9C) { Send(d, 0x16, sel, par, d.ModbusId); return null; }
                        var v = d.GetParam(par);
                        if (v == null) { Illegal(d); return $"param {par:X2} unknown"; }
                        var r = new byte[v.Length + 2]; r[0] = sel; r[1] = par; Array.Copy(v, 0, r, 2, v.Length);
                        Send(d, 0x16, r);
                        return null;
                    }
                case 0x14:
                    {
                        if (p.Length < 1) { Illegal(d); return null; }
                        byte par = p[0];
                        if (d.Locked1 || (d.Locked2 && (par == 0x77 || par == 0x78))) { Denied(d); return "locked"; }
                        var v = new byte[p.Length - 1]; Array.Copy(p, 1, v, 0, v.Length);
                        d.SetParam(par, v);
                        if (par == 0x08 || par == 0x09 || par == 0x0A || par == 0x07) d.LastCalibratedX100 = d.CalibrateX100(d.LastRaw);
                        Ok(d); return $"param {par:X2} stored";
                    }
                case 0x18: Send(d, 0x19, (byte[])d.Properties.Clone()); return null;
                case 0x17:
                    {
                        if (p.Length < 2) { Illegal(d); return null; }
                        int idx = p[0];
                        bool channelOrFeature = idx < 0x28 || idx == 0x2E || idx == 0x40 || idx == 0x45;
                        if (d.Locked1 || (d.Locked2 && channelOrFeature)) { Denied(d); return "locked"; }
                        if ((idx >> 3) >= d.Properties.Length) { Illegal(d); return null; }
                        d.SetFlag(idx, p[1] != 0); Ok(d); return $"flag {idx:X2}={p[1]}";
                    }
                case 0x11:
                    if (d.Locked1) { Denied(d); return "locked"; }
                    d.Name = SimDevice.FromAsciiZ(p, 0); Ok(d); return $"name '{d.Name}'";
                case 0x0F:
                    if (d.Locked2 || p.Length < 2) { Denied(d); return "locked"; }
                    d.AppId = (ushort)((p[0] << 8) | p[1]); Ok(d); return $"AppId {d.AppId}";
                case 0x0E:
                    if (d.Locked2 || p.Length < 1) { Denied(d); return "locked"; }
                    d.Sensitivity = p[0]; Ok(d); return $"sensitivity {d.Sensitivity}";
                case 0x28:
                    if (d.Locked2 || p.Length < 1) { Denied(d); return "locked"; }
                    d.ModbusId = p[0]; Ok(d); return $"modbus id {d.ModbusId}";
                case 0x22: return Lock(d, p);
                case 0x3C: return Command(d, p);
                case 0x5C: d.EchoCount++; Send(d, 0x5D, (byte[])p.Clone()); Ok(d); return null;
                case 0x5E:
                    if (Router != null && !d.IsRouter) Send(d, 0x5F, 2, 1, d.Address);
                    else Send(d, 0x5F, 1, d.Address);
                    return null;
                case 0x05: return RoutingRowReply(p.Length > 0 ? p[0] : 0);
                case 0x09:
                    if (Router == null) { Ok(d); return "clear routing table (no router)"; }
                    lock (Sync) RoutingTable.Clear();
                    Ok(d); return "routing table cleared";
                case 0x00:
                    Ok(d);
                    if (Router != null) { lock (Sync) foreach (var i in Instruments) i.Unheard = false; BuildRoutingTable(); _send04 = true; return $"network search: {RowsInUse} rows"; }
                    return "network search (no router)";
                default:
                    Illegal(d); return "not handled";
            }
        }

        string RoutingRowReply(int row)
        {
            RoutingRow r;
            lock (Sync) r = RoutingTable.FirstOrDefault(x => x.Row == row);
            var from = Router ?? Head;
            if (r?.Device == null)
            {
                switch (Options.EmptyRowReply)
                {
                    case "ff07": Send(from, 0xFF, 0x07); Send(from, 0xFF, 0x01); break;
                    case "ff07only": Send(from, 0xFF, 0x07); break;
                    default: Send(from, 0x06, (byte)row, 0); break;
                }
                return $"row {row} empty";
            }
            var d = r.Device;
            var p = new byte[22];
            p[0] = d.Address; p[1] = 1; p[2] = d.Channel; p[3] = 0;
            Array.Copy(d.AtmelSerial, 0, p, 4, 15);
            p[19] = d.DevType; p[20] = (byte)(d.AppId >> 8); p[21] = (byte)d.AppId;
            Send(from, 0x06, p);
            return $"row {row} = {d.Address}";
        }

        string Info(SimDevice d, byte code, byte arg)
        {
            switch (code)
            {
                case 0x00: { var fw = SimDevice.AsciiZ(d.Firmware, 32); var r = new byte[33]; Array.Copy(fw, 0, r, 1, Math.Min(32, fw.Length)); r[0] = 0; r[32] = 0; Send(d, 0x1B, r); return null; }
                case 0x02: Send(d, 0x1B, 0x02, d.DevType); return null;
                case 0x04: { var r = new byte[16]; r[0] = 0x04; Array.Copy(d.AtmelSerial, 0, r, 1, 15); Send(d, 0x1B, r); return null; }
                case 0x05: Send(d, 0x1B, Prefix(0x05, SimDevice.AsciiZ(d.SerialNumber))); return null;
                case 0x06: { int ma = d.MAOutputX100(); Send(d, 0x1B, 0x06, (byte)(ma >> 8), (byte)ma); return null; }
                case 0x08: { int s = (int)Math.Ceiling(Math.Max(0, d.AutoSetupRemaining)); Send(d, 0x1B, 0x08, (byte)(s >> 8), (byte)s); return null; }
                case 0x0B:
                    {
                        var r = new byte[16];
                        for (int i = 0; i < 4; i++) Be.PutI32(r, 4 * i, (int)d.Counters[i]);
                        Send(d, 0x21, r); Ok(d);                               // FF 01: 0x21 does not end the PC's request
                        return null;
                    }
                case 0x0C: Send(d, 0x1B, 0x0C, (byte)(d.IsRouter ? RowsInUse : 0)); return null;
                case 0x0F: Send(d, 0x1B, 0x0F, d.Sensitivity); return null;
                case 0x10: Send(d, 0x1B, 0x10, (byte)(d.AppId >> 8), (byte)d.AppId); return null;
                case 0x12:
                    {
                        byte bits = (byte)((d.RelayOutput[0] ? 1 : 0) | (d.RelayOutput[1] ? 2 : 0));
                        var a = d.CurrentAlarms();
                        Send(d, 0x1B, 0x12, (byte)(a >> 16), (byte)(a >> 8), (byte)a, bits); return null;
                    }
                case 0x13: Send(d, 0x1B, Prefix(0x13, SimDevice.AsciiZ(d.Name))); return null;
                case 0x14: Send(d, 0x1B, 0x14, (byte)(d.Locked1 ? 1 : 0), (byte)(d.Locked2 ? 1 : 0)); return null;
                case 0x15: Send(d, 0x1B, 0x15, d.Disconnected ? (byte)0xFF : d.Address); return null;   // off the network: 0xFF, as the PC marks it
                case 0x16: Send(d, 0x1B, 0x16, d.ModbusId); return null;
                case 0x1E:
                case 0x1F:
                    {
                        int sel = arg == 0 ? 0 : 1;
                        uint v = d.ZeroSpanResults[2 * sel + (code == 0x1F ? 1 : 0)];
                        var r = new byte[18]; r[0] = code; r[1] = arg; Be.PutI32(r, 14, (int)v);
                        Send(d, 0x1B, r); return null;
                    }
                default:
                    Illegal(d); return $"info {code:X2} not handled";
            }
        }

        static byte[] Prefix(byte b, byte[] rest) { var r = new byte[rest.Length + 1]; r[0] = b; Array.Copy(rest, 0, r, 1, rest.Length); return r; }

        string Lock(SimDevice d, byte[] p)
        {
            if (p.Length < 2) { Illegal(d); return null; }
            int level = p[0], action = p[1];
            string pw = SimDevice.FromAsciiZ(p, 2);
            string stored = level == 0 ? d.Password1 : d.Password2;
            bool locked = level == 0 ? d.Locked1 : d.Locked2;
            bool ok;
            switch (action)
            {
                case 0: ok = stored == "" || pw == stored; if (ok) { if (stored == "") stored = pw; locked = true; } break;
                case 1: ok = stored == "" || pw == stored; if (ok) locked = false; break;
                case 2: ok = !locked; if (ok) stored = pw; break;
                default: Illegal(d); return "lock action?";
            }
            if (!ok) { Denied(d); return $"level {level} action {action}: wrong password / locked"; }
            if (level == 0) { d.Password1 = stored; d.Locked1 = locked; } else { d.Password2 = stored; d.Locked2 = locked; }
            Ok(d);
            return $"level {level} {(action == 2 ? "password set" : locked ? "locked" : "unlocked")}";
        }

        string Command(SimDevice d, byte[] p)
        {
            if (p.Length < 1) { Illegal(d); return null; }
            byte c = p[0];
            byte d1 = p.Length > 1 ? p[1] : (byte)0, d2 = p.Length > 2 ? p[2] : (byte)0;
            bool snt = c == 0xFE || c == 0xFD || c == 0x33 || c == 0x36 || c == 0x37;
            if (d.Locked1 || (d.Locked2 && snt)) { Denied(d); return $"command {c:X2} refused (locked)"; }
            string what;
            switch (c)
            {
                case 0x00: d.StartAutoSetup(); what = "auto-setup started"; break;
                case 0x01: d.AutoSetupRunning = false; d.AutoSetupRemaining = 0; what = "auto-setup stopped"; break;
                case 0x02: case 0x0A: case 0x14: d.ResetToDefaults(); d.ResetCount++; what = $"factory reset step {c:X2}"; break;
                case 0x0B: lock (d.Parameters) d.FlashParameters = d.Parameters.ToDictionary(k => k.Key, k => (byte[])k.Value.Clone()); d.FlashSaveCount++; what = "device parameters saved"; break;
                case 0x15: lock (d.Parameters) d.FlashParameters = d.Parameters.ToDictionary(k => k.Key, k => (byte[])k.Value.Clone()); d.FlashSaveCount++; what = "measurement parameters saved"; break;
                case 0x1E:
                    if (d1 < 1 || d1 > 2) { Illegal(d); return "relay?"; }
                    d.RelayOutput[d1 - 1] = d2 != 0; what = $"relay {d1} {(d2 != 0 ? "on" : "off")}"; break;
                case 0x1F: d.MAFixed = true; d.MAMeasurement = false; d.MAFixedX100 = (ushort)((d1 << 8) | d2); what = $"mA fixed {d.MAFixedX100 / 100.0:0.00}"; break;
                case 0x21: d.MAFixed = false; d.MAMeasurement = true; what = "mA follows measurement"; break;
                case 0x24: d.StartZeroSpan(); what = "zero/span started"; break;
                case 0x25: d.ZeroSpanRunning = false; d.ZeroSpanRemaining = 0; what = "zero/span stopped"; break;
                case 0x32: d.IdentifyCount++; what = "identify"; break;
                case 0x33: d.SetFlag(0x19, true); d.SetFlag(0x1B, false); what = "USB text"; break;
                case 0x36: d.SetFlag(0x09, true); d.SetFlag(0x0A, false); d.SetFlag(0x0B, false); what = "USART1 text"; break;
                case 0x37: d.SetFlag(0x09, false); d.SetFlag(0x0A, true); d.SetFlag(0x0B, false); what = "USART1 Modbus"; break;
                case 0x38:
                    {
                        // apply regression: a 2-point multipoint table mg = A·raw + B over the current X range
                        float a = d.RegressionA, b = d.RegressionB;
                        var x = d.MultipointX; int x1 = x.Max() > 0 ? x.Max() : 20000;
                        d.MultipointCount = 2; d.MultipointX = new[] { 0, x1 };
                        d.MultipointYX100 = new[] { (int)Math.Round(b * 100), (int)Math.Round((a * x1 / 1000.0 + b) * 100) };
                        d.MultiCalibration = true; what = $"regression applied A={a} B={b}"; break;
                    }
                case 0xFD:
                    if (d.IsRouter) { Send(d, 0xFF, 0x05); return "disconnect not supported (router)"; }   // a router does not leave its own network
                    d.Disconnected = true;
                    if (Router != null && !d.IsRouter) lock (Sync) foreach (var r in RoutingTable.Where(r => r.Device == d)) r.Device = null;
                    what = "disconnect"; break;
                case 0xFE:
                    d.ProgrammingMode = true; what = "programming mode: silent 4 s, then announce";
                    Ok(d); d.CommandLog.Add(what);
                    State = LinkState.Silent; _silentUntil = DateTime.UtcNow.AddSeconds(4);
                    return what;
                default: Illegal(d); return $"command {c:X2} not handled";
            }
            d.CommandLog.Add(what);
            Ok(d);
            return what;
        }
    }
}
