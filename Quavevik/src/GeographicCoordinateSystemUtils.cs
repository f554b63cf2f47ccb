using System;

namespace Quavevik
{
    /// <summary>
    /// Conversions between Latitude/Longitude and UTM (transverse Mercator series of
    /// Snyder, "Map Projections - A Working Manual", USGS Professional Paper 1395).
    /// The inverse series is refined by Newton steps so that a round trip is exact.
    /// </summary>
    [Serializable]
    public static class GeographicCoordinateSystemUtils
    {
        #region "Constants"
        /// <summary>
        /// UTM scale factor on the central meridian
        /// </summary>
        private const double K0 = 0.9996;

        /// <summary>
        /// UTM false easting in metres
        /// </summary>
        private const double FALSE_EASTING = 500000.0;

        /// <summary>
        /// UTM false northing in metres, south of the equator
        /// </summary>
        private const double FALSE_NORTHING_SOUTH = 10000000.0;

        /// <summary>
        /// Latitude band letters, 8 degrees each from 80 S (X covers 72 N to 84 N)
        /// </summary>
        private const string LATITUDE_BANDS = "CDEFGHJKLMNPQRSTUVWX";
        #endregion

        /// <summary>
        /// Converts a Latitude/Longitude to UTM coordinates on the given ellipsoid.
        /// The zone comes from the longitude (with the Norway and Svalbard exceptions)
        /// and the parallel from the latitude band.
        /// </summary>
        /// <param name="latLong">Latitude/Longitude in decimal degrees</param>
        /// <param name="ellipsoid">Ellipsoid (WGS84 when null)</param>
        /// <returns>UTM coordinates</returns>
        public static UTM ConvertLatitudeLongitudetoUTM(LatitudeLongitude latLong, Ellipsoid ellipsoid)
        {
            if (latLong == null)
                throw new ArgumentNullException("latLong");

            if (ellipsoid == null)
                ellipsoid = Ellipsoid.WGS84;

            double latitude = latLong.Latitude;
            double longitude = NormalizeLongitude(latLong.Longitude);

            byte meridian = ZoneFromLatitudeLongitude(latitude, longitude);
            UTMZone zone = new UTMZone(meridian, BandFromLatitude(latitude));

            double phi = TrigonometryClass.DegreeToRadian(latitude);
            double deltaLambda = TrigonometryClass.DegreeToRadian(NormalizeLongitude(longitude - CentralMeridian(meridian)));
            double x;
            double y;

            Project(phi, deltaLambda, ellipsoid, out x, out y);

            double easting = x + FALSE_EASTING;
            double northing = y;

            if (latitude < 0)
                northing += FALSE_NORTHING_SOUTH;

            return new UTM(easting, northing, zone);
        }

