namespace TalvoRio
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainDocker = new Crom.Controls.Docking.DockContainer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.coordinateReportingLabel = new System.Windows.Forms.Label();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.filesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenChart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenSeanetChart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetChart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorProject = new System.Windows.Forms.ToolStripSeparator();
            this.exportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorExit = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorViewHide = new System.Windows.Forms.ToolStripSeparator();
            this.mouseCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coordinateSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteAllTile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetAllTile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResizeTile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddTile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorMosaic = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCreateMosaic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveMosaic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectChartArea = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorSelectArea = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemOpenMarkerFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExportMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemKML = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWPL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMoveMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteAllMarkers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorTools = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPointerTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEraseTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEraseArea = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveShadows = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorOptions = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTileFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpenChart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExportImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoadProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteChart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTile = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddTile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteAllTile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonResetAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonResizeTile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCreateMosaic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveMosaic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorView = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorViewHide = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCoordinates = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCoordinateSystem = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTileList = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowChart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorMarker = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectChartArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowMarker = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveMarker = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPointerTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEraseTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEraseArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveShadows = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripTileZOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemBringTileToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.moveTileUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveTileDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendTileToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparatorSelectedTiles = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuSeparatorReload = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripListView = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorSelectedTiles = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveTile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonResetSelectedTile = new System.Windows.Forms.ToolStripButton();
            this.chartPanel = new TalvoRio.ChartPanel();
            this.listViewTileNodes = new TalvoRio.TileListView(this.chartPanel);
            this.columnHeaderVisible = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTileNumber = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEasting = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNorthing = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRotation = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOpacity = new System.Windows.Forms.ColumnHeader();
            this.saveFileDialogImage = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogImportMarker = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogChartPanel = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogChartPanel = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStripMarker = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialogMarker = new System.Windows.Forms.SaveFileDialog();
            this.mainMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.contextMenuStripTileZOrder.SuspendLayout();
            this.toolStripListView.SuspendLayout();
            this.contextMenuStripMarker.SuspendLayout();
            this.SuspendLayout();


            // 
            // mainDocker
            // 
            this.mainDocker.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this.mainDocker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainDocker.Location = new System.Drawing.Point(100, 100);
            this.mainDocker.Name = "mainDocker";
            this.mainDocker.Size = new System.Drawing.Size(300, 300);

            // Tileform

            this.tileListForm = new System.Windows.Forms.Form();
            this.tileListForm.Bounds = new System.Drawing.Rectangle(0, 0, 380, 650);
            this.tileListForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.tileListForm.Text = "Tile List";
            this.tileListForm.TopLevel = false;
            this.tileListForm.Controls.Add(this.toolStripListView);
            this.tileListForm.Controls.Add(this.listViewTileNodes);
            tileListDockableInfo = this.mainDocker.Add(this.tileListForm, Crom.Controls.Docking.zAllowedDock.Right, TILE_LIST_FORM_ID);
            this.mainDocker.DockForm(tileListDockableInfo, System.Windows.Forms.DockStyle.Right, Crom.Controls.Docking.zDockMode.Inner);
            this.mainDocker.SetAutoHide(tileListDockableInfo, bAutoHideTileList);

            // 
            // coordinateReportingLabel
            // 
            this.coordinateReportingLabel.AutoSize = true;
            this.coordinateReportingLabel.BackColor = System.Drawing.Color.Black;
            this.coordinateReportingLabel.Font = new System.Drawing.Font("Palatino Linotype", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.coordinateReportingLabel.ForeColor = System.Drawing.Color.White;
            this.coordinateReportingLabel.Location = new System.Drawing.Point(12, 24);
            this.coordinateReportingLabel.Name = "coordinateReportingLabel";
            this.coordinateReportingLabel.Size = new System.Drawing.Size(102, 44);
            this.coordinateReportingLabel.TabIndex = 2;
            this.coordinateReportingLabel.Text = "label1";
            //
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filesToolStripMenuItem,
            this.toolStripMenuItemView,
            this.tilesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(1168, 24);
            this.mainMenuStrip.TabIndex = 1;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // filesToolStripMenuItem
            // 
            this.filesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenChart,
            this.toolStripMenuItemOpenSeanetChart,
            this.toolStripMenuSeparatorProject,
            this.exportImageToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.saveProjectAsToolStripMenuItem,
            this.loadProjectToolStripMenuItem,
            this.toolStripMenuItemResetChart,
            this.toolStripMenuSeparatorExit,
            this.exitToolStripMenuItem});
            this.filesToolStripMenuItem.Name = "filesToolStripMenuItem";
            this.filesToolStripMenuItem.Size = new System.Drawing.Size(42, 20);
            this.filesToolStripMenuItem.Text = "&Files";
            // 
            // toolStripMenuItemOpenChart
            // 
            this.toolStripMenuItemOpenChart.Name = "toolStripMenuItemOpenChart";
            this.toolStripMenuItemOpenChart.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemOpenChart.Text = "Import/Create &Chart...";
            this.toolStripMenuItemOpenChart.Click += new System.EventHandler(this.toolStripMenuItemOpenChart_Click);
            this.toolStripMenuItemOpenChart.ShowShortcutKeys = true;
            this.toolStripMenuItemOpenChart.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
           
            // 
            // toolStripMenuItemOpenSeanetChart
            // 
            this.toolStripMenuItemOpenSeanetChart.Name = "toolStripMenuItemOpenSeanetChart";
            this.toolStripMenuItemOpenSeanetChart.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemOpenSeanetChart.Text = "&Open Seanet Chart";
            this.toolStripMenuItemOpenSeanetChart.DropDownOpening += new System.EventHandler(this.toolStripMenuItemOpenSeanetChart_DropDownOpening);
            // 
            // toolStripMenuItemResetChart
            // 
            this.toolStripMenuItemResetChart.Name = "toolStripMenuItemResetChart";
            this.toolStripMenuItemResetChart.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemResetChart.Text = "Clear Project";
            this.toolStripMenuItemResetChart.Click += new System.EventHandler(this.toolStripMenuItemResetChart_Click);
            // 
            // toolStripMenuSeparatorProject
            // 
            this.toolStripMenuSeparatorProject.Name = "toolStripMenuSeparatorProject";
            this.toolStripMenuSeparatorProject.Size = new System.Drawing.Size(178, 6);
            // 
            // exportImageToolStripMenuItem
            // 
            this.exportImageToolStripMenuItem.Name = "exportImageToolStripMenuItem";
            this.exportImageToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.exportImageToolStripMenuItem.Text = "Export As Image...";
            this.exportImageToolStripMenuItem.Click += new System.EventHandler(this.clickExportImage);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.saveProjectToolStripMenuItem.Text = "Save Project...";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.clickSaveProject);
            this.saveProjectToolStripMenuItem.ShowShortcutKeys = true;
            this.saveProjectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
           
            // 
            // saveProjectAsToolStripMenuItem
            // 
            this.saveProjectAsToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectAsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.saveProjectAsToolStripMenuItem.Text = "Save Project As...";
            this.saveProjectAsToolStripMenuItem.Click += new System.EventHandler(this.clickSaveProjectAs);
            this.saveProjectAsToolStripMenuItem.ShowShortcutKeys = true;
            this.saveProjectAsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;

            // 
            // loadProjectToolStripMenuItem
            // 
            this.loadProjectToolStripMenuItem.Name = "loadProjectToolStripMenuItem";
            this.loadProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.loadProjectToolStripMenuItem.Text = "Load Project...";
            this.loadProjectToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemLoadProject_Click);
            this.loadProjectToolStripMenuItem.ShowShortcutKeys = true;
            this.loadProjectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
           
            // 
            // toolStripMenuSeparatorExit
            // 
            this.toolStripMenuSeparatorExit.Name = "toolStripMenuSeparatorExit";
            this.toolStripMenuSeparatorExit.Size = new System.Drawing.Size(178, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemZoomIn,
            this.toolStripMenuItemZoomReset,
            this.toolStripMenuItemZoomOut,
            this.toolStripMenuSeparatorViewHide,
            this.mouseCoordinatesToolStripMenuItem,
            this.coordinateSystemToolStripMenuItem,
            this.tileListToolStripMenuItem,
            this.showChartToolStripMenuItem});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItemView.Text = "View";
            this.toolStripMenuItemView.DropDownOpening += new System.EventHandler(this.toolStripMenuItemView_DropDownOpening);
            // 
            // toolStripMenuItemZoomIn
            // 
            this.toolStripMenuItemZoomIn.Name = "toolStripMenuItemZoomIn";
            this.toolStripMenuItemZoomIn.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemZoomIn.Text = "Zoom In";
            this.toolStripMenuItemZoomIn.Click += new System.EventHandler(this.toolStripMenuItemZoomIn_Click);
            this.toolStripMenuItemZoomIn.Enabled = false;
            // 
            // toolStripMenuItemZoomReset
            // 
            this.toolStripMenuItemZoomReset.Name = "toolStripMenuItemZoomReset";
            this.toolStripMenuItemZoomReset.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemZoomReset.Text = "Fit To Screen";
            this.toolStripMenuItemZoomReset.Click += new System.EventHandler(this.toolStripMenuItemZoomReset_Click);
            this.toolStripMenuItemZoomReset.Enabled = false;
            // 
            // toolStripMenuItemZoomOut
            // 
            this.toolStripMenuItemZoomOut.Name = "toolStripMenuItemZoomOut";
            this.toolStripMenuItemZoomOut.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemZoomOut.Text = "Zoom Out";
            this.toolStripMenuItemZoomOut.Click += new System.EventHandler(this.toolStripMenuItemZoomOut_Click);
            this.toolStripMenuItemZoomOut.Enabled = false;
            // 
            // toolStripMenuSeparatorViewHide
            // 
            this.toolStripMenuSeparatorViewHide.Name = "toolStripMenuSeparatorViewHide";
            this.toolStripMenuSeparatorViewHide.Size = new System.Drawing.Size(174, 6);
            // 
            // mouseCoordinatesToolStripMenuItem
            // 
            this.mouseCoordinatesToolStripMenuItem.Name = "mouseCoordinatesToolStripMenuItem";
            this.mouseCoordinatesToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.mouseCoordinatesToolStripMenuItem.Text = "Coordinates";
            this.mouseCoordinatesToolStripMenuItem.ToolTipText = "View/Hide Coordinates";
            this.mouseCoordinatesToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemMouseCoordinates_Click);
            // 
            // coordinateSystemToolStripMenuItem
            // 
            this.coordinateSystemToolStripMenuItem.Name = "coordinateSystemToolStripMenuItem";
            this.coordinateSystemToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.coordinateSystemToolStripMenuItem.Text = "Coordinate System";
            this.coordinateSystemToolStripMenuItem.ToolTipText = "View/Hide Coordinate System";
            this.coordinateSystemToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemCoordinateSystem_Click);
            // 
            // tileListToolStripMenuItem
            // 
            this.tileListToolStripMenuItem.Name = "tileListToolStripMenuItem";
            this.tileListToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.tileListToolStripMenuItem.Text = "Tile List";
            this.tileListToolStripMenuItem.ToolTipText = "View/Hide Tile List";
            this.tileListToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemTileList_Click);
            // 
            // showChartToolStripMenuItem
            // 
            this.showChartToolStripMenuItem.Checked = true;
            this.showChartToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showChartToolStripMenuItem.Name = "showChartToolStripMenuItem";
            this.showChartToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.showChartToolStripMenuItem.Text = "Chart";
            this.showChartToolStripMenuItem.ToolTipText = "View/Hide Chart";
            this.showChartToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemShowChart_Click);
            // 
            // tilesToolStripMenuItem
            // 
            this.tilesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTileToolStripMenuItem,
            this.toolStripMenuItemDeleteAllTile,
            this.toolStripMenuItemResetAllTile,
            this.toolStripMenuItemResizeTile,
            this.toolStripMenuItemAddTile,
            this.toolStripMenuSeparatorMosaic,
            this.toolStripMenuItemCreateMosaic,
            this.toolStripMenuItemSaveMosaic});
            this.tilesToolStripMenuItem.Name = "tilesToolStripMenuItem";
            this.tilesToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.tilesToolStripMenuItem.Text = "Tiles";
            // 
            // addTileToolStripMenuItem
            // 
            this.addTileToolStripMenuItem.Name = "addTileToolStripMenuItem";
            this.addTileToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.addTileToolStripMenuItem.Text = "&Add Tile...";
            this.addTileToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemAddTile_Click);
            // 
            // toolStripMenuItemDeleteAllTile
            // 
            this.toolStripMenuItemDeleteAllTile.Name = "toolStripMenuItemDeleteAllTile";
            this.toolStripMenuItemDeleteAllTile.ShowShortcutKeys = false;
            this.toolStripMenuItemDeleteAllTile.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItemDeleteAllTile.Text = "Delete All Tiles";
            this.toolStripMenuItemDeleteAllTile.Click += new System.EventHandler(this.toolStripButtonDeleteAllTile_Click);
           // 
            // toolStripMenuItemResetAllTile
            // 
            this.toolStripMenuItemResetAllTile.Name = "toolStripMenuItemResetAllTile";
            this.toolStripMenuItemResetAllTile.ShowShortcutKeys = false;
            this.toolStripMenuItemResetAllTile.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItemResetAllTile.Text = "Reset All Tiles";
            this.toolStripMenuItemResetAllTile.ToolTipText = "Reset All Tiles:\n Resets position and geometry for all visible tiles.";
            this.toolStripMenuItemResetAllTile.Click += new System.EventHandler(this.toolStripButtonResetAll_Click);
           // 
            // toolStripMenuItemResizeTile
            // 
            this.toolStripMenuItemResizeTile.Name = "toolStripMenuItemResizeTile";
            this.toolStripMenuItemResizeTile.ShowShortcutKeys = false;
            this.toolStripMenuItemResizeTile.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItemResizeTile.Text = "Resize Tile";
            this.toolStripMenuItemResizeTile.Click += new System.EventHandler(this.menuItemClickResizeTile);
            this.toolStripMenuItemResizeTile.Enabled = false;
           // 
            // toolStripMenuItemAddTile
            // 
            this.toolStripMenuItemAddTile.Name = "toolStripMenuItemAddTile";
            this.toolStripMenuItemAddTile.ShowShortcutKeys = false;
            this.toolStripMenuItemAddTile.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItemAddTile.Text = "Add Tile";
            this.toolStripMenuItemAddTile.Click += new System.EventHandler(this.toolStripButtonAddTile_Click);
            this.toolStripMenuItemAddTile.Enabled = true;
           // 
            // toolStripMenuSeparatorMosaic
            // 
            this.toolStripMenuSeparatorMosaic.Name = "toolStripMenuSeparatorMosaic";
            this.toolStripMenuSeparatorMosaic.Size = new System.Drawing.Size(182, 6);
           // 
            // toolStripMenuItemCreateMosaic
            // 
            this.toolStripMenuItemCreateMosaic.Name = "toolStripMenuItemCreateMosaic";
            this.toolStripMenuItemCreateMosaic.ShowShortcutKeys = false;
            this.toolStripMenuItemCreateMosaic.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItemCreateMosaic.Text = "Create Mosaic";
            this.toolStripMenuItemCreateMosaic.ToolTipText = "Create Mosaic:\n Merge all visible tiles into one tile.";
            this.toolStripMenuItemCreateMosaic.Click += new System.EventHandler(this.toolStripButtonCreateMosaic_Click);
           // 
            // toolStripMenuItemSaveMosaic
            // 
            this.toolStripMenuItemSaveMosaic.Name = "toolStripMenuItemSaveMosaic";
            this.toolStripMenuItemSaveMosaic.ShowShortcutKeys = false;
            this.toolStripMenuItemSaveMosaic.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItemSaveMosaic.Text = "Save Mosaic...";
            this.toolStripMenuItemSaveMosaic.ToolTipText = "Save Mosaic:\n Save all visible tiles as one tile.";
            this.toolStripMenuItemSaveMosaic.Click += new System.EventHandler(this.toolStripButtonSaveMosaic_Click);
           //
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
           
            this.toolStripMenuItemOpenMarkerFile,
            this.toolStripMenuItemExportMarker,
            this.toolStripMenuItemShowMarker,
            this.toolStripMenuItemMoveMarker,
            this.toolStripMenuItemDeleteAllMarkers,
            this.toolStripMenuSeparatorTools,
            this.toolStripMenuItemPointerTool,
           this.toolStripMenuItemEraseTool,
            this.toolStripMenuItemEraseArea,
            this.toolStripMenuItemRemoveShadows,
            this.toolStripMenuItemSelectChartArea,
            this.toolStripMenuSeparatorOptions,            
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
           
           // 
            // toolStripMenuItemSelectChartArea
            // 
            this.toolStripMenuItemSelectChartArea.Name = "toolStripMenuItemSelectChartArea";
            this.toolStripMenuItemSelectChartArea.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemSelectChartArea.Text = "Image Export Area";
            this.toolStripMenuItemSelectChartArea.ToolTipText = "Image Export Area:\n Click and drag to define an area that will be\n used when exporting the chart as an image.";
            this.toolStripMenuItemSelectChartArea.Click += new System.EventHandler(this.toolStripMenuItemSelectChartArea_Click);
            this.toolStripMenuItemSelectChartArea.Enabled = false;
           //
            // toolStripMenuSeparatorSelectArea
            // 
            this.toolStripMenuSeparatorSelectArea.Name = "toolStripMenuSeparatorSelectArea";
            this.toolStripMenuSeparatorSelectArea.Size = new System.Drawing.Size(188, 6);
           // 
            // toolStripMenuItemOpenMarkerFile
            // 
            this.toolStripMenuItemOpenMarkerFile.Name = "toolStripMenuItemOpenMarkerFile";
            this.toolStripMenuItemOpenMarkerFile.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemOpenMarkerFile.Text = "Import Markers...";
            this.toolStripMenuItemOpenMarkerFile.Click += new System.EventHandler(this.toolStripMenuItemOpenMarkerFile_Click);
            this.toolStripMenuItemOpenMarkerFile.Enabled = false;
           // 
            // toolStripMenuItemExportMarker
            // 
            this.toolStripMenuItemExportMarker.Name = "toolStripMenuItemExportMarker";
            this.toolStripMenuItemExportMarker.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemExportMarker.Text = "Export Markers...";
            this.toolStripMenuItemExportMarker.Click += new System.EventHandler(this.toolStripMenuItemExportMarker_Click);
            this.toolStripMenuItemExportMarker.Enabled = false;
            // 
            // toolStripMenuItemShowMarker
            // 
            this.toolStripMenuItemShowMarker.Name = "toolStripMenuItemShowMarker";
            this.toolStripMenuItemShowMarker.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemShowMarker.Text = "Show Markers";
            this.toolStripMenuItemShowMarker.Click += new System.EventHandler(this.toolStripMenuItemShowMarker_Click);
            this.toolStripMenuItemShowMarker.Enabled = false;
            //
            // toolStripMenuItemMoveMarker
            // 
            this.toolStripMenuItemMoveMarker.Name = "toolStripMenuItemMoveMarker";
            this.toolStripMenuItemMoveMarker.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemMoveMarker.Text = "Move Marker";
            this.toolStripMenuItemMoveMarker.Click += new System.EventHandler(this.toolStripMenuItemMoveMarker_Click);
            this.toolStripMenuItemMoveMarker.Enabled = false;
            // 
            // toolStripMenuItemDeleteAllMarkers
            // 
            this.toolStripMenuItemDeleteAllMarkers.Name = "toolStripMenuItemDeleteAllMarkers";
            this.toolStripMenuItemDeleteAllMarkers.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemDeleteAllMarkers.Text = "Delete All Markers";
            this.toolStripMenuItemDeleteAllMarkers.Click += new System.EventHandler(this.toolStripMenuItemDeleteAllMarkers_Click);
            this.toolStripMenuItemDeleteAllMarkers.Enabled = false;
           // 
            // toolStripMenuSeparatorTools
            // 
            this.toolStripMenuSeparatorTools.Name = "toolStripMenuSeparatorTools";
            this.toolStripMenuSeparatorTools.Size = new System.Drawing.Size(188, 6);
           // 
            // toolStripMenuItemPointerTool
            // 
            this.toolStripMenuItemPointerTool.Checked = true;
            this.toolStripMenuItemPointerTool.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemPointerTool.Name = "toolStripMenuItemPointerTool";
            this.toolStripMenuItemPointerTool.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemPointerTool.Text = "Pan Tool";
            this.toolStripMenuItemPointerTool.Click += new System.EventHandler(this.toolStripMenuItemPointerTool_Click);
            this.toolStripMenuItemPointerTool.Enabled = false;
           // 
            // toolStripMenuItemEraseTool
            // 
            this.toolStripMenuItemEraseTool.Name = "toolStripMenuItemEraseTool";
            this.toolStripMenuItemEraseTool.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemEraseTool.Text = "Erase Tool";
            this.toolStripMenuItemEraseTool.ToolTipText = "Erase Tool:\n Click and drag on a tile to delete data.";
            this.toolStripMenuItemEraseTool.Click += new System.EventHandler(this.toolStripMenuItemEraseTool_Click);
            this.toolStripMenuItemEraseTool.Enabled = false;
           // 
            // toolStripMenuItemEraseArea
            // 
            this.toolStripMenuItemEraseArea.Name = "toolStripMenuItemEraseArea";
            this.toolStripMenuItemEraseArea.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemEraseArea.Text = "Area Erase Tool";
            this.toolStripMenuItemEraseArea.ToolTipText = "Area Erase Tool:\n Click to select polygon points.\n Double click when selecting last point to finish.\n All tile data within the polygon will be deleted.";
            this.toolStripMenuItemEraseArea.Click += new System.EventHandler(this.toolStripMenuItemEraseArea_Click);
            this.toolStripMenuItemEraseArea.Enabled = false;
           
            // 
            // toolStripMenuItemRemoveShadows
            // 
            this.toolStripMenuItemRemoveShadows.Name = "toolStripMenuItemRemoveShadows";
            this.toolStripMenuItemRemoveShadows.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemRemoveShadows.Text = "Crop Background";
            this.toolStripMenuItemRemoveShadows.ToolTipText = "Crop Background:\n Remove the outermost zero intensity points from visible tiles.";
            this.toolStripMenuItemRemoveShadows.Click += new System.EventHandler(this.toolStripButtonRemoveShadows_Click);
            this.toolStripMenuItemRemoveShadows.Enabled = false;
           // 
            // toolStripMenuSeparatorOptions
            // 
            this.toolStripMenuSeparatorOptions.Name = "toolStripMenuSeparatorOptions";
            this.toolStripMenuSeparatorOptions.Size = new System.Drawing.Size(188, 6);
           // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemOptions_Click);
           //
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemViewHelp,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
           // 
            // toolStripMenuItemViewHelp
            // 
            this.toolStripMenuItemViewHelp.Name = "toolStripMenuItemViewHelp";
            this.toolStripMenuItemViewHelp.Size = new System.Drawing.Size(127, 22);
            this.toolStripMenuItemViewHelp.Text = "View Help";
            this.toolStripMenuItemViewHelp.Click += new System.EventHandler(this.toolStripMenuItemViewHelp_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            // 
            // openTileFileDialog
            // 
            this.openTileFileDialog.Filter = "Image File|*.bmp; *.tif; *.tiff; *.jpg; *.jpeg; *.png";
            this.openTileFileDialog.Multiselect = true;
            
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpenChart,
            this.toolStripButtonExportImage,
            this.toolStripButtonSaveProject,
            this.toolStripButtonLoadProject,
            this.toolStripButtonDeleteChart,
            this.toolStripSeparatorTile,
            this.toolStripButtonAddTile,
            this.toolStripButtonDeleteAllTile,
            this.toolStripButtonResetAll,
            this.toolStripButtonResizeTile,
            this.toolStripButtonCreateMosaic,
            this.toolStripButtonSaveMosaic,
            this.toolStripSeparatorView,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomReset,
            this.toolStripButtonZoomOut,
            this.toolStripSeparatorMarker,
            this.toolStripButtonShowMarker,
            this.toolStripButtonMoveMarker,
            this.toolStripSeparatorTools,
            this.toolStripButtonPointerTool,
            this.toolStripButtonEraseTool,
            this.toolStripButtonEraseArea,
            this.toolStripButtonRemoveShadows,
            this.toolStripButtonSelectChartArea,
            this.toolStripSeparatorViewHide,
            this.toolStripButtonCoordinates,
            this.toolStripButtonCoordinateSystem,
            this.toolStripButtonTileList,
            this.toolStripButtonShowChart});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(1168, 39);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "Tool Strip";
            // 
            // toolStripButtonOpenChart
            // 
            this.toolStripButtonOpenChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenChart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpenChart.Image")));
            this.toolStripButtonOpenChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpenChart.Name = "toolStripButtonOpenChart";
            this.toolStripButtonOpenChart.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonOpenChart.Text = "Import/Create Chart...";
            this.toolStripButtonOpenChart.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripButtonOpenChart.Click += new System.EventHandler(this.toolStripButtonOpenChart_Click);

            // 
            // toolStripButtonExportImage
            // 
            this.toolStripButtonExportImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExportImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExportImage.Image")));
            this.toolStripButtonExportImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExportImage.Name = "toolStripButtonExportImage";
            this.toolStripButtonExportImage.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonExportImage.Text = "Export As Image...";
            this.toolStripButtonExportImage.Click += new System.EventHandler(this.clickExportImage);
            // 
            // toolStripButtonSaveProject
            // 
            this.toolStripButtonSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveProject.Image")));
            this.toolStripButtonSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveProject.Name = "toolStripButtonSaveProject";
            this.toolStripButtonSaveProject.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonSaveProject.Text = "Save Project";
            this.toolStripButtonSaveProject.Click += new System.EventHandler(this.clickSaveProject);
            // 
            // toolStripButtonLoadProject
            // 
            this.toolStripButtonLoadProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadProject.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoadProject.Image")));
            this.toolStripButtonLoadProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadProject.Name = "toolStripButtonLoadProject";
            this.toolStripButtonLoadProject.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonLoadProject.Text = "Load Project...";
            this.toolStripButtonLoadProject.Click += new System.EventHandler(this.toolStripMenuItemLoadProject_Click);
            // 
            // toolStripButtonDeleteChart
            // 
            this.toolStripButtonDeleteChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteChart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeleteChart.Image")));
            this.toolStripButtonDeleteChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteChart.Name = "toolStripButtonDeleteChart";
            this.toolStripButtonDeleteChart.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonDeleteChart.Text = "Clear Project";
            this.toolStripButtonDeleteChart.Click += new System.EventHandler(this.toolStripButtonDeleteChart_Click);
            // 
            // toolStripSeparatorTile
            // 
            this.toolStripSeparatorTile.Name = "toolStripSeparatorTile";
            this.toolStripSeparatorTile.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonAddTile
            // 
            this.toolStripButtonAddTile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddTile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddTile.Image")));
            this.toolStripButtonAddTile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddTile.Name = "toolStripButtonAddTile";
            this.toolStripButtonAddTile.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonAddTile.Text = "Add Tile...";
            this.toolStripButtonAddTile.Click += new System.EventHandler(this.toolStripButtonAddTile_Click);
            // 
            // toolStripButtonDeleteAllTile
            // 
            this.toolStripButtonDeleteAllTile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteAllTile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeleteAllTiles.Image")));
            this.toolStripButtonDeleteAllTile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteAllTile.Name = "toolStripButtonDeleteAllTile";
            this.toolStripButtonDeleteAllTile.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonDeleteAllTile.Text = "Delete All Tiles";
            this.toolStripButtonDeleteAllTile.Click += new System.EventHandler(this.toolStripButtonDeleteAllTile_Click);
            // 
            // toolStripButtonResetAll
            // 
            this.toolStripButtonResetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonResetAll.Enabled = false;
            this.toolStripButtonResetAll.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonResetAll.Image")));
            this.toolStripButtonResetAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonResetAll.Name = "toolStripButtonResetAll";
            this.toolStripButtonResetAll.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonResetAll.Text = "Reset All Tiles";
            this.toolStripButtonResetAll.ToolTipText = "Reset All Tiles:\n Resets position and geometry for all visible tiles.";
            this.toolStripButtonResetAll.Click += new System.EventHandler(this.toolStripButtonResetAll_Click);
            // 
            // toolStripButtonResizeTile
            // 
            this.toolStripButtonResizeTile.CheckOnClick = true;
            this.toolStripButtonResizeTile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonResizeTile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonResizeTile.Image")));
            this.toolStripButtonResizeTile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonResizeTile.Name = "toolStripButtonResizeTile";
            this.toolStripButtonResizeTile.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonResizeTile.Text = "Resize Tile";
            this.toolStripButtonResizeTile.Click += new System.EventHandler(this.toolStripClickResizeTile);
            this.toolStripButtonResizeTile.Enabled = false;
            // 
            // toolStripButtonCreateMosaic
            // 
            this.toolStripButtonCreateMosaic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCreateMosaic.Enabled = false;
            this.toolStripButtonCreateMosaic.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCreateMosaic.Image")));
            this.toolStripButtonCreateMosaic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCreateMosaic.Name = "toolStripButtonCreateMosaic";
            this.toolStripButtonCreateMosaic.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonCreateMosaic.Text = "Create Mosaic";
            this.toolStripButtonCreateMosaic.ToolTipText = "Create Mosaic:\n Merge all visible tiles into one tile.";
            this.toolStripButtonCreateMosaic.Click += new System.EventHandler(this.toolStripButtonCreateMosaic_Click);
            // 
            // toolStripButtonSaveMosaic
            // 
            this.toolStripButtonSaveMosaic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveMosaic.Enabled = false;
            this.toolStripButtonSaveMosaic.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveMosaic.Image")));
            this.toolStripButtonSaveMosaic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveMosaic.Name = "toolStripButtonSaveMosaic";
            this.toolStripButtonSaveMosaic.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonSaveMosaic.Text = "Save Mosaic...";
            this.toolStripButtonSaveMosaic.ToolTipText = "Save Mosaic:\n Save all visible tiles as one tile.";
            this.toolStripButtonSaveMosaic.Click += new System.EventHandler(this.toolStripButtonSaveMosaic_Click);
            // 
            // toolStripSeparatorView
            // 
            this.toolStripSeparatorView.Name = "toolStripSeparatorView";
            this.toolStripSeparatorView.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomIn.Image")));
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonZoomIn.Text = "Zoom In";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripMenuItemZoomIn_Click);
            this.toolStripButtonZoomIn.Enabled = false;
            // 
            // toolStripButtonZoomReset
            // 
            this.toolStripButtonZoomReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomReset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomReset.Image")));
            this.toolStripButtonZoomReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomReset.Name = "toolStripButtonZoomReset";
            this.toolStripButtonZoomReset.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonZoomReset.Text = "Fit To Screen";
            this.toolStripButtonZoomReset.Click += new System.EventHandler(this.toolStripMenuItemZoomReset_Click);
            this.toolStripButtonZoomReset.Enabled = false;
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomOut.Image")));
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripMenuItemZoomOut_Click);
            this.toolStripButtonZoomOut.Enabled = false;
           // 
            // toolStripSeparatorViewHide
            // 
            this.toolStripSeparatorViewHide.Name = "toolStripSeparatorViewHide";
            this.toolStripSeparatorViewHide.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonCoordinates
            // 
            this.toolStripButtonCoordinates.Checked = true;
            this.toolStripButtonCoordinates.CheckOnClick = true;
            this.toolStripButtonCoordinates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonCoordinates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCoordinates.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCoordinates.Image")));
            this.toolStripButtonCoordinates.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCoordinates.Name = "toolStripButtonCoordinates";
            this.toolStripButtonCoordinates.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonCoordinates.Text = "Coordinates";
            this.toolStripButtonCoordinates.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripButtonCoordinates.ToolTipText = "View/Hide Coordinates";
            this.toolStripButtonCoordinates.Click += new System.EventHandler(this.toolStripButtonCoordinates_Click);
            // 
            // toolStripButtonCoordinateSystem
            // 
            this.toolStripButtonCoordinateSystem.Checked = true;
            this.toolStripButtonCoordinateSystem.CheckOnClick = true;
            this.toolStripButtonCoordinateSystem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonCoordinateSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCoordinateSystem.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCoordinateSystem.Image")));
            this.toolStripButtonCoordinateSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCoordinateSystem.Name = "toolStripButtonCoordinateSystem";
            this.toolStripButtonCoordinateSystem.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonCoordinateSystem.Text = "Coordinate System";
            this.toolStripButtonCoordinateSystem.ToolTipText = "View/Hide Coordinate System";
            this.toolStripButtonCoordinateSystem.Click += new System.EventHandler(this.toolStripButtonCoordinateSystem_Click);
            // 
            // toolStripButtonTileList
            // 
            this.toolStripButtonTileList.Checked = true;
            this.toolStripButtonTileList.CheckOnClick = true;
            this.toolStripButtonTileList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonTileList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTileList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTileList.Image")));
            this.toolStripButtonTileList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTileList.Name = "toolStripButtonTileList";
            this.toolStripButtonTileList.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonTileList.Text = "Tile List";
            this.toolStripButtonTileList.ToolTipText = "View/Hide Tile List";
            this.toolStripButtonTileList.Click += new System.EventHandler(this.toolStripButtonTileList_Click);
            // 
            // toolStripButtonShowChart
            // 
            this.toolStripButtonShowChart.Checked = true;
            this.toolStripButtonShowChart.CheckOnClick = true;
            this.toolStripButtonShowChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonShowChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowChart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShowChart.Image")));
            this.toolStripButtonShowChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowChart.Name = "toolStripButtonShowChart";
            this.toolStripButtonShowChart.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonShowChart.Text = "View/Hide Chart";
            this.toolStripButtonShowChart.ToolTipText = "View/Hide Chart";
            this.toolStripButtonShowChart.Click += new System.EventHandler(this.toolStripButtonShowChart_Click);
            // 
            // toolStripSeparatorMarker
            // 
            this.toolStripSeparatorMarker.Name = "toolStripSeparatorMarker";
            this.toolStripSeparatorMarker.Size = new System.Drawing.Size(6, 39);
           // 
            // toolStripButtonSelectChartArea
            // 
            this.toolStripButtonSelectChartArea.CheckOnClick = true;
            this.toolStripButtonSelectChartArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectChartArea.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectChartArea.Image")));
            this.toolStripButtonSelectChartArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectChartArea.Name = "toolStripButtonSelectChartArea";
            this.toolStripButtonSelectChartArea.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonSelectChartArea.Text = "Image Export Area";
            this.toolStripButtonSelectChartArea.ToolTipText = "Image Export Area:\n Click and drag to define an area that will be\n used when exporting the chart as an image.";
            this.toolStripButtonSelectChartArea.Click += new System.EventHandler(this.toolStripButtonSelectChartArea_Click);
            this.toolStripButtonSelectChartArea.Enabled = false;
           // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
           // 
            // toolStripButtonShowMarker
            // 
            this.toolStripButtonShowMarker.CheckOnClick = true;
            this.toolStripButtonShowMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowMarker.Enabled = false;
            this.toolStripButtonShowMarker.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShowMarker.Image")));
            this.toolStripButtonShowMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowMarker.Name = "toolStripButtonShowMarker";
            this.toolStripButtonShowMarker.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonShowMarker.Text = "Show Markers";
            this.toolStripButtonShowMarker.Click += new System.EventHandler(this.toolStripButtonShowMarker_Click);
            // 
            // toolStripButtonMoveMarker
            // 
            this.toolStripButtonMoveMarker.CheckOnClick = true;
            this.toolStripButtonMoveMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveMarker.Enabled = false;
            this.toolStripButtonMoveMarker.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMoveMarker.Image")));
            this.toolStripButtonMoveMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveMarker.Name = "toolStripButtonMoveMarker";
            this.toolStripButtonMoveMarker.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonMoveMarker.Text = "Move Marker";
            this.toolStripButtonMoveMarker.Click += new System.EventHandler(this.toolStripButtonMoveMarker_Click);
            // 
            // toolStripSeparatorTools
            // 
            this.toolStripSeparatorTools.Name = "toolStripSeparatorTools";
            this.toolStripSeparatorTools.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonPointerTool
            // 
            this.toolStripButtonPointerTool.Checked = true;
            this.toolStripButtonPointerTool.CheckOnClick = true;
            this.toolStripButtonPointerTool.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonPointerTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPointerTool.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPointerTool.Image")));
            this.toolStripButtonPointerTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPointerTool.Name = "toolStripButtonPointerTool";
            this.toolStripButtonPointerTool.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonPointerTool.Text = "Pan Tool";
            this.toolStripButtonPointerTool.Click += new System.EventHandler(this.toolStripButtonPointerTool_Click);
            this.toolStripButtonPointerTool.Enabled = false;
            // 
            // toolStripButtonEraseTool
            // 
            this.toolStripButtonEraseTool.CheckOnClick = true;
            this.toolStripButtonEraseTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEraseTool.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEraseTool.Image")));
            this.toolStripButtonEraseTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEraseTool.Name = "toolStripButtonEraseTool";
            this.toolStripButtonEraseTool.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonEraseTool.Text = "Erase Tool";
            this.toolStripButtonEraseTool.ToolTipText = "Erase Tool:\n Click and drag on a tile to delete data.";
            this.toolStripButtonEraseTool.Click += new System.EventHandler(this.toolStripButtonEraseTool_Click);
            this.toolStripButtonEraseTool.Enabled = false;
            // 
            // toolStripButtonEraseArea
            // 
            this.toolStripButtonEraseArea.CheckOnClick = true;
            this.toolStripButtonEraseArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEraseArea.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEraseArea.Image")));
            this.toolStripButtonEraseArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEraseArea.Name = "toolStripButtonEraseArea";
            this.toolStripButtonEraseArea.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonEraseArea.Text = "Area Erase Tool";
            this.toolStripButtonEraseArea.ToolTipText = "Area Erase Tool:\n Click to select polygon points.\n Double click when selecting last point to finish.\n All tile data within the polygon will be deleted.";
            this.toolStripButtonEraseArea.Click += new System.EventHandler(this.toolStripButtonEraseArea_Click);
            this.toolStripButtonEraseArea.Enabled = false;
            // 
            // toolStripButtonRemoveShadows
            // 
            this.toolStripButtonRemoveShadows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemoveShadows.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRemoveShadows.Image")));
            this.toolStripButtonRemoveShadows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRemoveShadows.Name = "toolStripButtonRemoveShadows";
            this.toolStripButtonRemoveShadows.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonRemoveShadows.Text = "Crop Background";
            this.toolStripButtonRemoveShadows.ToolTipText = "Crop Background:\n Remove the outermost zero intensity points from visible tiles.";
            this.toolStripButtonRemoveShadows.Click += new System.EventHandler(this.toolStripButtonRemoveShadows_Click);
            // 
            // contextMenuStripTileZOrder
            // 
            this.contextMenuStripTileZOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTileToolStripMenuItem,
            this.toolStripMenuItemBringTileToFront,
            this.moveTileUpToolStripMenuItem,
            this.moveTileDownToolStripMenuItem,
            this.sendTileToBackToolStripMenuItem,
            this.toolStripMenuSeparatorSelectedTiles,
            this.saveTileToolStripMenuItem,
            this.deleteTileToolStripMenuItem,
            this.resetTileToolStripMenuItem,
            this.toolStripMenuSeparatorReload,
            this.reloadTileToolStripMenuItem
            });
            this.contextMenuStripTileZOrder.Name = "contextMenuStripTileZOrder";
            this.contextMenuStripTileZOrder.Size = new System.Drawing.Size(159, 164);
            this.contextMenuStripTileZOrder.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTileZOrder_Opening);
            // 
            // toolStripMenuItemBringTileToFront
            // 
            this.toolStripMenuItemBringTileToFront.Name = "toolStripMenuItemBringTileToFront";
            this.toolStripMenuItemBringTileToFront.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuItemBringTileToFront.Text = "Move To Top";
            this.toolStripMenuItemBringTileToFront.Click += new System.EventHandler(this.toolStripMenuItemBringTileToFront_Click);
            // 
            // moveTileUpToolStripMenuItem
            // 
            this.moveTileUpToolStripMenuItem.Name = "moveTileUpToolStripMenuItem";
            this.moveTileUpToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.moveTileUpToolStripMenuItem.Text = "Move Tile Up";
            this.moveTileUpToolStripMenuItem.Click += new System.EventHandler(this.moveTileUpToolStripMenuItem_Click);
            // 
            // moveTileDownToolStripMenuItem
            // 
            this.moveTileDownToolStripMenuItem.Name = "moveTileDownToolStripMenuItem";
            this.moveTileDownToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.moveTileDownToolStripMenuItem.Text = "Move Tile Down";
            this.moveTileDownToolStripMenuItem.Click += new System.EventHandler(this.moveTileDownToolStripMenuItem_Click);
            // 
            // sendTileToBackToolStripMenuItem
            // 
            this.sendTileToBackToolStripMenuItem.Name = "sendTileToBackToolStripMenuItem";
            this.sendTileToBackToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.sendTileToBackToolStripMenuItem.Text = "Move To Bottom";
            this.sendTileToBackToolStripMenuItem.Click += new System.EventHandler(this.sendTileToBackToolStripMenuItem_Click);
            // 
            // toolStripMenuSeparatorSelectedTiles
            // 
            this.toolStripMenuSeparatorSelectedTiles.Name = "toolStripMenuSeparatorSelectedTiles";
            this.toolStripMenuSeparatorSelectedTiles.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripMenuSeparatorReload
            // 
            this.toolStripMenuSeparatorReload.Name = "toolStripMenuSeparatorReload";
            this.toolStripMenuSeparatorReload.Size = new System.Drawing.Size(155, 6);
            // 
            // deleteTileToolStripMenuItem
            // 
            this.deleteTileToolStripMenuItem.Name = "deleteTileToolStripMenuItem";
            this.deleteTileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.deleteTileToolStripMenuItem.Text = "Delete Selected Tiles";
            this.deleteTileToolStripMenuItem.Click += new System.EventHandler(this.deleteTileToolStripMenuItem_Click);
            // 
            // saveTileToolStripMenuItem
            // 
            this.saveTileToolStripMenuItem.Name = "saveTileToolStripMenuItem";
            this.saveTileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.saveTileToolStripMenuItem.Text = "Save Tile...";
            this.saveTileToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemSaveTile_Click);
            // 
            // resetTileToolStripMenuItem
            // 
            this.resetTileToolStripMenuItem.Name = "resetTileToolStripMenuItem";
            this.resetTileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.resetTileToolStripMenuItem.Text = "Reset Selected Tiles";
            this.resetTileToolStripMenuItem.ToolTipText = "Reset Selected Tiles:\n Resets position and geometry for all selected tiles.";
            this.resetTileToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemResetTile_Click);
            // 
            // reloadTileToolStripMenuItem
            // 
            this.reloadTileToolStripMenuItem.Name = "reloadTileToolStripMenuItem";
            this.reloadTileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reloadTileToolStripMenuItem.Text = "Reload Selected Tiles";
            this.reloadTileToolStripMenuItem.ToolTipText = "Reload Selected Tiles:\n Reload all selected tiles from file.";
            this.reloadTileToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemReloadTile_Click);
            // 
            // toolStripListView
            // 
            this.toolStripListView.AutoSize = false;
            this.toolStripListView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripListView.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonUp,
            this.toolStripButtonDown,
            this.toolStripSeparatorSelectedTiles,
            this.toolStripButtonSaveTile,
            this.toolStripButtonDelete,
            this.toolStripButtonResetSelectedTile});
            this.toolStripListView.Location = new System.Drawing.Point(3,232);
            this.toolStripListView.Name = "toolStripListView";
            this.toolStripListView.Size = new System.Drawing.Size(362,32);
            this.toolStripListView.Stretch = true;
            this.toolStripListView.TabIndex = 6;
            this.toolStripListView.Text = "toolStrip1";
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUp.Image")));
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonUp.Text = "Up";
            this.toolStripButtonUp.ToolTipText = "Move Tile Up";
            this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDown.Image")));
            this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonDown.Text = "Down";
            this.toolStripButtonDown.ToolTipText = "Move Tile Down";
            this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
            // 
            // toolStripSeparatorSelectedTiles
            // 
            this.toolStripSeparatorSelectedTiles.Name = "toolStripSeparatorSelectedTiles";
            this.toolStripSeparatorSelectedTiles.Size = new System.Drawing.Size(6, 32);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.ToolTipText = "Delete Selected Tiles";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonSaveTile
            // 
            this.toolStripButtonSaveTile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveTile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSaveTile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveTile.Name = "toolStripButtonSaveTile";
            this.toolStripButtonSaveTile.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonSaveTile.Text = "Save";
            this.toolStripButtonSaveTile.ToolTipText = "Save Selected Tile";
            this.toolStripButtonSaveTile.Click += new System.EventHandler(this.toolStripButtonSaveTile_Click);
            // 
            // toolStripButtonResetSelectedTile
            // 
            this.toolStripButtonResetSelectedTile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonResetSelectedTile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonResetSelectedTile.Image")));
            this.toolStripButtonResetSelectedTile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonResetSelectedTile.Name = "toolStripButtonResetSelectedTile";
            this.toolStripButtonResetSelectedTile.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonResetSelectedTile.Text = "Reset";
            this.toolStripButtonResetSelectedTile.ToolTipText = "Reset Selected Tiles:\n Resets position and geometry for all selected tiles.";
            this.toolStripButtonResetSelectedTile.Click += new System.EventHandler(this.toolStripButtonResetSelectedTile_Click);
            // 
            // chartPanel
            // 
            this.chartPanel.BackColor = System.Drawing.SystemColors.Control;
            this.chartPanel.BackgroundTransparent = false;
            this.chartPanel.CalcZoomedImage = false;
            this.chartPanel.ChartAsTile = null;
            this.chartPanel.ChartData = null;
            this.chartPanel.ChartImage = null;
            this.chartPanel.ChartIsFirstTile = false;
            this.chartPanel.CoordBoxCaption = "Coordinates";
            this.chartPanel.CoordSystem = Quavevik.CoordinateSystem.UTM;
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPanel.DrawResizeHandle = false;
            this.chartPanel.DrawRotateHandle = true;
            this.chartPanel.DrawSelectionBand = false;
            this.chartPanel.HandleColour = System.Drawing.Color.White;
            this.chartPanel.HandleTextColour = System.Drawing.Color.Black;
            this.chartPanel.HorizontalMetresPerPixel = 0;
            this.chartPanel.Location = new System.Drawing.Point(0, 63);
            this.chartPanel.Name = "chartPanel";
            this.chartPanel.NextWidgetLocation = new System.Drawing.Point(5, 222);
            this.chartPanel.SelectionBand = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.chartPanel.ShowMarker = false;
            this.chartPanel.Size = new System.Drawing.Size(1168, 697);
            this.chartPanel.TabIndex = 0;
            this.chartPanel.VerticalMetresPerPixel = 0;
            this.chartPanel.ViewCoordInput = true;
            this.chartPanel.ViewCoordSysChooser = true;
            this.chartPanel.CoordinateSystemChanged += new CoordinateSystemChangedEventHandler(this.chartPanel_CoordinateSystemChanged);
            this.chartPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartPanel_MouseDown);
            this.chartPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartPanel_MouseMove);
            this.chartPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartPanel_MouseUp);
            // 
            // listViewTileNodes
            // 
            this.listViewTileNodes.AllowColumnReorder = true;
            this.listViewTileNodes.AllowDrop = true;
            this.listViewTileNodes.CheckBoxes = true;
            this.listViewTileNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderVisible,
            this.columnHeaderTileNumber,
            this.columnHeaderEasting,
            this.columnHeaderNorthing,
            this.columnHeaderRotation,
            this.columnHeaderOpacity});
            this.listViewTileNodes.ContextMenuStrip = this.contextMenuStripTileZOrder;
            this.listViewTileNodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewTileNodes.DoubleClickActivation = true;
            this.listViewTileNodes.FullRowSelect = true;
            this.listViewTileNodes.GridLines = true;
            this.listViewTileNodes.HideSelection = false;
            this.listViewTileNodes.Location = new System.Drawing.Point(3, 16);
            this.listViewTileNodes.Name = "listViewTileNodes";
            this.listViewTileNodes.ShowGroups = false;
            this.listViewTileNodes.Width=216;
            this.listViewTileNodes.Height=580;
            this.listViewTileNodes.TabIndex = 5;
            this.listViewTileNodes.UseCompatibleStateImageBehavior = false;
            this.listViewTileNodes.View = System.Windows.Forms.View.Details;
            this.listViewTileNodes.SubItemEndEditing += new SubItemEndEditingEventHandler(this.listViewTileNodes_SubItemEndEditing);
            this.listViewTileNodes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewTileNodes_ItemChecked);
            this.listViewTileNodes.SelectedIndexChanged += new System.EventHandler(this.listViewTileNodes_SelectedIndexChanged);
            this.listViewTileNodes.Enter += new System.EventHandler(this.listViewTileNodes_Enter);
           // 
            // columnHeaderVisible
            // 
            this.columnHeaderVisible.Text = "";
            this.columnHeaderVisible.Width = 22;
           // 
            // columnHeaderTileNumber
            // 
            this.columnHeaderTileNumber.Text = "N°";
            this.columnHeaderTileNumber.Width = 26;
           // 
            // columnHeaderEasting
            // 
            this.columnHeaderEasting.Text = "Easting";
            this.columnHeaderEasting.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderEasting.Width = 100;
           // 
            // columnHeaderNorthing
            // 
            this.columnHeaderNorthing.Text = "Northing";
            this.columnHeaderNorthing.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderNorthing.Width = 100;
           // 
            // columnHeaderRotation
            // 
            this.columnHeaderRotation.Text = "Rot(°)";
            this.columnHeaderRotation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderRotation.Width = 55;
           // 
            // columnHeaderOpacity
            // 
            this.columnHeaderOpacity.Text = "Opac(%)";
            this.columnHeaderOpacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderOpacity.Width = 55;
           // 
            // saveFileDialogImage
            // 
            this.saveFileDialogImage.Filter = "BMP Bitmap|*.bmp|KMZ Google Earth KMZ File|*.kmz|PNG Portable Network Graphics|*.png";
           // 
            // openFileDialogImportMarker
            // 
            this.openFileDialogImportMarker.FileName = "";
           // 
            // contextMenuStripMarker
            // 
            this.contextMenuStripMarker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMarkerToolStripMenuItem});
            this.contextMenuStripMarker.Name = "contextMenuStripMarker";
            this.contextMenuStripMarker.Size = new System.Drawing.Size(148, 26);
            // 
            // deleteMarkerToolStripMenuItem
            // 
            this.deleteMarkerToolStripMenuItem.Name = "deleteMarkerToolStripMenuItem";
            this.deleteMarkerToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.deleteMarkerToolStripMenuItem.Text = "Delete Marker";
            this.deleteMarkerToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemDeleteMarker_Click);
           // 
            // saveFileDialogMarker
            // 
            this.saveFileDialogMarker.Filter = "Comma Separated Values|*.csv|KML File|*.kml|GPS Waypoint|*.txt";
           // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1168, 760);
            this.Controls.Add(this.mainDocker);
            this.mainDocker.Controls.Add(this.chartPanel);
            this.mainDocker.Controls.Add(this.toolStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "TalvoRio";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenuStripTileZOrder.ResumeLayout(false);
            this.toolStripListView.ResumeLayout(false);
            this.toolStripListView.PerformLayout();
            this.contextMenuStripMarker.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
           
        }

        #endregion

        // UI Stuff.
        private Crom.Controls.Docking.DockContainer mainDocker;
        private ChartPanel chartPanel;
        private System.Windows.Forms.Label coordinateReportingLabel;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem filesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenChart;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenSeanetChart;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorProject;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openTileFileDialog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemViewHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomIn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomReset;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorViewHide;
        private System.Windows.Forms.ToolStripMenuItem mouseCoordinatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coordinateSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectAsToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem loadProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorExit;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectChartArea;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTileZOrder;
        private System.Windows.Forms.ToolStripMenuItem moveTileUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveTileDownToolStripMenuItem;

        private TileListView listViewTileNodes;
        private System.Windows.Forms.ColumnHeader columnHeaderTileNumber;
        private System.Windows.Forms.ColumnHeader columnHeaderEasting;
        private System.Windows.Forms.ColumnHeader columnHeaderNorthing;
        private System.Windows.Forms.SaveFileDialog saveFileDialogImage;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomReset;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorSelectedTiles;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorReload;
        private System.Windows.Forms.ToolStripMenuItem deleteTileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBringTileToFront;
        private System.Windows.Forms.ToolStripMenuItem sendTileToBackToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeaderRotation;
        private System.Windows.Forms.ToolStrip toolStripListView;
        private System.Windows.Forms.ToolStripButton toolStripButtonUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSelectedTiles;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveTile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorView;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddTile;

        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteAllTile;

        private System.Windows.Forms.ToolStripButton toolStripButtonOpenChart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        private System.Windows.Forms.ToolStripButton toolStripButtonExportImage;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveProject;

        private System.Windows.Forms.ToolStripButton toolStripButtonLoadProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorViewHide;
        private System.Windows.Forms.ToolStripButton toolStripButtonCoordinates;
        private System.Windows.Forms.ToolStripButton toolStripButtonCoordinateSystem;
        private System.Windows.Forms.ToolStripButton toolStripButtonTileList;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowChart;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteChart;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetChart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTile;
        private System.Windows.Forms.ToolStripButton toolStripButtonResetAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonResetSelectedTile;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorSelectArea;
        private System.Windows.Forms.OpenFileDialog openFileDialogImportMarker;
        private System.Windows.Forms.SaveFileDialog saveFileDialogChartPanel;

        private System.Windows.Forms.OpenFileDialog openFileDialogChartPanel;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorMarker;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowMarker;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveMarker;

        //Cursors.
        private System.Windows.Forms.Cursor cursorCrossNo;
        private System.Windows.Forms.Cursor cursorHandPoint;
        private System.Windows.Forms.Cursor cursorHandGrab;
        private System.Windows.Forms.Cursor cursorEraseTool;
        private System.Windows.Forms.Cursor cursorEraseAreaTool;
        private System.Windows.Forms.Cursor cursorCrossArea;
        private System.Windows.Forms.Cursor cursorCrossRotate;
        private System.Windows.Forms.Form tileListForm;
        private Crom.Controls.Docking.DockableFormInfo tileListDockableInfo; 


        private System.Windows.Forms.ContextMenuStrip contextMenuStripMarker;
        private System.Windows.Forms.ToolStripMenuItem deleteMarkerToolStripMenuItem;

        private System.Windows.Forms.ColumnHeader columnHeaderOpacity;
       
        private System.Windows.Forms.ColumnHeader columnHeaderVisible;
        private System.Windows.Forms.ToolStripButton toolStripButtonResizeTile;
        private System.Windows.Forms.ToolStripButton toolStripButtonCreateMosaic;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveMosaic;
        private System.Windows.Forms.ToolStripMenuItem saveTileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetTileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadTileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorMosaic;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMosaic;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveMosaic;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectChartArea;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenMarkerFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteAllTile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetAllTile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResizeTile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddTile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExportMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCSV;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemKML;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMoveMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteAllMarkers;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWPL;
        private System.Windows.Forms.SaveFileDialog saveFileDialogMarker;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTools;
       
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorTools;
        private System.Windows.Forms.ToolStripButton toolStripButtonPointerTool;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemoveShadows;
        private System.Windows.Forms.ToolStripButton toolStripButtonEraseTool;
        private System.Windows.Forms.ToolStripButton toolStripButtonEraseArea;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPointerTool;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveShadows;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEraseTool;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEraseArea;
    }
}
