using System;

namespace Quavevik
{
    /// <summary>
    /// Angle conversions and polar/cartesian transformations
    /// </summary>
    [Serializable]
    public static class TrigonometryClass
    {
        #region "Angles"
        /// <summary>
        /// Converts an angle from degrees to radians
        /// </summary>
        /// <param name="degrees">Angle in degrees</param>
        /// <returns>Angle in radians</returns>
        public static double DegreeToRadian(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Converts an angle from radians to degrees
        /// </summary>
        /// <param name="radians">Angle in radians</param>
        /// <returns>Angle in degrees</returns>
        public static double RadianToDegree(double radians)
        {
            return radians * 180.0 / Math.PI;
        }

        /// <summary>
        /// Adds an offset to an angle and wraps the result into [0, 360)
        /// </summary>
        /// <param name="angle">Angle in degrees</param>
        /// <param name="offset">Offset in degrees</param>
        /// <returns>The sum in degrees, in the range [0, 360)</returns>
        public static double OffsetAngle(double angle, double offset)
        {
            double result = (angle + offset) % 360.0;

            if (result < 0)
            {
                result += 360.0;
            }

            // A tiny negative value plus 360 may round to 360 itself
            if (result >= 360.0)
            {
                result = 0;
            }

            return result;
        }
        #endregion

        #region "Polar/Cartesian"
        /// <summary>
        /// Converts a cartesian point to polar coordinates
        /// </summary>
        /// <param name="point">Cartesian point</param>
        /// <param name="r">Distance of the point from the origin</param>
        /// <param name="theta">Angle of the point from the X axis in radians (Math.Atan2(y, x), [-pi, pi])</param>
        public static void CartesianToPolar(PointD point, out double r, out double theta)
        {
            r = Math.Sqrt(point.X * point.X + point.Y * point.Y);
            theta = Math.Atan2(point.Y, point.X);
        }

        /// <summary>
        /// Converts polar coordinates to a cartesian point
        /// </summary>
        /// <param name="theta">Angle from the X axis in radians</param>
        /// <param name="r">Distance from the origin</param>
        /// <returns>The cartesian point (r cos theta, r sin theta)</returns>
        public static PointD PolarToCartesian(double theta, double r)
        {
            return new PointD(r * Math.Cos(theta), r * Math.Sin(theta));
        }
        #endregion
    }
}
