using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Threading;

namespace TalvoRio
{
    [Serializable]
    public class Tile : Quavevik.WorldFile, System.Runtime.Serialization.ISerializable
    {
        private const float centreHandleFactor = 1.5f;

        private bool isQuavevikData = false;
        private int index = 0;
        private Bitmap originalImage;
        private Quavevik.Coordinates workingCoordinates = null;
        private Bitmap workingImage;
        private Size workingImageSize;
        private float angleOfRotation;
        private float baseRotation;
        private Size baseSize;
        private List<PointF> resizeHandles;
        private bool showTile;
        private float opacity;
        private bool scaleTile;
        private bool rotateTile;
        private bool translateTile;
        private bool applyTransparency = true;
        private bool previousAutoShadowRemoval = false;
        private string originalImagePath;
        private Color transparentColor;

        public bool IsQuavevikData
        {
            get { return isQuavevikData; }
            set { isQuavevikData = value; }
        }

        public int Index
        {
            get { return index; }
            set 
            { 
                index = value;
            }
        }

        public Quavevik.Coordinates WorkingCoordinates
        {
            get { return workingCoordinates; }
            set { workingCoordinates = value; }
        }

        public Bitmap OriginalImage
        {
            get { return originalImage; }
            set 
            { 
                // A bitmap is disposed only when it is replaced by a different one, so assigning
                // the same instance again does not destroy it.
                if ((originalImage != null) && (value != originalImage))
                {
                    originalImage.Dispose();
                }
                originalImage = value;

                // A new image always clears the rotation, before the size and the working copy are
                // rebuilt.
                AngleOfRotation = 0;

                if (originalImage != null)
                {
                    WorkingImageSize = new Size(OriginalImage.Width, OriginalImage.Height);
                    UpdateWorkingTile();
                }
                else
                {
                    WorkingImage = null;
                }
            }
        }

        public Bitmap WorkingImage
        {
            get { return workingImage; }
            set
            {
                if ((workingImage != null) && (value != workingImage))
                {
                    workingImage.Dispose();
                }
                workingImage = value;
            }
        }

        public float AngleOfRotation
        {
            get { return angleOfRotation; }
            set 
            { 
                angleOfRotation = value;
                setResizeHandles();         // Recalculate the resize handles to make sure selection is correct

            }
        }

        public Size WorkingImageSize
        {
            get { return workingImageSize; }
            set 
            {
                workingImageSize = value;
                // baseSize is taken only once, from the first non-empty size. It is the size
                // ResetTile restores.
                if (baseSize.Width == 0 && baseSize.Height == 0)
                {
                    baseSize = workingImageSize;
                }
                setResizeHandles();             // Recalculate the resize handles to make sure selection is correct
            }
        }

        public List<PointF> ResizeHandles
        {
            get { return resizeHandles; }                   // Resize handles are not stored just calculated. So no Set, only Get
        }

        public bool ShowTile
        {
            get { return showTile; }
            set { showTile = value; }
        }

        public float Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        public bool ScaleTile
        {
            get { return scaleTile; }
            set { scaleTile = value; }
        }

        public bool RotateTile
        {
            get { return rotateTile; }
            set { rotateTile = value; }
        }

        public bool TranslateTile
        {
            get { return translateTile; }
            set { translateTile = value; }
        }

        public bool ApplyTransparency
        {
            get { return applyTransparency; }
            set { applyTransparency = value; }
        }

        public bool PreviousAutoShadowRemoval
        {
            get { return previousAutoShadowRemoval; }
            set { previousAutoShadowRemoval = value; }
        }

        public string OriginalImagePath
        {
            get { return originalImagePath; }
            set { originalImagePath = value; }
        }

        public Color TransparentColor
        {
            get { return transparentColor; }
            set { transparentColor = value; }
        }

        // -----------------------------------------------------------------------
        //			constructor(filename)
        //
        //  Parameters
        //		filename		in the name of the tile
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Creates and loads the Tile
        // -----------------------------------------------------------------------
        public Tile(string tilePath) : base(tilePath)
        {
            InitializeVariables(tilePath, 0, 0, true);
        }

        public Tile(string tilePath, Quavevik.UTMZone zone)
            : base(tilePath, zone)
        {
            InitializeVariables(tilePath, 0, 0, true);
        }

        // -----------------------------------------------------------------------
        //			constructor(filename, index, angleOfRotation)
        //
        //  Parameters
        //		filename		in the name of the tile
        //		index			index of tile in a group of tiles
        //      angleofrotation tile rotation
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Creates the Tile
        // -----------------------------------------------------------------------
        public Tile(string tilePath, int index, float angleOfRotation, bool backgroundTransparent) : base(tilePath)
        {
            InitializeVariables(tilePath, index, angleOfRotation, backgroundTransparent);
        }

        // -----------------------------------------------------------------------
        //			InitializeVariables(filename, index, angleOfRotation)
        //
        //  Parameters
        //		filename		in the name of the tile
        //		index			index of tile in a group of tiles
        //      angleofrotation tile rotation
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Initialise variables in the tile creation
        // -----------------------------------------------------------------------
        private void InitializeVariables(string tilePath, int index=0, float angleOfRotation=0, bool backgroundTransparent=true)
        {
            // The image must load first. The OriginalImage setter fills WorkingImageSize and the
            // working copy, and baseSize is taken from that below.
            loadTileImage(tilePath);
            this.index = index;
            // The handle list exists only from here on, so the AngleOfRotation setter below is the
            // first call that actually fills it.
            resizeHandles = new List<PointF>();
            AngleOfRotation = angleOfRotation;
            baseSize = WorkingImageSize;
            baseRotation = 0;
            showTile = true;
            opacity = 50f;
            applyTransparency = backgroundTransparent;
        }

        public bool Equals(Tile chTileOther)
        {
            // Compares the other tile's state with this one's and changes neither. The Bitmap and
            // Coordinates fields are equal only when both tiles hold the same instances.
            return isQuavevikData == chTileOther.isQuavevikData
                && workingCoordinates == chTileOther.workingCoordinates
                && index == chTileOther.index
                && originalImage == chTileOther.originalImage
                && workingImage == chTileOther.workingImage
                && AngleOfRotation == chTileOther.AngleOfRotation
                && workingImageSize == chTileOther.workingImageSize
                && showTile == chTileOther.showTile
                && opacity == chTileOther.opacity
                && applyTransparency == chTileOther.applyTransparency;
        }

        #region ISerializable Members

