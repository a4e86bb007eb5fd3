/*
 * Holds multi-point calibration settings: a flag, a point count and paired integer X and Y arrays,
 * stored exactly as passed to the constructor.
 */
namespace DustToolTest
{
    internal class CalibParameters
    {
        public bool MultiPoint { get; set; }

        public int MultiPointCount { get; set; }

        public int[] MultiPointX { get; set; }

        public int[] MultiPointY { get; set; }

        public CalibParameters(bool multiPoint, int multiPointCount, int[] multiPointX, int[] multiPointY)
        {
            MultiPoint = multiPoint;
            MultiPointCount = multiPointCount;
            MultiPointX = multiPointX;
            MultiPointY = multiPointY;
        }
    }
}
