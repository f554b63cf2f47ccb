using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Quavevik;

namespace TalvoRio
{
    /// <summary>
    /// Draws the chart, its tiles and markers through a Camera, and holds them. It hosts a
    /// read-only coordinate box showing the world position under the mouse and a chooser of the
    /// coordinate system. A project file saves it whole.
    /// </summary>
    [Serializable]
    public class ChartPanel : UserControl, ISerializable
    {
        #region Constants
        /// <summary>
        /// The names the chooser shows, in the order of CHOOSER_SYSTEMS.
        /// </summary>
        private static readonly string[] CHOOSER_NAMES = { "DD", "DMM", "DMS", "UTM" };
        private static readonly CoordinateSystem[] CHOOSER_SYSTEMS =
        {
            CoordinateSystem.LatitudeLongitudeDecimalDegree,
            CoordinateSystem.LatitudeLongitudeDecimalMinute,
            CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond,
            CoordinateSystem.UTM
        };
        /// <summary>
        /// Widgets are laid out from this point, one below the other.
        /// </summary>
        private const int WIDGET_MARGIN = 5;
        /// <summary>
        /// The largest side of an exported image in pixels. A larger area is written coarser.
        /// </summary>
        private const int MAX_EXPORT_SIDE = 10000;
        #endregion

        #region Variables
        private Camera camera;
        private ChartData chartData;
        private Image chartImage;
        private CoordinateSystem coordSystem;
        private bool drawChartImage;
        private bool backgroundTransparent;
        private Color transparentColor;
        private bool showMarker;
        private bool drawResizeHandle;
        private bool drawRotateHandle;
        private bool drawSelectionBand;
        private RectangleF selectionBand;
        private Color handleColour;
        private Color handleTextColour;
        private Color markerTextColour;
        private float fontSize;
        private List<Tile> tileList;
        private List<Marker> markerList;
        private List<PointF> polygonPointsList;
        private bool calcZoomedImage;
        private Tile chartAsTile;
        private bool chartIsFirstTile;
        private double horizontalMetresPerPixel;
        private double verticalMetresPerPixel;
        private bool viewCoordInput;
        private bool viewCoordSysChooser;
        private Point nextWidgetLocation;
        private CoordinateInput coordInput;
        private ComboBox coordSysChooser;
        #endregion

        /// <summary>
        /// Raised each time CoordSystem is set, by code or by the chooser.
        /// </summary>
        public event CoordinateSystemChangedEventHandler CoordinateSystemChanged;

        #region Get/Set
        public Camera Camera
        {
            get { return this.camera; }
        }

        public ChartData ChartData
        {
            get { return this.chartData; }
            set { this.chartData = value; this.Invalidate(); }
        }

        public Image ChartImage
        {
            get { return this.chartImage; }
            set { this.chartImage = value; this.Invalidate(); }
        }

        /// <summary>
        /// Setting it shows the system in the coordinate box and the chooser, and raises
        /// CoordinateSystemChanged.
        /// </summary>
        public CoordinateSystem CoordSystem
        {
            get { return this.coordSystem; }
            set
            {
                this.coordSystem = value;
                this.coordInput.CoordSystem = value;
                this.coordSysChooser.SelectedIndex = Array.IndexOf(CHOOSER_SYSTEMS, value);
                this.relayout();
                this.Invalidate();
                if (this.CoordinateSystemChanged != null)
                {
                    this.CoordinateSystemChanged(this, new CoordinateSystemArgs(value));
                }
            }
        }

        public bool DrawChartImage
        {
            get { return this.drawChartImage; }
            set { this.drawChartImage = value; this.Invalidate(); }
        }

        /// <summary>
        /// When true, the chart image's pixels of TransparentColor are not drawn.
        /// </summary>
        public bool BackgroundTransparent
        {
            get { return this.backgroundTransparent; }
            set { this.backgroundTransparent = value; }
        }

        public Color TransparentColor
        {
            get { return this.transparentColor; }
            set { this.transparentColor = value; }
        }

        public bool ShowMarker
        {
            get { return this.showMarker; }
            set { this.showMarker = value; this.Invalidate(); }
        }

        public bool DrawResizeHandle
        {
            get { return this.drawResizeHandle; }
            set { this.drawResizeHandle = value; this.Invalidate(); }
        }

        public bool DrawRotateHandle
        {
            get { return this.drawRotateHandle; }
            set { this.drawRotateHandle = value; }
        }

        public bool DrawSelectionBand
        {
            get { return this.drawSelectionBand; }
            set { this.drawSelectionBand = value; this.Invalidate(); }
        }

        /// <summary>
        /// The export band in world metres: X and Y are its smallest easting and northing. A band
        /// without a positive width and height selects nothing.
        /// </summary>
        public RectangleF SelectionBand
        {
            get { return this.selectionBand; }
            set { this.selectionBand = value; this.Invalidate(); }
        }

        public Color HandleColour
        {
            get { return this.handleColour; }
            set { this.handleColour = value; this.Invalidate(); }
        }

