/*
 * Drives the main window: the menu items and toolbar buttons are wired to handlers here that
 * create or load a chart, add and edit georeferenced tiles, import and export markers, and save
 * projects, while chartPanel and the tile list view do most of the drawing and data work. A chart
 * comes from a registry entry, from the chart dialog, from the first tile added when none is
 * loaded, or from a project file, and most of these paths then fit the camera with
 * InitializeCamera and enable the zoom controls. Mouse input runs in three steps: MouseDown
 * records the world position, the tile or marker that was hit and a grab offset; MouseMove hands
 * off to one handler for the active tool; MouseUp clears the drag state. UpdateToolStripButtons
 * keeps the tools mutually exclusive, and each menu item is kept in step with its toolbar twin.
 * Preferences are read from and written back to the application settings, and a timer serializes
 * the whole panel every few minutes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quavevik;
using Microsoft.Win32;
using Crom.Controls.Docking;
using System.Xml.Serialization;
namespace TalvoRio
{
    public partial class MainForm : Form
    {
        #region Constants
        /// <summary>
        /// Tolerance passed to getTileByHitTest in chartPanel_MouseMove when picking the tile under
        /// the pointer.
        /// </summary>
        private const int SIZE_HITTEST = 10;
        private const int SIZE_ROTATION = 10;
        private const int SIZE_TRANSLATE = 20;
        /// <summary>
        /// Registry path under the current user's hive; each subkey names one chart, and its values
        /// are read by ChartData's registry constructor.
        /// </summary>
        private const string SUBKEY_CHARTS = "Software\\SystemTechnologies\\SeaNet\\Charts";
       
        /// <summary>
        /// A fresh Guid for each form instance. Field initializers run before the constructor body,
        /// so the value already exists when InitializeComponent registers the tile list form with
        /// mainDocker under this id.
        /// </summary>
        System.Guid TILE_LIST_FORM_ID = System.Guid.NewGuid();
        #endregion

        #region Properties
        /// <summary>
        /// Setting this stores the flag and asks chartPanel to lay itself out again. The tile list
        /// toggle and MainForm_Shown change the tile list's visibility through this property.
        /// </summary>
        public bool ViewListViewTileNodes
        {
            get
            {
                return viewListViewTileNodes;
            }
            set
            {
                 viewListViewTileNodes = value;
                  // relayout runs on every assignment, even when the value does not change.
                  chartPanel.relayout();
            }
        }
        #endregion

        #region Local Variables
        // What the mouse position is in world coordinates.
        private PointD currWorldPosition;
        /// <summary>
        /// World position from the previous MouseMove. Panning uses the difference from it as its
        /// step, and the erase tool erases along the segment from it to the current position.
        /// </summary>
        private PointD prevWorldPosition;

        /// <summary>
        /// True between MouseDown and MouseUp on the chart panel. The move handlers use it to tell
        /// a drag from a hover.
        /// </summary>
        private bool isMouseDown;
        /// <summary>
        /// World position of the last MouseDown. Resize changes and the selection band are measured
        /// from this fixed anchor, not from the previous move. Set to (-1,-1) until the first
        /// press.
        /// </summary>
        private PointD mouseDownPosition;
        /// <summary>
        /// Distance from the grab point to the centre of the dragged tile or marker, or to the
        /// rotation handle tip, so the object keeps its place under the pointer instead of jumping
        /// to it.
        /// </summary>
        private PointD mouseDownOffset;

        /// <summary>
        /// Tile being hovered or dragged. MouseMove refreshes it by hit test whenever no drag holds
        /// it, and MouseUp clears it.
        /// </summary>
        private Tile currentTile;
        /// <summary>
        /// currentMarker is the marker being dragged by the move marker tool; markerToDelete is the
        /// marker under the last MouseDown, used by the marker context menu.
        /// </summary>
        private Marker currentMarker, markerToDelete;
        /// <summary>
        /// World size of the tile being resized, captured once at MouseDown so every resize step is
        /// computed from the size the drag started with.
        /// </summary>
        private SizeF currentImageTileSize;

        /// <summary>
        /// Resize handle number 0 to 7 under the pointer, as returned by getResizeHandleIndex, or
        /// -1 when no handle is hit.
        /// </summary>
        private int resizeHandleIndex;

        /// <summary>
        /// One-based numbers of the tiles whose checkbox is ticked in the list; ItemChecked adds
        /// and removes them, and project loading adds every tile.
        /// </summary>
        List<int> tilesSelectedList;
        /// <summary>
        /// Shared settings object; InitializeLocalVariable reloads it, and the handlers below
        /// persist changes with Save.
        /// </summary>
        internal Properties.Settings settings = Properties.Settings.Default;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // Must run first: every control and chartPanel used by the next two calls is created
            // here.
            InitializeComponent();
            // Copies stored settings onto the controls that InitializeComponent just created and
            // starts the autosave timer.
            InitializeLocalVariable();
            // Builds the custom cursors from the form's resources.
            InitializeCursors();
        }

        /// <summary>
        /// Backing field for ViewListViewTileNodes; InitializeLocalVariable sets it directly so no
        /// relayout happens before the form is shown.
        /// </summary>
        private bool viewListViewTileNodes;
        /// <summary>
        /// Project file used by Save and autosave. Null or empty sends Save through Save As;
        /// clearing the project sets it back to null.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Autosave timer created in InitializeLocalVariable; it is added to the components
        /// container, so disposing the form disposes it.
        /// </summary>
        private Timer autoSaveTimer;
        
        /// <summary>
        /// Whether the docked tile list is set to auto-hide. Its initializer runs before
        /// InitializeComponent, which docks the list with this value, so the list starts pinned
        /// open.
        /// </summary>
        private bool bAutoHideTileList = false;
        
       

        #region File Menu

        /// <summary>
        /// Refreshes the check marks each time the View menu opens, because the toolbar buttons can
        /// change the same settings while the menu is closed.
        /// </summary>
        private void toolStripMenuItemView_DropDownOpening(object sender, EventArgs e)
        {
            mouseCoordinatesToolStripMenuItem.Checked = chartPanel.ViewCoordInput;
            coordinateSystemToolStripMenuItem.Checked = chartPanel.ViewCoordSysChooser;
            tileListToolStripMenuItem.Checked = viewListViewTileNodes;
        }

        /// <summary>
        /// Handles the exit click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            // Close raises the normal form closing sequence; nothing is saved here.
            Close();
        }

        /// <summary>
        /// Rebuilds the chart submenu from the registry each time it opens, so charts added
        /// elsewhere show up without a restart.
        /// </summary>
        private void toolStripMenuItemOpenSeanetChart_DropDownOpening(
            object sender, EventArgs e)
        {
            // OpenSubKey returns null when the path does not exist; the submenu then keeps
            // whatever items it had before.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(SUBKEY_CHARTS);
            if (key != null)
            {
                // Clearing first prevents duplicate entries and keeps the counter i in step with
                // the item just added.
                toolStripMenuItemOpenSeanetChart.DropDownItems.Clear();
                int i = 0;
                // One menu item per subkey name; the name doubles as the lookup key in
                // toolStripMenuItemChart_Click.
                foreach (string subKey in key.GetSubKeyNames())
                {
                    toolStripMenuItemOpenSeanetChart.DropDownItems.Add(
                        new ToolStripMenuItem(subKey));
                    // Attaches the click handler to the item just added; i always equals its
                    // position because the list was cleared.
                    toolStripMenuItemOpenSeanetChart.DropDownItems[i].Click +=
                            new EventHandler(toolStripMenuItemChart_Click);
                    ++i;
                }
                // The key is closed only on this branch, the only one where it was opened.
                key.Close();
            }
        }

        /// <summary>
        /// Loads a chart from the registry entry whose name is the clicked item's text, then loads
        /// its bitmap and enables the zoom and marker commands.
        /// </summary>
        private void toolStripMenuItemChart_Click(object sender, EventArgs e)
        {
            // Builds the subkey path from the item text. The using block closes the key once
            // ChartData has read it.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(
                SUBKEY_CHARTS + "\\" +
                (sender as ToolStripMenuItem).Text))
            {
                chartPanel.ChartData = new Quavevik.ChartData(key);
            }
            // Marks the zoomed image for recalculation, since a new chart is about to replace the
            // old one.
            chartPanel.CalcZoomedImage = true;
            // A registry entry can name a bitmap that no longer exists; in that case the user is
            // warned and ChartData is dropped, so the panel keeps no chart.
            if (!File.Exists(chartPanel.ChartData.ChartBitmapPath))
            {
                string message = "The chart file was not found: " +
                    chartPanel.ChartData.ChartBitmapPath + ".";
                MessageBox.Show(message, "Chart Not Loaded",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                // Clearing ChartData keeps later checks such as clickExportImage and
                // InitializeCamera from treating this entry as a loaded chart.
                chartPanel.ChartData = null;
                return;
            }
            // Only a fully loaded chart gets its image and camera; otherwise the coordinate system
            // is switched off.
            if (chartPanel.ChartData.ChartDataLoaded)
            {
                // Reading the whole file into memory first means the image is decoded from the
                // MemoryStream rather than from the file on disk.
                MemoryStream chartStream = new MemoryStream(
                    File.ReadAllBytes(chartPanel.ChartData.ChartBitmapPath));
                chartPanel.ChartImage = Image.FromStream(chartStream);
                chartPanel.CoordSystem = settings.CoordSystem;
                // Fits the camera to the new chart's world extent.
                InitializeCamera();
            }
            else
            {
                // Without loaded chart data there is no origin to convert positions against, so
                // coordinates are not shown.
                chartPanel.CoordSystem = CoordinateSystem.None;
            }
            // The chart is made visible in both the menu and the toolbar, even if it was hidden
            // before.
            showChartToolStripMenuItem.Checked = true;
            toolStripButtonShowChart.Checked = true;
            chartPanel.DrawChartImage = true;
            // Zoom commands start disabled in the designer and are turned on once a chart has been
            // chosen.
            toolStripButtonZoomIn.Enabled = true;
            toolStripButtonZoomReset.Enabled = true;
            toolStripButtonZoomOut.Enabled = true;
            toolStripMenuItemZoomIn.Enabled = true;
            toolStripMenuItemZoomReset.Enabled = true;
            toolStripMenuItemZoomOut.Enabled = true;
            // Markers can be imported only once a chart exists.
            toolStripMenuItemOpenMarkerFile.Enabled = true;
            this.chartPanel.Invalidate();
        }
        #endregion

        #region Help Menu

        /// <summary>
        /// Handles the help click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemViewHelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up by a relative name, so it has to be found relative to the
            // process's working directory.
            Help.ShowHelp(this, "TalvoRio.chm");
        }
        #endregion

        #region Tiles Menu

        /// <summary>
        /// Handles the add tile click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemAddTile_Click(object sender, EventArgs e)
        {
            // Makes the dialog put the working directory back after it closes.
            openTileFileDialog.RestoreDirectory = true;
            // Multiselect is on, so FileNames may hold several paths; FileName is only checked as
            // a guard against an empty result.
            if (openTileFileDialog.ShowDialog() == DialogResult.OK
                && !openTileFileDialog.FileName.Equals(""))
            {
                // The dialog's range is 0 to count minus 1; it is stepped once per file and once
                // more after the loop, just before closing.
                ProgressDialog progressDialog = new ProgressDialog(
                    "Adding Tile(s)", "Please wait while tiles are loaded.",
                    0, openTileFileDialog.FileNames.Length - 1, 1);
                // Set when any file fails, so one warning is shown after the whole batch instead
                // of one per file.
                bool tilesNotLoaded = false;
                foreach (string tileFileName in openTileFileDialog.FileNames)
                {
                    // Stepped before loading, so the bar moves even when a tile fails.
                    progressDialog.Step();
                    Tile tile = null;
                    // If no chart is loaded, use the info from the first
                    // tile to create the chart.
                    if (chartPanel.ChartData == null
                        || !chartPanel.ChartData.ChartDataLoaded)
                    {
                        // With no chart, the tile is loaded with an empty UTMZone because there is
                        // no chart zone to use yet.
                        tile = new Tile(tileFileName, new UTMZone());
                        // Only a valid tile can define the chart; an invalid one leaves ChartData
                        // unset, so the next file in the batch gets the same chance.
                        if (tile.IsValid())
                        {
                            // A copy of the tile's image, cleared to transparent, becomes the
                            // chart image, so the chart has the tile's pixel size but shows
                            // nothing of its own.
                            Bitmap bitmapClear = new Bitmap(tile.OriginalImage);
                            using (Graphics graphClear = Graphics.FromImage(
                                bitmapClear))
                            {
                                graphClear.Clear(Color.Transparent);
                            }
                            // A further copy is handed to chartPanel, so the panel gets its own
                            // bitmap rather than the local bitmapClear.
                            chartPanel.ChartImage = new Bitmap(bitmapClear);
                            // The chart's real size is the image size times the tile scales;
                            // YScale is negated because it is negative. For a 2000 by 1000 pixel
                            // tile with XScale 0.5 and YScale -0.5 the chart is 1000 by 500 world
                            // units.
                            chartPanel.ChartData = new Quavevik.ChartData(
                                tile.OriginalImagePath,
                                tile.OriginalWorldCoordinates,
                                new ChartDimension(
                                    tile.OriginalImage.Width * tile.XScale,
                                    tile.OriginalImage.Height
                                        * -tile.YScale));

                            // A chart made from a tile uses the stored coordinate system and a
                            // transparent background.
                            chartPanel.CoordSystem = settings.CoordSystem;
                            chartPanel.BackgroundTransparent = true;
                            chartPanel.TransparentColor = Color.Transparent;
                            showChartToolStripMenuItem.Checked = true;
                            toolStripButtonShowChart.Checked = true;
                            chartPanel.DrawChartImage = true;
                            // Fits the camera to the new chart before the tile is placed, because
                            // a tile without a world file is positioned from screen coordinates
                            // below.
                            InitializeCamera();
                            toolStripButtonZoomIn.Enabled = true;
                            toolStripButtonZoomReset.Enabled = true;
                            toolStripButtonZoomOut.Enabled = true;
                            toolStripMenuItemZoomIn.Enabled = true;
                            toolStripMenuItemZoomReset.Enabled = true;
                            toolStripMenuItemZoomOut.Enabled = true;
                            toolStripMenuItemOpenMarkerFile.Enabled = true;
                        }
                        else
                        {
                            // The first tile failed validation, so no chart was made; the loop
                            // still reaches the block below, which is skipped because ChartData is
                            // not loaded.
                            tilesNotLoaded = true;
                        }
                    }
                    // For all tiles, do the following.
                    if (chartPanel.ChartData != null
                        && chartPanel.ChartData.ChartDataLoaded)
                    {
                        // Create the tile if one has not been created yet.
                        if (tile == null)
                        {
                            // Tiles after the chart exists are loaded in the zone of the chart's
                            // point of origin. The tile that created the chart is reused, not
                            // loaded twice.
                            tile = new Tile(tileFileName, chartPanel.ChartData
                                .ChartPointOfOrigin.UTMCoord.Zone);
                        }
                        // Add the tile to the chart panel if it is valid.
                        if (chartPanel.addTile(tile))
                        {
                            // A tile without a world file is placed at screen point 100,100 and
                            // scaled to 50 by 50 world units. A 1000-pixel-wide image gets an
                            // XScale of 0.05. YScale is negative, north up as in a world file.
                            if (tile.OriginalWorldCoordinates == null)
                            {
                                    tile.WorkingCoordinates =
                                        new Coordinates(
                                        chartPanel.convertMouseToCoordinate(
                                        100, 100));
                                    tile.XScale = 50 / (double)
                                         tile.WorkingImageSize.Width;
                                    tile.YScale = -50 / (double)
                                         tile.WorkingImageSize.Height;
                                    // Resizes to the 50 by 50 world units chosen above; the
                                    // negative height follows the negative YScale.
                                    tile.ResizeTile(50, -50);
                                    // This place is its original, which Reset and Reload use.
                                    tile.OriginalWorldCoordinates =
                                        new Coordinates(tile.WorkingCoordinates);
                                    // Shown once for each tile that lacks a world file, so a batch
                                    // of such tiles gives one message per tile.
                                    MessageBox.Show("Selected tile does not have a valid World File.\n\nPlease position and scale manually.");
                                 
                            }
                            else
                            {
                                // The working position starts as its own Coordinates object built
                                // from the original; moving the tile later changes the working
                                // copy, not the original.
                                tile.WorkingCoordinates =
                                    new Coordinates(
                                    tile.OriginalWorldCoordinates);
                            }
                            
                            // The list is rebuilt after each tile so its rows and numbering match
                            // the panel's tile list.
                            updateListView();
                          
                            // Turns on the tile, mosaic and tool commands once the tile count is
                            // above zero or one.
                            UpdateTileButtons();
                           

                        }
                        else
                        {
                            // addTile rejected the tile; it is reported in the warning after the
                            // loop.
                            tilesNotLoaded = true;
                        }
                    }
                }
                // Extra step after the loop, past the last one taken inside it, before the dialog
                // closes.
                progressDialog.Step();
                progressDialog.Close();
                // The warning covers both a tile that could not define the chart and a tile that
                // addTile refused.
                if (tilesNotLoaded)
                {
                    MessageBox.Show("Not all Tiles could be loaded. Please ensure images have a " +
                        "georeferenced world file and are a valid size." +
                        "\n\nYou may also see this warning if you have run out of available " +
                        "contiguous memory. This may occur when loading large or numerous tiles.",
                        "Tile(s) Not Loaded",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1); 
                }
            }
        }

        /// <summary>
        /// Handles the new chart click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOpenChart_Click(object sender, EventArgs e)
        {
            // Dialog that builds a chart from an image and a coordinate; it is disposed in the
            // finally block below.
            AddChartForm addChartDialog = new AddChartForm();
            // Starts the dialog in the coordinate system the panel is currently using.
            addChartDialog.CoordSystem = chartPanel.CoordSystem;
     
            // The finally block disposes the dialog even if building the chart throws.
            try
            {
                if (addChartDialog.ShowDialog() == DialogResult.OK)
                {
                    // OK alone is not enough; the dialog also reports whether it produced a usable
                    // image and coordinate.
                    if (addChartDialog.ValidData)
                    {
                        // The chart uses the dialog's image object directly.
                        chartPanel.ChartImage =
                            addChartDialog.ChartFile.OriginalImage;
                        // Same size rule as for a chart made from a tile: image width times XScale
                        // and height times minus YScale, since YScale is negative.
                        chartPanel.ChartData = new ChartData(
                            addChartDialog.ChartFile.OriginalImagePath,
                            addChartDialog.ChartFile.OriginalWorldCoordinates,
                            new ChartDimension(
                            addChartDialog.ChartFile.OriginalImage.Width
                            * addChartDialog.ChartFile.XScale,
                            addChartDialog.ChartFile.OriginalImage.Height
                            * -addChartDialog.ChartFile.YScale));

                        // The panel uses the stored coordinate system, not the one the dialog was
                        // given.
                        chartPanel.CoordSystem = settings.CoordSystem;
                        chartPanel.BackgroundTransparent =
                            addChartDialog.BackgroundTransparent;
                      
                        // Transparency follows the dialog's choice and the colour taken from the
                        // chosen image.
                        chartPanel.TransparentColor =
                            addChartDialog.ChartFile.TransparentColor;

                        showChartToolStripMenuItem.Checked = true;
                        toolStripButtonShowChart.Checked = true;
                        chartPanel.DrawChartImage = true;

                        toolStripButtonZoomIn.Enabled = true;
                        toolStripButtonZoomReset.Enabled = true;
                        toolStripButtonZoomOut.Enabled = true;
                        toolStripMenuItemZoomIn.Enabled = true;
                        toolStripMenuItemZoomReset.Enabled = true;
                        toolStripMenuItemZoomOut.Enabled = true;
                        toolStripMenuItemOpenMarkerFile.Enabled = true;
                    }
                    else
                    {
                        // The dialog was accepted but produced no valid chart; nothing on the
                        // panel is replaced.
                        MessageBox.Show("The Chart could not be created. Please ensure the image has a " +
                            "valid size and a coordinate is provided.",
                            "Chart Not Created",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1); 
                    }
                    // Runs after OK whether or not the data was valid; InitializeCamera does
                    // nothing while ChartData is null.
                    InitializeCamera();
                }
            }
            finally
            {
                // Releases the dialog's resources; the chart image it produced has already been
                // handed to the panel.
                addChartDialog.Dispose();
            }
            // Repaints on every path, including Cancel.
            chartPanel.Invalidate();
        }

        /// <summary>
        /// Resets the chart panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemResetChart_Click(object sender, EventArgs e)
        {
            // Asks before clearing, because the chart, markers and tiles are all discarded
            // together.
            if (MessageBox.Show("Do you want to delete the chart, markers and all the tiles?",
                "Delete All", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The panel resets its own content; the chart-as-tile state is cleared here as
                // well.
                this.chartPanel.resetChartPanel();
                this.chartPanel.ChartAsTile = null;
                this.chartPanel.ChartIsFirstTile = false;
                // The list view is emptied directly so no row refers to a removed tile;
                // UpdateTileButtons then disables the tile commands since the count is zero.
                this.listViewTileNodes.Items.Clear();
                UpdateTileButtons();

                // Returns to the pan tool and turns off the erase tools and marker buttons, since
                // there is nothing left to edit.
                toolStripButtonPointerTool.Checked = true;
                toolStripButtonEraseArea.Checked = false;
                toolStripButtonEraseTool.Checked = false;
                toolStripButtonShowMarker.Enabled = false;
                toolStripButtonMoveMarker.Enabled = false;

                // The zoom commands stay enabled after clearing; the zoom handlers themselves
                // check for a chart image.
                toolStripButtonZoomIn.Enabled = true;
                toolStripButtonZoomReset.Enabled = true;
                toolStripButtonZoomOut.Enabled = true;
                toolStripMenuItemZoomIn.Enabled = true;
                toolStripMenuItemZoomReset.Enabled = true;
                toolStripMenuItemZoomOut.Enabled = true;
                // Forgetting the project file makes the next Save ask for a new file instead of
                // overwriting the old one.
                fileName = null;
                this.chartPanel.Invalidate();
            }
        }
        
        /// <summary>
        /// Handles the about click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            // Modal About box, disposed as soon as it closes.
            AboutBox about = new AboutBox();
            about.ShowDialog();
            about.Dispose();
        }

        /// <summary>
        /// Handles the display mouse coordinates click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemMouseCoordinates_Click(object sender, EventArgs e)
        {
            // The panel's flag is the source of truth; the toolbar button is set from it, which
            // also keeps the two in step when the button was the one clicked.
            chartPanel.ViewCoordInput = !chartPanel.ViewCoordInput;
            toolStripButtonCoordinates.Checked = chartPanel.ViewCoordInput;
            // Saved at once, so the choice survives a restart.
            settings.ViewCoordinate = chartPanel.ViewCoordInput;
            settings.Save();
        }

        /// <summary>
        /// Handles the display coordinate system click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCoordinateSystem_Click(object sender, EventArgs e)
        {
            // Same pattern as the coordinates toggle, for the coordinate system chooser.
            chartPanel.ViewCoordSysChooser = !chartPanel.ViewCoordSysChooser;
            toolStripButtonCoordinateSystem.Checked = chartPanel.ViewCoordSysChooser;
            settings.ViewCoordSystem = chartPanel.ViewCoordSysChooser;
            settings.Save();
        }

        /// <summary>
        /// display tile list click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemTileList_Click(object sender, EventArgs e)
        {
           
            // Flips auto-hide on the docked tile list; the list counts as visible while auto-hide
            // is off.
            bAutoHideTileList = !bAutoHideTileList;
            mainDocker.SetAutoHide(tileListDockableInfo, bAutoHideTileList);
            // The property setter also makes chartPanel lay itself out again.
            ViewListViewTileNodes = !bAutoHideTileList;
            toolStripButtonTileList.Checked = ViewListViewTileNodes;
            
        }

        private void toolStripMenuItemShowChart_Click(object sender, EventArgs e)
        {
            // The menu item's check mark is the source of truth; the button and the panel's draw
            // flag follow it.
            showChartToolStripMenuItem.Checked = !showChartToolStripMenuItem.Checked;
            toolStripButtonShowChart.Checked = showChartToolStripMenuItem.Checked;
            chartPanel.DrawChartImage = toolStripButtonShowChart.Checked;
            this.chartPanel.Invalidate();
        }

        private void clickExportImage(object sender, EventArgs e)
        {
            // Turns off the erase tool button before exporting; the matching menu item is left as
            // it is.
            toolStripButtonEraseTool.Checked = false;
            // Export needs a loaded chart; otherwise nothing happens.
            if (chartPanel.ChartData != null && chartPanel.ChartData.ChartDataLoaded)
            {
                saveFileDialogImage.RestoreDirectory = true;
                if (saveFileDialogImage.ShowDialog() == DialogResult.OK)
                {
                    // The file name, with whichever extension the user picked from the image
                    // filter, goes to SaveBitmap.
                    chartPanel.SaveBitmap(saveFileDialogImage.FileName);
                }
            }
        }

        private void clickSaveProject(object sender, EventArgs e)
        {
            // With a known project file, Save writes straight to it; otherwise it behaves like
            // Save As.
            if (fileName != null && fileName != "")
            {
                // The whole panel is wrapped and serialized, so the project holds whatever the
                // serializer takes from chartPanel.
                ObjectToSerialize objToSerialize = new ObjectToSerialize();
                objToSerialize.ChartPanelData = this.chartPanel;

                Serializer ser = new Serializer();
                ser.SerializeObject(fileName, objToSerialize);
            }
            else
            {
                // No file yet, so the user is asked for one.
                SaveProjectAs();
            }
        }

        private void clickSaveProjectAs(object sender, EventArgs e)
        {
            // Always asks for a file, even when one is already known.
            SaveProjectAs();
        }

        private void SaveProjectAs()
        {
            // Nothing is saved while there is no chart; the dialog is not even shown.
            if (chartPanel.ChartData != null)
            {
                // Dialog settings are reset on every call, because the same dialog object is used
                // for every save.
                saveFileDialogChartPanel.DefaultExt = "tprj";
                saveFileDialogChartPanel.Filter = "Image Tiler Project (*.tprj)|*.tprj";
                saveFileDialogChartPanel.AddExtension = true;
                saveFileDialogChartPanel.RestoreDirectory = true;

                if (saveFileDialogChartPanel.ShowDialog() == DialogResult.OK)
                {
                    ObjectToSerialize objToSerialize = new ObjectToSerialize();
                    objToSerialize.ChartPanelData = this.chartPanel;

                    Serializer ser = new Serializer();
                    ser.SerializeObject(saveFileDialogChartPanel.FileName, objToSerialize);
                    // Remembered only after a successful write, so a later Save goes to the same
                    // file.
                    fileName = saveFileDialogChartPanel.FileName;
                }
            }
        }

       /// <summary>
       /// Saves the project to the current file, or to a temporary
       /// project file if none has been chosen yet.
       /// </summary>
        private void AutoSaveProject()
        {
            // The first autosave without a project file picks a relative temp.tprj; from then on
            // fileName is set, so Save writes there without asking.
            if (fileName == null)
            {
                fileName = "temp.tprj";
            }
            // Any error during serialization is swallowed, so a failed autosave never interrupts
            // the user.
            try
            {
                ObjectToSerialize objToSerialize = new ObjectToSerialize();
                objToSerialize.ChartPanelData = this.chartPanel;

                Serializer ser = new Serializer();
                ser.SerializeObject(fileName, objToSerialize);
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Loads a project file into chartPanel, makes every tile visible and fits the camera.
        /// </summary>
        private void toolStripMenuItemLoadProject_Click(object sender, EventArgs e)
        {
            openFileDialogChartPanel.DefaultExt = "tprj";
            // Accepts both the current extension and legacy XML files; both go to the same
            // deserializer.
            openFileDialogChartPanel.Filter = "Image Tiler Project (*.tprj)|*.tprj|" +
                "Legacy Project Files (*.xml)|*.xml";
            openFileDialogChartPanel.AddExtension = true;
            openFileDialogChartPanel.RestoreDirectory = true;

            // The open dialog is shown only when the chart registry key exists; without it this
            // handler only refreshes the tile buttons.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(SUBKEY_CHARTS);

            if (key != null)
            {
                openFileDialogChartPanel.RestoreDirectory = true;
                if (openFileDialogChartPanel.ShowDialog() == DialogResult.OK)
                {
                    // A registry-based ChartData object is created first so there is an instance
                    // for the loaded data to be copied into below.
                    chartPanel.ChartData = new ChartData(key);
                    Serializer ser = new Serializer();
                    ObjectToSerialize objToDeSerialize = ser.DeSerializeObject(
                        openFileDialogChartPanel.FileName);

                    // Remembered at once, so a later Save writes back to the loaded file.
                    fileName = openFileDialogChartPanel.FileName;
                    // The panel copies its state from the deserialized panel, then its chart data
                    // is copied from the loaded chart data.
                    chartPanel.Copy(objToDeSerialize.ChartPanelData);
                    chartPanel.ChartData.Copy(objToDeSerialize.ChartPanelData.ChartData);
                    // Only a loaded chart gets tiles shown, the camera fitted and the list
                    // rebuilt; otherwise coordinates are switched off.
                    if (chartPanel.ChartData.ChartDataLoaded)
                    {
                        chartPanel.CoordSystem = settings.CoordSystem;

                        // Every loaded tile is made visible, and its one-based number is added to
                        // tilesSelectedList, the same numbering ItemChecked uses.
                        for (int i = 0; i < chartPanel.TileList.Count; ++i)
                        {
                            chartPanel.TileList[i].ShowTile = true;
                            tilesSelectedList.Add(i + 1);
                        }
                        showChartToolStripMenuItem.Checked = true;
                        toolStripButtonShowChart.Checked = true;
                        chartPanel.DrawChartImage = true;
                        // The camera is fitted before repainting and before the list is rebuilt.
                        InitializeCamera();
                        chartPanel.Invalidate();
                        updateListView();
                        toolStripButtonZoomIn.Enabled = true;
                        toolStripButtonZoomReset.Enabled = true;
                        toolStripButtonZoomOut.Enabled = true;
                        toolStripMenuItemZoomIn.Enabled = true;
                        toolStripMenuItemZoomReset.Enabled = true;
                        toolStripMenuItemZoomOut.Enabled = true;

                        toolStripMenuItemOpenMarkerFile.Enabled = true;
                        UpdateTileButtons();
                    }
                    else
                    {
                        // No loaded chart, so positions cannot be shown in any coordinate system.
                        chartPanel.CoordSystem = CoordinateSystem.None;
                    }
                }
                // Closed once the dialog and loading are finished, whatever the dialog result.
                key.Close();
            }
            // Runs on every path, so the tile buttons match the tile count even if nothing was
            // loaded.
            UpdateTileButtons();
        }

        /// <summary>
        /// Reads a marker file one line at a time into the panel, then turns the marker commands on
        /// or off by whether any marker exists.
        /// </summary>
        private void toolStripMenuItemOpenMarkerFile_Click(object sender, EventArgs e)
        {
            // Both file types are read the same way; the panel gets the raw line and the file name
            // for each marker.
            openFileDialogImportMarker.Filter = "All Marker Files|*.mrk;*.csv" +
                "|Seanet Pro Marker Files|*.mrk|Shorted Marker CSV Files|*.csv";
            openFileDialogImportMarker.RestoreDirectory = true;

            if (openFileDialogImportMarker.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Each line, including headers and blank lines, is passed to addMarker; the
                    // loop ends when ReadLine returns null at the end of the file.
                    using (StreamReader sr = File.OpenText(openFileDialogImportMarker.FileName))
                    {
                        string markerData = sr.ReadLine();
                        while (markerData != null)
                        {
                            chartPanel.addMarker(markerData, openFileDialogImportMarker.FileName);
                            markerData = sr.ReadLine();
                        }
                    }
                    // Checks the total count, not the number just read, so earlier markers keep
                    // the commands enabled even if this file added none.
                    if (chartPanel.MarkerList.Count > 0)
                    {
                        toolStripButtonShowMarker.Enabled = true;
                        toolStripButtonShowMarker.Checked = true;
                        toolStripButtonMoveMarker.Enabled = true;
                        toolStripMenuItemExportMarker.Enabled = true;
                        toolStripMenuItemShowMarker.Enabled = true;
                        toolStripMenuItemShowMarker.Checked = true;
                        toolStripMenuItemMoveMarker.Enabled = true;
                        toolStripMenuItemDeleteAllMarkers.Enabled = true;
                        chartPanel.ShowMarker = true;
                        chartPanel.Invalidate();
                    }
                    else
                    {
                        // With no markers at all, every marker command is disabled and markers are
                        // hidden.
                        toolStripButtonShowMarker.Checked = false;
                        toolStripButtonShowMarker.Enabled = false;
                        toolStripButtonMoveMarker.Enabled = false;
                        toolStripMenuItemExportMarker.Enabled = false;
                        toolStripMenuItemShowMarker.Enabled = false;
                        toolStripMenuItemShowMarker.Checked = false;
                        toolStripMenuItemMoveMarker.Enabled = false;
                        toolStripMenuItemDeleteAllMarkers.Enabled = false;
                        chartPanel.ShowMarker = false;
                    }
                }
                catch (IOException)
                {
                    // A read error ends the import quietly; markers added before the error stay,
                    // and the buttons are not updated.
                    return;
                }
            }
        }

        /// <summary>
        /// Clears every marker and disables the marker toolbar buttons; the matching menu items
        /// keep their state.
        /// </summary>
        private void toolStripMenuItemDeleteAllMarkers_Click(object sender, EventArgs e)
        {
            chartPanel.MarkerList.Clear();
            chartPanel.Invalidate();
            toolStripButtonShowMarker.Enabled = false;
            toolStripButtonMoveMarker.Enabled = false;
        }

        /// <summary>
        /// markerToDelete was set by the last MouseDown, which also opened this context menu; it is
        /// cleared after use so a second click deletes nothing.
        /// </summary>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            if (markerToDelete != null)
            {
                chartPanel.deleteMarker(markerToDelete);
                markerToDelete = null;
                chartPanel.Invalidate();
            }
            // When the last marker is gone, the show and move buttons are disabled.
            if (chartPanel.MarkerList.Count <= 0)
            {
                toolStripButtonShowMarker.Enabled = false;
            }
            if (chartPanel.MarkerList.Count <= 0)
            {
                toolStripButtonMoveMarker.Enabled = false;
            }
        }
        #endregion

        #region Context Menu Tile ZOrder
        // Context menu
        private void SaveSelectedTile()
        {
            // Only the first selected tile is saved, even when several rows are selected; -1 means
            // no selection.
            int selectedIndex = listViewTileNodes.GetFirstSelectedIndex();
            if (selectedIndex != -1)
            {
                Tile theTile = chartPanel.getTile(selectedIndex);

                saveFileDialogImage.RestoreDirectory = true;
                // The dialog starts at the tile's original path, so accepting it unchanged writes
                // over the source file.
                saveFileDialogImage.FileName = theTile.OriginalImagePath;
                if (saveFileDialogImage.ShowDialog() == DialogResult.OK)
                {
                    // The panel writes the tile to whatever name the user confirmed.
                    chartPanel.SaveTile(saveFileDialogImage.FileName, theTile);
                }
            }
        }
       
        private void toolStripMenuItemSaveTile_Click(object sender, EventArgs e)
        {
            SaveSelectedTile();
        }

        private void toolStripMenuItemResetTile_Click(object sender, EventArgs e)
        {
            ResetSelectedTiles();
        }
        /// <summary>
        /// Replaces each selected tile with a fresh copy loaded from its file, keeping its place in
        /// the stacking order and its original position.
        /// </summary>
        private void toolStripMenuItemReloadTile_Click(object sender, EventArgs e)
        {
            foreach (int i in listViewTileNodes.SelectedIndices)
            {
                // Indices come from the list view, so each is checked against the panel's list
                // before use.
                if (i >= 0 && i < chartPanel.TileList.Count)
                {
                    Tile oldtile = chartPanel.getTile(i);
                
                    // The path is taken before deletion, since the old tile object is used only
                    // for its data from here on.
                    string filepath = oldtile.OriginalImagePath;
                    
                    // Deleting first and re-adding appends the new tile at the end; it is moved
                    // back to index i below.
                    chartPanel.deleteTile(i);
                   
                    // Reloaded in the chart's zone, like any tile added to an existing chart.
                    Tile tile = new Tile(filepath, chartPanel.ChartData
                            .ChartPointOfOrigin.UTMCoord.Zone);

                    // If addTile refuses the reloaded image, the old tile is already deleted and
                    // no replacement is made.
                    if (chartPanel.addTile(tile))
                    {
                        if (tile.OriginalWorldCoordinates == null)
                        {
                            // A file without a world file gets the world point at the centre of
                            // the panel as its original coordinate, and keeps the scale it was
                            // given by hand.
                            tile.OriginalWorldCoordinates =
                               chartPanel.convertMouseToCoordinate(
                                   chartPanel.Width / 2.0, chartPanel.Height / 2.0);
                            tile.XScale = oldtile.XScale;
                            tile.YScale = oldtile.YScale;
                            // Setting the angle again rebuilds the handles for that scale.
                            tile.AngleOfRotation = 0;
                        }

                        // The working position becomes the old tile's original position, so any
                        // moves made before the reload are dropped.
                        tile.WorkingCoordinates = new Coordinates(
                                oldtile.OriginalWorldCoordinates);

                        // Rebuilds the tile's working state from the coordinates, scale and angle
                        // set above.
                        tile.UpdateWorkingTile();
                        List<int> tileList = new List<int>();
                        // The re-added tile is the last one in the panel's list.
                        tileList.Add(chartPanel.TileList.Count - 1);

                        // Moving it back to index i keeps later selected indices pointing at the
                        // same tiles as before the reload.
                        chartPanel.moveTilesToIndex(tileList, i);
                    }
                }
            }
            // The list is rebuilt keeping the selection, so the reloaded rows stay selected.
            UpdateTileButtons();
            updateListView(true);
            chartPanel.Invalidate();
        }
        #endregion

        #region Tools Menu
        /// <summary>
        /// Loads the current panel values into the options dialog and, on OK, applies and persists
        /// them.
        /// </summary>
        private void toolStripMenuItemOptions_Click(object sender, EventArgs e)
        {
            OptionsForm dialog = new OptionsForm();

            dialog.HandleColour = chartPanel.HandleColour;
            dialog.HandleTextColour = chartPanel.HandleTextColour;
            dialog.ChartBackgroundColour = chartPanel.BackColor;
            // The dialog takes the zoom increment as a decimal while the camera keeps a float, so
            // the value is converted both ways.
            dialog.ZoomIncrement = (decimal)chartPanel.Camera.ZoomIncrement;
            dialog.FontSize = chartPanel.FontSize;
            dialog.MarkerTextColour = chartPanel.MarkerTextColour;

            // Cancel leaves both the panel and the settings untouched.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                chartPanel.HandleColour = dialog.HandleColour;
                chartPanel.HandleTextColour = dialog.HandleTextColour;
                chartPanel.BackColor = dialog.ChartBackgroundColour;
                chartPanel.MarkerTextColour = dialog.MarkerTextColour;
                chartPanel.FontSize = dialog.FontSize;
                chartPanel.Camera.ZoomIncrement = (float)dialog.ZoomIncrement;

                settings.HandleColour = dialog.HandleColour;
                settings.HandleTextColour = dialog.HandleTextColour;
                settings.MarkerTextColour = dialog.MarkerTextColour;
                settings.ChartBackgroundColour = dialog.ChartBackgroundColour;
                settings.ZoomIncrement = dialog.ZoomIncrement;
                settings.FontSize = (decimal)dialog.FontSize;
                // Saved once after all fields are set.
                settings.Save();
                chartPanel.Invalidate();
            }
            // Disposed on every path, after the result has been read.
            dialog.Dispose();
        }
        #endregion

        #region Tile Buttons
        
        /// <summary>
        /// Deletes all tiles
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDeleteAllTile_Click(object sender, EventArgs e)
        {
            // Asks first; on Yes every tile goes and the list is rebuilt. The button wrapper then
            // refreshes the tile buttons.
            if (MessageBox.Show("Do you want to delete all the tiles?",
                "Delete All Tiles", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.chartPanel.deleteAllTiles();
                updateListView();
            }
        }

        /// <summary>
        /// Writes all markers to one file whose format is chosen from the file name's extension.
        /// </summary>
        private void toolStripMenuItemExportMarker_Click(object sender, EventArgs e)
        {
            // The filter's four entries match the four extensions handled below.
            saveFileDialogMarker.Filter = "Seanet Pro Marker File|*.mrk|Shorted Marker CSV File|*.csv" +
                "|KML File|*.kml|GPS Waypoint File|*.txt";
            saveFileDialogMarker.RestoreDirectory = true;

            // Nothing is written when there are no markers, even if the user picked a file.
            if (saveFileDialogMarker.ShowDialog() == DialogResult.OK
                && !saveFileDialogMarker.FileName.Equals("")
                && chartPanel.MarkerList.Count > 0)
            {
                // Equals compares exactly, so the extension has to be in lower case; a name with
                // any other extension writes nothing.
                if (Path.GetExtension(saveFileDialogMarker.FileName).Equals(".csv"))
                {
                    chartPanel.saveMarkerToCSVFile(saveFileDialogMarker.FileName);
                }
                else if (Path.GetExtension(saveFileDialogMarker.FileName).Equals(".mrk"))
                {
                    chartPanel.saveMarkerToMRKFile(saveFileDialogMarker.FileName);
                }
                else if (Path.GetExtension(saveFileDialogMarker.FileName).Equals(".kml"))
                {
                    chartPanel.saveMarkerToKMLFile(saveFileDialogMarker.FileName);
                }
                else if (Path.GetExtension(saveFileDialogMarker.FileName).Equals(".txt"))
                {
                    chartPanel.saveMarkerToWPLFile(saveFileDialogMarker.FileName);
                }
            }
        }
        #endregion

        #region Widget mouse events and related functions.
        /// <summary>
        /// Records where the press happened and sets up the drag for the active tool; the MouseMove
        /// handlers carry the drag on.
        /// </summary>
        private void chartPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // All positions are kept in world coordinates so a drag stays right when the camera
            // pans.
            currWorldPosition = chartPanel.Camera.ConvertMouseToWorld(e.Location);
            prevWorldPosition = currWorldPosition;
            mouseDownPosition = currWorldPosition;
            // The offset starts at zero, so a press that grabs no tile or marker leaves no stale
            // offset behind.
            mouseDownOffset = new PointD(0, 0);
            if (e.Button == MouseButtons.Left)
            {
                // The pan tool first tries to grab a tile by its centre, then by its rotation
                // handle; if neither is hit, MouseMove pans the camera.
                if (toolStripButtonPointerTool.Checked)
                {
                    // A tile under the pointer is grabbed for moving.
                    Tile tile = chartPanel.getTileByCentre(currWorldPosition);
                    if (tile != null)
                    {
                        currentTile = tile;
                        currentTile.RotateTile = false;
                        currentTile.ScaleTile = false;
                        // Exactly one of the three mode flags is set; onMouseFreeState reads them
                        // to choose between moving and rotating.
                        currentTile.TranslateTile = true;
                        PointF worldCentre = currentTile.GetWorldCentre();
                        // Grab offset from the tile centre. Centre (100,200) clicked at (103,198)
                        // gives (3,-2); dragging to (110,205) then puts the centre at (107,207).
                        mouseDownOffset.X = currWorldPosition.X - worldCentre.X;
                        mouseDownOffset.Y = currWorldPosition.Y - worldCentre.Y;
                    }
                    else
                    {
                        // No centre hit, so the rotation handles are tried instead.
                        Tile rotater = chartPanel.getRotatingHandle(currWorldPosition);
                        if (rotater != null)
                        {
                            currentTile = rotater;
                            currentTile.RotateTile = true;
                            currentTile.ScaleTile = false;
                            currentTile.TranslateTile = false;
                            PointF worldCentre = currentTile.GetWorldCentre();
                            PointD handle = currentTile.GetRotationHandle();
                            // The offset is measured from the handle tip, which is the centre plus
                            // the handle vector, so rotation starts without a jump.
                            mouseDownOffset.X = currWorldPosition.X - (worldCentre.X + handle.X);
                            mouseDownOffset.Y = currWorldPosition.Y - (worldCentre.Y + handle.Y);
                        }
                    }
                    // Repaints so the newly grabbed tile shows at once.
                    chartPanel.Invalidate();
                } //End (toolStripButtonPointerTool.Checked)
                else if (toolStripButtonEraseArea.Checked)
                {
                    // Area Erase
                    currentTile = chartPanel.getClosestVisibleTile(currWorldPosition);
                    if (currentTile != null)
                    {
                        // Each press adds one corner of the erase polygon; presses where no
                        // visible tile is near are ignored.
                        chartPanel.AddPolygonPoint(new PointF((float)currWorldPosition.X, (float)currWorldPosition.Y));
                        // The second click of a double click adds the last corner and then applies
                        // the erase.
                        if (1 < e.Clicks)
                        {
                            chartPanel.ApplyEraseArea();
                        }
                        chartPanel.Invalidate();
                    }
                } //End (toolStripButtonEraseArea.Checked)
                else if (toolStripButtonEraseTool.Checked)
                {
                    // Vanilla Erase
                    currentTile = chartPanel.getClosestVisibleTile(currWorldPosition);
                    if (currentTile != null)
                    {
                        // At the press, prev and curr are the same point, so the first erase
                        // covers only the spot under the pointer.
                        chartPanel.removeUnwantedShadowsManual(currentTile, prevWorldPosition, currWorldPosition);
                    }
                } //End (toolStripButtonEraseTool.Checked)
                //Resize...
                else if (toolStripButtonResizeTile.Checked)
                {
                    if (toolStripButtonResizeTile.Checked)
                    {
                        // Looks up both the tile and the handle at the press; onMouseResizeTile
                        // works only when the handle index is not -1.
                        currentTile = chartPanel.getResizableTile(currWorldPosition);
                        resizeHandleIndex = chartPanel.getResizeHandleIndex(currWorldPosition);
                    }
                    if (currentTile != null)
                    {
                        // Size at the start of the drag; every resize step adds to this size, not
                        // to the previous step's size.
                        currentImageTileSize = currentTile.GetWorldSize();
                    }
                } //End (toolStripButtonResizeTile.Checked)
                else if (toolStripButtonMoveMarker.Checked)
                {
                    // The marker is grabbed with an offset from its centre, the same way as a
                    // tile.
                    currentMarker = chartPanel.getMarkerFromCoord(currWorldPosition);
                    if (currentMarker != null)
                    {
                        PointF worldCentre = currentMarker.GetWorldCentre();
                        mouseDownOffset.X = currWorldPosition.X - worldCentre.X;
                        mouseDownOffset.Y = currWorldPosition.Y - worldCentre.Y;
                    }
                }

            } //End (e.Button == MouseButtons.Left)
            // Done for every button, so a right click on a marker can open the delete menu and a
            // later left click clears the target.
            markerToDelete = chartPanel.getMarkerFromCoord(currWorldPosition);
            if (e.Button == MouseButtons.Right && markerToDelete != null)
            {
                // The menu opens at the click point in the panel's own coordinates.
                contextMenuStripMarker.Show(chartPanel, e.Location);
            }
            // Set last, after all the grab state is in place.
            isMouseDown = true;
        }

        /// <summary>
        /// Ends a drag: the tile list is refreshed after a move or rotation, and the drag state is
        /// cleared.
        /// </summary>
        private void chartPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (currentTile != null)
            {
                // Only moving and rotating change the values the list shows; the list is refreshed
                // with the selection kept.
                if (currentTile.RotateTile || currentTile.TranslateTile)
                {
                    
                    updateListView(true);
                }
                // Mode flags are cleared on the tile itself so it is not treated as mid-drag by
                // later events.
                currentTile.RotateTile = false;
                currentTile.TranslateTile = false;
                currentTile = null;
            }
            // Ending the press also ends any marker drag.
            currentMarker = null;
            isMouseDown = false;
        }

        /// <summary>
        /// Runs on every move while the resize tool is on: it picks the handle under the pointer
        /// when hovering and resizes the grabbed tile while dragging.
        /// </summary>
        private void onMouseResizeTile(object sender, MouseEventArgs e)
        {
            // No tile under the pointer, so the move cursor is shown.
            if (currentTile == null)
            {
                chartPanel.Cursor = Cursors.SizeAll;
                return;
            }

            // While hovering, the tile and handle are looked up again on every move so the cursor
            // follows the handle under the pointer.
            if (!isMouseDown)
            {
                // Check if there is a tile under the mouse that
                // we can resize(first).
                currentTile = chartPanel.getResizableTile(currWorldPosition);
                resizeHandleIndex = chartPanel.getResizeHandleIndex(currWorldPosition);
            }
            // Resizing happens only with a tile and a handle; otherwise the plain move cursor is
            // shown.
            if (currentTile != null && -1 != resizeHandleIndex)
            {
                if (isMouseDown)
                {
                    double widthChange = 0;
                    double heightChange = 0;
                    // The change is always measured from mouseDownPosition, so it is the total
                    // drag so far; every world unit dragged changes the size by two units.
                    switch (resizeHandleIndex)
                    {
                        // Handles 0, 2, 4 and 6 change the width and keep the aspect ratio of the
                        // size at MouseDown; handles 1 and 5 drag vertically, 3 and 7
                        // horizontally.
                        case 0:
                            // For angles above 45 and up to 135, or above 225 and up to 315, the
                            // tile lies across, so the vertical pointer movement drives its width;
                            // otherwise the horizontal one does.
                            if (currentTile.AngleOfRotation > 45.0f
                                  && currentTile.AngleOfRotation <= 135.0f ||
                                  currentTile.AngleOfRotation > 225.0f
                                  && currentTile.AngleOfRotation <= 315.0f)
                            {
                                widthChange = (mouseDownPosition.Y - currWorldPosition.Y) * 2;
                            }
                            else
                            {
                                widthChange = (mouseDownPosition.X - currWorldPosition.X) * 2;
                            }
                            // The proportional height is cut to an integer. For a 100 by 50 tile
                            // dragged 10 units on this handle, widthChange is 20, heightChange is
                            // (int)(20 × 0.5) = 10, and the new size is 120 by 60.
                            heightChange = (int)(widthChange * ((double)currentImageTileSize.Height /
                                currentImageTileSize.Width));
                            break;
                        // Mirror of handle 0: the same movement with the sign flipped.
                        case 4:
                            if (currentTile.AngleOfRotation > 45.0f
                                && currentTile.AngleOfRotation <= 135.0f ||
                                currentTile.AngleOfRotation > 225.0f
                                && currentTile.AngleOfRotation <= 315.0f)
                            {
                                widthChange = -(mouseDownPosition.Y - currWorldPosition.Y) * 2;
                            }
                            else
                            {
                                widthChange = -(mouseDownPosition.X - currWorldPosition.X) * 2;
                            }
                            heightChange = (int)(widthChange * ((double)currentImageTileSize.Height /
                                currentImageTileSize.Width));
                            break;
                        // Drags toward lower Y grow the height here, or the width when the tile
                        // lies across; a drag with no vertical movement changes nothing.
                        case 1:
                            if (mouseDownPosition.Y - currWorldPosition.Y != 0)
                            {
                                double temp = -(currWorldPosition.Y - mouseDownPosition.Y) * 2;
                                if (currentTile.AngleOfRotation > 45.0f
                                    && currentTile.AngleOfRotation <= 135.0f ||
                                    currentTile.AngleOfRotation > 225.0f
                                    && currentTile.AngleOfRotation <= 315.0f)
                                {
                                    widthChange = temp;
                                }
                                else
                                {
                                    heightChange = temp;
                                }
                            }
                            break;
                        // Same as handle 1 with the sign flipped: moving toward higher Y grows the
                        // size.
                        case 5:
                            if (currWorldPosition.Y - mouseDownPosition.Y != 0)
                            {
                                double temp = (currWorldPosition.Y - mouseDownPosition.Y) * 2;
                                if (currentTile.AngleOfRotation > 45.0f
                                    && currentTile.AngleOfRotation <= 135.0f ||
                                    currentTile.AngleOfRotation > 225.0f
                                    && currentTile.AngleOfRotation <= 315.0f)
                                {
                                    widthChange = temp;
                                }
                                else
                                {
                                    heightChange = temp;
                                }
                            }
                            break;
                        // Upright, the width follows horizontal movement with the opposite sign to
                        // handle 0; lying across, it follows vertical movement with the same sign
                        // as handle 0.
                        case 2:
                            if (currentTile.AngleOfRotation > 45.0f
                                  && currentTile.AngleOfRotation <= 135.0f ||
                                  currentTile.AngleOfRotation > 225.0f
                                  && currentTile.AngleOfRotation <= 315.0f)
                            {
                                widthChange = (mouseDownPosition.Y - currWorldPosition.Y) * 2;
                            }
                            else
                            {
                                widthChange = -(mouseDownPosition.X - currWorldPosition.X) * 2;
                            }
                            heightChange = (int)(widthChange * ((double)currentImageTileSize.Height /
                                currentImageTileSize.Width));
                            break;
                        // Mirror of handle 2, with both signs flipped.
                        case 6:
                            if (currentTile.AngleOfRotation > 45.0f
                                && currentTile.AngleOfRotation <= 135.0f ||
                                currentTile.AngleOfRotation > 225.0f
                                && currentTile.AngleOfRotation <= 315.0f)
                            {
                                widthChange = -(mouseDownPosition.Y - currWorldPosition.Y) * 2;
                            }
                            else
                            {
                                widthChange = (mouseDownPosition.X - currWorldPosition.X) * 2;
                            }
                            heightChange = (int)(widthChange * ((double)currentImageTileSize.Height /
                                currentImageTileSize.Width));
                            break;
                        // Moving toward higher X grows the width, or the height when the tile lies
                        // across. Dragging 5 units right on an upright tile adds 10 to the width.
                        case 3:
                            if (currWorldPosition.X - mouseDownPosition.X != 0)
                            {
                                double temp = (currWorldPosition.X - mouseDownPosition.X) * 2;
                                if (currentTile.AngleOfRotation > 45.0f
                                    && currentTile.AngleOfRotation <= 135.0f ||
                                    currentTile.AngleOfRotation > 225.0f
                                    && currentTile.AngleOfRotation <= 315.0f)
                                {
                                    heightChange = temp;
                                }
                                else
                                {
                                    widthChange = temp;
                                }
                            }
                            break;
                        // Same as handle 3 with the sign flipped.
                        case 7:
                            if (currWorldPosition.X - mouseDownPosition.X != 0)
                            {
                                double temp = -(currWorldPosition.X - mouseDownPosition.X) * 2;
                                if (currentTile.AngleOfRotation > 45.0f
                                    && currentTile.AngleOfRotation <= 135.0f ||
                                    currentTile.AngleOfRotation > 225.0f
                                    && currentTile.AngleOfRotation <= 315.0f)
                                {
                                    heightChange = temp;
                                }
                                else
                                {
                                    widthChange = temp;
                                }
                            }
                            break;
                    }

                    // Width and height are changed separately, so only the corner handles keep the
                    // proportions.
                    double newWidth = currentImageTileSize.Width + widthChange;
                    double newHeight = currentImageTileSize.Height + heightChange;

                    // The tile takes the new size in world units.
                    currentTile.ResizeTile(newWidth, newHeight);
                    this.chartPanel.Invalidate();
                    // Update paints at once rather than waiting for the next idle paint, so the
                    // tile follows the pointer during the drag.
                    this.chartPanel.Update();
                }
                // The cursor shape follows the handle, in both the hover and the drag case.
                chartPanel.Cursor = chartPanel.getResizeCursor(resizeHandleIndex);
            }
            else
            {
                chartPanel.Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// While the button is held, builds the export area from the press point to the pointer;
        /// the panel draws it when DrawSelectionBand is on.
        /// </summary>
        private void onMouseSelectArea(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // The raw size can be negative when the drag goes left or down from the press
                // point.
                SizeF selectionBandSize = new SizeF((float)(currWorldPosition.X - mouseDownPosition.X),
                    (float)(currWorldPosition.Y - mouseDownPosition.Y));

                PointF corner = new PointF((float)mouseDownPosition.X, (float)mouseDownPosition.Y);
                // Normalizes to a positive size. Pressing at (10,20) and moving to (4,25) gives a
                // size of (-6,5), which becomes corner (4,20) and size (6,5).
                if (selectionBandSize.Width < 0)
                {
                    corner.X += selectionBandSize.Width;
                    selectionBandSize.Width = -selectionBandSize.Width;
                }
                if (selectionBandSize.Height < 0)
                {
                    corner.Y += selectionBandSize.Height;
                    selectionBandSize.Height = -selectionBandSize.Height;
                }
                // Replaced on every move, so the band always runs from the press point to the
                // current pointer.
                this.chartPanel.SelectionBand = new RectangleF(corner, selectionBandSize);
            }
            // The area cursor is shown whether or not a drag is under way.
            this.chartPanel.Cursor = this.cursorCrossArea;
        }

        /// <summary>
        /// Drags the marker grabbed at MouseDown; while hovering it only changes the cursor.
        /// </summary>
        private void onMouseMoveMarker(object sender, MouseEventArgs e)
        {
            if (currentMarker != null)
            {
                if (isMouseDown)
                {
                    this.chartPanel.Cursor = this.cursorHandGrab;

                    // The marker's working UTM position is set directly, keeping the grab offset
                    // taken at MouseDown.
                    currentMarker.WorkingCoordinates.UTMCoord.Easting = currWorldPosition.X - mouseDownOffset.X;
                    currentMarker.WorkingCoordinates.UTMCoord.Northing = currWorldPosition.Y - mouseDownOffset.Y;
                    this.chartPanel.Invalidate();
                }
                else
                {
                    this.chartPanel.Cursor = this.cursorHandPoint;
                }
            }
            else if (currentMarker == null)
            {
                // Hover check only: a marker found here is released straight away, so just
                // MouseDown can start a drag.
                currentMarker = chartPanel.getMarkerFromCoord(currWorldPosition);
                if (currentMarker != null)
                {
                    this.chartPanel.Cursor = this.cursorHandPoint;
                    currentMarker = null;
                }
                else
                {
                    this.chartPanel.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Shows the erase cursor over a tile and, while the button is held, erases along the
        /// pointer's path on the grabbed tile.
        /// </summary>
        private void onMouseEraseTool(object sender, MouseEventArgs e)
        {
            if (currentTile != null)
                {
                     chartPanel.Cursor = cursorEraseTool;
                        
                        if (isMouseDown)
                        {
                            // Erases the segment from the previous move point to this one, so fast
                            // moves leave no gaps.
                            chartPanel.removeUnwantedShadowsManual(currentTile, prevWorldPosition, currWorldPosition);
                        }
                }
                else
                {
                    chartPanel.Cursor = cursorCrossNo;
                }
        }

        /// <summary>
        /// Only sets the cursor; the polygon is built on MouseDown.
        /// </summary>
        private void onMouseEraseArea(object sender, MouseEventArgs e)
        {
            chartPanel.Cursor = cursorEraseAreaTool;
        }

        /// <summary>
        /// Pan tool handler: while pressed, moves or rotates the grabbed tile or pans the camera;
        /// while hovering, picks a cursor for what is under the pointer.
        /// </summary>
        private void onMouseFreeState(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Tracks whether a tile drag took this move, so the camera never pans during a
                // tile drag.
                bool bMouseEventHandled = false;
                if(currentTile != null)
                {
                    if( currentTile.TranslateTile )
                    {
                        // The pointer position minus the grab offset is where the tile centre
                        // goes.
                        PointD point = new PointD(currWorldPosition.X - mouseDownOffset.X,
                            currWorldPosition.Y - mouseDownOffset.Y);
                        currentTile.CentreOnPoint(point);
                        chartPanel.Cursor = cursorHandGrab;
                        bMouseEventHandled = true;
                    }
                    else if (currentTile.RotateTile)
                    {
                        PointD point = new PointD(currWorldPosition.X - mouseDownOffset.X,
                            currWorldPosition.Y - mouseDownOffset.Y);

                        // The handle tip follows the pointer, less the offset taken at MouseDown.
                        currentTile.RotateToPoint(point);
                        chartPanel.Cursor = cursorHandGrab;
                        bMouseEventHandled = true;
                    }
                    
                }
                // Empty space was grabbed, so the camera pans instead.
                if( !bMouseEventHandled )
                {
                    // Pan left, right, up, down. Time to update the Camera.
                    double dx = currWorldPosition.X - prevWorldPosition.X;
                    double dy = currWorldPosition.Y - prevWorldPosition.Y;
                    // dx and dy are the world distance since the last move.
                    chartPanel.Camera.Pan(dx, dy);
                    // We need to update the mouse world position too.Otherwise if
                    // our mouse is stationary on the screen, the delta values will
                    // get rapidly bigger.
                    currWorldPosition.X -= dx;
                    currWorldPosition.Y -= dy;
                    prevWorldPosition.X -= dx;
                    prevWorldPosition.Y -= dy;
                    chartPanel.Cursor = cursorHandGrab;
                }
                // Invalidate plus Update paints at once during the drag.
                this.chartPanel.Invalidate();
                this.chartPanel.Update();
            }
            else
            {
                // When a tile is under the pointer, the rotation handle is checked before the
                // centre, so the rotate cursor wins where both are hit.
                if (currentTile != null)
                {
                    Tile rotater = chartPanel.getRotatingHandle(currWorldPosition);
                    if (rotater != null)
                    {
                        chartPanel.Cursor = cursorCrossRotate;
                    }
                    else
                    {
                        Tile currTile = chartPanel.getTileByCentre(currWorldPosition);
                        if (currTile != null)
                        {
                            chartPanel.Cursor = Cursors.SizeAll;
                        }
                        else
                        {
                            chartPanel.Cursor = Cursors.Default;
                        }
                    }
                }
                else
                {
                    chartPanel.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Entry point for every mouse move over the chart: converts the position, picks the tile
        /// under the pointer when no drag holds one, and passes the event to the active tool's
        /// handler.
        /// </summary>
        private void chartPanel_MouseMove(object sender, MouseEventArgs e)
        {
            currWorldPosition = chartPanel.Camera.ConvertMouseToWorld(e.Location);
            // During a drag the grabbed tile is kept; otherwise the tile under the pointer is
            // looked up with the hit test tolerance.
            if (!isMouseDown || currentTile == null)
            {
                currentTile = chartPanel.getTileByHitTest(currWorldPosition, SIZE_HITTEST, true);
            }
            // Checked in a fixed order; the pan tool handler runs only when no other tool button
            // is checked.
            if (toolStripButtonSelectChartArea.Checked)
            {
                onMouseSelectArea(sender, e);
            }
            else if (toolStripButtonResizeTile.Checked)
            {
                onMouseResizeTile(sender, e);
            }
            else if (toolStripButtonMoveMarker.Checked)
            {
                onMouseMoveMarker(sender, e);
            }
            else if (toolStripButtonEraseTool.Checked)
            {
                onMouseEraseTool(sender, e);
            }
            else if (toolStripButtonEraseArea.Checked)
            {
                onMouseEraseArea(sender, e);
            }
            else
            {
                onMouseFreeState(sender, e);
            }
            // Saved after the handlers run, so the next move measures its step from this point.
            prevWorldPosition = currWorldPosition;
        }
        #endregion

        #region Tool Buttons
       
        

        /// <summary>
        /// Keeps the tools mutually exclusive: every tool except buttonToSkip is unchecked in both
        /// toolbar and menu, and the pan tool is checked when no other tool is left on.
        /// </summary>
        private void UpdateToolStripButtons(ToolStripButton buttonToSkip = null) // buttonToSkip optional
        {
// parameter. 
            if (buttonToSkip != toolStripButtonEraseTool)
            {
                toolStripButtonEraseTool.Checked = false;
                toolStripMenuItemEraseTool.Checked = false;
            }
            if (buttonToSkip != toolStripButtonEraseArea)
            {
                toolStripButtonEraseArea.Checked = false;
                toolStripMenuItemEraseArea.Checked = false;
            }
            if (buttonToSkip != toolStripButtonResizeTile)
            {
                toolStripButtonResizeTile.Checked = false;
                toolStripMenuItemResizeTile.Checked = false;
            }
            // The panel draws resize handles only while the resize tool is on.
            chartPanel.DrawResizeHandle = toolStripButtonResizeTile.Checked;
            if (buttonToSkip != toolStripButtonSelectChartArea)
            {
                toolStripButtonSelectChartArea.Checked = false;
                toolStripMenuItemSelectChartArea.Checked = false;
                // Turning off the area tool also empties the panel's polygon point list, when
                // there is one.
                if (chartPanel.PolygonPointsList != null)
                {
                    chartPanel.PolygonPointsList.Clear();
                }
            }
            chartPanel.DrawSelectionBand = toolStripButtonSelectChartArea.Checked;
            if (buttonToSkip != toolStripButtonMoveMarker)
            {
                toolStripButtonMoveMarker.Checked = false;
                toolStripMenuItemMoveMarker.Checked = false;
            }
            // If no tool is left on, pan is switched back on. So clicking pan while it is checked
            // unchecks it, this call checks it again, and pan can never be switched off on its
            // own.
            if (!toolStripButtonEraseTool.Checked && !toolStripButtonEraseArea.Checked && !toolStripButtonResizeTile.Checked
                && !toolStripButtonSelectChartArea.Checked && !toolStripButtonMoveMarker.Checked)
            {
                toolStripButtonPointerTool.Checked = true;
                toolStripMenuItemPointerTool.Checked = true;
            }
            else
            {
                if (buttonToSkip != toolStripButtonPointerTool)
                {
                    toolStripButtonPointerTool.Checked = false;
                    toolStripMenuItemPointerTool.Checked = false;
                }
            }
        }

        /// <summary>
        /// Enables commands by tile count: merging and saving a mosaic need at least two tiles, the
        /// other tile and tool commands need one.
        /// </summary>
        public void UpdateTileButtons()
        {
            // Two or more tiles are needed for anything to merge.
            toolStripButtonCreateMosaic.Enabled = chartPanel.TileList.Count > 1;
            toolStripMenuItemCreateMosaic.Enabled = chartPanel.TileList.Count > 1;
            toolStripButtonSaveMosaic.Enabled = chartPanel.TileList.Count > 1;
            toolStripMenuItemSaveMosaic.Enabled = chartPanel.TileList.Count > 1;
            // Everything from here needs only one tile.
            toolStripButtonResetAll.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemResetAllTile.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonDeleteAllTile.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemDeleteAllTile.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemRemoveShadows.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonRemoveShadows.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonPointerTool.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonEraseTool.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonEraseArea.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonSelectChartArea.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonResizeTile.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemResizeTile.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemSelectChartArea.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemPointerTool.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemEraseTool.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemEraseArea.Enabled = chartPanel.TileList.Count > 0;
            toolStripMenuItemRemoveShadows.Enabled = chartPanel.TileList.Count > 0;
            moveTileUpToolStripMenuItem.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonUp.Enabled = chartPanel.TileList.Count > 0;
            moveTileDownToolStripMenuItem.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonDown.Enabled = chartPanel.TileList.Count > 0;
            deleteTileToolStripMenuItem.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonDelete.Enabled = chartPanel.TileList.Count > 0;
            saveTileToolStripMenuItem.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonSaveTile.Enabled = chartPanel.TileList.Count > 0;
            resetTileToolStripMenuItem.Enabled = chartPanel.TileList.Count > 0;
            toolStripButtonResetSelectedTile.Enabled = chartPanel.TileList.Count > 0;
        }

        /// <summary>
        /// Asks before deleting; the list view removes the selected rows through
        /// DeleteSelectedItems, then the buttons are refreshed for the new count.
        /// </summary>
        private void DeleteSelectedTiles()
        {
            if (MessageBox.Show("Do you want to delete the selected tiles?",
                "Delete Selected Tiles", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Deletion goes through the list view, which handles the panel's tiles for the
                // selected rows.
                listViewTileNodes.DeleteSelectedItems();
               
                UpdateTileButtons();
            }
        }

        /// <summary>
        /// The toolbar button and the context menu item both use DeleteSelectedTiles.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedTiles();
        }

        private void deleteTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedTiles();
        }
        private void toolStripButtonSaveTile_Click(object sender, EventArgs e)
        {
            SaveSelectedTile();
        }

        /// <summary>
        /// Resets the position and geometry of each selected tile, then rebuilds the list keeping
        /// the selection.
        /// </summary>
        private void ResetSelectedTiles()
        {
            foreach (int i in listViewTileNodes.SelectedIndices)
            {
                if (i >= 0 && i < chartPanel.TileList.Count)
                {
                    Tile tile = chartPanel.getTile(i);
                    tile.ResetTile();
                }
            }
            // The panel's tile list is refreshed once after all resets, not after each one.
            chartPanel.RefreshTileList();
            chartPanel.Invalidate();
            updateListView(true);
        }

        private void toolStripButtonResetSelectedTile_Click(object sender, EventArgs e)
        {
            ResetSelectedTiles();
        }

        /// <summary>
        /// The toolbar runs the same add-tile handler, then refreshes the buttons for the new
        /// count.
        /// </summary>
        private void toolStripButtonAddTile_Click(object sender, EventArgs e)
        {
            toolStripMenuItemAddTile_Click(null, null);
            UpdateTileButtons();
        }

        /// <summary>
        /// The button refreshes the tile buttons whether or not the user agreed to delete.
        /// </summary>
        private void toolStripButtonDeleteAllTile_Click(object sender, EventArgs e)
        {
            toolStripMenuItemDeleteAllTile_Click(null, null);
            UpdateTileButtons();
        }
        #endregion

        #region Toolbar handler functions.
        private void toolStripButtonOpenChart_Click(object sender, EventArgs e)
        {
            toolStripMenuItemOpenChart_Click(null, null);
        }

        /// <summary>
        /// Toolbar buttons with CheckOnClick have already flipped when this runs; the menu handler
        /// flips the panel flag and copies it back, so both end in the same state.
        /// </summary>
        private void toolStripButtonCoordinates_Click(object sender, EventArgs e)
        {
            toolStripMenuItemMouseCoordinates_Click(null, null);
        }

        private void toolStripButtonCoordinateSystem_Click(object sender, EventArgs e)
        {
            toolStripMenuItemCoordinateSystem_Click(null, null);
        }

        private void toolStripButtonTileList_Click(object sender, EventArgs e)
        {
            toolStripMenuItemTileList_Click(null, null);
        }

        private void toolStripButtonShowChart_Click(object sender, EventArgs e)
        {
            toolStripMenuItemShowChart_Click(null, null);
        }

        private void toolStripButtonDeleteChart_Click(object sender, EventArgs e)
        {
            // The tile buttons are refreshed whether or not the user agreed to clear.
            toolStripMenuItemResetChart_Click(null, null);
            UpdateTileButtons();
        }
        #endregion

        #region Toolbar Zoom buttons
        /// <summary>
        /// Handles the zoom to fit event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemZoomReset_Click(object sender, EventArgs e)
        {
            // Fit To Screen fits the camera to the whole chart again.
            InitializeCamera();
            chartPanel.Invalidate();
        }

        /// <summary>
        /// Handle zoom in requests.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemZoomIn_Click(object sender, EventArgs e)
        {
            // Zooming is skipped while there is no chart image, even though the buttons stay
            // enabled after a clear.
            if (chartPanel.ChartImage != null)
            {
                chartPanel.zoomIn();
            }
        }

        /// <summary>
        /// Handle zoom out requests.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemZoomOut_Click(object sender, EventArgs e)
        {
            if (chartPanel.ChartImage != null)
            {
                chartPanel.zoomOut();
            }
        }
        #endregion

        #region Toolbar and Menu State Methods
        /// <summary>
        /// Handles the Select Image Area toggle.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSelectChartArea_Click(object sender, EventArgs e)
        {
            // Menu items do not check themselves, so both checks are flipped here by hand; the
            // toolbar path below only copies the button's already flipped state.
            toolStripMenuItemSelectChartArea.Checked = !toolStripMenuItemSelectChartArea.Checked;
            toolStripButtonSelectChartArea.Checked = !toolStripButtonSelectChartArea.Checked;
            chartPanel.DrawSelectionBand = toolStripButtonSelectChartArea.Checked;
            if (!toolStripButtonSelectChartArea.Checked)
            {
                // When the tool is turned off the band is set to a rectangle at (-1,-1) with
                // negative width and height.
                chartPanel.SelectionBand = new RectangleF(-1, -1, -1, -1);
            }
            // Turns off every other tool, or brings back pan if this one was just turned off.
            UpdateToolStripButtons(toolStripButtonSelectChartArea);
        }

        private void toolStripButtonSelectChartArea_Click(object sender, EventArgs e)
        {
            // The button has already toggled itself because of CheckOnClick; the menu item copies
            // it.
            toolStripMenuItemSelectChartArea.Checked = toolStripButtonSelectChartArea.Checked;
            chartPanel.DrawSelectionBand = toolStripButtonSelectChartArea.Checked;
            if (!toolStripButtonSelectChartArea.Checked)
            {
                chartPanel.SelectionBand = new RectangleF(-1, -1, -1, -1);
            }
            UpdateToolStripButtons(toolStripButtonSelectChartArea);
        }

        /// <summary>
        /// Returns all visible tiles and every marker to their original positions, then switches
        /// back to the pan tool.
        /// </summary>
        private void toolStripButtonResetAll_Click(object sender, EventArgs e)
        {
            foreach (Tile tile in chartPanel.TileList)
            {
                // Hidden tiles keep their current position and geometry.
                if (tile.ShowTile)
                {
                    tile.ResetTile();
                }
            }
            // Each marker gets its own copy of its original coordinates, hidden or not.
            foreach (Marker marker in chartPanel.MarkerList)
            {
                marker.WorkingCoordinates = new Coordinates(marker.OriginalWorldCoordinates);
            }
            chartPanel.RefreshTileList();
            updateListView();
            // Called with no button to skip, so every tool is turned off and pan is turned back
            // on.
            UpdateToolStripButtons();
            UpdateTileButtons();
        }

        private void toolStripMenuItemShowMarker_Click(object sender, EventArgs e)
        {
            // The menu path flips both checks; the button path copies the button's flipped state;
            // both end in OnShowMarker.
            toolStripButtonShowMarker.Checked = !toolStripButtonShowMarker.Checked;
            toolStripMenuItemShowMarker.Checked = !toolStripMenuItemShowMarker.Checked;
            OnShowMarker();
        }

        private void toolStripButtonShowMarker_Click(object sender, EventArgs e)
        {
            toolStripMenuItemShowMarker.Checked = toolStripButtonShowMarker.Checked;
            OnShowMarker();
        }

        private void OnShowMarker()
        {
            // The panel draws markers according to the button's check.
            chartPanel.ShowMarker = toolStripButtonShowMarker.Checked;
            chartPanel.Invalidate();
        }

        
        private void toolStripMenuItemMoveMarker_Click(object sender, EventArgs e)
        {
            // Same pattern as Show Markers, ending in OnMoveMarker.
            toolStripButtonMoveMarker.Checked = !toolStripButtonMoveMarker.Checked;
            toolStripMenuItemMoveMarker.Checked = !toolStripMenuItemMoveMarker.Checked;
            OnMoveMarker();
        }

        private void toolStripButtonMoveMarker_Click(object sender, EventArgs e)
        {
            toolStripMenuItemMoveMarker.Checked = toolStripButtonMoveMarker.Checked;
            OnMoveMarker();
        }

        private void OnMoveMarker()
        {
            // Turning the marker tool on clears the selection band, then the other tools are
            // turned off.
            if (toolStripButtonMoveMarker.Checked)
            {
                chartPanel.SelectionBand = new RectangleF(-1, -1, -1, -1);
            }
            UpdateToolStripButtons(toolStripButtonMoveMarker);
        }

        /// <summary>
        /// Merges all tiles in the panel while a wait cursor is shown, then rebuilds the list.
        /// </summary>
        private void toolStripButtonCreateMosaic_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = chartPanel.Cursor;
            chartPanel.Cursor = Cursors.WaitCursor;
            chartPanel.MergeAllTiles();
            // With one tile left there is nothing more to merge; the menu item keeps its state
            // until UpdateTileButtons runs.
            if (chartPanel.TileList.Count == 1)
            {
                toolStripButtonCreateMosaic.Enabled = false;
            }
            updateListView();
            chartPanel.Cursor = oldCursor;
        }

        private void toolStripButtonSaveMosaic_Click(object sender, EventArgs e)
        {
            // The branch below reads TileList[0], which exists only when the count is above zero.
            if (0 < chartPanel.TileList.Count) // Do not do anything if 
            //chartPanel.TileList.Count is 0
            {
                Cursor oldCursor = chartPanel.Cursor;
                chartPanel.Cursor = Cursors.WaitCursor;
                // The suggested name starts with a fixed prefix and ends with the chart's file
                // name, or the first tile's when there is no chart.
                saveFileDialogImage.FileName = "Mosaic - ";
                if (chartPanel != null && chartPanel.ChartData != null) // the user loaded a chart
                {
                    // With a chart loaded, the name comes from the chart bitmap's file name.
                    saveFileDialogImage.FileName += Path.GetFileName(chartPanel.ChartData.ChartBitmapPath);
                }
                else // no chart file, we will base the name of the image on a tile's name
                {
                    // Without chart data, the first tile's file name is used.
                    Tile tile = chartPanel.TileList[0];
                    saveFileDialogImage.FileName += Path.GetFileName(tile.OriginalImagePath);
                }
                saveFileDialogImage.RestoreDirectory = true;
                if (saveFileDialogImage.ShowDialog() == DialogResult.OK)
                {
                    // All tiles are written to one image file.
                    chartPanel.saveAllTiles(saveFileDialogImage.FileName);
                }
                // The list is rebuilt and the wait cursor removed even when the dialog was
                // cancelled.
                updateListView(true);
                chartPanel.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Button path: copies the already toggled button to the menu item, then turns off the
        /// other tools.
        /// </summary>
        private void toolStripClickResizeTile(object sender, EventArgs e)
        {
            toolStripMenuItemResizeTile.Checked = toolStripButtonResizeTile.Checked;
            UpdateToolStripButtons(toolStripButtonResizeTile);
        }

        /// <summary>
        /// Menu path: flips both checks by hand, because the menu item does not check itself.
        /// </summary>
        private void menuItemClickResizeTile(object sender, EventArgs e)
        {
            toolStripButtonResizeTile.Checked = !toolStripButtonResizeTile.Checked;
            toolStripMenuItemResizeTile.Checked = !toolStripMenuItemResizeTile.Checked;
            UpdateToolStripButtons(toolStripButtonResizeTile);
        }

        /// <summary>
        /// Unchecking pan through the button is undone by UpdateToolStripButtons, which checks pan
        /// again when no other tool is on.
        /// </summary>
        private void toolStripButtonPointerTool_Click(object sender, EventArgs e)
        {
            toolStripMenuItemPointerTool.Checked = toolStripButtonPointerTool.Checked;
            UpdateToolStripButtons(toolStripButtonPointerTool);
        }

        /// <summary>
        /// Menu path: flips the button, copies it to the menu item, then applies the same
        /// exclusivity.
        /// </summary>
        private void toolStripMenuItemPointerTool_Click(object sender, EventArgs e)
        {
            toolStripButtonPointerTool.Checked = !toolStripButtonPointerTool.Checked;
            toolStripMenuItemPointerTool.Checked = toolStripButtonPointerTool.Checked;
            UpdateToolStripButtons(toolStripButtonPointerTool);
        }

        /// <summary>
        /// Crops the background of visible tiles while a wait cursor is shown for the length of the
        /// call.
        /// </summary>
        private void toolStripButtonRemoveShadows_Click(object sender, EventArgs e)
        {
            // Cursor.Current covers the whole application, not just the panel, until it is put
            // back.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            chartPanel.removeUnwantedShadows();
            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Menu path for the erase tool: both checks are flipped by hand.
        /// </summary>
        private void toolStripMenuItemEraseTool_Click(object sender, EventArgs e)
        {
            toolStripButtonEraseTool.Checked = !toolStripButtonEraseTool.Checked;
            toolStripMenuItemEraseTool.Checked = !toolStripMenuItemEraseTool.Checked;
            UpdateToolStripButtons(toolStripButtonEraseTool);
        }

        /// <summary>
        /// Button path for the erase tool: the menu copies the button's already flipped state.
        /// </summary>
        private void toolStripButtonEraseTool_Click(object sender, EventArgs e)
        {
            toolStripMenuItemEraseTool.Checked = toolStripButtonEraseTool.Checked;
            UpdateToolStripButtons(toolStripButtonEraseTool);
        }

        /// <summary>
        /// Menu path for the area erase tool, same pattern as the erase tool.
        /// </summary>
        private void toolStripMenuItemEraseArea_Click(object sender, EventArgs e)
        {
            toolStripButtonEraseArea.Checked = !toolStripButtonEraseArea.Checked;
            toolStripMenuItemEraseArea.Checked = !toolStripMenuItemEraseArea.Checked;
            UpdateToolStripButtons(toolStripButtonEraseArea);
        }

        /// <summary>
        /// Button path for the area erase tool.
        /// </summary>
        private void toolStripButtonEraseArea_Click(object sender, EventArgs e)
        {
            toolStripMenuItemEraseArea.Checked = toolStripButtonEraseArea.Checked;
            UpdateToolStripButtons(toolStripButtonEraseArea);
        }
        #endregion

        #region Other
        /// <summary>
        /// A new coordinate system changes how positions are written in the list, so the list is
        /// rebuilt keeping the selection, and the choice is saved.
        /// </summary>
        private void chartPanel_CoordinateSystemChanged(object sender,
            CoordinateSystemArgs e)
        {
            updateListView(true);
            settings.CoordSystem = chartPanel.CoordSystem;
            settings.Save();
        }

        /// <summary>
        /// Runs once the form is first shown, after layout, so the stored coordinate system and
        /// tile list visibility are applied to a laid out panel.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            chartPanel.CoordSystem = settings.CoordSystem;
            // Uses the property so the panel lays itself out again for the stored tile list
            // visibility.
            ViewListViewTileNodes = settings.ViewTileList;
        }


        // Closing the mainDocker won't close the form, simply hide it/remove embedding:
        private void OnDockerFormClosing(object sender, DockableFormClosingEventArgs e)
        {
            // Cancelling keeps the docked form alive, so the tile list can be shown again.
            e.Cancel = true;
        }
        #endregion

        #region Context Menu
        /// <summary>
        /// Moves every selected tile to the top of the order, index 0, then rebuilds the list
        /// keeping the selection.
        /// </summary>
        private void toolStripMenuItemBringTileToFront_Click(object
            sender, EventArgs e)
        {
            List<int> IndexList = new List<int>();
            foreach(int i in listViewTileNodes.SelectedIndices)
            {
                IndexList.Add(i);
            }
            // The indices are copied into a plain list first, because moveTilesToIndex takes a
            // List of int.
            chartPanel.moveTilesToIndex(IndexList,0);
            updateListView(true);
        }

        /// <summary>
        /// Moves each selected tile up one place, handling the lowest index first.
        /// </summary>
        private void moveTileUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (int i in listViewTileNodes.SelectedIndices)
            {
                chartPanel.moveTileUp(i);
            }
            updateListView(true); 
        }

        /// <summary>
        /// Walks the selected indices from last to first, so a tile moved down never lands on an
        /// index still waiting to be handled.
        /// </summary>
        private void moveTileDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = listViewTileNodes.SelectedIndices.Count-1; i >=0 ; --i )
            {
                int j = listViewTileNodes.SelectedIndices[i];
                chartPanel.moveTileDown(j);
            }
            updateListView(true); 
        }

        /// <summary>
        /// Moves the selected tiles to the end of the order, index Count.
        /// </summary>
        private void sendTileToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> IndexList = new List<int>();
            foreach (int i in listViewTileNodes.SelectedIndices)
            {
                IndexList.Add(i);
            }
            chartPanel.moveTilesToIndex(IndexList, chartPanel.TileList.Count);
            updateListView(true);
        }
        
        /// <summary>
        /// Sets which context menu commands are enabled just before the menu opens, based on the
        /// current selection.
        /// </summary>
        private void contextMenuStripTileZOrder_Opening(object sender, 
            System.ComponentModel.CancelEventArgs e)
        {
            // With no row selected, every selection command is disabled and the rest of the checks
            // are skipped.
            if (listViewTileNodes.SelectedItems.Count == 0)
            {
                moveTileUpToolStripMenuItem.Enabled = false;
                moveTileDownToolStripMenuItem.Enabled = false;
                toolStripMenuItemBringTileToFront.Enabled = false;
                sendTileToBackToolStripMenuItem.Enabled = false;
                deleteTileToolStripMenuItem.Enabled = false;
                saveTileToolStripMenuItem.Enabled = false;
                resetTileToolStripMenuItem.Enabled = false;
                reloadTileToolStripMenuItem.Enabled = false;
                return;
            }
            // With a selection, the commands follow whether the list has rows at all.
            moveTileUpToolStripMenuItem.Enabled = listViewTileNodes.Items.Count > 0;
            moveTileDownToolStripMenuItem.Enabled = listViewTileNodes.Items.Count > 0;
            toolStripMenuItemBringTileToFront.Enabled = listViewTileNodes.Items.Count > 0;
            sendTileToBackToolStripMenuItem.Enabled = listViewTileNodes.Items.Count > 0;
            deleteTileToolStripMenuItem.Enabled = listViewTileNodes.Items.Count > 0;
            saveTileToolStripMenuItem.Enabled = listViewTileNodes.Items.Count > 0;
            // Reset looks at the panel's tile count rather than the list's row count.
            resetTileToolStripMenuItem.Enabled = chartPanel.TileList.Count > 0;
            reloadTileToolStripMenuItem.Enabled = listViewTileNodes.Items.Count > 0;

        }
        #endregion

        private void listViewTileNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        #region Tile List Updates
        /// <summary>
        /// Rebuilds the tile list rows; with keepSelection true the current selection is kept,
        /// which the reorder and drag handlers rely on.
        /// </summary>
        public void updateListView(bool keepSelection = false)
        {
            listViewTileNodes.updateListView(keepSelection);
        }

        /// <summary>
        /// Moves the selected tiles down one place each, keeping a selected block already at the
        /// bottom where it is.
        /// </summary>
        private void toolStripButtonDown_Click(object sender, EventArgs e)
        {
            int selectedItemCount = listViewTileNodes.SelectedIndices.Count;
            int maximumIndex = chartPanel.TileList.Count - 1;
            // Goes from the highest selected index down. maximumIndex is the lowest index a tile
            // may not move into.
            for (int i = selectedItemCount - 1; i >= 0; --i)
            {
                int selected = listViewTileNodes.SelectedIndices[i];
                if (selected >= 0 && selected < chartPanel.TileList.Count)
                {
                    // The comparison uses maximumIndex before it is decremented. With 5 tiles and
                    // {1,3} selected, 3 moves to 4, then 1 moves to 2; with {3,4} selected,
                    // neither moves because the block already sits at the bottom.
                    if (selected != maximumIndex--)
                    {
                        chartPanel.getTile(selected);
                        chartPanel.moveTileDown(selected);
                        maximumIndex = selected;
                    }
                }
            }
            updateListView(true);
        }

        /// <summary>
        /// Moves the selected tiles up one place each, keeping a selected block already at the top
        /// where it is.
        /// </summary>
        private void toolStripButtonUp_Click(object sender, EventArgs e)
        {
            int minimumIndex = 0;
            foreach (int selectedIndex in listViewTileNodes.SelectedIndices)
            {
                if (selectedIndex >= 0 && selectedIndex < chartPanel.TileList.Count)
                {
                    // Mirror of the Down button: with {0,1,3} selected, 0 and 1 stay and 3 moves
                    // to 2, because minimumIndex grows past each tile that is already packed at
                    // the top.
                    if (selectedIndex != minimumIndex++)
                    {
                        chartPanel.getTile(selectedIndex);
                        chartPanel.moveTileUp(selectedIndex);
                        minimumIndex = selectedIndex;
                    }
                }
            }
            updateListView(true);
        }

        /// <summary>
        /// On focus, the first selected row is marked selected again so it shows as selected.
        /// </summary>
        private void listViewTileNodes_Enter(object sender, EventArgs e)
        {
            listViewTileNodes.Focus();
            int idx = listViewTileNodes.GetFirstSelectedIndex();
            if (idx != -1)
            {
                // Runs only when a row is selected; -1 means none.
                listViewTileNodes.Items[idx].Selected = true;
            }
        }

        /// <summary>
        /// A row's checkbox shows or hides the tile with the same index in the panel's list.
        /// </summary>
        private void listViewTileNodes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {

            // The row index is used directly as the tile index, so the list and the panel have to
            // be in the same order.
            chartPanel.TileList[e.Item.Index].ShowTile = e.Item.Checked;
            if (e.Item.Checked)
            {
                // The list stores one-based tile numbers, the same numbering as the N° column.
                tilesSelectedList.Add(e.Item.Index + 1);
            }
            else
            {
                if (tilesSelectedList != null && tilesSelectedList.Count > 0)
                {
                    // Remove drops the first matching number; if the number is not in the list,
                    // nothing changes.
                    tilesSelectedList.Remove(e.Item.Index + 1);
                }
            }
            chartPanel.Invalidate();
        }

        /// <summary>
        /// The edited column index picks which tile value is parsed and applied.
        /// </summary>
        private void listViewTileNodes_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            parseTileData(e.Item, e.SubItem);
        }
        #endregion

        #region local variables initialization & handler file to handle drag&drop events etc.
        /// <summary>
        /// Turns resource images into cursors: each bitmap's icon handle becomes a Cursor.
        /// </summary>
        private void InitializeCursors()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Bitmap cur_erase_tool_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorEraseTool.Image"))));
            // GetHicon creates the icon handle that the cursor is built from.
            cursorEraseTool = new System.Windows.Forms.Cursor(cur_erase_tool_bitmap.GetHicon());

            Bitmap cur_erase_area_tool_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorEraseAreaTool.Image"))));
            cursorEraseAreaTool = new System.Windows.Forms.Cursor(cur_erase_area_tool_bitmap.GetHicon());

            Bitmap cur_cross_no_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorCrossNo.Image"))));
            cursorCrossNo = new System.Windows.Forms.Cursor(cur_cross_no_bitmap.GetHicon());

            Bitmap cur_hand_point_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorHandPoint.Image"))));
            cursorHandPoint = new System.Windows.Forms.Cursor(cur_hand_point_bitmap.GetHicon());

            Bitmap cur_hand_grab_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorHandGrab.Image"))));
            cursorHandGrab = new System.Windows.Forms.Cursor(cur_hand_grab_bitmap.GetHicon());

            Bitmap cur_cross_area_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorCrossArea.Image"))));
            cursorCrossArea = new System.Windows.Forms.Cursor(cur_cross_area_bitmap.GetHicon());

            Bitmap cur_cross_rotate_bitmap = new Bitmap(
                ((System.Drawing.Image)(resources.GetObject("cursorCrossRotate.Image"))));
            cursorCrossRotate = new System.Windows.Forms.Cursor(cur_cross_rotate_bitmap.GetHicon());
        }

        /// <summary>
        /// Applies the stored settings to the panel and controls, sets up the drag and selection
        /// state, and starts autosave.
        /// </summary>
        private void InitializeLocalVariable()
        {
            // Reloads from storage so the values read below are the saved ones.
            settings.Reload();
            isMouseDown = false;

            chartPanel.ViewCoordInput = settings.ViewCoordinate;
            chartPanel.ViewCoordSysChooser = settings.ViewCoordSystem;
            chartPanel.HandleColour = settings.HandleColour;
            chartPanel.HandleTextColour = settings.HandleTextColour;
            chartPanel.BackColor = settings.ChartBackgroundColour;
            chartPanel.MarkerTextColour = settings.MarkerTextColour;
            chartPanel.FontSize = (float)settings.FontSize;
            chartPanel.Camera.ZoomIncrement = (float)settings.ZoomIncrement;

            toolStripButtonCoordinates.Checked = chartPanel.ViewCoordInput;
            toolStripButtonCoordinateSystem.Checked = chartPanel.ViewCoordSysChooser;
            // Set through the field, not the property, because chartPanel does not need to lay
            // itself out yet; MainForm_Shown applies it through the property later.
            viewListViewTileNodes = settings.ViewTileList;
            toolStripButtonTileList.Checked = viewListViewTileNodes;
            // No press has happened yet, so the anchor is (-1,-1).
            mouseDownPosition = new PointD(-1, -1);

            // Lets the docker's closing event be cancelled, so the tile list form is never closed.
            mainDocker.FormClosing +=
                new EventHandler<DockableFormClosingEventArgs>(OnDockerFormClosing);

            // No markers exist at startup, so the Show Markers button starts disabled.
            toolStripButtonShowMarker.Enabled = chartPanel.MarkerList.Count > 0;
            fileName = null;

            // Created here, before ItemChecked or a project load can add numbers to it.
            tilesSelectedList = new List<int>();
            UpdateTileButtons();

            // Every five minutes the project is saved to its file, or to temp.tprj.
            autoSaveTimer = new Timer(components);
            autoSaveTimer.Interval = 5 * 60 * 1000;
            // This is a Windows Forms timer, so Tick runs on the UI thread between user events and
            // AutoSaveProject sees the panel in a consistent state.
            autoSaveTimer.Tick += (sender, e) => AutoSaveProject();
            autoSaveTimer.Start();
        }

        /// <summary>
        /// Parses the position typed in the list's columns 2 and 3 in the current coordinate system
        /// and turns the typed centre into the coordinate stored for the tile.
        /// </summary>
        private Coordinates ParseTileCoordinate(Tile tile, ListViewItem item)
        {
            Coordinates tileCoord;

            // Columns 2 and 3 hold latitude and longitude, or easting and northing for UTM, in the
            // format of the active system.
            switch (chartPanel.CoordSystem)
            {
                // Decimal degrees. If a string does not parse, its value stays 0.
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    double lat = 0;
                    double lon = 0;
                    LatitudeLongitude.StringToLatitudeOrLongitudeDecimalDegree(
                        item.SubItems[2].Text, out lat);
                    LatitudeLongitude.StringToLatitudeOrLongitudeDecimalDegree(
                        item.SubItems[3].Text, out lon);
                    tileCoord = new Coordinates(new LatitudeLongitude(lat, lon));
                    break;

                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    double lat2 = 0;
                    double lon2 = 0;
                    LatitudeLongitude.StringToLatitudeOrLongitudeMinutesDecimalDegree(
                        item.SubItems[2].Text, out lat2);
                    LatitudeLongitude.StringToLatitudeOrLongitudeMinutesDecimalDegree(
                        item.SubItems[3].Text, out lon2);
                    tileCoord = new Coordinates(new LatitudeLongitude(lat2, lon2));
                    break;

                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    double lat3 = 0;
                    double lon3 = 0;
                    LatitudeLongitude.StringToLatitudeOrLongitudeDegreeMinutesSeconds(
                        item.SubItems[2].Text, out lat3);
                    LatitudeLongitude.StringToLatitudeOrLongitudeDegreeMinutesSeconds(
                        item.SubItems[3].Text, out lon3);
                    tileCoord = new Coordinates(new LatitudeLongitude(lat3, lon3));
                    break;

                // UTM values use the zone of the chart's point of origin, since the list shows
                // only easting and northing.
                case CoordinateSystem.UTM:
                    double east = 0;
                    double north = 0;

                    Quavevik.UTM.StringToEastingOrNorthing(item.SubItems[2].Text, out east);
                    Quavevik.UTM.StringToEastingOrNorthing(item.SubItems[3].Text, out north);

                    tileCoord = new Coordinates(new UTM(east, north,
                        chartPanel.ChartData.ChartPointOfOrigin.UTMCoord.Zone));
                    break;
                // With no supported coordinate system, an empty Coordinates is returned and the
                // half-size shift below is skipped.
                default:
                    return new Coordinates();
            }
            // The typed value is the tile's centre, so half the world size is subtracted. A tile
            // 200 by 100 units typed at 500100 east and 6000050 north is stored at 500000 and
            // 6000000.
            SizeF worldSize = tile.GetWorldSize();
            tileCoord = new Coordinates(new UTM(tileCoord.UTMCoord.Easting -
                worldSize.Width / 2,
                tileCoord.UTMCoord.Northing - worldSize.Height / 2,
                chartPanel.ChartData.ChartPointOfOrigin.UTMCoord.Zone));
            return tileCoord;
        }

        /// <summary>
        /// Applies an edited cell to its tile: columns 2 and 3 set the position, 4 the rotation, 5
        /// the opacity.
        /// </summary>
        private void parseTileData(ListViewItem item, int editedColumn)
        {
            int index = 0;
            // The tile is found by the one-based number in column 1, not by the row's position.
            int.TryParse(item.SubItems[1].Text, out index);
            index--;

            switch (editedColumn)
            {
                // Editing either coordinate column parses both, since a position needs both
                // values.
                case 2:
                case 3:
                    Tile tile = chartPanel.TileList[index];
                    tile.WorkingCoordinates = ParseTileCoordinate(tile, item);
                    chartPanel.Invalidate();
                    break;

                // Rotation in degrees; text that does not parse gives 0.
                case 4:
                    float angle;

                    // float.TryParse leaves angle at 0 on failure.
                    float.TryParse(item.SubItems[editedColumn].Text, out angle);
                    chartPanel.TileList[index].AngleOfRotation = angle;
                    chartPanel.RefreshTileList();
                    chartPanel.Invalidate();
                    break;

                // Opacity in percent; a trailing % sign is allowed and stripped before parsing.
                case 5:
                    string value;
                    // The percent sign is replaced with a space and trimmed, so "80 %" and "80%"
                    // both read as 80.
                    if (item.SubItems[editedColumn].Text.Contains("%"))
                    {
                        value = item.SubItems[editedColumn].Text.Replace(
                            '%', ' ').Trim();
                    }
                    else
                    {
                        value = item.SubItems[editedColumn].Text;
                    }
                    float opacity;
                    float.TryParse(value, out opacity);
                    // Values above 100 are clamped, the user is told, and the cell is rewritten;
                    // "150%" becomes 100.
                    if (opacity > 100)
                    {
                        opacity = 100;
                        MessageBox.Show("The maximum value for the opacity is 100",
                            "Maximum Opacity Set",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        item.SubItems[editedColumn].Text = "100";
                    }
                    // Values below 10, including text that does not parse and so reads as 0, are
                    // raised to 10.
                    if (opacity < 10)
                    {
                        opacity = 10;
                        MessageBox.Show("The minimum value for the opacity is 10",
                            "Minimum Opacity Set",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        item.SubItems[editedColumn].Text = "10";
                    }
                    // The tile gets the clamped value, then the panel's list is refreshed.
                    chartPanel.TileList[index].Opacity = opacity;
                    chartPanel.RefreshTileList();
                    chartPanel.Invalidate();
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Fits the camera to the whole chart.
        /// </summary>
        public void InitializeCamera()
        {
            // Sets the camera to show the whole chart: its size is the chart's real size, its
            // origin the chart's point of origin in UTM, then the zoom is reset. Does nothing
            // while there is no chart data.
            if ((chartPanel != null) && (chartPanel.ChartData != null))
            {
                // The camera covers the chart's full width and height in world units.
                chartPanel.Camera.Size = new SizeF(
                    (float)chartPanel.ChartData.ChartRealSize.ChartWidth,
                    (float)chartPanel.ChartData.ChartRealSize.ChartHeight);
                // The origin is the chart's point of origin as UTM easting and northing.
                chartPanel.Camera.Origin = new PointD(chartPanel.ChartData
                    .ChartPointOfOrigin.UTMCoord.Easting,
                    chartPanel.ChartData.ChartPointOfOrigin.UTMCoord.Northing);

                // The camera needs the panel's current client size before ZoomReset can fit the
                // chart into it.
                chartPanel.Camera.ClientSize = chartPanel.ClientSize;
                // Resets the zoom for the size, origin and client size just set.
                chartPanel.Camera.ZoomReset();
            }
        }
    }
}