        public Tile(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            resizeHandles = new List<PointF>();
            // The key names and types must match those written by GetObjectData exactly. GetValue
            // throws on a missing key, so a renamed key breaks loading of files already saved.
            isQuavevikData = (bool)info.GetValue("isQuavevikData", typeof(bool));
            index = (int)info.GetValue("index", typeof(int));
            angleOfRotation = (float)info.GetValue("angleOfRotation", typeof(float));
            showTile = (bool)info.GetValue("showTile", typeof(bool));
            opacity = (float)info.GetValue("opacity", typeof(float));
            transparentColor = (Color)info.GetValue("transparentColor", typeof(Color));
            applyTransparency = (bool)info.GetValue("ApplyTransparency", typeof(bool));
            previousAutoShadowRemoval = (bool)info.GetValue("previousAutoShadowRemoval", typeof(bool));

            // Restore base class variables
            WorldFilePath = (string)info.GetValue("worldFilePath", typeof(string));
            XScale = (double)info.GetValue("xScale", typeof(double));
            XSkew = (double)info.GetValue("xSkew", typeof(double));
            YSkew = (double)info.GetValue("ySkew", typeof(double));
            YScale = (double)info.GetValue("yScale", typeof(double));
            XCoordUpperLeftPixel = (double)info.GetValue("xCoordUpperLeftPixel", typeof(double));
            YCoordUpperLeftPixel = (double)info.GetValue("yCoordUpperLeftPixel", typeof(double));
            workingCoordinates = (Quavevik.Coordinates)info.GetValue("workingCoordinates", typeof(Quavevik.Coordinates));
            // The field is set directly so the OriginalImage setter does not reset the rotation
            // that was just restored. WorkingImageSize then builds the handles through its setter.
            originalImage = (Bitmap)info.GetValue("originalImage", typeof(Bitmap));
            WorkingImageSize = (Size)info.GetValue("workingImageSize", typeof(Size));
            // The reset point becomes the saved working position, so ResetTile after a load
            // returns to where the tile was saved. The world file's own origin is not used.
            OriginalWorldCoordinates = new Quavevik.Coordinates(WorkingCoordinates);

            baseSize = WorkingImageSize;
            // The saved angle becomes the base that ResetTile returns to.
            baseRotation = AngleOfRotation;

            // UpdateWorkingTile locks on OriginalImage. A stream without a valid image therefore
            // makes this constructor throw.
            UpdateWorkingTile();
            setResizeHandles();
        }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            info.AddValue("isQuavevikData", isQuavevikData);
            info.AddValue("index", index);
            info.AddValue("angleOfRotation", AngleOfRotation);
            info.AddValue("showTile", showTile);
            info.AddValue("opacity", opacity);
            info.AddValue("transparentColor", transparentColor);
            info.AddValue("ApplyTransparency", applyTransparency);
            info.AddValue("previousAutoShadowRemoval", previousAutoShadowRemoval);

            // Save base class variables
            info.AddValue("worldFilePath", WorldFilePath);
            info.AddValue("xScale", XScale);
            info.AddValue("xSkew", XSkew);
            info.AddValue("ySkew", YSkew);
            info.AddValue("yScale", YScale);
            info.AddValue("xCoordUpperLeftPixel", XCoordUpperLeftPixel);
            info.AddValue("yCoordUpperLeftPixel", YCoordUpperLeftPixel);
            info.AddValue("workingCoordinates", WorkingCoordinates);
            info.AddValue("originalImage", OriginalImage);
            info.AddValue("workingImageSize", workingImageSize);
        }

        #endregion

        // -----------------------------------------------------------------------
        //			dispose()
        //
        //  Parameters
        //		
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Release memory
        // -----------------------------------------------------------------------
        public void Dispose()
        {
            // The setters are not used here, so the fields still point to disposed bitmaps after
            // this call. The tile must not be drawn or hit-tested afterwards.
            if (OriginalImage != null)
            {
                OriginalImage.Dispose();
            }
            if (WorkingImage != null)
            {
                WorkingImage.Dispose();
            }
        }

        // -----------------------------------------------------------------------
        //			ResetTile()
        //
        //  Parameters
        //		none		
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Reset tile to orignal--
        // -----------------------------------------------------------------------
        public void ResetTile()
        {
            // The rotation goes back to the base angle, the opacity to 50, the transparency to on,
            // and the position to OriginalWorldCoordinates. The size is restored last, and its
            // setter rebuilds the handles for the new angle.
            AngleOfRotation = baseRotation;
            Opacity = 50f;
            ApplyTransparency = true;
            // A copy is taken so later moves do not change the stored original.
            WorkingCoordinates = new Quavevik.Coordinates(OriginalWorldCoordinates);
            WorkingImageSize = baseSize;
        }

        // -----------------------------------------------------------------------
        //			RotatePoint(point, origin, theta)
        //
        //  Parameters
        //		point : point to rotate
        //      origin : point to rotate point around
        // 		theta : angle to rotate in degrees
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Rotate a point theta degrees around the origin
        // -----------------------------------------------------------------------
        static private PointF RotatePoint(PointF point, PointF origin, double theta)
        {
            // A zero angle returns the point untouched, which avoids float round-off on unrotated
            // tiles.
            if ((0 != theta))
            {
                double rtheta = Quavevik.TrigonometryClass.DegreeToRadian(theta);
                double sinTheta = Math.Sin(rtheta);
                double cosTheta = Math.Cos(rtheta);
                // This is the standard rotation matrix about origin. With positive theta, +X turns
                // toward +Y, the same direction as Graphics.RotateTransform.
                float xTrns = (float)((cosTheta * (point.X - origin.X)) - (sinTheta * (point.Y - origin.Y)) + origin.X);
                float yTrns = (float)((sinTheta * (point.X - origin.X)) + (cosTheta * (point.Y - origin.Y)) + origin.Y);
                return new PointF(xTrns, yTrns);
            }
            else
            {
                return point;
            }
        }

        // -----------------------------------------------------------------------
        //			setResizeHandles()
        //
        //  Parameters
        //		none		
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Set up resize handles on tile
        // -----------------------------------------------------------------------
        private void setResizeHandles()
        {
            // resizeHandles is null until InitializeVariables or the deserializing constructor
            // creates it. Property setters that run before then, including the one inside
            // loadTileImage, skip this.
            if (resizeHandles != null)
            {
                resizeHandles.Clear();
                // The handles are centred on (0, 0), in world units, and rotated about that point.
                // Callers must first move a world point so the tile centre is the origin before
                // comparing it to them.
                float radiusX = (float)((XScale * WorkingImageSize.Width) / 2.0);
                float radiusY = (float)((YScale * WorkingImageSize.Height) / 2.0);
                PointF centre = new PointF(0, 0);   // Origin for rotating points
                // Allow 8 resizeable points on tile
                resizeHandles.Add(RotatePoint(new PointF(-radiusX, -radiusY), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(0, -radiusY), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(radiusX, -radiusY), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(radiusX, 0), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(radiusX, radiusY), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(0, radiusY), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(-radiusX, radiusY), centre, AngleOfRotation));
                resizeHandles.Add(RotatePoint(new PointF(-radiusX, 0), centre, AngleOfRotation));
                // The first corner is repeated to close the outline, so the list holds nine
                // points. DrawLines draws a closed box with it, and PointInPolygon sees a
                // zero-length closing edge.
                resizeHandles.Add(RotatePoint(new PointF(-radiusX, -radiusY), centre, AngleOfRotation));
            }
        }

        // -----------------------------------------------------------------------
        //			PointInsideTile(point)
        //
        //  Parameters
        //		point			world point to test
        //
        //  Return Value
        //		Boolean			true if points in tile
        //
        //  Description
        //		Test if point in tile
        // -----------------------------------------------------------------------
        public bool PointInsideTile(Quavevik.PointD point)
        {
            SizeF worldSize = GetWorldSize();
            PointF tileLocalPoint = GetPointInTileCoords(point.X, point.Y);
            // GetPointInTileCoords measures from the working origin, while the handles are centred
            // on the tile centre. Subtracting half the world size lines the two up before the
            // polygon test.
            tileLocalPoint.X -= worldSize.Width / 2;                                // Point in tile co-ords is top left, resizehandles centre, so adjust
            tileLocalPoint.Y -= worldSize.Height / 2;
            return PointInPolygon(tileLocalPoint, resizeHandles.ToArray());
        }