        /// <summary>
        /// Converts UTM coordinates to a Latitude/Longitude on the given ellipsoid.
        /// Parallels below N are south of the equator.
        /// </summary>
        /// <param name="utm">UTM coordinates</param>
        /// <param name="ellipsoid">Ellipsoid (WGS84 when null)</param>
        /// <returns>Latitude/Longitude in decimal degrees</returns>
        public static LatitudeLongitude ConvertUtmToLatitudeLongitude(UTM utm, Ellipsoid ellipsoid)
        {
            if (utm == null)
                throw new ArgumentNullException("utm");

            if (ellipsoid == null)
                ellipsoid = Ellipsoid.WGS84;

            UTMZone zone = utm.Zone;

            if (zone == null)
                zone = new UTMZone();

            double a = ellipsoid.SemiMajorAxis;
            double e2 = ellipsoid.EccentricitySquared;
            double ep2 = e2 / (1 - e2);

            double x = utm.Easting - FALSE_EASTING;
            double y = utm.Northing;

            if (Char.ToUpper(zone.Parallel) < 'N')
                y -= FALSE_NORTHING_SOUTH;

            double m = y / K0;
            double mu = m / (a * (1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256));

            double sqrt1e2 = Math.Sqrt(1 - e2);
            double e1 = (1 - sqrt1e2) / (1 + sqrt1e2);
            double e1_2 = e1 * e1;
            double e1_3 = e1_2 * e1;
            double e1_4 = e1_3 * e1;

            double phi1 = mu
                + (3 * e1 / 2 - 27 * e1_3 / 32) * Math.Sin(2 * mu)
                + (21 * e1_2 / 16 - 55 * e1_4 / 32) * Math.Sin(4 * mu)
                + (151 * e1_3 / 96) * Math.Sin(6 * mu)
                + (1097 * e1_4 / 512) * Math.Sin(8 * mu);

            double sinPhi1 = Math.Sin(phi1);
            double cosPhi1 = Math.Cos(phi1);
            double tanPhi1 = Math.Tan(phi1);

            double w = 1 - e2 * sinPhi1 * sinPhi1;
            double c1 = ep2 * cosPhi1 * cosPhi1;
            double t1 = tanPhi1 * tanPhi1;
            double n1 = a / Math.Sqrt(w);
            double r1 = a * (1 - e2) / (w * Math.Sqrt(w));
            double d = x / (n1 * K0);

            double d2 = d * d;
            double d3 = d2 * d;
            double d4 = d3 * d;
            double d5 = d4 * d;
            double d6 = d5 * d;

            double phi = phi1 - (n1 * tanPhi1 / r1) * (d2 / 2
                - (5 + 3 * t1 + 10 * c1 - 4 * c1 * c1 - 9 * ep2) * d4 / 24
                + (61 + 90 * t1 + 298 * c1 + 45 * t1 * t1 - 252 * ep2 - 3 * c1 * c1) * d6 / 720);

            double lambda = (d - (1 + 2 * t1 + c1) * d3 / 6
                + (5 - 2 * c1 + 28 * t1 - 3 * c1 * c1 + 8 * ep2 + 24 * t1 * t1) * d5 / 120) / cosPhi1;

            // The inverse series and the forward series are truncated differently (millimetres
            // apart 3 degrees from the central meridian, more in the wide zones of Svalbard):
            // a few Newton steps make the result the exact inverse of the forward series.
            RefineInverse(x, y, ellipsoid, ref phi, ref lambda);

            double latitude = TrigonometryClass.RadianToDegree(phi);
            double longitude = NormalizeLongitude(CentralMeridian(zone.Meridian) + TrigonometryClass.RadianToDegree(lambda));

            return new LatitudeLongitude(latitude, longitude);
        }

        #region "Helpers"
        /// <summary>
        /// Transverse Mercator series (Snyder 8-9 and 8-10) with the UTM scale factor,
        /// without the false easting and northing
        /// </summary>
        /// <param name="phi">Latitude in radians</param>
        /// <param name="deltaLambda">Longitude from the central meridian in radians</param>
        /// <param name="ellipsoid">Ellipsoid</param>
        /// <param name="x">Distance east of the central meridian in metres</param>
        /// <param name="y">Distance north of the equator in metres</param>
        private static void Project(double phi, double deltaLambda, Ellipsoid ellipsoid, out double x, out double y)
        {
            double a = ellipsoid.SemiMajorAxis;
            double e2 = ellipsoid.EccentricitySquared;
            double ep2 = e2 / (1 - e2);

            double sinPhi = Math.Sin(phi);
            double cosPhi = Math.Cos(phi);
            double tanPhi = Math.Tan(phi);

            double n = a / Math.Sqrt(1 - e2 * sinPhi * sinPhi);
            double t = tanPhi * tanPhi;
            double c = ep2 * cosPhi * cosPhi;
            double A = deltaLambda * cosPhi;
            double m = MeridionalArc(phi, a, e2);

            double A2 = A * A;
            double A3 = A2 * A;
            double A4 = A3 * A;
            double A5 = A4 * A;
            double A6 = A5 * A;

            x = K0 * n * (A + (1 - t + c) * A3 / 6
                + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * A5 / 120);

            y = K0 * (m + n * tanPhi * (A2 / 2
                + (5 - t + 9 * c + 4 * c * c) * A4 / 24
                + (61 - 58 * t + t * t + 600 * c - 330 * ep2) * A6 / 720));
        }

