using System;

namespace Quavevik
{
    /// <summary>
    /// Latitudes are measured in decimal-degrees.
    /// Latitude [-90,90] South [-90,0] North [0,90] -
    /// Longitudes are measured in decimal-degrees.
    /// Longitude [-180,180] West [-180,0] East [0,180]
    /// </summary>
    [Serializable]
    public class LatitudeLongitude
    {
        #region "Constants"
        /// <summary>
        /// Degree sign °
        /// </summary>
        public const Char DEGREE_SIGN = '\u00b0';

        /// <summary>
        /// Min sign '
        /// </summary>
        public const Char MINUTE_SIGN = '\'';

        /// <summary>
        /// Sec sign "
        /// </summary>
        public const Char SECOND_SIGN = '"';
        #endregion

        #region "Variables"
        /// <summary>
        /// Values are stored as given. No constructor or setter checks them against the documented
        /// ranges.
        /// </summary>
        private double latitude;
        private double longitude;
        #endregion

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets Latitude
        /// </summary>
        public double Latitude
        {
            get
            {
                return this.latitude;
            }
            set
            {
                this.latitude = value;
            }
        }

        /// <summary>
        /// Gets or Sets Longitude
        /// </summary>
        public double Longitude
        {
            get
            {
                return this.longitude;
            }
            set
            {
                this.longitude = value;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Default constructor
        /// </summary>
        public LatitudeLongitude()
        {
            this.latitude = 0;
            this.longitude = 0;
        }

        /// <summary>
        /// Constructor setting the values of latitude and longitude
        /// </summary>
        /// <param name="latitude">Latitude</param>
        /// <param name="longitude">Longitude</param>
        public LatitudeLongitude(double latitude, double longitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }

        /// <summary>
        /// Constructor setting the values of latitude and longitude
        /// </summary>
        /// <param name="latitudeDegree">Latitude degree</param>
        /// <param name="latitudeDecimalMinute">Latitude decimal minute to be set (for example 21.21*60/100)</param>
        /// <param name="longitudeDegree">Longitude degree</param>
        /// <param name="longitudeDecimalMinute">Longitude decimal minute to be set (for example 21.21*60/100)</param>
        public LatitudeLongitude(int latitudeDegree, double latitudeDecimalMinute,
                        int longitudeDegree, double longitudeDecimalMinute)
        {
            // The sign comes from the degrees alone, and the minutes add to their size: (-34,
            // 30.0) gives -34.5. An int has no -0, so with degrees 0 the result can only be
            // negative through negative minutes.
            this.latitude = Math.Abs(latitudeDegree) + (latitudeDecimalMinute / 60);

            if (latitudeDegree < 0)
                this.latitude = this.latitude * -1;

            this.longitude = Math.Abs(longitudeDegree) + (longitudeDecimalMinute / 60);

            if (longitudeDegree < 0)
                this.longitude = this.longitude * -1;
        }

        /// <summary>
        /// Constructor setting the values of latitude and longitude
        /// </summary>
        /// <param name="latitudeDegree">Latitude degree</param>
        /// <param name="latitudeMinutes">Latitude minutes to be set (for example 21 min.)</param>
        /// <param name="latitudeSeconds">Latitude seconds to be set (for example 21.21 sec.)</param>
        /// <param name="longitudeDegree">Longitude degree</param>
        /// <param name="longitudeMinutes">Longitude minutes to be set (for example 21 min.)</param>
        /// <param name="longitudeSeconds">Longitude seconds to be set (for example 21.21 sec.)</param>
        public LatitudeLongitude(int latitudeDegree, int latitudeMinutes, double latitudeSeconds,
                        int longitudeDegree, int longitudeMinutes, double longitudeSeconds)
        {
            // The 60d keeps the minutes division in floating point; with an integer 60, 30 / 60
            // would give 0. For example, (-12, 30, 36.0) gives 12 + 0.5 + 0.01 = 12.51, then
            // -12.51. As above, degrees 0 cannot carry the sign.
            this.latitude = Math.Abs(latitudeDegree) + (latitudeMinutes / 60d) + (latitudeSeconds / 3600);

            if (latitudeDegree < 0)
                this.latitude = this.latitude * -1;

            this.longitude = Math.Abs(longitudeDegree) + (longitudeMinutes / 60d) + (longitudeSeconds / 3600);

            if (longitudeDegree < 0)
                this.longitude = this.longitude * -1;
        }
        #endregion

        /// <summary>
        /// Overloaded ToString method receiving the type of format required
        /// </summary>
        /// <param name="coordSystem">Type of conversion: Decimal Degree, Degree Decimal Minutes or Degree Minutes and Seconds</param>
        /// <returns>Latitude and Longitude separeted by a comma (,)</returns>
        public string ToString(CoordinateSystem coordSystem)
        {
            string temp = "";
            Char latSign;

            // Zero counts as north here and as east below. The hemisphere is shown only by the
            // letter, and every number is printed as its absolute value.
            if (this.latitude >= 0)
                latSign = 'N';
            else
                latSign = 'S';

            Char lonSign;

            if (this.longitude >= 0)
                lonSign = 'E';
            else
                lonSign = 'W';

            // string.Format uses the current culture, so the decimal separator follows it. A value
            // with no case returns an empty string.
            switch (coordSystem)
            {
                #region "Decimal Degree"
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    {
                        temp = string.Format("{0:0.00000}", Math.Abs(this.latitude)) + DEGREE_SIGN + " " + latSign + ", ";
                        temp += string.Format("{0:0.00000}", Math.Abs(this.longitude)) + DEGREE_SIGN + " " + lonSign;
                        break;
                    }
                #endregion
                #region "Decimal Minutes"
                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    {
                        // Math.Truncate rounds toward zero, so for a negative value the minutes
                        // are negative too and Math.Abs drops the sign. For example, -34.5 gives
                        // deg -34 and min -30, printed as 34° 30.00000' S.
                        int deg = (int)Math.Truncate(this.latitude);
                        double min = (latitude - deg) * 60;

                        temp = string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0.00000}", Math.Abs(min)) + MINUTE_SIGN + " " + latSign + ", ";

                        deg = (int)Math.Truncate(this.longitude);
                        min = (longitude - deg) * 60;

                        temp += string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0.00000}", Math.Abs(min)) + MINUTE_SIGN + " " + lonSign;
                        break;
                    }
                #endregion
                #region "Degrees Minutes and Seconds"
                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    {
                        // The minutes are truncated and the seconds are what remains of the
                        // fraction. For example, 12.51 gives deg 12, min = truncate(30.6) = 30,
                        // sec = 1836 - 1800 = 36, printed as 12° 30' 36.0" N.
                        int deg = (int)Math.Truncate(this.latitude);
                        int min = (int)Math.Truncate((latitude - deg) * 60);
                        double sec = (latitude - deg) * 3600 - (min * 60);

                        temp = string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0}", Math.Abs(min)) + MINUTE_SIGN + " ";
                        temp += string.Format("{0:0.0}", Math.Abs(sec)) + SECOND_SIGN + " " + latSign + ", ";

                        deg = (int)Math.Truncate(this.longitude);
                        min = (int)Math.Truncate((longitude - deg) * 60);
                        sec = (longitude - deg) * 3600 - (min * 60);

                        temp += string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0}", Math.Abs(min)) + MINUTE_SIGN + " ";
                        temp += string.Format("{0:0.0}", Math.Abs(sec)) + SECOND_SIGN + " " + lonSign;

                        break;
                    }
                #endregion
                #region "ToString GPS GGA Latitude - dddmm.mmm,(N,S),dddmm.mmm,(E,W)"
                // Degrees and minutes are joined with no separator: two-digit degrees for
                // latitude, three-digit for longitude, and minutes padded to two whole digits. For
                // example, -34.5, 18.25 gives 3430.00000,S,01815.00000,E.
                case CoordinateSystem.csGPSGGA:
                    {
                        int deg = (int)Math.Truncate(this.latitude);
                        double min = (latitude - deg) * 60;

                        temp = string.Format("{0:00}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += latSign + ",";

                        deg = (int)Math.Truncate(this.longitude);
                        min = (longitude - deg) * 60;
                        temp += string.Format("{0:000}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += lonSign;

                        break;
                    }
                #endregion
                #region "ToString GPS GLL Latitude - dddmm.mmm,(N,S),dddmm.mmm,(E,W)"
                // Produces the same text as the GGA case.
                case CoordinateSystem.csGPSGLL:
                    {
                        int deg = (int)Math.Truncate(this.latitude);
                        double min = (latitude - deg) * 60;

                        temp = string.Format("{0:00}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += latSign + ",";

                        deg = (int)Math.Truncate(this.longitude);
                        min = (longitude - deg) * 60;
                        temp += string.Format("{0:000}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += lonSign;

                        break;
                    }
                #endregion
                #region "Default"
                default:
                    {
                        temp = "";
                        break;
                    }
                    #endregion
            }

            return temp;
        }

        /// <summary>
        /// Converts the Latitude of a LatitudeLongitude object to a string
        /// </summary>
        /// <param name="coordSystem">Coordinate representation to be used. This an enum type coordinate system
        /// (i.e., Decimal Degree (DD), Decimal Minutes (DM), Degrees Minutes Seconds (DMS)) </param>
        /// <returns>Latitude of the LatitudeLongitude object as a string</returns>
        public string LatitudeToString(CoordinateSystem coordSystem)
        {
            string temp = "";
            Char latSign;

            if (this.latitude >= 0)
                latSign = 'N';
            else
                latSign = 'S';

            // There are no GGA or GLL cases here, so those values give an empty string.
            switch (coordSystem)
            {
                #region "Decimal Degree"
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    {
                        temp = string.Format("{0:0.00000}", Math.Abs(this.latitude)) + DEGREE_SIGN + " " + latSign;
                        break;
                    }
                #endregion
                #region "Decimal Minutes"
                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    {
                        int deg = (int)Math.Truncate(this.latitude);
                        double min = (latitude - deg) * 60;

                        temp = string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0.00000}", Math.Abs(min)) + MINUTE_SIGN + " " + latSign;

                        break;
                    }
                #endregion
                #region "Degrees Minutes and Seconds"
                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    {
                        int deg = (int)Math.Truncate(this.latitude);
                        int min = (int)Math.Truncate((latitude - deg) * 60);
                        double sec = (latitude - deg) * 3600 - (min * 60);

                        temp = string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0}", Math.Abs(min)) + MINUTE_SIGN + " ";
                        temp += string.Format("{0:0.0}", Math.Abs(sec)) + SECOND_SIGN + " " + latSign;

                        break;
                    }
                #endregion
                #region "Default"
                default:
                    {
                        temp = "";
                        break;
                    }
                    #endregion
            }

            return temp;
        }

