// Stand-in: command-line front end of the simulator that plays the dust-measuring instruments (and their router)
// for running and testing the program without hardware. Run: mono Instrument.exe [options]   (--help lists them)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Instrument
{
    public static class Program
    {
        const string Usage = @"Instrument stand-in: plays one instrument or a router with instruments on a serial pty.
  mono Instrument.exe [PORT] [single|router] [options]
  --mode single|router        single instrument (default) or router (address 1) with instruments behind it
  --port PATH                 far end of the socat pty pair (default /tmp/instrument.pty)
  --count N                   router: instruments behind it (default 2)
  --heard-later 0,0,1         router: instruments left out of the routing table until a network search hears them
  --empty-rows 3,5            router: routing rows left empty (rows count from 2)
  --empty-reply 06|ff07|ff07only   how an empty row is answered (default 06 = 06 [row,00])
  Per-instrument lists (comma separated; entry i is instrument i, the last entry repeats):
  --addr 16 | 2,3             bus addresses (single default 16, router 2,3,...)
  --type 213,207              DevType (201,203,205..214; default 213 TB_MONITOR / 207 TB_CURVE alternating)
  --appid 7100,6100           AppId (default 7100 / 6100)
  --serial S1,S2              serial strings            --name N1,N2   device names
  --firmware F                firmware strings          --channel 3|4  channel (3 USB, 4 RF; router default 4)
  --value 20,30               initial value in mg/m3    --pattern sine|ramp|steps|random|constant
  --amplitude A               swing in mg/m3            --period S     pattern period in seconds (default 60)
  --alarms ADC+Fan,none       alarm bits per instrument (Signal1Output..GasFlow, see AlarmBits)
  --alarm-blink S             the --alarms/--status bits go on and off by turns, S seconds each (default: always on)
  --status BootCheck+AutoSetupAlarm   status bits (AutoSetupRunning, AutoSetupAlarm, MAFixed, MAMeasurement,
                              BootCheck, RfLink, ZeroSpanRunning, ZeroSpanFailed)
  --locked1 0|1 --password1 PW   device lock (level 1) state / password (default open, no password)
  --locked2 0|1 --password2 PW   SNT lock (level 2) (default locked, password 0000)
  --zerospan-fail 0|1         zero/span checks fail     --autosetup-s 30  auto-setup duration in seconds
  --zerospan-s 10             zero/span check duration in seconds
  Router identity: --router-type 212 --router-appid 9000 --router-name NAME --router-serial S
  Timing: --poll-ms 300 --meas-ms 1000 --status-ms 5000
  --no-kick                   never send 0x04 when the PC stays idle after 0x03
  --quiet                     no line per request";

        public static int Main(string[] args)
        {
            SimOptions o;
            bool quiet;
            try { o = Parse(args, out quiet); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); Console.Error.WriteLine(Usage); return 2; }
            if (o == null) { Console.WriteLine(Usage); return 0; }

            var sim = new Simulator(o);
            if (!quiet) sim.Log = s => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s);
            foreach (var d in sim.AllDevices) Console.WriteLine("stand-in: " + d);
            if (sim.Router != null) Console.WriteLine("routing rows: " + string.Join(" ", sim.RoutingTable.Select(r => r.Row + "=" + (r.Device?.Address.ToString() ?? "empty"))));
            Console.WriteLine("port: " + o.PortPath);
            try { sim.Start(); }
            catch (Exception e) { Console.Error.WriteLine("cannot open " + o.PortPath + ": " + e.Message); return 1; }
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            done.WaitOne();
            sim.Stop();
            return 0;
        }

        /// <summary>Options from the command line; null when --help was asked.</summary>
        public static SimOptions Parse(string[] args, out bool quiet)
        {
            quiet = false;
            var a = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                string k = args[i];
                if (k == "--help" || k == "-h") return null;
                if (k == "--quiet") { quiet = true; continue; }
                if (k == "--no-kick") { a[k] = "1"; continue; }
                // positional forms (stubs/start.sh passes "PATH MODE"): a path is the port, single|router the mode
                if (!k.StartsWith("--") && (k == "single" || k == "router")) { a["--mode"] = k; continue; }
                if (!k.StartsWith("--") && (k.StartsWith("/") || k.StartsWith("."))) { a["--port"] = k; continue; }
                if (!k.StartsWith("--") || i + 1 >= args.Length) throw new ArgumentException("bad option " + k);
                a[k] = args[++i];
            }
            string Get(string k, string def) => a.TryGetValue(k, out var v) ? v : def;
            List<string> List(string k) => a.TryGetValue(k, out var v) ? v.Split(',').Select(x => x.Trim()).ToList() : new List<string>();
            string Pick(List<string> l, int i) => l.Count == 0 ? null : l[Math.Min(i, l.Count - 1)];
            int Int(string s) => s.StartsWith("0x") ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s, CultureInfo.InvariantCulture);
            double Dbl(string s) => double.Parse(s, CultureInfo.InvariantCulture);
            bool Bool(string s) => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "yes";

            var mode = Get("--mode", "single").StartsWith("r") ? SimMode.Router : SimMode.Single;
            int count = mode == SimMode.Single ? 1 : Int(Get("--count", "2"));
            var o = SimOptions.Default(mode, count);
            o.PortPath = Get("--port", o.PortPath);
            o.EmptyRows = List("--empty-rows").Select(Int).ToList();
            o.EmptyRowReply = Get("--empty-reply", "06").ToLowerInvariant();
            o.PollMs = Int(Get("--poll-ms", "300"));
            o.MeasurementMs = Int(Get("--meas-ms", "1000"));
            o.PlatformStatusMs = Int(Get("--status-ms", "5000"));
            o.KickWith04 = !a.ContainsKey("--no-kick");

            var addr = List("--addr"); var type = List("--type"); var appid = List("--appid"); var serial = List("--serial");
            var name = List("--name"); var fw = List("--firmware"); var chan = List("--channel"); var val = List("--value");
            var pat = List("--pattern"); var amp = List("--amplitude"); var per = List("--period"); var al = List("--alarms");
            var st = List("--status"); var l1 = List("--locked1"); var l2 = List("--locked2"); var p1 = List("--password1");
            var p2 = List("--password2"); var zf = List("--zerospan-fail"); var asu = List("--autosetup-s"); var zss = List("--zerospan-s"); var hl = List("--heard-later"); var ab = List("--alarm-blink");
            for (int i = 0; i < o.Instruments.Count; i++)
            {
                var s = o.Instruments[i];
                string v;
                if ((v = Pick(addr, i)) != null) s.Address = (byte)(addr.Count > i ? Int(v) : Int(v) + (i - addr.Count + 1));
                if ((v = Pick(type, i)) != null) s.DevType = (byte)Int(v);
                if ((v = Pick(appid, i)) != null) s.AppId = (ushort)Int(v);
                if ((v = Pick(serial, i)) != null) s.Serial = serial.Count > i ? v : v + "-" + i;
                if ((v = Pick(name, i)) != null) s.Name = name.Count > i ? v : v + " " + (i + 1);
                if ((v = Pick(fw, i)) != null) s.Firmware = v;
                if ((v = Pick(chan, i)) != null) s.Channel = (byte)Int(v);
                if ((v = Pick(val, i)) != null) s.Value = Dbl(v);
                if ((v = Pick(pat, i)) != null) s.Pattern = v;
                if ((v = Pick(amp, i)) != null) s.Amplitude = Dbl(v);
                if ((v = Pick(per, i)) != null) s.PeriodSeconds = Dbl(v);
                if ((v = Pick(al, i)) != null) s.Alarms = Flags<AlarmBits>(v);
                if ((v = Pick(st, i)) != null) s.Status = Flags<StatusBits>(v);
                if ((v = Pick(l1, i)) != null) s.Locked1 = Bool(v);
                if ((v = Pick(l2, i)) != null) s.Locked2 = Bool(v);
                if ((v = Pick(p1, i)) != null) s.Password1 = v;
                if ((v = Pick(p2, i)) != null) s.Password2 = v;
                if ((v = Pick(zf, i)) != null) s.ZeroSpanFails = Bool(v);
                if ((v = Pick(asu, i)) != null) s.AutoSetupSeconds = Int(v);
                if ((v = Pick(zss, i)) != null) s.ZeroSpanSeconds = Int(v);
                if ((v = Pick(hl, i)) != null) s.HeardLater = Bool(v);
                if ((v = Pick(ab, i)) != null) s.AlarmBlinkSeconds = Dbl(v);
                if (mode == SimMode.Single && s.Address == 1) throw new ArgumentException("a single instrument must not use address 1 (that means router)");
            }
            if (mode == SimMode.Router)
            {
                var r = o.RouterSpec;
                r.DevType = (byte)Int(Get("--router-type", "212"));
                r.AppId = (ushort)Int(Get("--router-appid", "9000"));
                r.Name = Get("--router-name", r.Name);
                r.Serial = Get("--router-serial", r.Serial);
                var addrs = o.Instruments.Select(x => x.Address).ToList();
                if (addrs.Contains(1) || addrs.Distinct().Count() != addrs.Count) throw new ArgumentException("instrument addresses must be distinct and not 1");
            }
            return o;
        }

        static T Flags<T>(string v) where T : struct
        {
            long r = 0;
            foreach (var part in v.Split('+', '|'))
                if (part.Length > 0 && !part.Equals("none", StringComparison.OrdinalIgnoreCase))
                    r |= Convert.ToInt64(Enum.Parse(typeof(T), part, true));
            return (T)Enum.ToObject(typeof(T), r);
        }
    }
}
