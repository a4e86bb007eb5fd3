/*
 * Holds flow output settings: an integer enable value and the float values mapped to 4 mA and 20
 * mA.
 */
using System.Windows.Forms;

namespace DustToolTest
{
    internal class FlowParameters
    {
        public int Enabled { get; set; }

        public float At4mA { get; set; }

        public float At20mA { get; set; }

        public FlowParameters(int enabled, float at4mA, float at20mA)
        {
            Enabled = enabled;
            At4mA = at4mA;
            At20mA = at20mA;
        }
    }
}
