// Stand-in: supplies, from outside the program, what Mono's SerialPort lacks. Mono never raises
// SerialPort.DataReceived, and on a pseudo-terminal DtrEnable = true makes Open() throw IOException
// ("Inappropriate ioctl for device"). This Harmony patch mends both without changing DustToolTest.
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using HarmonyLib;

namespace SerialPatch
{
    public static class MonoSerialPort
    {
        private const string HarmonyId = "DustToolTest.stubs.SerialPatch";
        private static readonly object Gate = new object();
        private static bool _applied;

        private static MethodInfo _onDataReceived;
        private static ConstructorInfo _argsCtor;

        // One token per open port; a new Open() replaces it, so a loop left over from an earlier Open() ends.
        private static readonly ConditionalWeakTable<SerialPort, object> Loops = new ConditionalWeakTable<SerialPort, object>();

        /// <summary>Installs the patch once; later calls do nothing.</summary>
        public static void Apply()
        {
            lock (Gate)
            {
                if (_applied)
                    return;

                const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                _onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", Inst, null,
                    new[] { typeof(SerialDataReceivedEventArgs) }, null)
                    ?? throw new MissingMethodException("SerialPort", "OnDataReceived(SerialDataReceivedEventArgs)");
                _argsCtor = typeof(SerialDataReceivedEventArgs).GetConstructor(Inst, null, new[] { typeof(SerialData) }, null)
                    ?? throw new MissingMethodException("SerialDataReceivedEventArgs", ".ctor(SerialData)");

                var harmony = new Harmony(HarmonyId);

                Type stream = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
                MethodInfo setSignal = stream?.GetMethod("SetSignal", Inst);
                if (setSignal != null) // absent on a runtime that is not Mono: nothing to mend there
                    harmony.Patch(setSignal, finalizer: new HarmonyMethod(typeof(MonoSerialPort), nameof(SetSignalFinalizer)));

                MethodInfo open = typeof(SerialPort).GetMethod("Open", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
                harmony.Patch(open, postfix: new HarmonyMethod(typeof(MonoSerialPort), nameof(OpenPostfix)));

                _applied = true;
            }
        }

        // Drops the IOException that setting DTR/RTS on a pseudo-terminal throws; other exceptions pass.
        private static Exception SetSignalFinalizer(Exception __exception)
        {
            return __exception is IOException ? null : __exception;
        }

        private static void OpenPostfix(SerialPort __instance)
        {
            if (!__instance.IsOpen)
                return;
            var token = new object();
            lock (Loops)
            {
                Loops.Remove(__instance);
                Loops.Add(__instance, token);
            }
            var thread = new Thread(() => Poll(__instance, token))
            {
                IsBackground = true,
                Name = "SerialPatch DataReceived " + __instance.PortName,
            };
            thread.Start();
        }

        private static bool IsCurrent(SerialPort port, object token)
        {
            lock (Loops)
                return Loops.TryGetValue(port, out object current) && ReferenceEquals(current, token);
        }

        // Raises DataReceived while the port is open and bytes wait; ends when the port closes. Never throws.
        private static void Poll(SerialPort port, object token)
        {
            try
            {
                while (port.IsOpen && IsCurrent(port, token))
                {
                    int waiting;
                    try { waiting = port.BytesToRead; }
                    catch { break; } // closed or disposed meanwhile

                    if (waiting <= 0)
                    {
                        Thread.Sleep(5);
                        continue;
                    }

                    try
                    {
                        object args = _argsCtor.Invoke(new object[] { SerialData.Chars });
                        _onDataReceived.Invoke(port, new[] { args });
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("SerialPatch: DataReceived handler on " + port.PortName + " threw: " +
                            (ex is TargetInvocationException tie && tie.InnerException != null ? tie.InnerException : ex).Message);
                    }

                    // If the handler left the bytes where they were (or there is none), do not spin on them.
                    int left;
                    try { left = port.IsOpen ? port.BytesToRead : 0; }
                    catch { break; }
                    if (left >= waiting)
                        Thread.Sleep(10);
                }
            }
            catch
            {
                // never throw out of the loop
            }
            finally
            {
                lock (Loops)
                {
                    if (Loops.TryGetValue(port, out object current) && ReferenceEquals(current, token))
                        Loops.Remove(port);
                }
            }
        }
    }
}