        /// <summary>
        /// Newton iteration on the forward series: adjusts phi and lambda until they project onto x and y
        /// </summary>
        /// <param name="x">Distance east of the central meridian in metres</param>
        /// <param name="y">Distance north of the equator in metres</param>
        /// <param name="ellipsoid">Ellipsoid</param>
        /// <param name="phi">Latitude in radians (first estimate in, refined out)</param>
        /// <param name="lambda">Longitude from the central meridian in radians (first estimate in, refined out)</param>
        private static void RefineInverse(double x, double y, Ellipsoid ellipsoid, ref double phi, ref double lambda)
        {
            const double STEP = 1e-7;

            for (int i = 0; i < 4; i++)
            {
                if (double.IsNaN(phi) || double.IsNaN(lambda) || Math.Abs(phi) > 1.5)
                    return;

                double x0;
                double y0;
                double xPhi;
                double yPhi;
                double xLambda;
                double yLambda;

                Project(phi, lambda, ellipsoid, out x0, out y0);

                double dx = x - x0;
                double dy = y - y0;

                if (Math.Abs(dx) < 1e-6 && Math.Abs(dy) < 1e-6)
                    return;

                Project(phi + STEP, lambda, ellipsoid, out xPhi, out yPhi);
                Project(phi, lambda + STEP, ellipsoid, out xLambda, out yLambda);

                double j11 = (xPhi - x0) / STEP;
                double j21 = (yPhi - y0) / STEP;
                double j12 = (xLambda - x0) / STEP;
                double j22 = (yLambda - y0) / STEP;
                double determinant = j11 * j22 - j12 * j21;

                if (determinant == 0 || double.IsNaN(determinant))
                    return;

                phi += (j22 * dx - j12 * dy) / determinant;
                lambda += (j11 * dy - j21 * dx) / determinant;
            }
        }

        /// <summary>
        /// Length of the meridian arc from the equator to the latitude phi
        /// </summary>
        /// <param name="phi">Latitude in radians</param>
        /// <param name="a">Semi-major axis</param>
        /// <param name="e2">Eccentricity squared</param>
        /// <returns>Meridian arc in metres</returns>
        private static double MeridionalArc(double phi, double a, double e2)
        {
            double e4 = e2 * e2;
            double e6 = e4 * e2;

            return a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi
                - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * phi)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * phi)
                - (35 * e6 / 3072) * Math.Sin(6 * phi));
        }

        /// <summary>
        /// Central meridian of a UTM zone in degrees
        /// </summary>
        /// <param name="meridian">UTM zone number [1, 60]</param>
        /// <returns>Longitude of the central meridian in degrees</returns>
        private static double CentralMeridian(int meridian)
        {
            return (meridian - 1) * 6 - 180 + 3;
        }

        /// <summary>
        /// Wraps a longitude into [-180, 180)
        /// </summary>
        /// <param name="longitude">Longitude in degrees</param>
        /// <returns>Longitude in degrees in the range [-180, 180)</returns>
        private static double NormalizeLongitude(double longitude)
        {
            if (longitude >= -180 && longitude < 180)
                return longitude;

            double result = (longitude + 180) % 360;

            if (result < 0)
                result += 360;

            return result - 180;
        }

        /// <summary>
        /// UTM zone number of a position, with the Norway and Svalbard exceptions
        /// </summary>
        /// <param name="latitude">Latitude in degrees</param>
        /// <param name="longitude">Longitude in degrees [-180, 180)</param>
        /// <returns>Zone number [1, 60]</returns>
        private static byte ZoneFromLatitudeLongitude(double latitude, double longitude)
        {
            int zone = (int)Math.Floor((longitude + 180) / 6) + 1;

            if (latitude >= 56 && latitude < 64 && longitude >= 3 && longitude < 12)
                zone = 32;

            if (latitude >= 72 && latitude < 84)
            {
                if (longitude >= 0 && longitude < 9)
                    zone = 31;
                else if (longitude >= 9 && longitude < 21)
                    zone = 33;
                else if (longitude >= 21 && longitude < 33)
                    zone = 35;
                else if (longitude >= 33 && longitude < 42)
                    zone = 37;
            }

            if (zone < 1)
                zone = 1;
            else if (zone > 60)
                zone = 60;

            return (byte)zone;
        }

        /// <summary>
        /// Latitude band letter of a latitude (clamped to C..X)
        /// </summary>
        /// <param name="latitude">Latitude in degrees</param>
        /// <returns>Band letter</returns>
        private static char BandFromLatitude(double latitude)
        {
            int index = (int)Math.Floor((latitude + 80) / 8);

            if (index < 0)
                index = 0;
            else if (index >= LATITUDE_BANDS.Length)
                index = LATITUDE_BANDS.Length - 1;

            return LATITUDE_BANDS[index];
        }
        #endregion
    }
}
