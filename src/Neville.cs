namespace DustToolTest
{
    public class Neville
    {
        public double[] XV { get; private set; }

        public double[] YV { get; private set; }

        public double Values { get; private set; }

        public double SplineX { get; private set; }

        public double SplineY { get; private set; }

        public double SplineY2 { get; private set; }

        public double SplintXA { get; private set; }

        public double SplintY2A { get; set; }

        public double SplintY { get; set; }

        public int MyProperty { get; set; }

        public double Y { get; set; }

        public Neville()
        {
        }

        /// <summary>
        /// Neville's scheme over all points: column k holds interpolants of k+1 consecutive points,
        /// and the last cell is the full polynomial at xi. Duplicate x values divide by zero.
        /// </summary>
        public static double Neville_(double[] x, double[] y, double xi)
        {
            int num = x.Length;
            double[,] numArray = new double[num, num];
            for (int index = 0; index < num; ++index)
                numArray[index, 0] = y[index];
            for (int index1 = 1; index1 < num; ++index1)
            {
                for (int index2 = index1; index2 < num; ++index2)
                    numArray[index2, index1] = ((xi - x[index2 - index1]) * numArray[index2, index1 - 1] - (xi - x[index2]) * numArray[index2 - 1, index1 - 1]) / (x[index2] - x[index2 - index1]);
            }
            return numArray[num - 1, num - 1];
        }

        /// <summary>
        /// Same scheme over the first size points, but returns 0.0 when two x values in a window
        /// lie within 0.001, rather than dividing by a near-zero gap.
        /// </summary>
        public double dNeville(double x, double[] xv, double[] yv, int size)
        {
            double[][] numArray = new double[size][];
            for (int index = 0; index < size; ++index)
            {
                numArray[index] = new double[size];
                numArray[index][0] = yv[index];
            }

            for (int index1 = 1; index1 < size; ++index1)
            {
                for (int index2 = index1; index2 < size; ++index2)
                {
                    if (System.Math.Abs(xv[index2] - xv[index2 - index1]) < 0.001)
                        return 0.0;
                    numArray[index2][index1] = (x - xv[index2 - index1]) * numArray[index2][index1 - 1] - (x - xv[index2]) * numArray[index2 - 1][index1 - 1];
                    numArray[index2][index1] = numArray[index2][index1] / (xv[index2] - xv[index2 - index1]);
                }
            }

            return numArray[size - 1][size - 1];
        }

        /// <summary>
        /// Converts a reading x through a calibration table sorted by ascending xv. values must
        /// hold at least three slots; they receive the blended result and the two partial
        /// interpolants.
        /// </summary>
        public double SntCalib(double x, double[] xv, double[] yv, int size, double[] values)
        {
            // With no points the reading passes through unchanged.
            if (size == 0)
            {
                values[0] = x;
                values[1] = x;
                values[2] = x;
                return x;
            }

            // One point gives a straight line through the origin and that point, e.g. (0,0) and
            // (10,20) map 5 to 10.
            if (size == 1)
            {
                double[] yv1 = new double[2] { 0.0, xv[0] };
                double[] yv2 = new double[2] { 0.0, yv[0] };
                values[0] = dNeville(x, yv1, yv2, 2);
                values[1] = dNeville(x, yv1, yv2, 2);
                values[2] = dNeville(x, yv1, yv2, 2);
                return dNeville(x, yv1, yv2, 2);
            }

            // Below the first point, extrapolate linearly from the first two points.
            if (x < xv[0])
            {
                double[] yv1 = new double[2] { xv[0], xv[1] };
                double[] yv2 = new double[2] { yv[0], yv[1] };
                values[0] = dNeville(x, yv1, yv2, 2);
                values[1] = dNeville(x, yv1, yv2, 2);
                values[2] = dNeville(x, yv1, yv2, 2);
                return dNeville(x, yv1, yv2, 2);
            }

            // Between the first two points, blend a linear fit with a quadratic over the first
            // three, weighted by position: at x = xv[0] only the linear fit counts, at xv[1] only
            // the quadratic.
            if (x < xv[1] && size > 2)
            {
                double[] numArray1 = new double[3] { xv[0], xv[1], xv[2] };
                double[] numArray2 = new double[3] { yv[0], yv[1], yv[2] };
                double num = (x - xv[0]) / (xv[1] - xv[0]);
                values[0] = (1.0 - num) * dNeville(x, numArray1, numArray2, 2) + num * dNeville(x, numArray1, numArray2, 3);
                values[1] = dNeville(x, numArray1, numArray2, 2);
                values[2] = dNeville(x, numArray1, numArray2, 3);
                return (1.0 - num) * dNeville(x, numArray1, numArray2, 2) + num * dNeville(x, numArray1, numArray2, 3);
            }

            // In the middle, find the first point at or above x, then blend the quadratics ending
            // and starting there so the curve moves smoothly from one window to the next.
            if (x < xv[size - 2])
            {
                int index = 2;
                while (x > xv[index])
                    ++index;
                double[] numArray1 = new double[3] { xv[index - 2], xv[index - 1], xv[index] };
                double[] numArray2 = new double[3] { yv[index - 2], yv[index - 1], yv[index] };
                double[] numArray3 = new double[3] { xv[index - 1], xv[index], xv[index + 1] };
                double[] numArray4 = new double[3] { yv[index - 1], yv[index], yv[index + 1] };
                double num = (x - xv[index - 1]) / (xv[index] - xv[index - 1]);
                values[0] = (1.0 - num) * dNeville(x, numArray1, numArray2, 3) + num * dNeville(x, numArray3, numArray4, 3);
                values[1] = dNeville(x, numArray1, numArray2, 3);
                values[2] = dNeville(x, numArray3, numArray4, 3);
                return (1.0 - num) * dNeville(x, numArray1, numArray2, 3) + num * dNeville(x, numArray3, numArray4, 3);
            }

            // Between the last two points, blend the last quadratic into a linear fit, mirroring
            // the lower end.
            if (x < xv[size - 1] && size > 2)
            {
                double[] numArray1 = new double[3] { xv[size - 3], xv[size - 2], xv[size - 1] };
                double[] numArray2 = new double[3] { yv[size - 3], yv[size - 2], yv[size - 1] };
                double[] numArray3 = new double[2] { xv[size - 2], xv[size - 1] };
                double[] numArray4 = new double[2] { yv[size - 2], yv[size - 1] };
                double num = (x - xv[size - 2]) / (xv[size - 1] - xv[size - 2]);
                values[0] = (1.0 - num) * dNeville(x, numArray1, numArray2, 3) + num * dNeville(x, numArray3, numArray4, 2);
                values[1] = dNeville(x, numArray1, numArray2, 3);
                values[2] = dNeville(x, numArray3, numArray4, 2);
                return (1.0 - num) * dNeville(x, numArray1, numArray2, 3) + num * dNeville(x, numArray3, numArray4, 2);
            }

            // At or above the last point, or between the only two points, go linearly through the
            // last two points.
            double[] yv3 = new double[2] { xv[size - 2], xv[size - 1] };
            double[] yv4 = new double[2] { yv[size - 2], yv[size - 1] };
            values[0] = dNeville(x, yv3, yv4, 2);
            values[1] = dNeville(x, yv3, yv4, 2);
            values[2] = dNeville(x, yv3, yv4, 2);
            return dNeville(x, yv3, yv4, 2);
        }

        /// <summary>
        /// Fills y2 with the second derivatives of a natural cubic spline (zero at both ends) by a
        /// tridiagonal forward sweep and back substitution; n must be at least 2 and x strictly
        /// increasing.
        /// </summary>
        public void vSpline(double[] x, double[] y, int n, double[] y2)
        {
            double[] numArray = new double[n - 1];
            y2[0] = numArray[0] = 0.0;
            for (int index = 1; index < n - 1; ++index)
            {
                double num1 = (x[index] - x[index - 1]) / (x[index + 1] - x[index - 1]);
                double num2 = num1 * y2[index - 1] + 2.0;
                y2[index] = (num1 - 1.0) / num2;
                numArray[index] = (y[index + 1] - y[index]) / (x[index + 1] - x[index]) - (y[index] - y[index - 1]) / (x[index] - x[index - 1]);
                numArray[index] = (6.0 * numArray[index] / (x[index + 1] - x[index - 1]) - num1 * numArray[index - 1]) / num2;
            }

            double num3 = 0.0;
            double num4 = 0.0;
            y2[n - 1] = (num4 - num3 * numArray[n - 2]) / (num3 * y2[n - 2] + 1.0);
            for (int index = n - 2; index >= 0; --index)
                y2[index] = y2[index] * y2[index + 1] + numArray[index];
        }

        /// <summary>
        /// Bisects to find the interval holding x, then evaluates the cubic spline into Y. Returns
        /// false and leaves Y unchanged when that interval is narrower than 0.001 or out of order.
        /// </summary>
        public bool bSplint(double[] xa, double[] ya, double[] y2a, int n, double x)
        {
            int index1 = 0;
            int index2 = n - 1;
            while (index2 - index1 > 1)
            {
                int index3 = index2 + index1 >> 1;
                if (xa[index3] > x)
                    index2 = index3;
                else
                    index1 = index3;
            }

            double num1 = xa[index2] - xa[index1];
            if (num1 < 0.001)
                return false;
            double num2 = (xa[index2] - x) / num1;
            double num3 = (x - xa[index1]) / num1;
            Y = num2 * ya[index1] + num3 * ya[index2] + ((num2 * num2 * num2 - num2) * y2a[index1] + (num3 * num3 * num3 - num3) * y2a[index2]) * (num1 * num1) / 6.0;
            return true;
        }
    }
}
