/*
 * Holds a point count and paired integer X and Y arrays for mA values, stored as given.
 */
namespace DustToolTest
{
    internal class mAParameters
    {
        public int mACount { get; set; }

        public int[] mAX { get; set; }

        public int[] mAY { get; set; }

        public mAParameters(int maCount, int[] maX, int[] maY)
        {
            mACount = maCount;
            mAX = maX;
            mAY = maY;
        }
    }
}
