using System;

namespace Quavevik
{
    /// <summary>
    /// Holds a set of geographic coordinates (Latitude/Longitude and UTM).
    /// </summary>
    [Serializable]
    public class Coordinates
    {
        /// <summary>
        /// The latitude/longitude pair and the UTM pair describe the same point. Each setter keeps
        /// them in step by converting one from the other.
        /// </summary>
        private LatitudeLongitude latitudeLongitude;
        private UTM utm;
        private Ellipsoid ellipsoid;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets the Latitude/Longitude. Latitude are measured in decimal-degrees.
        /// Latitude [-90,90] South [-90,0] North [0,90] -
        /// Longitude are measured in decimal-degrees.
        /// Longitude [-180,180] West [-180,0] East [0,180]
        /// </summary>
        public LatitudeLongitude LatitudeLongitude
        {
            get
            {
                return this.latitudeLongitude;
            }
            set
            {
                this.latitudeLongitude = value;
                // The conversion uses the ellipsoid held at this moment, so when both are being
                // assigned, set Ellipsoid first.
                this.utm = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(value, this.ellipsoid);
            }
        }

        /// <summary>
        /// Gets or Sets the UTM Coordinate system
        /// </summary>
        public UTM UTMCoord
        {
            get
            {
                return this.utm;
            }
            set
            {
                this.utm = value;
                // As with the latitude/longitude setter, the current ellipsoid is used, so set
                // Ellipsoid before this.
                this.latitudeLongitude = GeographicCoordinateSystemUtils.ConvertUtmToLatitudeLongitude(value, this.ellipsoid);
            }
        }

        /// <summary>
        /// Gets or Sets the Ellipsoid WGS84 or GRS80
        /// </summary>
        public Ellipsoid Ellipsoid
        {
            get
            {
                return this.ellipsoid;
            }
            set
            {
                // Changing the ellipsoid recomputes neither pair. Only later assignments of
                // LatitudeLongitude or UTMCoord use it.
                this.ellipsoid = value;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Coordinates()
        {
            // The two pairs are set independently here, not converted one from the other.
            this.latitudeLongitude = new LatitudeLongitude();
            this.utm = new UTM();
            this.ellipsoid = Quavevik.Ellipsoid.WGS84;
        }

        /// <summary>
        /// Constructor setting the UTM coordinate values
        /// The WGS84 ellipsoid is used as a default
        /// </summary>
        /// <param name="utm">UTM coordinates to be set</param>
        public Coordinates(UTM utm)
            : this(utm, Quavevik.Ellipsoid.WGS84)
        { }

        /// <summary>
        /// Constructor setting the UTM coordinate values
        /// Both the UTMCoord and Latitude/Longititude member values are set
        /// </summary>
        /// <param name="utm">UTM coordinates to be set</param>
        /// <param name="ellipsoid">Ellipsoid, WGS84 or GRS80</param>
        public Coordinates(UTM utm, Ellipsoid ellipsoid)
        {
            this.ellipsoid = ellipsoid;
            this.utm = utm;
            this.latitudeLongitude = GeographicCoordinateSystemUtils.ConvertUtmToLatitudeLongitude(utm, ellipsoid);
        }

        /// <summary>
        /// Constructor setting the Latitude/Longitude coordinate values
        /// The WGS84 ellipsoid is used as a default
        /// </summary>
        /// <param name="latLong">Latitude/Longitude coordinates to be set</param>
        public Coordinates(LatitudeLongitude latLong)
            : this(latLong, Quavevik.Ellipsoid.WGS84)
        { }

        /// <summary>
        /// Constructor setting the LatitudeLongitude coordinate values
        /// Both the LatitudeLongitude and UTM member values are set
        /// </summary>
        /// <param name="latLong">Latitude/Longitude coordinates to be set</param>
        /// <param name="ellipsoid">Ellipsoid, WGS84 or GRS80</param>
        public Coordinates(LatitudeLongitude latLong, Ellipsoid ellipsoid)
        {
            this.ellipsoid = ellipsoid;
            this.utm = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(latLong, ellipsoid);
            this.latitudeLongitude = latLong;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="coords">Coordinates object to be copy</param>
        public Coordinates(Coordinates coords)
        {
            // Throws NullReferenceException when coords is null.
            this.ellipsoid = coords.Ellipsoid;
            // The LatitudeLongitude object is shared with the source, not copied. Setting its
            // Latitude or Longitude through either instance shows in both.
            this.latitudeLongitude = coords.LatitudeLongitude;

            // A UTM whose easting or northing is NaN is replaced by a default UTM instead of being
            // copied.
            if (double.IsNaN(coords.UTMCoord.Easting) || double.IsNaN(coords.UTMCoord.Northing))
            {
                this.utm = new UTM();
            }
            else
            {
                this.utm = new UTM(coords.UTMCoord.Easting, coords.UTMCoord.Northing, coords.UTMCoord.Zone);
            }
        }
        #endregion
    }
}
