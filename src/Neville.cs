/*
 * Interpolates calibration curves with Neville's polynomial scheme and with natural cubic splines.
 * SntCalib picks small windows of sorted calibration points, evaluates them through dNeville and
 * blends neighbouring results. vSpline fills the second-derivative array that bSplint reads, so
 * vSpline must run first on the same points; bSplint reports its value through Y.
 */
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
        /// Fills a triangle where table[row, col] is the value at xi of the polynomial through
        /// points row-col to row, so the last diagonal entry uses all n points. Example x={0,1},
        /// y={0,2}, xi=0.5: (0.5*2 - (-0.5)*0)/1 = 1.
        /// </summary>
        public static double Neville_(double[] x, double[] y, double xi)
        {
            int n = x.Length;
            double[,] table = new double[n, n];
            for (int index = 0; index < n; ++index)
                table[index, 0] = y[index];
            for (int col = 1; col < n; ++col)
            {
                for (int row = col; row < n; ++row)
                    table[row, col] = ((xi - x[row - col]) * table[row, col - 1] - (xi - x[row]) * table[row - 1, col - 1]) / (x[row] - x[row - col]);
            }
            return table[n - 1, n - 1];
        }

        /// <summary>
        /// Uses the same recurrence as Neville_ with jagged rows and only the first size points.
        /// Each pair of nodes is compared once, and any two closer than 0.001 make it return 0.0,
        /// an ordinary-looking zero. A size of 0 fails on the final index.
        /// </summary>
        public double dNeville(double x, double[] xv, double[] yv, int size)
        {
            double[][] table = new double[size][];
            for (int index = 0; index < size; ++index)
            {
                table[index] = new double[size];
                table[index][0] = yv[index];
            }

            for (int col = 1; col < size; ++col)
            {
                for (int row = col; row < size; ++row)
                {
                    if (System.Math.Abs(xv[row] - xv[row - col]) < 0.001)
                        return 0.0;
                    table[row][col] = (x - xv[row - col]) * table[row][col - 1] - (x - xv[row]) * table[row - 1][col - 1];
                    table[row][col] = table[row][col] / (xv[row] - xv[row - col]);
                }
            }

            return table[size - 1][size - 1];
        }

        /// <summary>
        /// Expects xv sorted ascending and values to hold at least three entries. Each branch
        /// writes the returned value to values[0] and its two blended parts to values[1] and
        /// values[2]. A size of 0 passes x through unchanged.
        /// </summary>
        public double SntCalib(double x, double[] xv, double[] yv, int size, double[] values)
        {
            if (size == 0)
            {
                values[0] = x;
                values[1] = x;
                values[2] = x;
                return x;
            }

            if (size == 1)
            {
                // A single point is joined to the origin, so with xv={10} and yv={20}, an input of
                // 5 gives 10.
                double[] lineX = new double[2] { 0.0, xv[0] };
                double[] lineY = new double[2] { 0.0, yv[0] };
                values[0] = dNeville(x, lineX, lineY, 2);
                values[1] = dNeville(x, lineX, lineY, 2);
                values[2] = dNeville(x, lineX, lineY, 2);
                return dNeville(x, lineX, lineY, 2);
            }

            if (x < xv[0])
            {
                double[] lineX = new double[2] { xv[0], xv[1] };
                double[] lineY = new double[2] { yv[0], yv[1] };
                values[0] = dNeville(x, lineX, lineY, 2);
                values[1] = dNeville(x, lineX, lineY, 2);
                values[2] = dNeville(x, lineX, lineY, 2);
                return dNeville(x, lineX, lineY, 2);
            }

            if (x < xv[1] && size > 2)
            {
                double[] windowX = new double[3] { xv[0], xv[1], xv[2] };
                double[] windowY = new double[3] { yv[0], yv[1], yv[2] };
                // The weight runs from 0 at xv[0] to 1 at xv[1]. It fades from the line through
                // the first two points (size 2 reads only two window entries) to the quadratic
                // through three.
                double weight = (x - xv[0]) / (xv[1] - xv[0]);
                values[0] = (1.0 - weight) * dNeville(x, windowX, windowY, 2) + weight * dNeville(x, windowX, windowY, 3);
                values[1] = dNeville(x, windowX, windowY, 2);
                values[2] = dNeville(x, windowX, windowY, 3);
                return (1.0 - weight) * dNeville(x, windowX, windowY, 2) + weight * dNeville(x, windowX, windowY, 3);
            }

            if (x < xv[size - 2])
            {
                // Here xv[1] <= x < xv[size-2], so the search stops at an index of at most size-2
                // and index+1 stays in range. Example xv={0,1,2,3,4}, x=1.5: index stays 2, the
                // windows are points 0-2 and 1-3, and the weight is 0.5.
                int index = 2;
                while (x > xv[index])
                    ++index;
                double[] windowX = new double[3] { xv[index - 2], xv[index - 1], xv[index] };
                double[] windowY = new double[3] { yv[index - 2], yv[index - 1], yv[index] };
                double[] nextX = new double[3] { xv[index - 1], xv[index], xv[index + 1] };
                double[] nextY = new double[3] { yv[index - 1], yv[index], yv[index + 1] };
                // The weight is 0 at xv[index-1] and 1 at xv[index], so each node gets the value
                // of one quadratic, the same one the neighbouring interval uses there.
                double weight = (x - xv[index - 1]) / (xv[index] - xv[index - 1]);
                values[0] = (1.0 - weight) * dNeville(x, windowX, windowY, 3) + weight * dNeville(x, nextX, nextY, 3);
                values[1] = dNeville(x, windowX, windowY, 3);
                values[2] = dNeville(x, nextX, nextY, 3);
                return (1.0 - weight) * dNeville(x, windowX, windowY, 3) + weight * dNeville(x, nextX, nextY, 3);
            }

            if (x < xv[size - 1] && size > 2)
            {
                double[] windowX = new double[3] { xv[size - 3], xv[size - 2], xv[size - 1] };
                double[] windowY = new double[3] { yv[size - 3], yv[size - 2], yv[size - 1] };
                double[] lineX = new double[2] { xv[size - 2], xv[size - 1] };
                double[] lineY = new double[2] { yv[size - 2], yv[size - 1] };
                // Between the last two points, the quadratic through the last three fades into the
                // line through the last two.
                double weight = (x - xv[size - 2]) / (xv[size - 1] - xv[size - 2]);
                values[0] = (1.0 - weight) * dNeville(x, windowX, windowY, 3) + weight * dNeville(x, lineX, lineY, 2);
                values[1] = dNeville(x, windowX, windowY, 3);
                values[2] = dNeville(x, lineX, lineY, 2);
                return (1.0 - weight) * dNeville(x, windowX, windowY, 3) + weight * dNeville(x, lineX, lineY, 2);
            }

            // At or above the last point, or between the only two points, go linearly through the
            // last two points.
            double[] lastX = new double[2] { xv[size - 2], xv[size - 1] };
            double[] lastY = new double[2] { yv[size - 2], yv[size - 1] };
            values[0] = dNeville(x, lastX, lastY, 2);
            values[1] = dNeville(x, lastX, lastY, 2);
            values[2] = dNeville(x, lastX, lastY, 2);
            return dNeville(x, lastX, lastY, 2);
        }

        /// <summary>
        /// Solves the tridiagonal system for second derivatives: the forward loop eliminates into
        /// y2 and the scratch array u, and the backward loop substitutes. Both ends stay 0 (a
        /// natural spline). n must be at least 2, and n=2 gives all zeros, a straight line.
        /// </summary>
        public void vSpline(double[] x, double[] y, int n, double[] y2)
        {
            double[] u = new double[n - 1];
            y2[0] = u[0] = 0.0;
            for (int index = 1; index < n - 1; ++index)
            {
                double sig = (x[index] - x[index - 1]) / (x[index + 1] - x[index - 1]);
                double p = sig * y2[index - 1] + 2.0;
                y2[index] = (sig - 1.0) / p;
                u[index] = (y[index + 1] - y[index]) / (x[index + 1] - x[index]) - (y[index] - y[index - 1]) / (x[index] - x[index - 1]);
                u[index] = (6.0 * u[index] / (x[index + 1] - x[index - 1]) - sig * u[index - 1]) / p;
            }

            double qn = 0.0;
            double un = 0.0;
            y2[n - 1] = (un - qn * u[n - 2]) / (qn * y2[n - 2] + 1.0);
            for (int index = n - 2; index >= 0; --index)
                y2[index] = y2[index] * y2[index + 1] + u[index];
        }

        public bool bSplint(double[] xa, double[] ya, double[] y2a, int n, double x)
        {
            int klo = 0;
            int khi = n - 1;
            while (khi - klo > 1)
            {
                // The + binds before >>, so this is the midpoint. With xa ascending, the bisection
                // leaves klo and khi bracketing x, or at the end interval when x lies outside the
                // range.
                int k = khi + klo >> 1;
                if (xa[k] > x)
                    khi = k;
                else
                    klo = k;
            }

            double h = xa[khi] - xa[klo];
            // An interval narrower than 0.001, or a descending one, returns false and leaves Y
            // unchanged.
            if (h < 0.001)
                return false;
            double a = (xa[khi] - x) / h;
            double b = (x - xa[klo]) / h;
            // a and b are linear weights summing to 1, plus a cubic correction from y2a. Example
            // xa={0,2}, ya={0,4}, y2a zeros, x=1: a=b=0.5, Y=2.
            Y = a * ya[klo] + b * ya[khi] + ((a * a * a - a) * y2a[klo] + (b * b * b - b) * y2a[khi]) * (h * h) / 6.0;
            return true;
        }
    }
}
