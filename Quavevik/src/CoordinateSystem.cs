using System;

namespace Quavevik
{
    /// <summary>
    /// Coordinate systems (and string representations) in which a position can be shown
    /// </summary>
    [Serializable]
    public enum CoordinateSystem
    {
        /// <summary>
        /// No coordinate system
        /// </summary>
        None,

        /// <summary>
        /// Latitude/Longitude in decimal degrees (DD)
        /// </summary>
        LatitudeLongitudeDecimalDegree,

        /// <summary>
        /// Latitude/Longitude in degrees and decimal minutes (DMM)
        /// </summary>
        LatitudeLongitudeDecimalMinute,

        /// <summary>
        /// Latitude/Longitude in degrees, minutes and seconds (DMS)
        /// </summary>
        LatitudeLongitudeDegreeMinuteSecond,

        /// <summary>
        /// Universal Transverse Mercator (easting, northing and zone)
        /// </summary>
        UTM,

        /// <summary>
        /// Mercator projection with a scale factor
        /// </summary>
        Mercator_ScaleFactor,

        /// <summary>
        /// GPS GGA sentence form (ddmm.mmmmm,N,dddmm.mmmmm,E)
        /// </summary>
        csGPSGGA,

        /// <summary>
        /// GPS GLL sentence form (ddmm.mmmmm,N,dddmm.mmmmm,E)
        /// </summary>
        csGPSGLL
    }
}