        public Color HandleTextColour
        {
            get { return this.handleTextColour; }
            set { this.handleTextColour = value; this.Invalidate(); }
        }

        public Color MarkerTextColour
        {
            get { return this.markerTextColour; }
            set { this.markerTextColour = value; this.Invalidate(); }
        }

        /// <summary>
        /// Size in points of the marker texts.
        /// </summary>
        public float FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; this.Invalidate(); }
        }

        /// <summary>
        /// The tiles, the first one drawn on top.
        /// </summary>
        public List<Tile> TileList
        {
            get { return this.tileList; }
        }

        public List<Marker> MarkerList
        {
            get { return this.markerList; }
        }

        /// <summary>
        /// The world points of the area to erase.
        /// </summary>
        public List<PointF> PolygonPointsList
        {
            get { return this.polygonPointsList; }
        }

        public bool CalcZoomedImage
        {
            get { return this.calcZoomedImage; }
            set { this.calcZoomedImage = value; }
        }

        public Tile ChartAsTile
        {
            get { return this.chartAsTile; }
            set { this.chartAsTile = value; }
        }

        public bool ChartIsFirstTile
        {
            get { return this.chartIsFirstTile; }
            set { this.chartIsFirstTile = value; }
        }

        public double HorizontalMetresPerPixel
        {
            get { return this.horizontalMetresPerPixel; }
            set { this.horizontalMetresPerPixel = value; }
        }

        public double VerticalMetresPerPixel
        {
            get { return this.verticalMetresPerPixel; }
            set { this.verticalMetresPerPixel = value; }
        }

        /// <summary>
        /// Shows or hides the box with the coordinates under the mouse.
        /// </summary>
        public bool ViewCoordInput
        {
            get { return this.viewCoordInput; }
            set { this.viewCoordInput = value; this.relayout(); }
        }

        /// <summary>
        /// Shows or hides the coordinate system chooser.
        /// </summary>
        public bool ViewCoordSysChooser
        {
            get { return this.viewCoordSysChooser; }
            set { this.viewCoordSysChooser = value; this.relayout(); }
        }

        public string CoordBoxCaption
        {
            get { return this.coordInput.Caption; }
            set { this.coordInput.Caption = value; }
        }

        /// <summary>
        /// Where the next widget goes; relayout sets it below the last visible one.
        /// </summary>
        public Point NextWidgetLocation
        {
            get { return this.nextWidgetLocation; }
            set { this.nextWidgetLocation = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor: no chart, no tiles, no markers.
        /// </summary>
        public ChartPanel()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.camera = new Camera();
            this.tileList = new List<Tile>();
            this.markerList = new List<Marker>();
            this.polygonPointsList = new List<PointF>();
            this.selectionBand = new RectangleF(-1, -1, -1, -1);
            this.handleColour = Color.White;
            this.handleTextColour = Color.Black;
            this.markerTextColour = Color.Black;
            this.fontSize = 8.25f;
            this.drawChartImage = true;
            this.transparentColor = Color.Transparent;

            this.coordInput = new CoordinateInput();
            this.coordInput.ReadOnly = true;
            this.coordInput.AutoResize = true;
            this.coordSysChooser = new ComboBox();
            this.coordSysChooser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.coordSysChooser.Items.AddRange(CHOOSER_NAMES);
            this.coordSysChooser.Width = 80;
            this.coordSysChooser.SelectedIndexChanged += new EventHandler(this.coordSysChooser_SelectedIndexChanged);
            this.Controls.Add(this.coordInput);
            this.Controls.Add(this.coordSysChooser);
            this.CoordSystem = CoordinateSystem.UTM;
        }

        /// <summary>
        /// The deserialization constructor. Only the saved state is read; the panel is used as
        /// the source of Copy.
        /// </summary>
        public ChartPanel(SerializationInfo info, StreamingContext ctxt)
        {
            this.chartData = (ChartData)info.GetValue("ChartData", typeof(ChartData));
            this.chartImage = (Image)info.GetValue("ChartImage", typeof(Image));
            this.tileList = (List<Tile>)info.GetValue("TileList", typeof(List<Tile>));
            this.coordSystem = (CoordinateSystem)info.GetValue("CoordSystem", typeof(CoordinateSystem));
            this.backgroundTransparent = (bool)info.GetValue("BackgroundTransparent", typeof(bool));
            this.transparentColor = (Color)info.GetValue("TransparentColor", typeof(Color));
        }

        /// <summary>
        /// Fills the serialization data: the chart, its image, the tiles and how they are shown.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("ChartData", this.chartData);
            info.AddValue("ChartImage", this.chartImage);
            info.AddValue("TileList", this.tileList);
            info.AddValue("CoordSystem", this.coordSystem);
            info.AddValue("BackgroundTransparent", this.backgroundTransparent);
            info.AddValue("TransparentColor", this.transparentColor);
        }

        /// <summary>
        /// Takes the chart image, tiles, coordinate system and transparency of another panel.
        /// The chart data is not copied.
        /// </summary>
        /// <param name="other">A panel read from a project file</param>
        public void Copy(ChartPanel other)
        {
            this.deleteAllTiles();
            this.ChartImage = other.ChartImage;
            this.tileList.AddRange(other.TileList);
            this.BackgroundTransparent = other.BackgroundTransparent;
            this.TransparentColor = other.TransparentColor;
            this.RefreshTileList();
            this.CoordSystem = other.CoordSystem;
        }
        #endregion

        #region Layout and mouse
        /// <summary>
        /// Places the visible widgets from the top left, one below the other.
        /// </summary>
        public void relayout()
        {
            Point location = new Point(WIDGET_MARGIN, WIDGET_MARGIN);
            this.coordInput.Visible = this.viewCoordInput;
            if (this.viewCoordInput)
            {
                this.coordInput.Location = location;
                location.Y += this.coordInput.Height + WIDGET_MARGIN;
            }
            this.coordSysChooser.Visible = this.viewCoordSysChooser;
            if (this.viewCoordSysChooser)
            {
                this.coordSysChooser.Location = location;
                location.Y += this.coordSysChooser.Height + WIDGET_MARGIN;
            }
            this.nextWidgetLocation = location;
        }

        private void coordSysChooser_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.coordSysChooser.SelectedIndex;
            if (index >= 0 && CHOOSER_SYSTEMS[index] != this.coordSystem)
            {
                this.CoordSystem = CHOOSER_SYSTEMS[index];
            }
        }

        protected override void OnResize(EventArgs e)
        {
            this.camera.ClientSize = this.ClientSize;
            base.OnResize(e);
        }

        /// <summary>
        /// The coordinate box follows the mouse while a chart is loaded.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.viewCoordInput && this.chartData != null && this.chartData.ChartDataLoaded
                && this.coordSystem != CoordinateSystem.None)
            {
                this.coordInput.Coordinates = this.convertMouseToCoordinate(e.X, e.Y);
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Converts a panel pixel to world coordinates, as UTM in the chart origin's zone.
        /// </summary>
        public Coordinates convertMouseToCoordinate(double x, double y)
        {
            PointD world = this.camera.ConvertMouseToWorld(x, y);
            return new Coordinates(new UTM(world.X, world.Y, this.getZone()), this.getEllipsoid());
        }

        public void zoomIn()
        {
            this.camera.ZoomIn();
            this.Invalidate();
        }

        public void zoomOut()
        {
            this.camera.ZoomOut();
            this.Invalidate();
        }

        /// <summary>
        /// Removes the chart, its image, the tiles, the markers, the erase polygon and the band.
        /// </summary>
        public void resetChartPanel()
        {
            this.chartData = null;
            this.chartImage = null;
            this.deleteAllTiles();
            this.markerList.Clear();
            this.polygonPointsList.Clear();
            this.selectionBand = new RectangleF(-1, -1, -1, -1);
            this.Invalidate();
        }

        /// <summary>
        /// The chart origin's UTM zone, else the first tile's, else the default zone.
        /// </summary>
        private UTMZone getZone()
        {
            if (this.chartData != null && this.chartData.ChartPointOfOrigin != null)
            {
                return this.chartData.ChartPointOfOrigin.UTMCoord.Zone;
            }
            foreach (Tile tile in this.tileList)
            {
                if (tile.WorkingCoordinates != null)
                {
                    return tile.WorkingCoordinates.UTMCoord.Zone;
                }
            }
            return new UTMZone();
        }

        private Ellipsoid getEllipsoid()
        {
            if (this.chartData != null && this.chartData.ChartPointOfOrigin != null
                && this.chartData.ChartPointOfOrigin.Ellipsoid != null)
            {
                return this.chartData.ChartPointOfOrigin.Ellipsoid;
            }
            return Ellipsoid.WGS84;
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics gfx = e.Graphics;
            if (this.chartData != null && this.chartData.ChartPointOfOrigin != null)
            {
                this.camera.PushCamera(gfx);
                try
                {
                    if (this.drawChartImage && this.chartImage != null)
                    {
                        this.drawChart(gfx, this.camera.Origin.X, this.camera.Origin.Y);
                    }
                    for (int i = this.tileList.Count - 1; i >= 0; i--)
                    {
                        if (this.tileList[i].WorkingCoordinates != null && this.tileList[i].WorkingImage != null)
                        {
                            this.tileList[i].Tile_Paint(gfx, this);
                        }
                    }
                }
                finally
                {
                    this.camera.PopCamera(gfx);
                }
            }
            if (this.showMarker)
            {
                this.drawMarkers(gfx);
            }
            if (this.drawSelectionBand && this.selectionBand.Width > 0 && this.selectionBand.Height > 0)
            {
                Point corner1 = this.camera.ConvertWorldToMouse(this.selectionBand.Left, this.selectionBand.Bottom);
                Point corner2 = this.camera.ConvertWorldToMouse(this.selectionBand.Right, this.selectionBand.Top);
                using (Pen pen = new Pen(this.handleColour, 1))
                {
                    pen.DashStyle = DashStyle.Dash;
                    gfx.DrawRectangle(pen, Rectangle.FromLTRB(corner1.X, corner1.Y, corner2.X, corner2.Y));
                }
            }
            if (this.polygonPointsList.Count > 0)
            {
                Point[] points = new Point[this.polygonPointsList.Count];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = this.camera.ConvertWorldToMouse(this.polygonPointsList[i].X, this.polygonPointsList[i].Y);
                    gfx.FillRectangle(Brushes.Red, points[i].X - 2, points[i].Y - 2, 5, 5);
                }
                if (points.Length > 1)
                {
                    gfx.DrawLines(Pens.Red, points);
                }
            }
        }

        /// <summary>
        /// Draws the chart image over its world rectangle, relative to the given world point.
        /// </summary>
        private void drawChart(Graphics gfx, double relativeToX, double relativeToY)
        {
            float x = (float)(this.chartData.ChartPointOfOrigin.UTMCoord.Easting - relativeToX);
            float y = (float)(this.chartData.ChartPointOfOrigin.UTMCoord.Northing - relativeToY);
            float width = (float)this.chartData.ChartRealSize.ChartWidth;
            float height = (float)this.chartData.ChartRealSize.ChartHeight;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                if (this.backgroundTransparent)
                {
                    attributes.SetColorKey(this.transparentColor, this.transparentColor);
                }
                // Mono's GDI+ ignores the world transform when drawing to destination points, so
                // the image's pixel rectangle is drawn under a transform onto the world rectangle.
                GraphicsState state = gfx.Save();
                gfx.TranslateTransform(x, y);
                gfx.ScaleTransform(width / this.chartImage.Width, -height / this.chartImage.Height);
                gfx.DrawImage(this.chartImage, new Rectangle(0, 0, this.chartImage.Width, this.chartImage.Height),
                    0, 0, this.chartImage.Width, this.chartImage.Height, GraphicsUnit.Pixel, attributes);
                gfx.Restore(state);
            }
        }

        /// <summary>
        /// Each marker's image at its own pixel size, then its ID, coordinate and comment as its
        /// marker type allows.
        /// </summary>
        private void drawMarkers(Graphics gfx)
        {
            using (Font font = new Font(this.Font.FontFamily, this.fontSize))
            using (SolidBrush brush = new SolidBrush(this.markerTextColour))
            {
                foreach (Marker marker in this.markerList)
                {
                    Rectangle bounds = this.getMarkerBounds(marker);
                    if (marker.ShowMarker() && marker.OriginalImage != null)
                    {
                        gfx.DrawImage(marker.OriginalImage, bounds);
                    }
                    StringBuilder text = new StringBuilder();
                    if (marker.ShowMarker())
                    {
                        text.AppendLine(marker.MarkerID);
                    }
                    if (marker.ShowCoordinate())
                    {
                        text.AppendLine(this.coordinateToString(marker.WorkingCoordinates));
                    }
                    if (marker.ShowComment() && marker.Comment != null)
                    {
                        text.AppendLine(string.Join(" ", marker.Comment).Trim());
                    }
                    gfx.DrawString(text.ToString(), font, brush, bounds.Right + 2, bounds.Top);
                }
            }
        }

        /// <summary>
        /// The coordinate in the panel's system, from its UTM position.
        /// </summary>
        private string coordinateToString(Coordinates coordinates)
        {
            UTM utm = coordinates.UTMCoord;
            if (this.coordSystem == CoordinateSystem.UTM)
            {
                return utm.EastingToString() + ", " + utm.NorthingToString();
            }
            Ellipsoid ellipsoid = coordinates.Ellipsoid != null ? coordinates.Ellipsoid : Ellipsoid.WGS84;
            return new Coordinates(utm, ellipsoid).LatitudeLongitude.ToString(this.coordSystem);
        }

        /// <summary>
        /// The screen rectangle of a marker's image, centred on its working position.
        /// </summary>
        private Rectangle getMarkerBounds(Marker marker)
        {
            Point centre = this.camera.ConvertWorldToMouse(marker.WorkingCoordinates.UTMCoord.Easting,
                marker.WorkingCoordinates.UTMCoord.Northing);
            Size size = marker.OriginalImage != null ? marker.OriginalImage.Size : new Size(16, 16);
            return new Rectangle(centre.X - size.Width / 2, centre.Y - size.Height / 2, size.Width, size.Height);
        }
        #endregion

        #region Tiles
        /// <summary>
        /// Adds a tile at the end of the list. A tile without a world file is accepted; the caller
        /// places it.
        /// </summary>
        /// <returns>false when the tile has no image</returns>
        public bool addTile(Tile tile)
        {
            if (tile == null || tile.OriginalImage == null)
            {
                return false;
            }
            this.tileList.Add(tile);
            tile.Index = this.tileList.Count;
            this.Invalidate();
            return true;
        }

        public Tile getTile(int index)
        {
            return (index >= 0 && index < this.tileList.Count) ? this.tileList[index] : null;
        }

        public void deleteTile(int index)
        {
            if (index >= 0 && index < this.tileList.Count)
            {
                Tile tile = this.tileList[index];
                this.tileList.RemoveAt(index);
                tile.Dispose();
                this.RefreshTileList();
                this.Invalidate();
            }
        }

        public void deleteAllTiles()
        {
            foreach (Tile tile in this.tileList)
            {
                tile.Dispose();
            }
            this.tileList.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Moves a tile one place toward the top of the drawing order.
        /// </summary>
        public void moveTileUp(int index)
        {
            if (index > 0 && index < this.tileList.Count)
            {
                this.swapTiles(index, index - 1);
            }
        }

        /// <summary>
        /// Moves a tile one place toward the bottom of the drawing order.
        /// </summary>
        public void moveTileDown(int index)
        {
            if (index >= 0 && index < this.tileList.Count - 1)
            {
                this.swapTiles(index, index + 1);
            }
        }

        private void swapTiles(int first, int second)
        {
            Tile tile = this.tileList[first];
            this.tileList[first] = this.tileList[second];
            this.tileList[second] = tile;
            this.RefreshTileList();
            this.Invalidate();
        }

        /// <summary>
        /// Moves the tiles at the given indices, in list order, to stand together before the tile
        /// now at index. An index equal to the tile count sends them to the end.
        /// </summary>
        public void moveTilesToIndex(List<int> indices, int index)
        {
            List<int> sorted = new List<int>();
            foreach (int i in indices)
            {
                if (i >= 0 && i < this.tileList.Count && !sorted.Contains(i))
                {
                    sorted.Add(i);
                }
            }
            sorted.Sort();
            List<Tile> moved = new List<Tile>();
            int target = Math.Max(0, Math.Min(index, this.tileList.Count));
            for (int i = sorted.Count - 1; i >= 0; i--)
            {
                moved.Insert(0, this.tileList[sorted[i]]);
                this.tileList.RemoveAt(sorted[i]);
                if (sorted[i] < target)
                {
                    target--;
                }
            }
            this.tileList.InsertRange(target, moved);
            this.RefreshTileList();
            this.Invalidate();
        }

        /// <summary>
        /// Numbers the tiles from 1 in list order and rebuilds the working images whose size
        /// changed.
        /// </summary>
        public void RefreshTileList()
        {
            for (int i = 0; i < this.tileList.Count; i++)
            {
                this.tileList[i].Index = i + 1;
                if (this.tileList[i].OriginalImage != null)
                {
                    this.tileList[i].UpdateWorkingTile();
                }
            }
        }

        /// <summary>
        /// Rebuilds a tile's working image after its original image was edited.
        /// </summary>
        private static void rebuildWorkingImage(Tile tile)
        {
            tile.WorkingImage = null;
            tile.UpdateWorkingTile();
        }
        #endregion

        #region Hit tests
        /// <summary>
        /// The top visible tile with a drawn pixel, or a handle when testHandles, at the point.
        /// </summary>
        public Tile getTileByHitTest(PointD worldPoint, int size, bool testHandles)
        {
            foreach (Tile tile in this.visibleTiles())
            {
                if (tile.hitTestValidPixels(worldPoint, size, testHandles))
                {
                    return tile;
                }
            }
            return null;
        }

        public Tile getTileByCentre(PointD worldPoint)
        {
            foreach (Tile tile in this.visibleTiles())
            {
                if (tile.hitTestCentreHandle(worldPoint))
                {
                    return tile;
                }
            }
            return null;
        }

        public Tile getRotatingHandle(PointD worldPoint)
        {
            foreach (Tile tile in this.visibleTiles())
            {
                if (tile.hitTestRotationHandle(worldPoint))
                {
                    return tile;
                }
            }
            return null;
        }

        public Tile getResizableTile(PointD worldPoint)
        {
            foreach (Tile tile in this.visibleTiles())
            {
                if (tile.hitTestResizeHandles(worldPoint))
                {
                    return tile;
                }
            }
            return null;
        }

        /// <summary>
        /// The resize handle of the top resizable tile under the point: 0 top left, then clockwise
        /// to 7 left; -1 for none.
        /// </summary>
        public int getResizeHandleIndex(PointD worldPoint)
        {
            Tile tile = this.getResizableTile(worldPoint);
            if (tile != null)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (tile.hitTestResizeHandle(worldPoint, tile.ResizeHandles[i]))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// The sizing cursor for a resize handle.
        /// </summary>
        public Cursor getResizeCursor(int handleIndex)
        {
            switch (handleIndex)
            {
                case 0:
                case 4:
                    return Cursors.SizeNWSE;
                case 2:
                case 6:
                    return Cursors.SizeNESW;
                case 1:
                case 5:
                    return Cursors.SizeNS;
                case 3:
                case 7:
                    return Cursors.SizeWE;
                default:
                    return Cursors.Default;
            }
        }

        /// <summary>
        /// The top visible tile whose outline holds the point.
        /// </summary>
        public Tile getClosestVisibleTile(PointD worldPoint)
        {
            foreach (Tile tile in this.visibleTiles())
            {
                if (tile.PointInsideTile(worldPoint))
                {
                    return tile;
                }
            }
            return null;
        }

        /// <summary>
        /// The top shown marker whose drawn image holds the point.
        /// </summary>
        public Marker getMarkerFromCoord(PointD worldPoint)
        {
            if (!this.showMarker)
            {
                return null;
            }
            Point point = this.camera.ConvertWorldToMouse(worldPoint.X, worldPoint.Y);
            for (int i = this.markerList.Count - 1; i >= 0; i--)
            {
                if (this.getMarkerBounds(this.markerList[i]).Contains(point))
                {
                    return this.markerList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The shown and placed tiles, top first.
        /// </summary>
        private List<Tile> visibleTiles()
        {
            List<Tile> tiles = new List<Tile>();
            foreach (Tile tile in this.tileList)
            {
                if (tile.ShowTile && tile.WorkingCoordinates != null && tile.WorkingImage != null)
                {
                    tiles.Add(tile);
                }
            }
            return tiles;
        }
        #endregion

        #region Erasing
        /// <summary>
        /// Applies each visible tile's own shadow removal.
        /// </summary>
        public void removeUnwantedShadows()
        {
            foreach (Tile tile in this.visibleTiles())
            {
                tile.RemoveUnwantedShadows();
                rebuildWorkingImage(tile);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Erases a stroke from start to end on the tile.
        /// </summary>
        public void removeUnwantedShadowsManual(Tile tile, PointD start, PointD end)
        {
            tile.RemoveUnwantedShadowsManual(start, end);
            rebuildWorkingImage(tile);
            this.Invalidate();
        }

        public void AddPolygonPoint(PointF point)
        {
            this.polygonPointsList.Add(point);
            this.Invalidate();
        }

        /// <summary>
        /// Erases the inside of the polygon from every visible tile, then clears the polygon.
        /// </summary>
        public void ApplyEraseArea()
        {
            foreach (Tile tile in this.visibleTiles())
            {
                tile.RemoveUnwantedShadowsInPolygon(this.polygonPointsList);
                rebuildWorkingImage(tile);
            }
            this.polygonPointsList.Clear();
            this.Invalidate();
        }
        #endregion

        #region Images out
        /// <summary>
        /// Writes the selection band, or the whole chart when none is drawn, with the chart image
        /// when it is shown and the visible tiles.
        /// </summary>
        public void SaveBitmap(string fileName)
        {
            if (this.chartData == null || this.chartData.ChartPointOfOrigin == null)
            {
                return;
            }
            double left, top, width, height;
            // A band left behind when another tool was chosen is hidden, so it is not drawn.
            if (this.drawSelectionBand && this.selectionBand.Width > 0 && this.selectionBand.Height > 0)
            {
                left = this.selectionBand.Left;
                top = this.selectionBand.Bottom;
                width = this.selectionBand.Width;
                height = this.selectionBand.Height;
            }
            else
            {
                left = this.chartData.ChartPointOfOrigin.UTMCoord.Easting;
                top = this.chartData.ChartPointOfOrigin.UTMCoord.Northing;
                width = this.chartData.ChartRealSize.ChartWidth;
                height = this.chartData.ChartRealSize.ChartHeight;
            }
            bool withChart = this.drawChartImage && this.chartImage != null;
            List<Tile> tiles = this.visibleTiles();
            SizeF pixel = withChart
                ? new SizeF((float)(this.chartData.ChartRealSize.ChartWidth / this.chartImage.Width),
                    (float)(this.chartData.ChartRealSize.ChartHeight / this.chartImage.Height))
                : finestPixel(tiles);
            this.saveArea(fileName, left, top, width, height, pixel, tiles, withChart);
        }

        /// <summary>
        /// Writes the tile as shown, over its outline.
        /// </summary>
        public void SaveTile(string fileName, Tile tile)
        {
            List<Tile> tiles = new List<Tile>();
            tiles.Add(tile);
            double left, top, width, height;
            getOutline(tiles, out left, out top, out width, out height);
            this.saveArea(fileName, left, top, width, height, finestPixel(tiles), tiles, false);
        }

        /// <summary>
        /// Writes all visible tiles as one image.
        /// </summary>
        public void saveAllTiles(string fileName)
        {
            List<Tile> tiles = this.visibleTiles();
            if (tiles.Count > 0)
            {
                double left, top, width, height;
                getOutline(tiles, out left, out top, out width, out height);
                this.saveArea(fileName, left, top, width, height, finestPixel(tiles), tiles, false);
            }
        }

        /// <summary>
        /// The visible tiles become one new tile with the same look and place, standing where the
        /// top one stood.
        /// </summary>
        public void MergeAllTiles()
        {
            List<Tile> tiles = this.visibleTiles();
            if (tiles.Count == 0)
            {
                return;
            }
            double left, top, width, height;
            getOutline(tiles, out left, out top, out width, out height);
            SizeF pixel = finestPixel(tiles);
            Bitmap image = this.renderArea(left, top, width, height, ref pixel, tiles, false);
            Coordinates origin = new Coordinates(new UTM(left, top, this.getZone()), this.getEllipsoid());

            Tile merged = new Tile("");
            merged.OriginalImage = image;
            merged.XScale = pixel.Width;
            merged.YScale = -pixel.Height;
            merged.OriginalWorldCoordinates = origin;
            merged.WorkingCoordinates = new Coordinates(origin);
            merged.Opacity = 100;

            int index = this.tileList.IndexOf(tiles[0]);
            foreach (Tile tile in tiles)
            {
                this.tileList.Remove(tile);
                tile.Dispose();
            }
            this.tileList.Insert(Math.Min(index, this.tileList.Count), merged);
            this.RefreshTileList();
            this.Invalidate();
        }

        /// <summary>
        /// The world rectangle holding the tiles as drawn, rotation included.
        /// </summary>
        private static void getOutline(List<Tile> tiles, out double left, out double top, out double width, out double height)
        {
            double right = double.MinValue, bottom = double.MaxValue;
            left = double.MaxValue;
            top = double.MinValue;
            foreach (Tile tile in tiles)
            {
                SizeF size = tile.GetWorldSize();
                double angle = TrigonometryClass.DegreeToRadian(tile.AngleOfRotation);
                double halfWidth = (Math.Abs(size.Width * Math.Cos(angle)) + Math.Abs(size.Height * Math.Sin(angle))) / 2;
                double halfHeight = (Math.Abs(size.Width * Math.Sin(angle)) + Math.Abs(size.Height * Math.Cos(angle))) / 2;
                double centreX = tile.WorkingCoordinates.UTMCoord.Easting + size.Width / 2.0;
                double centreY = tile.WorkingCoordinates.UTMCoord.Northing + size.Height / 2.0;
                left = Math.Min(left, centreX - halfWidth);
                right = Math.Max(right, centreX + halfWidth);
                top = Math.Max(top, centreY + halfHeight);
                bottom = Math.Min(bottom, centreY - halfHeight);
            }
            width = right - left;
            height = top - bottom;
        }

        /// <summary>
        /// The smallest pixel size, in metres, of the tiles.
        /// </summary>
        private static SizeF finestPixel(List<Tile> tiles)
        {
            double x = double.MaxValue, y = double.MaxValue;
            foreach (Tile tile in tiles)
            {
                x = Math.Min(x, Math.Abs(tile.XScale));
                y = Math.Min(y, Math.Abs(tile.YScale));
            }
            return tiles.Count > 0 ? new SizeF((float)x, (float)y) : new SizeF(1, 1);
        }

        /// <summary>
        /// Draws the tiles, and the chart image when asked, as on screen but without handles, into
        /// a bitmap covering the world rectangle. The pixel size grows when the bitmap would be
        /// larger than MAX_EXPORT_SIDE.
        /// </summary>
        private Bitmap renderArea(double left, double top, double width, double height, ref SizeF pixel, List<Tile> tiles, bool withChart)
        {
            double pixelWidth = Math.Max(pixel.Width, width / MAX_EXPORT_SIDE);
            double pixelHeight = Math.Max(pixel.Height, height / MAX_EXPORT_SIDE);
            pixel = new SizeF((float)pixelWidth, (float)pixelHeight);
            int columns = Math.Max(1, (int)Math.Ceiling(width / pixelWidth - 1e-6));
            int rows = Math.Max(1, (int)Math.Ceiling(height / pixelHeight - 1e-6));
            Bitmap bitmap = new Bitmap(columns, rows, PixelFormat.Format32bppArgb);
            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                gfx.Clear(Color.Transparent);
                gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gfx.ScaleTransform((float)(1 / pixelWidth), (float)(-1 / pixelHeight));
                if (withChart)
                {
                    this.drawChart(gfx, left, top);
                }
                for (int i = tiles.Count - 1; i >= 0; i--)
                {
                    GraphicsState state = gfx.Save();
                    gfx.TranslateTransform((float)(tiles[i].WorkingCoordinates.UTMCoord.Easting - left),
                        (float)(tiles[i].WorkingCoordinates.UTMCoord.Northing - top));
                    tiles[i].DrawTileImage(gfx, tiles[i].WorkingImage);
                    gfx.Restore(state);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Renders the world rectangle and writes it by the file's extension: .kmz a zip of
        /// doc.kml and a PNG, .png a PNG, else a BMP; a BMP or PNG gets a world file beside it.
        /// </summary>
        private void saveArea(string fileName, double left, double top, double width, double height, SizeF pixel, List<Tile> tiles, bool withChart)
        {
            using (Bitmap bitmap = this.renderArea(left, top, width, height, ref pixel, tiles, withChart))
            {
                string extension = Path.GetExtension(fileName).ToLowerInvariant();
                if (extension == ".kmz")
                {
                    this.saveKmz(fileName, bitmap, left, top, bitmap.Width * pixel.Width, bitmap.Height * pixel.Height);
                    return;
                }
                bool png = extension == ".png";
                bitmap.Save(fileName, png ? ImageFormat.Png : ImageFormat.Bmp);
                string[] lines =
                {
                    pixel.Width.ToString("R", CultureInfo.InvariantCulture), "0", "0",
                    (-pixel.Height).ToString("R", CultureInfo.InvariantCulture),
                    left.ToString("R", CultureInfo.InvariantCulture),
                    top.ToString("R", CultureInfo.InvariantCulture)
                };
                File.WriteAllLines(Path.ChangeExtension(fileName, png ? ".pgw" : ".bpw"), lines);
            }
        }

        /// <summary>
        /// Writes a KMZ: doc.kml with a GroundOverlay whose LatLonBox comes from the rectangle's
        /// corners, and the image as PNG.
        /// </summary>
        private void saveKmz(string fileName, Bitmap bitmap, double left, double top, double width, double height)
        {
            double north = double.MinValue, south = double.MaxValue, east = double.MinValue, west = double.MaxValue;
            double[,] corners = { { left, top }, { left + width, top }, { left, top - height }, { left + width, top - height } };
            for (int i = 0; i < 4; i++)
            {
                LatitudeLongitude corner = new Coordinates(new UTM(corners[i, 0], corners[i, 1], this.getZone()),
                    this.getEllipsoid()).LatitudeLongitude;
                north = Math.Max(north, corner.Latitude);
                south = Math.Min(south, corner.Latitude);
                east = Math.Max(east, corner.Longitude);
                west = Math.Min(west, corner.Longitude);
            }
            string name = Path.GetFileNameWithoutExtension(fileName);
            string imageName = "files/" + name + ".png";
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                using (Stream entry = zip.CreateEntry("doc.kml").Open())
                using (XmlTextWriter writer = new XmlTextWriter(entry, new UTF8Encoding(false)))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");
                    writer.WriteStartElement("Document");
                    writer.WriteElementString("name", name);
                    writer.WriteStartElement("GroundOverlay");
                    writer.WriteElementString("name", name);
                    writer.WriteStartElement("Icon");
                    writer.WriteElementString("href", imageName);
                    writer.WriteEndElement();
                    writer.WriteStartElement("LatLonBox");
                    writer.WriteElementString("north", north.ToString("R", CultureInfo.InvariantCulture));
                    writer.WriteElementString("south", south.ToString("R", CultureInfo.InvariantCulture));
                    writer.WriteElementString("east", east.ToString("R", CultureInfo.InvariantCulture));
                    writer.WriteElementString("west", west.ToString("R", CultureInfo.InvariantCulture));
                    writer.WriteEndDocument();
                }
                using (MemoryStream png = new MemoryStream())
                using (Stream entry = zip.CreateEntry(imageName).Open())
                {
                    bitmap.Save(png, ImageFormat.Png);
                    png.WriteTo(entry);
                }
            }
        }
        #endregion

        #region Markers
        /// <summary>
        /// Adds the marker of one line of a .mrk or .csv file, placed with the chart origin's
        /// zone. A line that does not give a marker is skipped.
        /// </summary>
        public void addMarker(string markerLine, string fileName)
        {
            Marker marker;
            try
            {
                marker = Marker.CreateMarkerFromString(markerLine, fileName,
                    this.chartData != null ? this.chartData.ChartPointOfOrigin : null);
            }
            catch (Exception)
            {
                marker = null;
            }
            if (marker != null)
            {
                this.markerList.Add(marker);
            }
        }

        public void deleteMarker(Marker marker)
        {
            this.markerList.Remove(marker);
            this.Invalidate();
        }

        public void saveMarkerToCSVFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                foreach (Marker marker in this.markerList)
                {
                    marker.saveToCSVFile(writer);
                }
            }
        }

        public void saveMarkerToMRKFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                foreach (Marker marker in this.markerList)
                {
                    marker.saveToMRKFile(writer);
                }
            }
        }

        /// <summary>
        /// Writes one NMEA $GPWPL sentence per marker, numbered from 1.
        /// </summary>
        public void saveMarkerToWPLFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                for (int i = 0; i < this.markerList.Count; i++)
                {
                    this.markerList[i].saveToWPLFile(writer, i + 1);
                }
            }
        }

        /// <summary>
        /// Writes a KML document with one Placemark per marker, numbered from 1.
        /// </summary>
        public void saveMarkerToKMLFile(string fileName)
        {
            using (XmlTextWriter writer = new XmlTextWriter(fileName, new UTF8Encoding(false)))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");
                writer.WriteStartElement("Document");
                for (int i = 0; i < this.markerList.Count; i++)
                {
                    this.markerList[i].saveToKMLFile(writer, i + 1);
                }
                writer.WriteEndDocument();
            }
        }
        #endregion
    }
}
