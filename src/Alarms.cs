/*
 * Holds an integer array of alarm values; the constructor stores the given array reference.
 */
using System.Numerics;

namespace DustToolTest
{
    internal class Alarms
    {
        public int[] Alarm { get; set; }

        public Alarms(int[] alarm)
        {
            Alarm = alarm;
        }
    }
}
