/*
 * Holds one command: a target name, a command type, optional data values that default to null, and
 * a save-to-flash flag that defaults to false.
 */
using System;



namespace DustToolTest
{
    internal class Command
    {
        public string Target { get; set; }

        public CommandType Type { get; set; }

        public object[] Data { get; set; }

        public bool SaveToFlash { get; set; }

        public Command(string target, CommandType type, object[] data = null, bool saveToFlash = false)
        {
            Target = target;
            Type = type;
            Data = data;
            SaveToFlash = saveToFlash;
        }
    }
}