        /// <summary>
        /// Converts the Longitude of a LatitudeLongitude object to a string
        /// </summary>
        /// <param name="coordSystem">Coordinate representation to be used. This an enum type coordinate system
        /// (i.e., Decimal Degree (DD), Decimal Minutes (DM), Degrees Minutes Seconds (DMS)) </param>
        /// <returns>Longitude of the LatitudeLongitude object as a string</returns>
        public string LongitudeToString(CoordinateSystem coordSystem)
        {
            string temp = "";

            Char lonSign;

            if (this.longitude >= 0)
                lonSign = 'E';
            else
                lonSign = 'W';

            // As for the latitude, GGA and GLL fall to the default and give an empty string.
            switch (coordSystem)
            {
                #region "Decimal Degree"
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    {
                        temp = string.Format("{0:0.00000}", Math.Abs(this.longitude)) + DEGREE_SIGN + " " + lonSign;
                        break;
                    }
                #endregion
                #region "Decimal Minutes"
                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    {
                        int deg = (int)Math.Truncate(this.longitude);
                        double min = (longitude - deg) * 60;

                        temp += string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0.00000}", Math.Abs(min)) + MINUTE_SIGN + " " + lonSign;

                        break;
                    }
                #endregion
                #region "Degrees Minutes and Seconds"
                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    {
                        int deg = (int)Math.Truncate(this.longitude);
                        int min = (int)Math.Truncate((longitude - deg) * 60);
                        double sec = (longitude - deg) * 3600 - (min * 60);

                        temp += string.Format("{0:0}", Math.Abs(deg)) + DEGREE_SIGN + " " + string.Format("{0:0}", Math.Abs(min)) + MINUTE_SIGN + " ";
                        temp += string.Format("{0:0.0}", Math.Abs(sec)) + SECOND_SIGN + " " + lonSign;

                        break;
                    }
                #endregion
                #region "Default"
                default:
                    {
                        temp = "";
                        break;
                    }
                    #endregion
            }