        // -----------------------------------------------------------------------
        //			PointInPolygon(point, polygon)
        //
        //  Parameters
        //		point			point to test
        //      polygon         array of polygon points
        //
        //  Return Value
        //		bool	        true if point inside polygon
        //
        //  Description
        //		Test if point in if point in polygon
        // -----------------------------------------------------------------------
        private static bool PointInPolygon(PointF point, PointF[] polygon)
        {
            // Fewer than three vertices enclose no area, so the answer is always false.
            if (polygon.Length < 3)
                return false;

            Quavevik.PointD p1;
            Quavevik.PointD p2;
            bool inside = false;

            Quavevik.PointD pointD1 = new Quavevik.PointD(polygon[polygon.Length - 1].X, polygon[polygon.Length - 1].Y);

            for (int i = 0; i < polygon.Length; i++)
            {
                Quavevik.PointD pointD2 = new Quavevik.PointD(polygon[i].X, polygon[i].Y);
                // Each edge is ordered by X so that p1 is the endpoint with the smaller X.
                if (pointD2.X > pointD1.X)
                {
                    p1 = pointD1;
                    p2 = pointD2;
                }
                else
                {
                    p1 = pointD2;
                    p2 = pointD1;
                }

                // The products are taken in double, so fractional world units are not cut off.
                if ((pointD2.X < point.X == point.X <= pointD1.X) && (point.Y - p1.Y) * (p2.X - p1.X) < (p2.Y - p1.Y) * (point.X - p1.X))
                {
                    inside = !inside;
                }

                pointD1 = pointD2;
            }
            return inside;
        }


        public static Bitmap LoadBitmap(string path)
        {
            // Redrawing onto a new 32bpp ARGB bitmap releases the file lock held by Image.FromFile
            // once the using block ends. It also gives every format the same alpha-capable pixel
            // layout, which the transparency code writes into.
            using (Image img = Image.FromFile(path))
            {
                Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
                // The source DPI is copied because DrawImageUnscaled still draws by physical size.
                // With a different DPI the image would be drawn at a different pixel size. A file
                // that gives no DPI (read as 0) keeps the new bitmap's own.
                if (img.HorizontalResolution > 0 && img.VerticalResolution > 0)
                {
                    bmp.SetResolution(img.HorizontalResolution, img.VerticalResolution);
                }
                using (Graphics gfx = Graphics.FromImage(bmp))
                {
                    gfx.DrawImageUnscaled(img, 0, 0);
                }
                return bmp;
            }
        }

        // -----------------------------------------------------------------------
        //			loadTileImage(imagePath)
        //
        //  Parameters
        //		imagePath : path to a tile image
        //
        //  Return Value
        //		none			
        //
        //  Description
        //		Load the specified tile image
        // -----------------------------------------------------------------------
        private void loadTileImage(string imagePath)
        {
            Bitmap bmp = null;
            try
            {
                originalImagePath = imagePath;
                isQuavevikData = false;
                string extension = Path.GetExtension(imagePath);
                // A world-file path (.bpw, .tfw, .jgw, .pgw) is accepted and changed to the
                // matching image extension. Either the image or its world file can therefore be
                // passed in.
                if (extension.ToUpper().Equals(".BMP") || extension.ToUpper().Equals(".BPW"))
                {
                    imagePath = Path.ChangeExtension(imagePath, ".bmp");
                    if (File.Exists(imagePath))
                    {
                        bmp = LoadBitmap(imagePath);
                        isQuavevikData = checkForQuavevikData(imagePath, ImageFormat.Bmp);
                    }
                }
                else if (extension.ToUpper().Equals(".TIF") || extension.ToUpper().Equals(".TIFF") || extension.ToUpper().Equals(".TFW"))
                {
                    imagePath = Path.ChangeExtension(imagePath, ".tif");
                    if (File.Exists(imagePath))
                    {
                        bmp = LoadBitmap(imagePath);
                        isQuavevikData = checkForQuavevikData(imagePath, ImageFormat.Tiff);
                    }
                    // .tiff is tried only when no .tif file loaded. When both exist, .tif wins.
                    imagePath = Path.ChangeExtension(imagePath, ".tiff");
                    if (bmp == null && File.Exists(imagePath))
                    {
                        bmp = LoadBitmap(imagePath);
                        isQuavevikData = checkForQuavevikData(imagePath, ImageFormat.Tiff);
                    }
                }
                else if (extension.ToUpper().Equals(".JPG") || extension.ToUpper().Equals(".JPEG") || extension.ToUpper().Equals(".JGW"))
                {
                    imagePath = Path.ChangeExtension(imagePath, ".jpg");
                    if (File.Exists(imagePath))
                    {
                        bmp = LoadBitmap(imagePath);
                        isQuavevikData = checkForQuavevikData(imagePath, ImageFormat.Jpeg);
                    }
                    imagePath = Path.ChangeExtension(imagePath, ".jpeg");
                    if (bmp == null && File.Exists(imagePath))
                    {
                        bmp = LoadBitmap(imagePath);
                        isQuavevikData = checkForQuavevikData(imagePath, ImageFormat.Jpeg);
                    }
                }
                else if (extension.ToUpper().Equals(".PNG") || extension.ToUpper().Equals(".PGW"))
                {
                    imagePath = Path.ChangeExtension(imagePath, ".png");
                    if (File.Exists(imagePath))
                    {
                        bmp = LoadBitmap(imagePath);
                        isQuavevikData = checkForQuavevikData(imagePath, ImageFormat.Png);
                    }
                }
            }
            catch (Exception )
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
            }

            if (bmp != null && bmp.Width > 0 && bmp.Height > 0)
            {
                // The top-left pixel is taken as the background colour. Shadow removal, hit
                // testing and resampling all match pixels against this exact value.
                TransparentColor = bmp.GetPixel(0, 0);

                // Remove any blocks of cyan from the top and bottom rows and left and right sides
                int stripWidth = 10;        // Max strip width to consider
                // Four edge strips of stripWidth pixels are cleared of cyan. This runs only on
                // images larger than the strip, so the loops stay inside the bitmap.
                if (bmp.Width > stripWidth && bmp.Height > stripWidth)
                {
                    RemoveSeanetProCyan2(bmp, 0, 0, bmp.Width, stripWidth);
                    // The bottom and right strips start at size - stripWidth, so they cover
                    // stripWidth pixels up to and including the last row or column.
                    RemoveSeanetProCyan2(bmp, 0, bmp.Height - stripWidth, bmp.Width, stripWidth);
                    RemoveSeanetProCyan2(bmp, 0, 0, stripWidth, bmp.Height);
                    RemoveSeanetProCyan2(bmp, bmp.Width - stripWidth, 0, stripWidth, bmp.Height);
                }
            }
            else
            {
                TransparentColor = System.Drawing.Color.Transparent;
            }

