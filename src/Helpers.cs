/*
 * Converts between numeric baud rates and the Baud enum.
 */
namespace DustToolTest
{
    public static class Helpers
    {
        /// <summary>
        /// Unlisted rates, including 0 and negatives, fall back to b38400, so a round trip does not
        /// always return the input: 1234 becomes b38400 and then 38400.
        /// </summary>
        public static Baud IntToBaud(int val)
        {
            switch (val)
            {
                case 1200:
                    return Baud.b1200;
                case 2400:
                    return Baud.b2400;
                case 4800:
                    return Baud.b4800;
                case 9600:
                    return Baud.b9600;
                case 14400:
                    return Baud.b14400;
                case 19200:
                    return Baud.b19200;
                case 28800:
                    return Baud.b28800;
                case 33400:
                    return Baud.b33400;
                case 38400:
                    return Baud.b38400;
                case 56000:
                    return Baud.b56000;
                case 57600:
                    return Baud.b57600;
                case 115200:
                    return Baud.b115200;
                default:
                    return Baud.b38400;
            }
        }

        public static int BaudToInt(Baud val)
        {
            // Drops the first character of the enum name and parses the rest, so b9600 gives 9600.
            // This depends on each Baud name being one letter followed by digits; otherwise
            // int.Parse throws.
            return int.Parse(val.ToString().Substring(1));
        }
    }
}
