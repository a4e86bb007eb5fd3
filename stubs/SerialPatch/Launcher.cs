// Stand-in: supplies, from outside the program, what Mono's SerialPort lacks. This launcher applies the
// SerialPatch (see MonoSerialPort.cs) and then runs the unchanged DustToolTest.exe in the same process,
// passing its own arguments on. Which exe: the environment variable DUSTTOOL_EXE, else DustToolTest.exe
// next to this launcher (stubs/start.sh puts the launcher there, so the program's folder is the app base).
using System;
using System.IO;
using System.Reflection;

namespace SerialPatch
{
    public static class Launcher
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string exe = Environment.GetEnvironmentVariable("DUSTTOOL_EXE");
            if (string.IsNullOrEmpty(exe))
                exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DustToolTest.exe");
            exe = Path.GetFullPath(exe);
            if (!File.Exists(exe))
            {
                Console.Error.WriteLine("DustToolLauncher: program not found: " + exe + " (set DUSTTOOL_EXE)");
                return 2;
            }

            // When the program lies elsewhere, let its own folder supply the assemblies it ships with.
            string programDir = Path.GetDirectoryName(exe);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string candidate = Path.Combine(programDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            };

            MonoSerialPort.Apply();
            return AppDomain.CurrentDomain.ExecuteAssembly(exe, args);
        }
    }
}
