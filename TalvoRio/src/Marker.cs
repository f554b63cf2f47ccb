using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using System.Xml;
using Quavevik;

namespace TalvoRio
{
    /// <summary>
    /// Serializable, so every field below is part of the serialized form; renaming or retyping one
    /// changes what older serialized data can be read back into.
    /// </summary>
    [Serializable()]
    public class Marker : Tile
    {
        // The different types of markers
        public enum MarkerShape : int { msPoint_Circle = 0, msPoint_Square = 1, msPoint_Triangle = 2, msPoint_Range = 3, msPoint_Image = 4 };
        // Addative flags for how the markers should be shown....
        [Flags]
        public enum MarkerType : int { mbMarker = 1, mbCoordinate = 2, mbComment = 4, mbAll = 7 };
        // The number of fields in a MRK record
        const int NUM_FIELDS = 17;
        /// <summary>
        /// Used both to write dates and to parse them with TryParseExact, so writers and readers
        /// stay in step only while they share this one constant.
        /// </summary>
        const string DATE_FORMAT = "dd/MM/yyyy HH:mm:ss";

        // The markerID, i.e. the name
        private string markerID;
        // The size, i.e. height and width of the marker in pixles
        private int pointSize;
        // The time and date of the marker (maximum precision is miliseconds)
        private DateTime markerDateTime;
        // The marker shape
        private MarkerShape shape;
        // The marker fill color
        private Color color;
        // The marker font/text inner color
        private Color fontInnerColor;
        // The marker font/text outer color
        private Color fontOuterColor;
        // The marker type (for drawing names, lat/lon coords and comments)
        private byte markerType;
        // The path to any png image used (if shape == msPoint_Image)
        private string imagePath;
        // Any comments bound to the marker, not very long
        private List<string> comment;

