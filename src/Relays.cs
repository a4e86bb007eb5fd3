/*
 * Declares a type with no fields or properties, only an empty constructor.
 */
namespace DustToolTest
{
    internal class Relays
    {
        public Relays()
        {
        }
    }
}
