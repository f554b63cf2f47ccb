using System;

namespace Quavevik
{
    /// <summary>
    /// Type of GPS (NMEA 0183) sentence
    /// </summary>
    [Serializable]
    public enum GPSType
    {
        /// <summary>
        /// GGA sentence (Global Positioning System Fix Data)
        /// </summary>
        gtGGA,

        /// <summary>
        /// GLL sentence (Geographic Position - Latitude/Longitude)
        /// </summary>
        gtGLL
    }
}