        // The marker ID, i.e. the name
        public string MarkerID
        {
            get { return this.markerID; }
            set { this.markerID = value; }
        }
        // The size, i.e. width and height of the marker. Equal width and height thus it is only one property
        public int PointSize
        {
            get { return this.pointSize; }
            set { this.pointSize = value; }
        }
        // The date and time of the marker. Precision is miliseconds at best
        public DateTime MarkerDateTime
        {
            get { return this.markerDateTime; }
            set { this.markerDateTime = value; }
        }
        public string MarkerDateTimeAsString()
        {
            // The invariant culture keeps the '/' and ':' separators that the readers expect.
            return this.markerDateTime.ToString(DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
        }
        // The shape of the marker
        public MarkerShape ShapeType
        {
            get { return this.shape; }
            set { this.shape = value; }
        }
        public Color Color
        {
            get { return this.color; }
            set { this.color = value; }
        }
        public Color FontInnerColor
        {
            get { return this.fontInnerColor; }
            set { this.fontInnerColor = value; }
        }
        public Color FontOuterColor
        {
            get { return this.fontOuterColor; }
            set { this.fontOuterColor = value; }
        }
        public string ImagePath
        {
            get { return this.imagePath; }
            set { this.imagePath = value; }
        }
        public List<string> Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        /// <summary>
        /// Written to and read back from field 7 of a MRK record; 9 is also the fallback when that
        /// field does not parse as an int.
        /// </summary>
        public int ellipsoidCode = 9;


        // Construct an empty marker. ID and Coordinate can then be set
        public Marker(string markerID)
            : base("")
        {
            // Passes an empty string to the Tile base; shape, colours, coordinates and image are
            // left at defaults until a parser sets them and calls SetOriginalImage.
            this.markerID = markerID;
        }

        /// <summary>
        /// Builds OriginalImage from shape, pointSize, color and imagePath, so those must be set
        /// before calling it.
        /// </summary>
        private void SetOriginalImage()
        {
            // An unknown shape value (a parsed int outside the enum) falls to the default branch,
            // which rewrites shape and imagePath to the red flag image.
            switch (shape)
            {
                case MarkerShape.msPoint_Image:
                    // Set image acording to imagePath
                    switch (imagePath.ToLower())
                    {
                        case "red flag":
                            this.OriginalImage = MarkerImages.Red_Flag_16x16_alt;
                            break;
                        case "blue flag":
                            this.OriginalImage = MarkerImages.Blue_Flag_16x16_alt;
                            break;
                        case "green flag":
                            this.OriginalImage = MarkerImages.Grean_Flag_16x16_alt;
                            break;
                        case "buoy":
                            this.OriginalImage = MarkerImages.Buoy_16x16;
                            break;
                        case "anchor":
                            this.OriginalImage = MarkerImages.Anchor_16x16;
                            break;
                        case "rock":
                            this.OriginalImage = MarkerImages.Rock_16x16;
                            break;
                        case "danger":
                            this.OriginalImage = MarkerImages.Skull_16x16;
                            break;
                        case "poi":
                            this.OriginalImage = MarkerImages.ViewFinder_16x16;
                            break;
                        case "viewport":
                            this.OriginalImage = MarkerImages.Viewport_16x16;
                            break;
                        case "sonar":
                            this.OriginalImage = MarkerImages.Sonar_24x13;
                            break;
                        case "diver":
                            this.OriginalImage = MarkerImages.Diver_16x16;
                            break;
                        case "wheel":
                            this.OriginalImage = MarkerImages.Wheel_16x16;
                            break;
                        case "comment":
                            this.OriginalImage = MarkerImages.Pen_Icon_16x16;
                            break;
                        case "mlo":
                            this.OriginalImage = MarkerImages.MLO_16x16;
                            break;
                        // Any other text is treated as a file path and loaded as a Bitmap, which
                        // throws if the file is missing or not an image.
                        default:
                            // Use image with path
                            if (this.imagePath != null && !this.imagePath.Equals(""))
                            {
                                this.OriginalImage = new Bitmap(this.imagePath);
                            }
                            else
                            {
                                // Use default image
                                this.OriginalImage = MarkerImages.Red_Flag_16x16_alt;
                            }
                            break;
                    }
                    break;
                case MarkerShape.msPoint_Circle:
                    // A pointSize of zero or less makes the Bitmap constructor throw, so drawn
                    // shapes need a positive size.
                    this.OriginalImage = new Bitmap(this.pointSize, this.pointSize);
                    using (Graphics gCircle = Graphics.FromImage(this.OriginalImage))
                    using (SolidBrush brush = new SolidBrush(this.color))
                    {
                        gCircle.FillEllipse(brush, 0, 0, this.pointSize, this.pointSize);
                    }
                    break;
                case MarkerShape.msPoint_Square:
                    this.OriginalImage = new Bitmap(this.pointSize, this.pointSize);
                    using (Graphics gSquare = Graphics.FromImage(this.OriginalImage))
                    using (SolidBrush brush = new SolidBrush(this.color))
                    {
                        gSquare.FillRectangle(brush, 0, 0, this.pointSize, this.pointSize);
                    }
                    break;
                case MarkerShape.msPoint_Triangle:
                    this.OriginalImage = new Bitmap(this.pointSize, this.pointSize);
                    using (Graphics gTriangle = Graphics.FromImage(this.OriginalImage))
                    using (SolidBrush brush = new SolidBrush(this.color))
                    {
                        // This drawing method is used, as pngs should be supported
                        PointF[] marerPoints = new PointF[3];
                        // Integer division puts the apex at the left pixel for odd sizes, e.g.
                        // size 11 gives x = 5.
                        marerPoints[0] = new PointF(this.pointSize / 2, 0);
                        marerPoints[1] = new PointF(this.pointSize, this.pointSize);
                        marerPoints[2] = new PointF(0, this.pointSize);
                        gTriangle.FillPolygon(brush, marerPoints);
                    }
                    break;
                // Rewriting shape and imagePath keeps later saves consistent with the flag image
                // that is actually shown.
                default:
                    // Use red flag as default
                    this.OriginalImage = MarkerImages.Red_Flag_16x16_alt;
                    this.imagePath = "Red Flag";
                    this.shape = MarkerShape.msPoint_Image;
                    break;
            }
        }

        /// <summary>
        /// Returns Color.Empty when the input does not hold exactly 8 hex digits after non-hex
        /// characters are stripped.
        /// </summary>
        public static Color HexStringToColor(string inColor)
        {
            // Stripping first means "#FF0000FF" and "FF0000FF" give the same result.
            string validColor = ExtractHexDigits(inColor);
            if (validColor.Length != 8) return Color.Empty;
            // Convert the valid string (with alpha) to a Color:
            string redHex = validColor.Substring(0, 2);
            string greenHex = validColor.Substring(2, 2);
            string blueHex = validColor.Substring(4, 2);
            string alphaHex = validColor.Substring(6, 2);

            Color cresult = Color.Empty;
            try
            {
                // The pairs are R, G, B and A, the order ColorToHexString writes.
                int alpha = int.Parse(alphaHex, System.Globalization.NumberStyles.HexNumber);
                int red = int.Parse(redHex, System.Globalization.NumberStyles.HexNumber);
                int green = int.Parse(greenHex, System.Globalization.NumberStyles.HexNumber);
                int blue = int.Parse(blueHex, System.Globalization.NumberStyles.HexNumber);

                cresult = Color.FromArgb(alpha, red, green, blue);
            }
            catch
            {
                return Color.Empty;
            }
            return cresult;
        }
        /// <summary>
        /// Always writes 8 uppercase hex digits in the order R, G, B, A, e.g. opaque red becomes
        /// "FF0000FF".
        /// </summary>
        public static string ColorToHexString(Color color)
        {
            return color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2") + color.A.ToString("X2");
        }
        public static string ExtractHexDigits(string input)
        {
            // remove any characters that are not digits (like #)
            Regex isHexDigit = new Regex("[abcdefABCDEF\\d]+", RegexOptions.Compiled);
            string newnum = "";
            // Throws if input is null.
            foreach (char c in input) if (isHexDigit.IsMatch(c.ToString())) newnum += c.ToString();
            return newnum;
        }
        // Get UTM Zone from char value and byte value. If these are illegal, use zone from chart
        private static UTMZone GetUTMZone(char parallel, byte meridian, Coordinates coordChartPos)
        {
            if ('C' <= char.ToUpper(parallel) && char.ToUpper(parallel) <= 'X' && 1 <= meridian && meridian <= 60)
            {
                // Zone is legal, use zone from datafile
                return new UTMZone(meridian, parallel);
            }
            else if (coordChartPos != null && coordChartPos.UTMCoord != null)
            {
                // Zone is not legal, use zone from chart position
                return coordChartPos.UTMCoord.Zone;
            }
            else
            {
                // Zone is not legal and there is no UTM position, use Zone 0
                return new UTMZone();
            }
        }

        /// <summary>
        /// Returns null for an unknown extension or a line with too few fields, so callers must
        /// check for null.
        /// </summary>
        public static Marker CreateMarkerFromString(string markerString, string filename, Coordinates coordChartPos)
        {
            // The extension comparison is case-sensitive, so ".MRK" or ".CSV" gives null.
            string extension = Path.GetExtension(filename);
            // Split on every comma, so a comma inside the ID or comment shifts all later fields.
            String[] stringSplit = markerString.Split(',');

            if (".mrk" == extension)
            {
                return ParseFieldsMRK(stringSplit, coordChartPos);
            }
            else if (".csv" == extension)
            {
                return ParseFieldsCSV(stringSplit, coordChartPos);
            }
            else
            {
                return null;
            }
        }
        private static Marker ParseFieldsCSV(String[] fieldList, Coordinates coordChartPos)
        {
            // Make sure we have enough fields. If not - abort
            if (fieldList.Length < 4)
            {
                return null;
            }

            // Marker is repesentated in CSV. Field 0 is marker ID, Field 1 is "Easting or Longitude", Field 2 is "Northing or Latitude" and Field 3 is marker comment.
            // The marker is assumed to have no UTM zone, hence the marker takes the zone that it is added to.

            // Setting ID on the marker
            Marker m = new Marker(fieldList[0]);

            double easting = 0, northing = 0;
            // A field that does not parse leaves the value at 0, which then counts as
            // latitude/longitude. The numbers are read in the invariant culture they are written in.
            double.TryParse(fieldList[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out easting);
            double.TryParse(fieldList[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out northing);

            // Values below 167000 are taken as degrees; larger values can only be UTM metres,
            // since no longitude exceeds 180.
            if (easting < 167000)
            {
                // Assume LatitudeLongitude
                m.OriginalWorldCoordinates = new Coordinates(new LatitudeLongitude(northing, easting), new Ellipsoid());
            }
            else
            {
                // Take chart UTM zone
                UTMZone utmZone = GetUTMZone('a', 0, coordChartPos);
                // Assume UTM
                m.OriginalWorldCoordinates = new Coordinates(new UTM(easting, northing, utmZone), new Ellipsoid());
            }

            // Set WorkingCoordinates = OriginalWorldCoordinates
            m.WorkingCoordinates = new Coordinates(m.OriginalWorldCoordinates);

            // Set comment
            m.comment = new List<string>();
            // Allow for no comment
            if (3 < fieldList.Length) m.comment.Add(fieldList[3]);

            // Get shape
            if (4 < fieldList.Length)
            {
                // A non-numeric shape field gives 0, a circle; values outside the enum are caught
                // in SetOriginalImage.
                int shape; int.TryParse(fieldList[4], out shape);
                m.shape = (MarkerShape)shape;
            }
            else
            {
                m.shape = MarkerShape.msPoint_Image;
            }

            // Get imagePath
            if (5 < fieldList.Length)
            {
                m.imagePath = fieldList[5];
            }
            else
            {
                m.imagePath = "Red Flag";
            }

            // Try to parse datetime
            if (6 < fieldList.Length)
            {
                string markerTimeString = fieldList[6];
                // On a failed parse TryParseExact writes DateTime.MinValue into the field.
                DateTime.TryParseExact(markerTimeString, DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out m.markerDateTime);
            }
            else
            {
                m.markerDateTime = new DateTime();
            }

            // CSV markers do not have: PointSize, Color, FontInnerColor, FontOuterColor and MarkerType.
            // Set this to defaults

            m.pointSize = 10;
            m.color = Color.FromArgb(255, 255, 0, 0);
            m.fontInnerColor = Color.FromArgb(255, 255, 255, 255);
            m.fontOuterColor = Color.FromArgb(255, 0, 0, 0);
            // mbAll shows marker, coordinate and comment.
            m.markerType = (byte)MarkerType.mbAll;

            m.SetOriginalImage();

            return m;
        }
        private static Marker ParseFieldsMRK(String[] fieldList, Coordinates coordChartPos)
        {
            // Make sure we have enough fields. If not - abort
            if (fieldList.Length < NUM_FIELDS)
            {
                return null;
            }

            // Marker is repesentated in MRK. ID, Easting, Northing, Hemisphere, Parallel, MeridianNumber, PointSize, MarkerDateTime, MarkerShape, Color, FontInnerColor, FontOuterColor, ImagePath, Comment
            // Set Marker ID
            Marker m = new Marker(fieldList[0]);

            // Set OriginalWorldCoordinates marker
            double easting = 0, northing = 0;
            // Field 1 is skipped; the writer always puts 0 there.
            double.TryParse(fieldList[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out easting);
            double.TryParse(fieldList[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out northing);
            // Note: fieldList[4] (hemisphere) is not used
            char parallel = 'a'; char.TryParse(fieldList[5], out parallel);
            byte meridian = 0; byte.TryParse(fieldList[6], out meridian);
            // Try to parse ellipsoidCode, if it fails use 9
            if (!int.TryParse(fieldList[7], out m.ellipsoidCode)) m.ellipsoidCode = 9;

            UTMZone utmZone = GetUTMZone(parallel, meridian, coordChartPos);

            // The ellipsoid is not used
            m.OriginalWorldCoordinates = new Coordinates(new UTM(easting, northing, utmZone), new Ellipsoid());

            // Set WorkingCoordinates = OriginalWorldCoordinates
            m.WorkingCoordinates = new Coordinates(m.OriginalWorldCoordinates);

            // Set pointSize
            int.TryParse(fieldList[8], out m.pointSize);

            // Set markerDateTime
            string markerTimeString = fieldList[9];
            DateTime.TryParseExact(markerTimeString, DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out m.markerDateTime);

            // Set markerShape
            int shape; int.TryParse(fieldList[10], out shape);
            // Any int is accepted here and only checked when the image is built.
            m.shape = (MarkerShape)shape;

            // Set markerColor
            m.color = Marker.HexStringToColor(fieldList[11]);

            // Set fontInnerColor
            m.fontInnerColor = Marker.HexStringToColor(fieldList[12]);

            // Set fontOuterColor
            m.fontOuterColor = Marker.HexStringToColor(fieldList[13]);

            // Set the markerType
            byte markerType; byte.TryParse(fieldList[14], out markerType);
            // Zero hides marker, coordinate and comment alike.
            m.markerType = markerType;

            // Set the imagePath
            m.imagePath = fieldList[15];

            // Set the comment
            m.comment = new List<string>();
            // Starts at index 16, so every field from the comment onward becomes a comment line,
            // including the trailing empty one, which createStringFromList later skips.
            for (int i = NUM_FIELDS - 1; i < fieldList.Length; ++i)
            {
                m.comment.Add(fieldList[i]);
            }

            // Must run last, after shape, size, colour and imagePath are all set.
            m.SetOriginalImage();

            return m;
        }

        // Save the current marker to a KML file
        public void saveToKMLFile(XmlTextWriter xmlWriter, int markerIndex)
        {
            xmlWriter.WriteStartElement("Placemark");
            xmlWriter.WriteElementString("name", "Placemark " + markerIndex);
            // -1 means no length limit; spaces are kept here.
            xmlWriter.WriteElementString("description", createStringFromList(this.Comment, -1, false));
            xmlWriter.WriteStartElement("Point");
            // KML lists longitude before latitude, with altitude 0; the invariant culture keeps a
            // comma decimal separator out of the list.
            xmlWriter.WriteElementString("coordinates", this.OriginalWorldCoordinates.LatitudeLongitude.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + this.OriginalWorldCoordinates.LatitudeLongitude.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",0");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }
        // Save the current marker to a CSV file (ID, Longitude, Latitude, Comment, ShapeType, ImagePath, MarkerDateTime)
        public void saveToCSVFile(StreamWriter streamWriter)
        {
            streamWriter.WriteLine(this.MarkerID + "," +
                this.OriginalWorldCoordinates.LatitudeLongitude.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                this.OriginalWorldCoordinates.LatitudeLongitude.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                createStringFromList(this.Comment, -1, false) + "," +
                Convert.ToString((int)this.ShapeType) + "," +
                this.ImagePath + "," +
                this.MarkerDateTimeAsString());
        }
        // Save the current marker to a MRK file (ID, 0, Easting, Northing, "", Parallel, Meridian, EllipsoidCode, PointSize, MarkerDateTime, ShapeType, Color, FontInnerColor, FontOuterColor, MarkerType, ImagePath, Comment, "")
        public void saveToMRKFile(StreamWriter streamWriter)
        {
            streamWriter.WriteLine(this.MarkerID + ",0," +
                this.OriginalWorldCoordinates.UTMCoord.Easting.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                this.OriginalWorldCoordinates.UTMCoord.Northing.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",," +
                this.OriginalWorldCoordinates.UTMCoord.Zone.ParallelToString() + "," +
                this.OriginalWorldCoordinates.UTMCoord.Zone.MeridianToString() + "," +
                ellipsoidCode + "," +
                PointSize + "," +
                MarkerDateTimeAsString() + "," +
                (byte)this.ShapeType + "," +
                this.GetShapeColorAsString() + "," +
                ColorToHexString(this.FontInnerColor) + "," +
                ColorToHexString(this.FontOuterColor) + "," +
                this.markerType + "," +
                this.ImagePath + "," +
                this.createStringFromList(this.Comment, -1, false) + "," +
                ""); // trailing empty field
        }
        // Save the current marker to a WPL(NMEA) file
        public void saveToWPLFile(StreamWriter streamWriter, int markerIndex)
        {
            const string header = "GPWPL,";

            // MMM.mmmmm
            int latIntegerPart = (int)Math.Truncate(this.OriginalWorldCoordinates.LatitudeLongitude.Latitude);
            // The fraction becomes minutes, e.g. 59.5 degrees gives 59 and 30.00000, written as
            // 5930.00000.
            double latDecimalPart = (this.OriginalWorldCoordinates.LatitudeLongitude.Latitude - latIntegerPart) * 60;

            // (H)HMM.mmmmm
            int lonIntegerPart = (int)Math.Truncate(this.OriginalWorldCoordinates.LatitudeLongitude.Longitude);
            double lonDecimalPart = (this.OriginalWorldCoordinates.LatitudeLongitude.Longitude - lonIntegerPart) * 60;
            string checksumBody; // all characters between the $ and the checksum separator *
            string sentenceComment; // the marker comment prepared for the sentence
            byte[] checksumArray;
            byte checksumCalculated;

            // header
            checksumBody = header;

            //Latitude
            checksumBody += String.Format("{0:00}", Math.Abs(latIntegerPart))
                + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:00.00000}", Math.Abs(latDecimalPart)) + "," + this.OriginalWorldCoordinates.LatitudeLongitude.NSToString() + ",";

            //Longitude
            checksumBody += String.Format("{0:000}", Math.Abs(lonIntegerPart))
                + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:00.00000}", Math.Abs(lonDecimalPart)) + "," + this.OriginalWorldCoordinates.LatitudeLongitude.EWToString() + ",";

            // check if the marker has a comment
            sentenceComment = createStringFromList(this.Comment, 12, true);
            if (!sentenceComment.Equals(""))
            {
                // add the comment to the sentence
                checksumBody += sentenceComment;
            }
            else
            {
                // add a default marker name
                checksumBody += "Marker" + markerIndex;
            }

            // NMEA CHECKSUM
            // is the XOR for all bytes between the '$' and the separator '*', do not compute the $
            checksumArray = StrToByteArray(checksumBody);
            checksumCalculated = 0;
            for (int i = 0; i < checksumArray.Length; i++)
            {
                if (checksumArray[i] != '$')
                {
                    checksumCalculated ^= checksumArray[i];
                }
            }

            // The checksum is written as two uppercase hex digits, e.g. 0x0A as "0A".
            streamWriter.WriteLine("$" + checksumBody + String.Format("*{0:X2}", checksumCalculated));
        }

        public static byte[] StrToByteArray(string str)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        // Generate a text to save to file
        private string createStringFromList(List<string> list, int maxChar, bool fixSpace)
        {
            string ret = "";
            // Empty entries are skipped; each kept entry is followed by a space, so the result
            // ends in a space unless it was cut or is empty.
            foreach (string str in list)
            {
                // Do not add empty string
                if (!str.Equals(""))
                {
                    // Add the string + a space
                    ret += str + " ";
                }
            }

            // -1 disables the limit; the cut also counts the trailing space.
            if (maxChar != -1)
            {
                if (ret.Length > maxChar)
                    ret = ret.Remove(maxChar);
            }

            if (fixSpace)
            {
                // Applied after the cut, so the length stays at most maxChar.
                ret = ret.Replace(' ', '_');
            }

            return ret;
        }
        private string GetShapeColorAsString()
        {
            // Image markers have no fill colour, so a fixed all-zero string is written.
            if (this.ShapeType == MarkerShape.msPoint_Image)
            {
                return "00000000";
            }
            else
            {
                return ColorToHexString(this.Color);
            }
        }

        // If the ShapeMarker should be drawn
        public bool ShowMarker()
        {
            // True when the mbMarker bit is set, whatever the other bits hold.
            return ((this.markerType & (byte)MarkerType.mbMarker) == (byte)MarkerType.mbMarker);
        }
        // If the ShapeCoordinate should be drawn
        public bool ShowCoordinate()
        {
            return ((this.markerType & (byte)MarkerType.mbCoordinate) == (byte)MarkerType.mbCoordinate);
        }
        // If the ShapeComment should be drawn
        public bool ShowComment()
        {
            return ((this.markerType & (byte)MarkerType.mbComment) == (byte)MarkerType.mbComment);
        }
    }
}
