using System;
using System.Globalization;
using Microsoft.Win32;

namespace Quavevik
{
    /// <summary>
    /// Chart description: bitmap path, point of origin (top-left corner) and real size
    /// </summary>
    [Serializable]
    public class ChartData
    {
        #region "Constants"
        /// <summary>
        /// Registry value holding the path of the chart bitmap
        /// </summary>
        private const string VALUE_CHART_BITMAP_PATH = "ChartBitmapPath";

        /// <summary>
        /// Registry value holding the easting of the top-left corner in metres
        /// </summary>
        private const string VALUE_EASTING = "Easting";

        /// <summary>
        /// Registry value holding the northing of the top-left corner in metres
        /// </summary>
        private const string VALUE_NORTHING = "Northing";

        /// <summary>
        /// Registry value holding the UTM zone (meridian and parallel, for example "30U")
        /// </summary>
        private const string VALUE_ZONE = "Zone";

        /// <summary>
        /// Registry value holding the width of the chart in metres
        /// </summary>
        private const string VALUE_CHART_WIDTH = "ChartWidth";

        /// <summary>
        /// Registry value holding the height of the chart in metres
        /// </summary>
        private const string VALUE_CHART_HEIGHT = "ChartHeight";
        #endregion

        private string chartBitmapPath;
        private Coordinates chartPointOfOrigin;
        private ChartDimension chartRealSize;
        private bool chartDataLoaded;

        #region "Get/Set"
        /// <summary>
        /// Gets the path of the chart bitmap
        /// </summary>
        public string ChartBitmapPath
        {
            get
            {
                return this.chartBitmapPath;
            }
        }

        /// <summary>
        /// Gets the coordinates of the top-left corner of the chart
        /// </summary>
        public Coordinates ChartPointOfOrigin
        {
            get
            {
                return this.chartPointOfOrigin;
            }
        }

        /// <summary>
        /// Gets the real size of the chart in metres
        /// </summary>
        public ChartDimension ChartRealSize
        {
            get
            {
                return this.chartRealSize;
            }
        }

        /// <summary>
        /// Gets whether the chart data is complete
        /// </summary>
        public bool ChartDataLoaded
        {
            get
            {
                return this.chartDataLoaded;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Constructor setting the chart data
        /// </summary>
        /// <param name="path">Path of the chart bitmap</param>
        /// <param name="pointOfOrigin">Coordinates of the top-left corner</param>
        /// <param name="realSize">Real size of the chart in metres</param>
        public ChartData(string path, Coordinates pointOfOrigin, ChartDimension realSize)
        {
            this.chartBitmapPath = path;
            this.chartPointOfOrigin = pointOfOrigin;
            this.chartRealSize = realSize;
            this.chartDataLoaded = true;
        }

        /// <summary>
        /// Constructor reading the chart data from the string values of a chart's registry key
        /// (ChartBitmapPath, Easting, Northing, Zone, ChartWidth, ChartHeight; numbers in the
        /// invariant culture). ChartDataLoaded is false unless all of them are read.
        /// </summary>
        /// <param name="key">Registry key of the chart (may be null)</param>
        public ChartData(RegistryKey key)
        {
            this.chartBitmapPath = null;
            this.chartPointOfOrigin = null;
            this.chartRealSize = null;
            this.chartDataLoaded = false;

            if (key == null)
                return;

            try
            {
                string path = key.GetValue(VALUE_CHART_BITMAP_PATH) as string;
                double easting;
                double northing;
                double width;
                double height;
                UTMZone zone;

                if (path == null)
                    return;

                this.chartBitmapPath = path;

                if (!ReadDouble(key, VALUE_EASTING, out easting) ||
                    !ReadDouble(key, VALUE_NORTHING, out northing) ||
                    !ReadDouble(key, VALUE_CHART_WIDTH, out width) ||
                    !ReadDouble(key, VALUE_CHART_HEIGHT, out height) ||
                    !ReadZone(key, out zone))
                    return;

                this.chartPointOfOrigin = new Coordinates(new UTM(easting, northing, zone));
                this.chartRealSize = new ChartDimension(width, height);
                this.chartDataLoaded = true;
            }
            catch (Exception)
            {
                // Nothing past the bitmap path was set: the chart stays not loaded.
            }
        }
        #endregion

        /// <summary>
        /// Copies all the chart data of another ChartData
        /// </summary>
        /// <param name="other">ChartData to be copied</param>
        public void Copy(ChartData other)
        {
            this.chartBitmapPath = other.chartBitmapPath;
            this.chartPointOfOrigin = other.chartPointOfOrigin;
            this.chartRealSize = other.chartRealSize;
            this.chartDataLoaded = other.chartDataLoaded;
        }

        #region "Registry"
        /// <summary>
        /// Reads a number stored as a string value (invariant culture)
        /// </summary>
        /// <param name="key">Registry key</param>
        /// <param name="name">Name of the value</param>
        /// <param name="result">Number read (0 when not read)</param>
        /// <returns>True when the value exists and parses</returns>
        private static bool ReadDouble(RegistryKey key, string name, out double result)
        {
            result = 0;
            object value = key.GetValue(name);

            if (value == null)
                return false;

            return double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(),
                NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Reads a UTM zone stored as meridian digits followed by the parallel letter (for example "30U")
        /// </summary>
        /// <param name="key">Registry key</param>
        /// <param name="zone">Zone read (null when not read)</param>
        /// <returns>True when the value exists and is a valid zone</returns>
        private static bool ReadZone(RegistryKey key, out UTMZone zone)
        {
            zone = null;
            string text = key.GetValue(VALUE_ZONE) as string;

            if (text == null)
                return false;

            text = text.Trim();

            if (text.Length < 2)
                return false;

            char parallel = Char.ToUpper(text[text.Length - 1]);
            byte meridian;

            if (parallel < 'C' || parallel > 'X' || parallel == 'I' || parallel == 'O')
                return false;

            if (!byte.TryParse(text.Substring(0, text.Length - 1).Trim(), NumberStyles.None,
                CultureInfo.InvariantCulture, out meridian) || meridian < 1 || meridian > 60)
                return false;

            zone = new UTMZone(meridian, parallel);
            return true;
        }
        #endregion
    }
}