            OriginalImage = bmp;
        }

        /// <summary>
        /// Finds any cyan pixels (regions containing overlay text) and sets them to the transparent colour. 
        /// This is a dirty fix for images with white text around the edge/background
        /// </summary>
        void RemoveSeanetProCyan(LockBitmap lockBitmap, int xStart, int yStart, int width, int height)
        {
            //Set any Cyan (0, 255, 255) pixels to the transparent colour. 
            for (int i = xStart; i < xStart + width; i++)
            {
                for (int j = yStart; j < yStart + height; j++)
                {
                    Color pixelColor = lockBitmap.GetPixel(i, j);

                    // Only RGB is compared, so cyan of any alpha matches. The replacement colour
                    // is taken from transparentColor, which must be set before this runs.
                    if ((Color.Cyan.R == pixelColor.R) && (Color.Cyan.G == pixelColor.G) && (Color.Cyan.B == pixelColor.B))
                    {
                        lockBitmap.SetPixel(i, j, transparentColor);
                    }
                }
            }
        }

        void RemoveSeanetProCyan2(Bitmap bitmap, int xStart, int yStart, int width, int height)
        {
            //Set any Cyan (0, 255, 255) pixels to the transparent colour. 
            for (int i = xStart; i < xStart + width; i++)
            {
                for (int j = yStart; j < yStart + height; j++)
                {
                    Color pixelColor = bitmap.GetPixel(i, j);

                    if ((Color.Cyan.R == pixelColor.R) && (Color.Cyan.G == pixelColor.G) && (Color.Cyan.B == pixelColor.B))
                    {
                        bitmap.SetPixel(i, j, transparentColor);
                    }
                }
            }
        }


        // -----------------------------------------------------------------------
        //			IsValid()
        //
        //  Parameters
        //
        //  Return Value
        //		Boolean		true if tile is well formed
        //
        //  Description
        //		Test if tile is well formed
        // -----------------------------------------------------------------------
        public Boolean IsValid()
        {
            if (OriginalImage == null)
                return false;
            if (OriginalWorldCoordinates == null)
                return false;
            // A zero scale would make the world size zero and cause a division by zero in
            // ResizeTile and the shadow mapping.
            if ((XScale == 0) || (YScale == 0))
                return false;
            return true;
        }

        private bool findByteInArray(byte[] array, Byte byte1, Byte byte2, Byte byte3, Byte byte4)
        {
            // The last start tried is Length - 4, so a match in the last four bytes is found. An
            // array of fewer than four bytes always gives false.
            for (int i = 0; i <= (array.Length - 4); i++)
            {
                if (array[i] == byte1 && array[i + 1] == byte2 && array[i + 2] == byte3 && array[i + 3] == byte4)
                {
                    return true;
                }
            }
            return false;
        }

        private bool checkForQuavevikData(string tilePath, ImageFormat format)
        {
            // Only BMP and TIFF can carry the marker, so every other format returns false without
            // reading the file.
            if (!format.Equals(ImageFormat.Bmp) && !format.Equals(ImageFormat.Tiff))
            {
                return false;
            }

            // The image is decoded again only to get its dimensions, and disposed once they are
            // read.
            Image image = LoadBitmap(tilePath);
            if (image != null)
            {
                int pixels = image.Width * image.Height;
                image.Dispose();
                // A value is derived from the pixel count and compared with bytes in the file.
                // Example: a 1330 x 1000 image gives skip 10000 = 0x2710, so lowByte = 0x10 and
                // highByte = 0x27, low byte first. Only the low 16 bits of skip are compared.
                int skip = pixels / 133;
                byte lowByte = (byte)(skip & 0xFF);
                byte highByte = (byte)((skip & 0xFF00) >> 8);
                byte[] array = File.ReadAllBytes(tilePath);
                if (format.Equals(ImageFormat.Bmp))
                {
                    // Bytes 6 to 9 of a BMP header are checked for 'T', 'I' and then skip, low
                    // byte first.
                    return (array[6] == (byte)'T' && array[7] == (byte)'I' && array[8] == lowByte && array[9] == highByte ? true : false);
                }
                else if (format.Equals(ImageFormat.Tiff))
                {
                    return findByteInArray(array, (byte)'T', (byte)'I', lowByte, highByte);
                }
            }
            return false;
        }

        // -----------------------------------------------------------------------
        //			GetWorldOrigin()
        //
        //  Parameters
        //		
        //
        //  Return Value
        //		PointF	world origin
        //
        //  Description
        //		world origin for tile
        // -----------------------------------------------------------------------
        private PointF GetWorldOrigin()
        {
            return new PointF((float)WorkingCoordinates.UTMCoord.Easting, (float)WorkingCoordinates.UTMCoord.Northing);
        }

        // -----------------------------------------------------------------------
        //			GetWorldSize()
        //
        //  Parameters
        //		
        //
        //  Return Value
        //		SizeF	world size
        //
        //  Description
        //		world size for tile
        // -----------------------------------------------------------------------
        public SizeF GetWorldSize()
        {
            return new SizeF((float)(XScale * WorkingImageSize.Width), (float)(YScale * WorkingImageSize.Height));
        }

        // -----------------------------------------------------------------------
        //			GetWorldCentre()
        //
        //  Parameters
        //		
        //
        //  Return Value
        //		PointF	world centre
        //
        //  Description
        //		world world centre for tile
        // -----------------------------------------------------------------------
        public PointF GetWorldCentre()
        {
            SizeF worldSize = GetWorldSize();
            // The centre is the origin plus half the world size. With a negative YScale the height
            // is negative, so the centre lies below the origin Northing.
            return new PointF((float)WorkingCoordinates.UTMCoord.Easting + worldSize.Width / 2, (float)WorkingCoordinates.UTMCoord.Northing + worldSize.Height / 2);
        }

        // -----------------------------------------------------------------------
        //			GetPointInTileCoords(x, y)
        //
        //  Parameters
        //		x				x world coordinate
        //		y				y world coordinate
        //
        //  Return Value
        //		PointF			x, y in tile coordinates
        //
        //  Description
        //		give world x and y in local tile coords
        // -----------------------------------------------------------------------
        public PointF GetPointInTileCoords(double x, double y)
        {
            return new PointF((float)(x - WorkingCoordinates.UTMCoord.Easting), (float)(y - WorkingCoordinates.UTMCoord.Northing));
        }

        // -----------------------------------------------------------------------
        //			GetCenterCoordinate()
        //
        //  Parameters
        //
        //  Return Value
        //		Coordinates		world coordinates of the tile centre
        //
        //  Description
        //		Get the center of this tile
        // -----------------------------------------------------------------------
        public Quavevik.Coordinates GetCenterCoordinate()
        {
            SizeF sz = GetWorldSize();
            Quavevik.Coordinates cord = new Quavevik.Coordinates(WorkingCoordinates);
            cord.UTMCoord = new Quavevik.UTM(cord.UTMCoord.Easting + (sz.Width / 2), cord.UTMCoord.Northing + (sz.Height / 2), cord.UTMCoord.Zone);
            return cord;
        }

        // -----------------------------------------------------------------------
        //			GetBoundingBox()
        //
        //  Parameters
        //
        //  Return Value
        //		RectangleF			x, y in tile coordinates
        //
        //  Description
        //		Get bounding box of the rotated tile
        // -----------------------------------------------------------------------
        public RectangleF GetBoundingBox()
        {
            SizeF sz = GetWorldSize();
 
            float halfWidth = sz.Width / 2;
            float halfHeight = sz.Height / 2;
            PointF origin = new PointF(0, 0);
            PointF topLeftRotated = RotatePoint(new PointF(-halfWidth, -halfHeight), origin, AngleOfRotation);
            PointF botLeftRotated = RotatePoint(new PointF(-halfWidth, halfHeight), origin, AngleOfRotation);
            PointF botRightRotated = RotatePoint(new PointF(halfWidth, halfHeight), origin, AngleOfRotation);
            PointF topRightRotated = RotatePoint(new PointF(halfWidth, -halfHeight), origin, AngleOfRotation);

            float minX = Math.Min(topLeftRotated.X, Math.Min(botLeftRotated.X, Math.Min(botRightRotated.X, topRightRotated.X)));
            float maxX = Math.Max(topLeftRotated.X, Math.Max(botLeftRotated.X, Math.Max(botRightRotated.X, topRightRotated.X)));
            float minY = Math.Min(topLeftRotated.Y, Math.Min(botLeftRotated.Y, Math.Min(botRightRotated.Y, topRightRotated.Y)));
            float maxY = Math.Max(topLeftRotated.Y, Math.Max(botLeftRotated.Y, Math.Max(botRightRotated.Y, topRightRotated.Y)));

            float width = maxX - minX;
            float height = maxY - minY;

            // The rectangle is built with a negative height, for a Y axis that runs opposite to
            // screen Y. Callers must normalise it before using Contains or Intersect.
            return new RectangleF((float)WorkingCoordinates.UTMCoord.Easting + halfWidth + minX, (float)WorkingCoordinates.UTMCoord.Northing + halfHeight - minY, width, -height);
        }

        /// <summary>
        /// Creates copy of the original image re-sized to the working image size using selected interpolation.
        /// </summary>
        // -----------------------------------------------------------------------
        //			UpdateWorkingTile()
        //
        //  Parameters
        //
        //  Return Value
        //
        //  Description
        //      Creates copy of the original image re-sized to the working image size using interpolation.
        // -----------------------------------------------------------------------
        public void UpdateWorkingTile()
        {
            // This locks on the bitmap object, not on the tile. Tile_Paint locks on the tile, so
            // the two locks do not exclude each other.
            Monitor.Enter(OriginalImage);
            try
            {
                // The resample is skipped when the size already matches and an image of that size
                // exists. A changed TransparentColor alone therefore does not rebuild WorkingImage.
                if ((OriginalImage.Width != WorkingImageSize.Width) || (OriginalImage.Height != WorkingImageSize.Height) || WorkingImage == null
                    || WorkingImage.Size != WorkingImageSize)
                {
                    // The resample is passed TransparentColor, so any border it fills takes the
                    // key colour, not black, and stays out of hit tests and rendering.
                    Bitmap newImage = ImageProcessor.ResizeImage(OriginalImage, WorkingImageSize, InterpolationMode.HighQualityBicubic, TransparentColor);
                    if (WorkingImage != null)
                    {
                        WorkingImage.Dispose();
                    }
                    WorkingImage = newImage;
                }
            }
            finally
            {
                Monitor.Exit(OriginalImage);
            }
        }


        // -----------------------------------------------------------------------
        //			ResizeTile(worldWidth, worldHeight)
        //
        //  Parameters
        //		worldWidth      new world width
        //		worldHeight		new world height
        //
        //  Return Value
        //
        //  Description
        //		Resize the tile, always keeping its centre at the same point
        // -----------------------------------------------------------------------
        public void ResizeTile(double worldWidth, double worldHeight)
        {
            int newWidth = (int)Math.Round(worldWidth / XScale);
            int newHeight = (int)Math.Round(worldHeight / YScale);
            // Comparing the rounded int sizes with float.Epsilon amounts to "less than one pixel".
            // A world width smaller than half a pixel of XScale rounds to 0 and leaves the tile
            // unchanged.
            if (newWidth < float.Epsilon || newHeight < float.Epsilon)
            {
                return;
            }

            // Shifting the origin by half the size change keeps the centre fixed. Example: XScale
            // 0.5, width going from 100 to 120 pixels moves Easting back by (20 * 0.5) * 0.5 = 5.
            WorkingCoordinates.UTMCoord = new Quavevik.UTM(WorkingCoordinates.UTMCoord.Easting - (((newWidth - WorkingImageSize.Width) * XScale) * 0.5),
                                                           WorkingCoordinates.UTMCoord.Northing - (((newHeight - WorkingImageSize.Height) * YScale) * 0.5),
                                                           WorkingCoordinates.UTMCoord.Zone);
            // newWidth and newHeight are already positive here, so Math.Abs changes nothing; the
            // early return above drops any resize that would round to zero or flip the sign of a
            // dimension.
            WorkingImageSize = new Size(Math.Abs(newWidth), Math.Abs(newHeight));
            UpdateWorkingTile();
        }

        /// <summary>
        /// Moves the images centre to the given point.
        /// </summary>
        // -----------------------------------------------------------------------
        //			CentreOnPoint(centre)
        //
        //  Parameters
        //		centre(PointD)	world point to center tile on
        //
        //  Return Value
        //
        //  Description
        //      Moves the images centre to the given point.
        // -----------------------------------------------------------------------
        public void CentreOnPoint(Quavevik.PointD centre)
        {
            SizeF worldSize = GetWorldSize();
            WorkingCoordinates.UTMCoord = new Quavevik.UTM(centre.X - worldSize.Width / 2, centre.Y - worldSize.Height / 2, WorkingCoordinates.UTMCoord.Zone);
        }

        // -----------------------------------------------------------------------
        //			RotateToPoint(worldPoint)
        //
        //  Parameters
        //		centre(PointD)	world point to rotate tile towards
        //
        //  Return Value
        //
        //  Description
        //      Rotates the images so hinge point faces given point.
        // -----------------------------------------------------------------------
        public void RotateToPoint(Quavevik.PointD worldPoint)
        {
            SizeF worldSize = GetWorldSize();
            // The angle is measured from the tile centre to the given point. It is then wrapped
            // into [0, 360): -30 becomes 330.
            Quavevik.PointD deltaPoint = new Quavevik.PointD(worldPoint.X - WorkingCoordinates.UTMCoord.Easting - (worldSize.Width / 2), worldPoint.Y - WorkingCoordinates.UTMCoord.Northing - (worldSize.Height / 2));
            double r, angle;
            Quavevik.TrigonometryClass.CartesianToPolar(deltaPoint, out r, out angle);
            angle = Quavevik.TrigonometryClass.RadianToDegree(angle);
            angle %= 360;
            if (angle < 0)
            {
                angle += 360;
            }
            AngleOfRotation = (float)(angle);
        }

        // -----------------------------------------------------------------------
        //			RemoveUnwantedShadows()
        //
        //  Parameters
        //
        //  Return Value
        //
        //  Description
        //      Sets pixels not on a line from any signal pixel to the centre to the transparent colour.
        // -----------------------------------------------------------------------
        public void RemoveUnwantedShadows()
        {
            // Images under 10 pixels on either side are left unchanged.
            if (originalImage.Width < 10 || originalImage.Height < 10)
            {
                return;
            }
            int centreX = originalImage.Width / 2;
            int centreY = originalImage.Height / 2;
            int width = originalImage.Width;
            int height = originalImage.Height;
            bool[] possibleSignalPixel = new bool[width * height];
            LockBitmap lockBitmap = new LockBitmap(originalImage);
            lockBitmap.LockBits();
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    // Each flag marks a pixel to keep. Pixels already marked by an earlier ray are
                    // not examined again.
                    bool visited = possibleSignalPixel[x + (y * width)];
                    if (!visited)
                    {
                        Color pixel = lockBitmap.GetPixel(x, y);
                        // Background pixels are kept as they are, so they never start a ray.
                        if (pixel == transparentColor)
                        {
                            possibleSignalPixel[x + (y * width)] = true;
                        }
                        else if (pixel.R != 0 || pixel.G != 0 || pixel.B != 0)
                        {
                            possibleSignalPixel[x + (y * width)] = true;
                            // non black pixels get a line drawn to the centre.
                            double xd = centreX - x;
                            double yd = centreY - y;
                            double ds = Math.Sqrt(xd * xd + yd * yd);
                            if (ds != 0d)
                            {
                                xd /= ds;
                                yd /= ds;
                                double xc = x;
                                double yc = y;
                                // The walk takes floor(ds) steps of unit length toward the centre,
                                // so it stops within one pixel of it. Example: from (0,0) toward
                                // (50,50), ds is about 70.7, so there are 70 steps.
                                for (int d = 0; d < (int)ds; d++)
                                {
                                    xc += xd;
                                    yc += yd;
                                    possibleSignalPixel[(int)xc + (int)yc * width] = true;
                                }
                            }
                        }
                    }
                }
            }
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (!possibleSignalPixel[x + (y * width)])
                    {
                        // Everything not reached is set to the key colour in OriginalImage.
                        // WorkingImage is not rebuilt here.
                        lockBitmap.SetPixel(x, y, transparentColor);
                    }
                }
            }
            lockBitmap.UnlockBits();
        }

        private static void ErasePolygonFromImage(Bitmap image, Rectangle boundingBox, PointF[] polygon, Color transparentColor)
        {
            LockBitmap lockBitmap = new LockBitmap(image);
            lockBitmap.LockBits();
            PointF point = new PointF();
            // The box must already be clipped to the image, because LockBitmap.SetPixel is called
            // without a bounds check.
            for (int x = boundingBox.X; x < boundingBox.X + boundingBox.Width; x++)
            {
                for (int y = boundingBox.Y; y < boundingBox.Y + boundingBox.Height; y++)
                {
                    point.X = x;
                    point.Y = y;
                    if (PointInPolygon(point, polygon))
                    {
                        lockBitmap.SetPixel(x, y, transparentColor);
                    }
                }
            }
            lockBitmap.UnlockBits();
        }

        // -----------------------------------------------------------------------
        //			RemoveUnwantedShadowsManual(startPoint, endPoint)
        //
        //  Parameters
        //
        //  Return Value
        //
        //  Description
        //      Remove shadows manually.
        // -----------------------------------------------------------------------
        public  void RemoveUnwantedShadowsManual(Quavevik.PointD startPoint, Quavevik.PointD endPoint)
        {   
            // This is world units per original-image pixel. It divides the world offset to give
            // source-pixel coordinates, whatever the current working size.
            double xScaleFactor = WorkingImageSize.Width * XScale / OriginalImage.Size.Width;
            double yScaleFactor = WorkingImageSize.Height * YScale / OriginalImage.Size.Height;

            PointF worldOrigin = GetWorldOrigin();
            PointF tileCentre = GetWorldCentre();
            PointF worldPoint = new PointF((float)startPoint.X, (float)startPoint.Y);
            // Turning the point back by the tile angle about the world centre gives its position
            // in the unrotated image frame.
            PointF unrotatedPoint = RotatePoint(worldPoint, tileCentre, -AngleOfRotation);
            Point startTilePoint = new Point((int)Math.Round((unrotatedPoint.X - worldOrigin.X) / xScaleFactor), (int)Math.Round((unrotatedPoint.Y - worldOrigin.Y) / yScaleFactor));
            
            worldPoint = new PointF((float)endPoint.X, (float)endPoint.Y);
            unrotatedPoint = RotatePoint(worldPoint, tileCentre, -AngleOfRotation);
            Point endTilePoint = new Point((int)Math.Round((unrotatedPoint.X - worldOrigin.X) / xScaleFactor), (int)Math.Round((unrotatedPoint.Y - worldOrigin.Y) / yScaleFactor));

            int widthOfErasure = 20; // Pixels
            int halfWidthOfErasure = widthOfErasure / 2;
            int left = Math.Max(0, Math.Min(startTilePoint.X, endTilePoint.X) - halfWidthOfErasure);
            // The box is widened by the half-width and clipped to the image, so right and bottom
            // can equal the width and height, which are exclusive bounds.
            int right = Math.Min(OriginalImage.Size.Width, Math.Max(startTilePoint.X, endTilePoint.X) + halfWidthOfErasure);
            int top = Math.Max(0, Math.Min(startTilePoint.Y, endTilePoint.Y) - halfWidthOfErasure);
            int bottom = Math.Min(OriginalImage.Size.Height, Math.Max(startTilePoint.Y, endTilePoint.Y) + halfWidthOfErasure);
            
            // Bounding box
            Rectangle boundingBox = new Rectangle(left, top, right - left, bottom - top);

            // Determine erasure area
            PointF vectorAlong = new PointF(endTilePoint.X - startTilePoint.X, endTilePoint.Y - startTilePoint.Y);
            double length = Math.Sqrt(vectorAlong.X * vectorAlong.X + vectorAlong.Y * vectorAlong.Y);
            // A zero-length stroke uses a unit vector pointing down, so a single click still
            // erases a square of about the brush width.
            if (0 == length)
            {
                length = 1;
                vectorAlong.X = 0;
                vectorAlong.Y = 1;
            }
            vectorAlong.X = (float)Math.Round(vectorAlong.X / length * halfWidthOfErasure);
            vectorAlong.Y = (float)Math.Round(vectorAlong.Y / length * halfWidthOfErasure);
            PointF[] polygon = new PointF[4];
            // Turning the half-width vector by 135 degrees, then three times by 90, gives the four
            // corners of a box diagonal to the stroke. The ends reach past each endpoint by about
            // halfWidth / sqrt(2) at the corners.
            vectorAlong = RotatePoint(vectorAlong, new PointF(0, 0), 135);
            polygon[0] = new PointF(startTilePoint.X + vectorAlong.X, startTilePoint.Y + vectorAlong.Y);
            vectorAlong = RotatePoint(vectorAlong, new PointF(0, 0), 90);
            polygon[1] = new PointF(startTilePoint.X + vectorAlong.X, startTilePoint.Y + vectorAlong.Y);
            vectorAlong = RotatePoint(vectorAlong, new PointF(0, 0), 90);
            polygon[2] = new PointF(endTilePoint.X + vectorAlong.X, endTilePoint.Y + vectorAlong.Y);
            vectorAlong = RotatePoint(vectorAlong, new PointF(0, 0), 90);
            polygon[3] = new PointF(endTilePoint.X + vectorAlong.X, endTilePoint.Y + vectorAlong.Y);

            // Fill polygon with transparent color
            ErasePolygonFromImage(OriginalImage, boundingBox, polygon, TransparentColor);
        }

        public void RemoveUnwantedShadowsInPolygon(List<PointF> polygon)
        {
            // A polygon needs at least three vertices, so smaller lists are ignored.
            if (polygon.Count <= 2)
            {
                return;
            }
            double xScaleFactor = WorkingImageSize.Width * XScale / OriginalImage.Size.Width;
            double yScaleFactor = WorkingImageSize.Height * YScale / OriginalImage.Size.Height;
            PointF[] imagePolygon = new PointF[polygon.Count];
            Point minPoint = new Point(int.MaxValue, int.MaxValue);
            Point maxPoint = new Point(int.MinValue, int.MinValue);
            PointF worldOrigin = GetWorldOrigin();
            PointF tileCentre = GetWorldCentre();
            for (int i = 0; i < polygon.Count; i++)
            {
                PointF unrotatedPoint = RotatePoint(polygon[i], tileCentre, -AngleOfRotation);
                imagePolygon[i].X = (float)((unrotatedPoint.X - worldOrigin.X) / xScaleFactor);
                imagePolygon[i].Y = (float)((unrotatedPoint.Y - worldOrigin.Y) / yScaleFactor);
                if (imagePolygon[i].X < minPoint.X)
                {
                    // Truncating toward zero can lose the last partial pixel column or row. The
                    // clamping below keeps the box inside the image.
                    minPoint.X = (int)imagePolygon[i].X;
                }
                if (imagePolygon[i].Y < minPoint.Y)
                {
                    minPoint.Y = (int)imagePolygon[i].Y;
                }
                if (imagePolygon[i].X > maxPoint.X)
                {
                    maxPoint.X = (int)imagePolygon[i].X;
                }
                if (imagePolygon[i].Y > maxPoint.Y)
                {
                    maxPoint.Y = (int)imagePolygon[i].Y;
                }
            }
            if (minPoint.X < 0)
            {
                minPoint.X = 0;
            }
            if (minPoint.Y < 0)
            {
                minPoint.Y = 0;
            }
            if (maxPoint.X > OriginalImage.Size.Width)
            {
                maxPoint.X = OriginalImage.Size.Width;
            }
            if (maxPoint.Y > OriginalImage.Size.Height)
            {
                maxPoint.Y = OriginalImage.Size.Height;
            }

            // Bounding box
            Rectangle boundingBox = new Rectangle(minPoint.X, minPoint.Y, maxPoint.X - minPoint.X, maxPoint.Y - minPoint.Y);

            // Fill polygon with transparent color
            ErasePolygonFromImage(OriginalImage, boundingBox, imagePolygon, TransparentColor);
        }

        // -----------------------------------------------------------------------
        //			IsInPolygon(poly, p)
        //
        //  Parameters
        //		poly		polygon
        //      pt          point
        //
        //  Return Value
        //		Boolean		true if point is in polygon
        //
        //  Description
        //		Test if a point in a polygon
        // -----------------------------------------------------------------------
        public static bool IsInPolygon(System.Windows.Point[] poly, System.Windows.Point p)
        {
            System.Windows.Point p1;
            System.Windows.Point p2;
            bool inside = false;

            if (poly.Length < 3)
            {
                return inside;
            }

            System.Windows.Point oldPoint = new System.Windows.Point(poly[poly.Length - 1].X, poly[poly.Length - 1].Y);

            for (int i = 0; i < poly.Length; i++)
            {
                System.Windows.Point newPoint = new System.Windows.Point(poly[i].X, poly[i].Y);
                if (newPoint.X > oldPoint.X)
                {
                    p1 = oldPoint;
                    p2 = newPoint;
                }
                else
                {
                    p1 = newPoint;
                    p2 = oldPoint;
                }

                // USING LONG'S TO AVOID INTEGER OVERFLOW
                if ((newPoint.X < p.X == p.X <= oldPoint.X) && (p.Y - (long)p1.Y) * (p2.X - p1.X) < (p2.Y - (long)p1.Y) * (p.X - p1.X))
                {
                    inside = !inside;
                }

                oldPoint = newPoint;
            }
            return inside;
        }

        public float GetHandleSize()
        {
            SizeF worldSize = GetWorldSize();
            // Handles are 5% of the shorter world side. Example: 200 x 100 gives 5. Abs keeps the
            // size positive when YScale is negative.
            return Math.Min(Math.Abs(worldSize.Width), Math.Abs(worldSize.Height)) * 0.05f;
        }
        public Quavevik.PointD GetRotationHandle()
        {
            // The rotation handle sits 4 handle sizes out from the tile centre, in the centred
            // frame used for the handles.
            float radius = GetHandleSize() * 4f;
            return Quavevik.TrigonometryClass.PolarToCartesian(Quavevik.TrigonometryClass.DegreeToRadian(Quavevik.TrigonometryClass.OffsetAngle(AngleOfRotation, 0)), radius);
        }

        // -----------------------------------------------------------------------
        //			hitTestValidPixels(worldPoint, size, bTesthandles)
        //
        //  Parameters
        //		worldPoint          test point
        //      size                size to expand resize handles by
        //      bTestHandles        test for resize handles
        //
        //  Return Value
        //		Boolean		true if point hits a valid pixel on tile
        //
        //  Description
        // -----------------------------------------------------------------------
        public bool hitTestValidPixels(Quavevik.PointD worldPoint, int size, bool bTesthandles)
        {
            if (!ShowTile)
                return false;

            //  Test Hit on Tile
            if (PointInsideTile(worldPoint))
            {
                PointF localPoint = GetPointInTileCoords(worldPoint.X, worldPoint.Y);

                // The world offset is divided by the scale to give a pixel index in WorkingImage.
                // Rotation is not undone here, so on a rotated tile the pixel read may not be the
                // one under the pointer.
                int localImageX = (int)Math.Round(localPoint.X / XScale);
                int localImageY = (int)Math.Round(localPoint.Y / YScale);

                //Ensure all the points are inside the Image.
                if (localImageX < 0) return false;
                if (localImageY < 0) return false;
                if ((localImageX >= WorkingImageSize.Width)) return false;
                if ((localImageY >= WorkingImageSize.Height)) return false;
                // Both the stored size and the actual bitmap are checked, because the two can
                // disagree between a size change and the next UpdateWorkingTile.
                if (localImageX >= WorkingImage.Width) return false;
                if (localImageY >= WorkingImage.Height) return false;

                Color pixel = WorkingImage.GetPixel(localImageX, localImageY);

                if (TransparentColor != pixel)        // Pixel not background
                    return true;
            }

            if (bTesthandles)
            {
                // hit test resize handles
                if (hitTestResizeHandles(worldPoint)) return true;
                // hit test rotation handle
                if (hitTestRotationHandle(worldPoint)) return true;
                // hit test centre handle
                if (hitTestCentreHandle(worldPoint)) return true;
            }

            return false;
        }

        // -----------------------------------------------------------------------
        //			hitTestResizeHandle(worldPoint, handle)
        //
        //  Parameters
        //		worldPoint          test point
        //      handle              resize handle
        //
        //  Return Value
        //		Boolean		true if point hits the resize handle
        //
        //  Description
        //		Test if a point hits a resize handle
        // -----------------------------------------------------------------------
        public bool hitTestResizeHandle(Quavevik.PointD worldPoint, PointF handle)
        {
            // The hit box is half of the drawn handle: its half-side is a quarter of the handle
            // size, so the drawn handle is wider than the area that accepts a click.
            float halfSize = (GetHandleSize() / 4);
            SizeF worldSize = GetWorldSize();
            // Half the world size is taken off here, so the offset is measured from the tile
            // centre, the frame the handles are stored in.
            PointF localPoint = GetPointInTileCoords(worldPoint.X - worldSize.Width / 2, worldPoint.Y - worldSize.Height / 2);

            if (localPoint.X >= handle.X - halfSize && localPoint.X <= handle.X + halfSize && localPoint.Y >= handle.Y - halfSize && localPoint.Y <= handle.Y + halfSize)
            {
                return true;
            }
            return false;
        }

        // -----------------------------------------------------------------------
        //			hitTestResizeHandles(chartPoint)
        //
        //  Parameters
        //		worldPoint          test point
        //      
        //
        //  Return Value
        //		Boolean		true if point hits any resize handle
        //
        //  Description
        //		Test if a point hits any resize handles
        // -----------------------------------------------------------------------
        public bool hitTestResizeHandles(Quavevik.PointD chartPoint)
        {
            foreach (PointF handle in ResizeHandles)
            {
                if (hitTestResizeHandle(chartPoint, handle))
                    return true;
            }
            return false;
        }

        // -----------------------------------------------------------------------
        //			hitTestRotationHandle(worldPoint)
        //
        //  Parameters
        //		worldPoint          test point
        //      
        //
        //  Return Value
        //		Boolean		true if point hits rotation handle
        //
        //  Description
        //		Test if a point hits the rotation handle
        // -----------------------------------------------------------------------
        public bool hitTestRotationHandle(Quavevik.PointD worldPoint)
        {
            float halfSize = GetHandleSize()/2;
            SizeF worldSize = GetWorldSize();
            PointF localPoint = GetPointInTileCoords(worldPoint.X - (worldSize.Width / 2.0), worldPoint.Y - (worldSize.Height / 2.0));
            Quavevik.PointD rotationHandle = GetRotationHandle();

            double diffX = rotationHandle.X - localPoint.X;
            double diffY = rotationHandle.Y - localPoint.Y;
            double distanceToCentre = Math.Sqrt(diffX * diffX + diffY * diffY);

            if (distanceToCentre <= halfSize)
            {
                return true;
            }

            return false;
        }

        // -----------------------------------------------------------------------
        //			hitTestCentreHandle(worldPoint)
        //
        //  Parameters
        //		worldPoint          test point
        //      
        //
        //  Return Value
        //		Boolean		true if point hits centre handle
        //
        //  Description
        //		Test if a point hits the centre handle
        // -----------------------------------------------------------------------
        public bool hitTestCentreHandle(Quavevik.PointD worldPoint)
        {
            float halfSize = GetHandleSize() * centreHandleFactor / 2;
            PointF worldCentre = GetWorldCentre();

            double diffX = worldCentre.X - worldPoint.X;
            double diffY = worldCentre.Y - worldPoint.Y;
            double distanceToCentre = Math.Sqrt(diffX * diffX + diffY * diffY);

            return distanceToCentre <= halfSize ? true : false;
        }

        // -----------------------------------------------------------------------
        //			Tile_Paint(gfx, chart)
        //
        //  Parameters
        //		gfx
        //      chart
        //
        //  Return Value
        //
        //  Description
        // -----------------------------------------------------------------------
        public void Tile_Paint(Graphics gfx, ChartPanel chart)
        {
            if (!ShowTile)
            {
                return;
            }
            // Painting holds the tile lock while it reads the working image and coordinates, so
            // other code that locks the tile cannot change them in the middle of a frame.
            Monitor.Enter(this);
            try
            {   
                GraphicsState gfxStateRotation = gfx.Save();      // Store rotation state
                // After this translation, drawing coordinates are world units measured from the
                // tile origin relative to the camera. The draw helpers then move to the tile
                // centre.
                gfx.TranslateTransform((float)(WorkingCoordinates.UTMCoord.Easting - chart.Camera.Origin.X), (float)(WorkingCoordinates.UTMCoord.Northing - chart.Camera.Origin.Y));
                DrawTileImage(gfx, WorkingImage);
                if (chart.DrawResizeHandle)
                {
                    // Only draw selection if you're allowed
                    DrawResizeHandles(gfx);
                }
                DrawHandles(gfx, chart);
                gfx.Restore(gfxStateRotation);                   // Under rotation state
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        // -----------------------------------------------------------------------
        //			DrawTileImage(gfx, image)
        //
        //  Parameters
        //		gfx
        //      image
        //
        //  Return Value
        //
        //  Description
        // -----------------------------------------------------------------------
        public void DrawTileImage(Graphics gfx, Bitmap image)
        {
            if (!ShowTile)

                return;

            // A tile without a scale has no world size: nothing to draw, and no scale to apply.
            SizeF worldSize = GetWorldSize();
            if (worldSize.Width == 0 || worldSize.Height == 0)
            {
                return;
            }

            GraphicsState gfxStateRotation = gfx.Save();		// Store rotation state

            gfx.TranslateTransform(worldSize.Width / 2, worldSize.Height / 2);
            gfx.RotateTransform(AngleOfRotation);
            // A source pixel is scaled to its world size and the image centred on the tile centre.
            // With a negative height the image is mirrored vertically to match the world axis. A
            // rectangle is drawn, not a point array: libgdiplus ignores the transform for points.
            gfx.ScaleTransform(worldSize.Width / image.Width, worldSize.Height / image.Height);
            gfx.TranslateTransform(-image.Width / 2f, -image.Height / 2f);
            Rectangle destRect = new Rectangle(0, 0, image.Width, image.Height);
            System.Drawing.Imaging.ColorMatrix imageColorMatrix = new System.Drawing.Imaging.ColorMatrix();
            // Opacity runs from 0 to 100 and is scaled onto the alpha multiplier in [0, 1].
            imageColorMatrix.Matrix33 = Opacity / 100;

            System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
            imageAttributes.SetColorMatrix(imageColorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            gfx.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
            gfx.Restore(gfxStateRotation);
        }

        // -----------------------------------------------------------------------
        //			DrawResizeHandles(gfx)
        //
        //  Parameters
        //		gfx
        //
        //  Return Value
        //
        //  Description
        // -----------------------------------------------------------------------
        private void DrawResizeHandles(Graphics gfx)
        {
            GraphicsState gfxStateRotation = gfx.Save();      // Store rotation state

            SizeF worldSize = GetWorldSize();
            gfx.TranslateTransform(worldSize.Width / 2, worldSize.Height / 2);

            float size = GetHandleSize() / 2;            // Make visibility of handles relative to tile size

            float penWidth = size * 0.1f;
            using (Pen redPen = new Pen(Color.Red, penWidth))
            {
                gfx.DrawLines(redPen, ResizeHandles.ToArray());
            }

            foreach (PointF pt in ResizeHandles)
            {
                PointF boxPoint = new PointF(pt.X - size / 2, pt.Y - size / 2);
                RectangleF rect = new RectangleF(boxPoint, new SizeF(size, size));
                gfx.FillRectangle(Brushes.Red, rect);
            }
             
            gfx.Restore(gfxStateRotation);                   // Under rotation state
        }

        // -----------------------------------------------------------------------
        //			DrawHandles(gfx, chart)
        //
        //  Parameters
        //		gfx
        //      chart
        //
        //  Return Value
        //
        //  Description
        // -----------------------------------------------------------------------
        private void DrawHandles(Graphics gfx, ChartPanel chart)
        {
            GraphicsState gfxStateRotation = gfx.Save();      // Store rotation state

            SizeF worldSize = GetWorldSize();
            gfx.TranslateTransform(worldSize.Width / 2, worldSize.Height / 2);

            // Handle text is flipped back when YScale is negative, so the index reads upright on a
            // chart with Y pointing up.
            float inversionScale = (YScale < 0.0) ? -1f : 1f;

            // Make visibility of handles relative to tile size
            float size = GetHandleSize();                        // use buffer for rotation handle

            SizeF ellpSize = new SizeF(size, size);
            SizeF centerEllpSize = new SizeF(size * centreHandleFactor, size * centreHandleFactor);

            Color semiTrans = Color.FromArgb(75, chart.HandleColour.R, chart.HandleColour.G, chart.HandleColour.B);

            // The brush and pens are released once the handles are drawn.
            using (SolidBrush semiTransBrush = new SolidBrush(semiTrans))
            using (Pen semiTransPen = new Pen(semiTransBrush, size * 0.1f))
            using (Pen blackPen = new Pen(System.Drawing.Color.Black, size * 0.1f))
            {
                // -------------- Draw angle of rotate handle --------------------
                Quavevik.PointD handleLocation = GetRotationHandle();
                PointF handlePoint = new PointF((float)handleLocation.X, (float)handleLocation.Y);

                float length = (float)Math.Sqrt(handlePoint.X * handlePoint.X + handlePoint.Y * handlePoint.Y);
                if (length == 0)
                    length = 1;

                float vX = handlePoint.X / length;
                float vY = handlePoint.Y / length;

                PointF start = new PointF(vX * centerEllpSize.Width * 0.5f, vY * centerEllpSize.Height * 0.5f);
                // The connector runs from the edge of the centre circle to the edge of the rotation
                // circle, not from centre to centre.
                PointF end = new PointF(handlePoint.X - (vX * ellpSize.Width * 0.5f), handlePoint.Y - (vY * ellpSize.Height * 0.5f));
                gfx.DrawLine(semiTransPen, start, end);

                handlePoint.X -= (ellpSize.Width / 2);
                handlePoint.Y -= (ellpSize.Height / 2);

                gfx.FillEllipse(semiTransBrush, new RectangleF(handlePoint, ellpSize));

                gfx.DrawEllipse(blackPen, new RectangleF(handlePoint, ellpSize));

                // ------------- Draw center handle -------------------------
                PointF point = new PointF(-centerEllpSize.Width / 2, -centerEllpSize.Height / 2);

                gfx.FillEllipse(semiTransBrush, new RectangleF(point, centerEllpSize));

                gfx.DrawEllipse(blackPen, new RectangleF(point, centerEllpSize));
            }

            // ------------- Draw text in center handle -------------------------
            try
            {
                gfx.ScaleTransform(1, inversionScale);  // Deal with negative scales. (Flip Vertically)

                using (StringFormat drawFormat = new StringFormat())
                {
                    drawFormat.Alignment = StringAlignment.Center;
                    drawFormat.LineAlignment = StringAlignment.Center;

                    // A smaller font is used for two-digit indices so they fit inside the centre
                    // circle.
                    float fontSize = centerEllpSize.Height * (Index >= 10 ? 0.5f : 0.6f);

                    using (System.Drawing.Font font = new System.Drawing.Font("Microsoft Sans Serif", fontSize))
                    using (SolidBrush textBrush = new SolidBrush(chart.HandleTextColour))
                    {
                        gfx.DrawString(Index.ToString(), font, textBrush, new PointF(0, 0), drawFormat);
                    }
                }
            }
            catch (Exception)
            { 
            }

            gfx.Restore(gfxStateRotation);                   // Under rotation state
        }
    }
}
