using System;

namespace Quavevik
{
    /// <summary>
    /// Universal Transverse Mercator coordinates: easting and northing in metres within a zone
    /// </summary>
    [Serializable]
    public class UTM
    {
        private double easting;
        private double northing;
        private UTMZone zone;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets the easting in metres (false easting 500000 m at the central meridian)
        /// </summary>
        public double Easting
        {
            get
            {
                return this.easting;
            }
            set
            {
                this.easting = value;
            }
        }

        /// <summary>
        /// Gets or Sets the northing in metres (false northing 10000000 m south of the equator)
        /// </summary>
        public double Northing
        {
            get
            {
                return this.northing;
            }
            set
            {
                this.northing = value;
            }
        }

        /// <summary>
        /// Gets the UTM zone
        /// </summary>
        public UTMZone Zone
        {
            get
            {
                return this.zone;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Default constructor: easting 0, northing 0 in the default zone
        /// </summary>
        public UTM()
            : this(0, 0, new UTMZone())
        { }

        /// <summary>
        /// Constructor setting the easting, northing and zone
        /// </summary>
        /// <param name="easting">Easting in metres</param>
        /// <param name="northing">Northing in metres</param>
        /// <param name="zone">UTM zone</param>
        public UTM(double easting, double northing, UTMZone zone)
        {
            this.easting = easting;
            this.northing = northing;
            this.zone = zone;
        }
        #endregion

        /// <summary>
        /// Converts the easting to a string with two decimals followed by " E"
        /// </summary>
        /// <returns>Easting as a string (for example "500000.00 E")</returns>
        public string EastingToString()
        {
            return string.Format("{0:0.00}", this.easting) + " E";
        }

        /// <summary>
        /// Converts the northing to a string with two decimals followed by " N"
        /// </summary>
        /// <returns>Northing as a string (for example "4484124.42 N")</returns>
        public string NorthingToString()
        {
            return string.Format("{0:0.00}", this.northing) + " N";
        }

        /// <summary>
        /// Converts an easting or northing written by EastingToString or NorthingToString to a double
        /// </summary>
        /// <param name="text">String to be converted to a double</param>
        /// <param name="result">Result of the string to double conversion (0 when it does not parse)</param>
        public static void StringToEastingOrNorthing(string text, out double result)
        {
            if (text == null)
                text = "";

            text = text.Replace('E', ' ');
            text = text.Replace('e', ' ');
            text = text.Replace('N', ' ');
            text = text.Replace('n', ' ');
            text = text.Replace(" ", "");

            double.TryParse(text, out result);
        }
    }
}
