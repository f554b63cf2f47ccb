using System;

namespace Quavevik
{
    /// <summary>
    /// Reference ellipsoid (semi-major axis and flattening) used by the map projections
    /// </summary>
    [Serializable]
    public class Ellipsoid
    {
        private string name;
        private double semiMajorAxis;
        private double flattening;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets the name of the ellipsoid (for example "WGS84")
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or Sets the semi-major axis (equatorial radius) in metres
        /// </summary>
        public double SemiMajorAxis
        {
            get
            {
                return this.semiMajorAxis;
            }
            set
            {
                this.semiMajorAxis = value;
            }
        }

        /// <summary>
        /// Gets or Sets the flattening f = (a - b) / a (0 for a sphere)
        /// </summary>
        public double Flattening
        {
            get
            {
                return this.flattening;
            }
            set
            {
                this.flattening = value;
            }
        }

        /// <summary>
        /// Gets the first eccentricity squared e^2 = f (2 - f)
        /// </summary>
        public double EccentricitySquared
        {
            get
            {
                return this.flattening * (2.0 - this.flattening);
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Default constructor: the WGS84 ellipsoid
        /// </summary>
        public Ellipsoid()
            : this("WGS84", 6378137.0, 298.257223563)
        { }

        /// <summary>
        /// Constructor setting the name, semi-major axis and inverse flattening
        /// </summary>
        /// <param name="name">Name of the ellipsoid</param>
        /// <param name="semiMajorAxis">Semi-major axis in metres</param>
        /// <param name="inverseFlattening">Inverse flattening 1/f (0 for a sphere)</param>
        public Ellipsoid(string name, double semiMajorAxis, double inverseFlattening)
        {
            this.name = name;
            this.semiMajorAxis = semiMajorAxis;

            if (inverseFlattening == 0)
                this.flattening = 0;
            else
                this.flattening = 1.0 / inverseFlattening;
        }
        #endregion

        #region "Ellipsoids"
        /// <summary>
        /// Gets the Clarke 1866 ellipsoid
        /// </summary>
        public static Ellipsoid Clarke1866
        {
            get
            {
                return new Ellipsoid("Clarke1866", 6378206.4, 294.9786982);
            }
        }

        /// <summary>
        /// Gets the Clarke 1880 ellipsoid
        /// </summary>
        public static Ellipsoid Clarke1880
        {
            get
            {
                return new Ellipsoid("Clarke1880", 6378249.145, 293.465);
            }
        }

        /// <summary>
        /// Gets the GRS80 ellipsoid
        /// </summary>
        public static Ellipsoid GRS80
        {
            get
            {
                return new Ellipsoid("GRS80", 6378137.0, 298.257222101);
            }
        }

        /// <summary>
        /// Gets the International 1924 (Hayford) ellipsoid
        /// </summary>
        public static Ellipsoid International1924
        {
            get
            {
                return new Ellipsoid("International1924", 6378388.0, 297.0);
            }
        }

        /// <summary>
        /// Gets the Airy 1830 ellipsoid of OSGB36
        /// </summary>
        public static Ellipsoid OSGB36
        {
            get
            {
                return new Ellipsoid("OSGB36", 6377563.396, 299.3249646);
            }
        }

        /// <summary>
        /// Gets a sphere of radius 6371000 m (no flattening)
        /// </summary>
        public static Ellipsoid Sphere
        {
            get
            {
                return new Ellipsoid("Sphere", 6371000.0, 0);
            }
        }

        /// <summary>
        /// Gets the WGS72 ellipsoid
        /// </summary>
        public static Ellipsoid WGS72
        {
            get
            {
                return new Ellipsoid("WGS72", 6378135.0, 298.26);
            }
        }

        /// <summary>
        /// Gets the WGS84 ellipsoid
        /// </summary>
        public static Ellipsoid WGS84
        {
            get
            {
                return new Ellipsoid();
            }
        }
        #endregion
    }
}
