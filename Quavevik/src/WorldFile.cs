using System;
using System.Globalization;
using System.IO;

namespace Quavevik
{
    /// <summary>
    /// Georeferencing of an image read from its world file (.bpw, .tfw, .jgw, .pgw or .wld).
    /// The six lines of a world file are: x scale, y skew, x skew, y scale (negative for north up),
    /// x and y of the upper-left pixel.
    /// </summary>
    [Serializable]
    public class WorldFile
    {
        private string worldFilePath;
        private double xScale;
        private double xSkew;
        private double ySkew;
        private double yScale;
        private double xCoordUpperLeftPixel;
        private double yCoordUpperLeftPixel;
        private Coordinates originalWorldCoordinates;
        private bool defaultUTMZone;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets the path of the world file (the expected path when no world file was found)
        /// </summary>
        public string WorldFilePath
        {
            get
            {
                return this.worldFilePath;
            }
            set
            {
                this.worldFilePath = value;
            }
        }

        /// <summary>
        /// Gets or Sets the x scale: size of a pixel along x in metres
        /// </summary>
        public double XScale
        {
            get
            {
                return this.xScale;
            }
            set
            {
                this.xScale = value;
            }
        }

        /// <summary>
        /// Gets or Sets the x skew (rotation term)
        /// </summary>
        public double XSkew
        {
            get
            {
                return this.xSkew;
            }
            set
            {
                this.xSkew = value;
            }
        }

        /// <summary>
        /// Gets or Sets the y skew (rotation term)
        /// </summary>
        public double YSkew
        {
            get
            {
                return this.ySkew;
            }
            set
            {
                this.ySkew = value;
            }
        }

        /// <summary>
        /// Gets or Sets the y scale: size of a pixel along y in metres (negative for north up)
        /// </summary>
        public double YScale
        {
            get
            {
                return this.yScale;
            }
            set
            {
                this.yScale = value;
            }
        }

        /// <summary>
        /// Gets or Sets the x coordinate (easting) of the upper-left pixel
        /// </summary>
        public double XCoordUpperLeftPixel
        {
            get
            {
                return this.xCoordUpperLeftPixel;
            }
            set
            {
                this.xCoordUpperLeftPixel = value;
            }
        }

        /// <summary>
        /// Gets or Sets the y coordinate (northing) of the upper-left pixel
        /// </summary>
        public double YCoordUpperLeftPixel
        {
            get
            {
                return this.yCoordUpperLeftPixel;
            }
            set
            {
                this.yCoordUpperLeftPixel = value;
            }
        }

        /// <summary>
        /// Gets or Sets the coordinates of the upper-left pixel (null when no world file was read)
        /// </summary>
        public Coordinates OriginalWorldCoordinates
        {
            get
            {
                return this.originalWorldCoordinates;
            }
            set
            {
                this.originalWorldCoordinates = value;
            }
        }

        /// <summary>
        /// Gets whether the coordinates were read in the default UTM zone because no zone was given
        /// </summary>
        public bool DefaultUTMZone
        {
            get
            {
                return this.defaultUTMZone;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Default constructor: no world file, scales 0 and no coordinates
        /// </summary>
        public WorldFile()
        {
            this.worldFilePath = "";
            this.xScale = 0;
            this.xSkew = 0;
            this.ySkew = 0;
            this.yScale = 0;
            this.xCoordUpperLeftPixel = 0;
            this.yCoordUpperLeftPixel = 0;
            this.originalWorldCoordinates = null;
            this.defaultUTMZone = false;
        }

        /// <summary>
        /// Constructor reading the world file of an image (or the world file itself).
        /// The coordinates are read in the default UTM zone and DefaultUTMZone is set.
        /// </summary>
        /// <param name="path">Path of the image or of its world file</param>
        public WorldFile(string path)
            : this()
        {
            this.defaultUTMZone = true;
            this.Load(path, new UTMZone());
        }

        /// <summary>
        /// Constructor reading the world file of an image (or the world file itself) in the given UTM zone
        /// </summary>
        /// <param name="path">Path of the image or of its world file</param>
        /// <param name="zone">UTM zone of the world file coordinates (the default zone when null)</param>
        public WorldFile(string path, UTMZone zone)
            : this()
        {
            if (zone == null)
            {
                this.defaultUTMZone = true;
                zone = new UTMZone();
            }

            this.Load(path, zone);
        }
        #endregion

        #region "Reading"
        /// <summary>
        /// Finds and reads the world file. A missing, unreadable or malformed file
        /// leaves the scales 0 and the coordinates null.
        /// </summary>
        /// <param name="path">Path of the image or of its world file</param>
        /// <param name="zone">UTM zone of the coordinates</param>
        private void Load(string path, UTMZone zone)
        {
            if (string.IsNullOrEmpty(path))
                return;

            try
            {
                this.worldFilePath = FindWorldFile(path);

                if (!File.Exists(this.worldFilePath))
                    return;

                string[] lines = File.ReadAllLines(this.worldFilePath);
                double[] values = new double[6];
                int count = 0;

                foreach (string line in lines)
                {
                    string text = line.Trim();

                    if (text.Length == 0)
                        continue;

                    if (count >= values.Length)
                        break;

                    if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out values[count]))
                        return;

                    count++;
                }

                if (count < values.Length)
                    return;

                Coordinates upperLeft = new Coordinates(new UTM(values[4], values[5], zone));
                this.xScale = values[0];
                this.ySkew = values[1];
                this.xSkew = values[2];
                this.yScale = values[3];
                this.xCoordUpperLeftPixel = values[4];
                this.yCoordUpperLeftPixel = values[5];
                this.originalWorldCoordinates = upperLeft;
            }
            catch (Exception)
            {
                // Nothing was set: the scales stay 0 and the coordinates null.
            }
        }

        /// <summary>
        /// Path of the world file of an image: the image's path with the extension
        /// .bpw, .tfw, .jgw or .pgw (lower or upper case), else .wld when only that one exists.
        /// A world file path is returned as it is; any other file gets the .wld beside it.
        /// </summary>
        /// <param name="path">Path of the image or of its world file</param>
        /// <returns>Path of the world file found, or the one expected when none exists</returns>
        private static string FindWorldFile(string path)
        {
            string extension = Path.GetExtension(path).ToLowerInvariant();
            string worldExtension;

            switch (extension)
            {
                case ".bmp":
                    worldExtension = ".bpw";
                    break;
                case ".tif":
                case ".tiff":
                    worldExtension = ".tfw";
                    break;
                case ".jpg":
                case ".jpeg":
                    worldExtension = ".jgw";
                    break;
                case ".png":
                    worldExtension = ".pgw";
                    break;
                case ".bpw":
                case ".tfw":
                case ".jgw":
                case ".pgw":
                case ".wld":
                    return path;
                default:
                    worldExtension = ".wld";
                    break;
            }

            string[] candidates = new string[]
            {
                Path.ChangeExtension(path, worldExtension),
                Path.ChangeExtension(path, worldExtension.ToUpperInvariant()),
                Path.ChangeExtension(path, ".wld"),
                Path.ChangeExtension(path, ".WLD")
            };

            foreach (string candidate in candidates)
            {
                if (File.Exists(candidate))
                    return candidate;
            }

            return candidates[0];
        }
        #endregion
    }
}