            return temp;
        }

        /// <summary>
        /// Overloaded ToString method receiving the type of format required
        /// </summary>
        /// <param name="GPS">GPS sentence type: GGA or GLL</param>
        /// <returns>Latitude and Longitude separeted by a comma (,)</returns>
        public string ToString(GPSType GPS)
        {
            string temp = "";

            Char latSign;

            if (this.latitude >= 0)
                latSign = 'N';
            else
                latSign = 'S';

            Char lonSign;

            if (this.longitude >= 0)
                lonSign = 'E';
            else
                lonSign = 'W';

            // Both cases give the same text as the GGA and GLL cases of
            // ToString(CoordinateSystem).
            switch (GPS)
            {
                #region "ToString GPS GGA Latitude - dddmm.mmm,(N,S),dddmm.mmm,(E,W)"
                case GPSType.gtGGA:
                    {
                        int deg = (int)Math.Truncate(this.latitude);
                        double min = (latitude - deg) * 60;

                        temp = string.Format("{0:00}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += latSign + ",";

                        deg = (int)Math.Truncate(this.longitude);
                        min = (longitude - deg) * 60;
                        temp += string.Format("{0:000}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += lonSign;

                        break;
                    }
                #endregion
                #region "ToString GPS GLL Latitude - dddmm.mmm,(N,S),dddmm.mmm,(E,W)"
                case GPSType.gtGLL:
                    {
                        int deg = (int)Math.Truncate(this.latitude);
                        double min = (latitude - deg) * 60;

                        temp = string.Format("{0:00}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += latSign + ",";

                        deg = (int)Math.Truncate(this.longitude);
                        min = (longitude - deg) * 60;
                        temp += string.Format("{0:000}", Math.Abs(deg)) + string.Format("{0:00.00000}", Math.Abs(min)) + ",";
                        temp += lonSign;

                        break;
                    }
                #endregion

                #region "Default"
                // Unlike the other overloads, a value with no case returns this message rather
                // than an empty string. A caller cannot test the result for empty to detect it.
                default:
                    {
                        temp = "Error! Latitude and longitude can only be of 3 type,Decimal Degree, " +
                                "Degree Decimal Minutes or Degree, Minutes, Seconds";
                        break;
                    }
                    #endregion
            }

            return temp;
        }

        /// <summary>
        /// Converts the latitude value of the GeographicCoordinate (Decimal Degrees)
        /// with the Absolute value to a string
        /// </summary>
        /// <returns>Returns the latitude as a string in decimal degrees</returns>
        public string LatitudeDecimalDegreeToString()
        {
            // Only the magnitude is returned; NSToString gives the hemisphere.
            return string.Format("{0:0.00000}", Math.Abs(this.latitude));
        }

        /// <summary>
        /// Converts the Longitude value of the GeographicCoordinate (Decimal Degrees)
        /// with the Absolute value to a string
        /// </summary>
        /// <returns>Returns the longitude as a string in decimal degrees</returns>
        public string LongitudeDecimalDegreeToString()
        {
            // Only the magnitude is returned; EWToString gives the hemisphere.
            return string.Format("{0:0.00000}", Math.Abs(this.longitude));
        }

        /// <summary>
        /// Converts the decimal minutes number of the latitude value
        /// </summary>
        /// <returns>Returns the latitude decimal minutes as a string</returns>
        public string LatitudeDecimalMinutesToString()
        {
            // The minutes come from the part after the whole degrees, so 34.5 and -34.5 both give
            // 30.00000.
            int deg = (int)Math.Truncate(this.latitude);
            double min = (latitude - deg) * 60;

            return string.Format("{0:0.00000}", Math.Abs(min));
        }

        /// <summary>
        /// Converts the decimal minutes number of the longitude value
        /// </summary>
        /// <returns>Returns the longitude decimal minutes as a string</returns>
        public string LongitudeDecimalMinutesToString()
        {
            int deg = (int)Math.Truncate(this.longitude);
            double min = (longitude - deg) * 60;

            return string.Format("{0:0.00000}", Math.Abs(min));
        }

        /// <summary>
        /// Converts the whole number degrees of the latitude value
        /// </summary>
        /// <returns>Returns the latitude whole number degrees as a string</returns>
        public string LatitudeDegreesToString()
        {
            int deg = (int)Math.Truncate(this.latitude);

            return string.Format("{0:0}", Math.Abs(deg));
        }

        /// <summary>
        /// Converts the whole number degrees of the longitude value
        /// </summary>
        /// <returns>Returns the longitude whole number degrees as a string</returns>
        public string LongitudeDegreesToString()
        {
            int deg = (int)Math.Truncate(this.longitude);

            return string.Format("{0:0}", Math.Abs(deg));
        }

        /// <summary>
        /// Converts the whole number minutes of the latitude value
        /// </summary>
        /// <returns>Returns the latitude whole number minutes as a string</returns>
        public string LatitudeMinutesToString()
        {
            int deg = (int)Math.Truncate(this.latitude);
            int min = (int)Math.Truncate((latitude - deg) * 60);

            return string.Format("{0:0}", Math.Abs(min));
        }

        /// <summary>
        /// Converts the whole number minutes of the longitude value
        /// </summary>
        /// <returns>Returns the longitude whole number minutes as a string</returns>
        public string LongitudeMinutesToString()
        {
            int deg = (int)Math.Truncate(this.longitude);
            int min = (int)Math.Truncate((longitude - deg) * 60);

            return string.Format("{0:0}", Math.Abs(min));
        }

        /// <summary>
        /// Converts the decimal seconds of the latitude value
        /// </summary>
        /// <returns>Returns the latitude decimal seconds as a string</returns>
        public string LatitudeSecondsToString()
        {
            // For example, 12.51 gives 36.0: the 30 whole minutes already counted are taken off
            // the fraction expressed in seconds.
            int deg = (int)Math.Truncate(this.latitude);
            int min = (int)Math.Truncate((latitude - deg) * 60);
            double sec = (latitude - deg) * 3600 - (min * 60);

            return string.Format("{0:0.0}", Math.Abs(sec));
        }

        /// <summary>
        /// Converts the decimal seconds of the longitude value
        /// </summary>
        /// <returns>Returns the longitude decimal seconds as a string</returns>
        public string LongitudeSecondsToString()
        {
            int deg = (int)Math.Truncate(this.longitude);
            int min = (int)Math.Truncate((longitude - deg) * 60);
            double sec = (longitude - deg) * 3600 - (min * 60);

            return string.Format("{0:0.0}", Math.Abs(sec));
        }

        /// <summary>
        /// Converts the Latitude to a string (signed indicator)
        /// </summary>
        /// <returns>Returns the latitude sign to a string form N - Norte or S - Sul </returns>
        public string NSToString()
        {
            // Zero counts as north, matching the letters used by the ToString methods.
            if (this.latitude >= 0)
                return "N";
            else
                return "S";
        }

        /// <summary>
        /// Converts the Longitude to a string (signed indicator)
        /// </summary>
        /// <returns>Returns the longitude sign to a string form E - Este or W - Oeste</returns>
        public string EWToString()
        {
            if (this.longitude >= 0)
                return "E";
            else
                return "W";
        }

        /// <summary>
        /// Converts a Latitude or Longitude to a decimal representation
        /// </summary>
        /// <param name="text">String to be converted to a double</param>
        /// <param name="result">Result of the string to double conversion</param>
        public static void StringToLatitudeOrLongitudeDecimalDegree(string text, out double result)
        {
            int sign = 0;

            // S and W are tested before N and E. A text holding letters from both groups is read
            // as negative, and only its S and W letters are removed. Any e counts as east, so an
            // exponent such as 1e2 loses its e.
            if (text.Contains("S") || text.Contains("s") ||
                   text.Contains("W") || text.Contains("w"))
            {
                sign = -1;

                text = text.Replace('S', ' ');
                text = text.Replace('s', ' ');
                text = text.Replace('W', ' ');
                text = text.Replace('w', ' ');
            }
            else if (text.Contains("N") || text.Contains("n") ||
                        text.Contains("E") || text.Contains("e"))
            {
                sign = 1;

                text = text.Replace('N', ' ');
                text = text.Replace('n', ' ');
                text = text.Replace('E', ' ');
                text = text.Replace('e', ' ');
            }
            else
                sign = 1;

            text = text.Replace(DEGREE_SIGN, ' ');
            // Only trailing spaces are trimmed. double.TryParse accepts the leading space left by
            // a letter at the front.
            text = text.TrimEnd(' ');

            // A text that does not parse leaves result at 0 instead of raising an error. For
            // example, "34.5° S" becomes "34.5" and gives -34.5.
            double.TryParse(text, out result);
            result = result * sign;
        }

        /// <summary>
        /// Converts a Latitude or Longitude L given in degree minutes to a decimal representation
        /// </summary>
        /// <param name="text">String to be converted to a double</param>
        /// <param name="result">Result of the string to double conversion</param>
        public static void StringToLatitudeOrLongitudeMinutesDecimalDegree(string text, out double result)
        {
            int sign = 0;

            // The hemisphere letters are handled as in the decimal-degree parser, S and W before N
            // and E.
            if (text.Contains("S") || text.Contains("s") ||
                   text.Contains("W") || text.Contains("w"))
            {
                sign = -1;

                text = text.Replace('S', ' ');
                text = text.Replace('s', ' ');
                text = text.Replace('W', ' ');
                text = text.Replace('w', ' ');
            }
            else if (text.Contains("N") || text.Contains("n") ||
                        text.Contains("E") || text.Contains("e"))
            {
                sign = 1;

                text = text.Replace('N', ' ');
                text = text.Replace('n', ' ');
                text = text.Replace('E', ' ');
                text = text.Replace('e', ' ');
            }
            else
                sign = 1;

            text = text.Replace(DEGREE_SIGN, ' ');
            text = text.Replace(MINUTE_SIGN, ' ');

            text = text.TrimEnd(' ');

            // Empty parts are dropped, so the minutes are found whether or not a space follows
            // the degree sign, or there is no sign at all. A part that is not there, such as the
            // minutes of 34° S, counts as 0.
            string[] textVector = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Degrees are parsed as an int, so a fractional degree part such as 34.5 fails and
            // counts as 0.
            int degrees = 0;
            double minutes = 0;

            if (textVector.Length > 0)
                int.TryParse(textVector[0], out degrees);
            if (textVector.Length > 1)
                double.TryParse(textVector[1], out minutes);

            // A minus sign on the degrees marks the south or west, as the letter does; the
            // minutes add to the size of the degrees, not to their signed value.
            if (textVector.Length > 0 && textVector[0].StartsWith("-"))
                sign = -1;

            // For example, "34° 30.5' S" gives 34 + 30.5 / 60 = 34.50833, then -34.50833.
            result = Math.Abs(degrees) + (minutes / 60);
            result = result * sign;
        }

        /// <summary>
        /// Converts a Latitude or Longitude given in degree minutes seconds to a decimal representation
        /// </summary>
        /// <param name="text">String to be converted to a double</param>
        /// <param name="result">Result of the string to double conversion</param>
        public static void StringToLatitudeOrLongitudeDegreeMinutesSeconds(string text, out double result)
        {
            int sign = 0;

            if (text.Contains("S") || text.Contains("s") ||
                   text.Contains("W") || text.Contains("w"))
            {
                sign = -1;

                text = text.Replace('S', ' ');
                text = text.Replace('s', ' ');
                text = text.Replace('W', ' ');
                text = text.Replace('w', ' ');
            }
            else if (text.Contains("N") || text.Contains("n") ||
                        text.Contains("E") || text.Contains("e"))
            {
                sign = 1;

                text = text.Replace('N', ' ');
                text = text.Replace('n', ' ');
                text = text.Replace('E', ' ');
                text = text.Replace('e', ' ');
            }
            else
                sign = 1;

            string degree;
            string minutes;
            string seconds;

            // For example, 12°30'36" N splits into degree 12, minutes 30 and seconds 36.
            if (text.Contains(DEGREE_SIGN.ToString()))
            {
                degree = text.Split(DEGREE_SIGN)[0];

                if (text.Contains(MINUTE_SIGN.ToString()))
                {
                    minutes = text.Split(DEGREE_SIGN)[1].Split(MINUTE_SIGN)[0];

                    if (text.Contains(SECOND_SIGN.ToString()))
                        seconds = text.Split(MINUTE_SIGN)[1].Replace(SECOND_SIGN, ' ').Trim();
                    else
                        seconds = text.Split(MINUTE_SIGN)[1].Trim();
                }
                else
                {
                    // Empty parts are dropped, so a space after the degree sign is optional. A
                    // part that is not there counts as 0.
                    string[] parts = text.Split(DEGREE_SIGN)[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    minutes = parts.Length > 0 ? parts[0] : "";

                    if (text.Contains(SECOND_SIGN.ToString()))
                        seconds = (parts.Length > 1 ? parts[1] : "").Replace(SECOND_SIGN, ' ').Trim();
                    else
                        seconds = (parts.Length > 1 ? parts[1] : "").Trim();
                }
            }
            else
            {
                // With no degree sign, the degrees must be followed by a space. A hemisphere
                // letter in front leaves a leading space, so the first part is empty and the
                // degrees count as 0.
                degree = text.Split(' ')[0];

                if (text.Contains(MINUTE_SIGN.ToString()))
                {
                    // Text with a minute sign and no space at all throws IndexOutOfRangeException
                    // here.
                    minutes = text.Split(' ')[1].Split(MINUTE_SIGN)[0];

                    if (text.Contains(SECOND_SIGN.ToString()))
                        seconds = text.Split(MINUTE_SIGN)[1].Replace(SECOND_SIGN, ' ').Trim();
                    else
                        seconds = text.Split(MINUTE_SIGN)[1].Trim();
                }
                else
                {
                    // A part that is not there, as in 34 20 with no seconds, counts as 0.
                    string[] parts = text.Split(' ');
                    minutes = parts.Length > 1 ? parts[1] : "";

                    if (text.Contains(SECOND_SIGN.ToString()))
                        seconds = (parts.Length > 2 ? parts[2] : "").Split(SECOND_SIGN)[0];
                    else
                        seconds = parts.Length > 2 ? parts[2] : "";
                }
            }

            int deg;
            double min;
            double sec;

            // A part that fails to parse counts as 0, and the degrees must be a whole number.
            int.TryParse(degree, out deg);
            double.TryParse(minutes, out min);
            double.TryParse(seconds, out sec);

            // A minus sign on the degrees marks the south or west, as the letter does.
            if (degree.Trim().StartsWith("-"))
                sign = -1;

            // Seconds are turned into minutes before the minutes into degrees: 12, 30, 36 gives 12
            // + (30 + 0.6) / 60 = 12.51.
            result = Math.Abs(deg) + (min + sec / 60) / 60;
            result = result * sign;
        }
    }
}
