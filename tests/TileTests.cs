/*
 * Tests the tile features end to end. Each test builds a fresh MainForm with default settings and
 * its own temporary folder, then adds georeferenced images through the Add Tile handler while
 * AnsweringDialogs presses the file dialog's accept button. Private handlers are then called by
 * reflection, and results are read back from the chart panel's tile list, the tile list view and
 * image pixels. Most tests start with AddThreeTiles, which loads tiles a, b and c in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quavevik;
using TalvoRio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Tiles and Tools jobs and the tile list, run through MainForm's handlers and the chart
    /// panel as MainForm calls it.
    /// </summary>
    public class TileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, deleted in
        /// Dispose.
        /// </summary>
        private readonly string folder = TestSupport.NewFolder();
        private readonly MainForm form;
        private readonly ChartPanel panel;
        private readonly TileListView list;

        public TileTests()
        {
            // Resetting before the form is built means each test starts from the default settings,
            // whatever an earlier test changed.
            TestSupport.ResetSettings();
            this.form = new MainForm();
            // The form is shown and its messages pumped before its private panel and list are read
            // and its handlers called.
            this.form.Show();
            Application.DoEvents();
            this.panel = TestSupport.Field<ChartPanel>(this.form, "chartPanel");
            this.list = TestSupport.Field<TileListView>(this.form, "listViewTileNodes");
        }

        public void Dispose()
        {
            this.form.Dispose();
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Tiles > Add Tile(s) with the file typed into the dialog. Returns the titles of the
        /// message boxes shown after it.
        /// </summary>
        private List<string> AddTile(string path)
        {
            // Presetting the file name on the form's own dialog means pressing that dialog's
            // accept button opens this file.
            TestSupport.Field<OpenFileDialog>(this.form, "openTileFileDialog").FileName = path;
            List<string> titles = TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "toolStripMenuItemAddTile_Click", null, null));
            // The file dialog is itself one of the answered forms, so its title is dropped and
            // only the message boxes after the load are returned.
            titles.Remove("Open");
            return titles;
        }

        /// <summary>
        /// Three 40 x 20 pixel tiles at 0.5 m, 10 m apart; the first defines the chart.
        /// </summary>
        private void AddThreeTiles()
        {
            // At 0.5 m per pixel each image covers 20 x 10 m. Tile a spans 500000..500020 east and
            // 6199990..6200000 north. Tile b sits 10 m east and 5 m south of a, and tile c 20 m
            // east and 10 m south.
            this.AddTile(TestSupport.MakeImage(this.folder, "a.png", 40, 20, Color.Red, 500000, 6200000, 0.5));
            this.AddTile(TestSupport.MakeImage(this.folder, "b.bmp", 40, 20, Color.Blue, 500010, 6199995, 0.5));
            this.AddTile(TestSupport.MakeImage(this.folder, "c.png", 40, 20, Color.Lime, 500020, 6199990, 0.5));
        }

        private void Select(params int[] rows)
        {
            this.list.SelectedIndices.Clear();
            foreach (int row in rows)
            {
                this.list.SelectedIndices.Add(row);
            }
        }

        /// <summary>
        /// Joins file names in TileList order, so the three tiles as loaded give "abc".
        /// </summary>
        private string Order()
        {
            string order = "";
            foreach (Tile tile in this.panel.TileList)
            {
                order += Path.GetFileNameWithoutExtension(tile.OriginalImagePath);
            }
            return order;
        }

        [Fact]
        public void TilesLandAtTheirWorldFilePlaceAndBadFilesWarnOnce()
        {
            this.AddThreeTiles();
            Assert.Equal(20, this.panel.ChartData.ChartRealSize.ChartWidth, 6);
            Assert.Equal(3, this.panel.TileList.Count);
            Tile second = this.panel.TileList[1];
            Assert.Equal(500010, second.WorkingCoordinates.UTMCoord.Easting, 6);
            Assert.Equal(20, second.GetWorldSize().Width, 4);
            Assert.Equal(3, this.list.Items.Count);
            Assert.True(TestSupport.Field<ToolStripButton>(this.form, "toolStripButtonCreateMosaic").Enabled);

            // The first tile's own image is left whole when it defines the chart.
            Assert.Equal(Color.Red.ToArgb(), this.panel.TileList[0].OriginalImage.GetPixel(20, 10).ToArgb());

            // A text file named .png raises one message box and adds no tile, which is why the
            // next tile is found at index 3.
            string text = Path.Combine(this.folder, "notes.png");
            File.WriteAllText(text, "not an image");
            Assert.Equal(new[] { "Tile(s) Not Loaded" }, this.AddTile(text).ToArray());

            // An image with no world file still loads. The checks expect 0.5 m per pixel (100
            // pixels give 50 m) and placement at the coordinate under screen point 100, 100.
            string plain = Path.Combine(this.folder, "plain.png");
            using (Bitmap bitmap = new Bitmap(100, 50))
            {
                bitmap.Save(plain, System.Drawing.Imaging.ImageFormat.Png);
            }
            Assert.Single(this.AddTile(plain));
            Tile placed = this.panel.TileList[3];
            Assert.Equal(50, placed.GetWorldSize().Width, 3);
            Assert.Equal(this.panel.convertMouseToCoordinate(100, 100).UTMCoord.Easting, placed.WorkingCoordinates.UTMCoord.Easting, 3);
        }

        [Fact]
        public void ListCellsEditedInPlaceMoveRotateAndFadeTheTile()
        {
            this.AddThreeTiles();
            ListViewItem row = this.list.Items[1];
            Tile tile = this.panel.TileList[1];
            Assert.Equal("2", row.SubItems[1].Text);
            Assert.Equal(tile.GetCenterCoordinate().UTMCoord.EastingToString(), row.SubItems[2].Text);

            // Writing easting 500100 in the list's own format and parsing column 2 moves the
            // tile's centre there.
            row.SubItems[2].Text = new UTM(500100, 0, new UTMZone()).EastingToString();
            TestSupport.Call(this.form, "parseTileData", row, 2);
            Assert.Equal(500100, tile.GetWorldCentre().X, 1);

            // In degrees, the row written by the list reads back to the same place.
            this.panel.CoordSystem = CoordinateSystem.LatitudeLongitudeDecimalMinute;
            // The row is fetched again because the list rewrites it in degrees and minutes.
            row = this.list.Items[1];
            Assert.Contains("'", row.SubItems[2].Text);
            PointF before = tile.GetWorldCentre();
            TestSupport.Call(this.form, "parseTileData", row, 3);
            Assert.InRange(tile.GetWorldCentre().X - before.X, -0.05, 0.05);
            // Typed with no spaces, or with a minus sign for the south, it reads the same.
            row.SubItems[2].Text = "-" + row.SubItems[2].Text.Replace(" S", "");
            row.SubItems[3].Text = row.SubItems[3].Text.Replace(" ", "");
            TestSupport.Call(this.form, "parseTileData", row, 2);
            Assert.InRange(tile.GetWorldCentre().X - before.X, -0.05, 0.05);
            Assert.InRange(tile.GetWorldCentre().Y - before.Y, -0.05, 0.05);

            row.SubItems[4].Text = "45";
            TestSupport.Call(this.form, "parseTileData", row, 4);
            Assert.Equal(45f, tile.AngleOfRotation);

            // 150 % is clamped to 100 and 5 to the minimum of 10, each with its own message box.
            row.SubItems[5].Text = "150 %";
            Assert.Equal(new[] { "Maximum Opacity Set" }, TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "parseTileData", row, 5)).ToArray());
            Assert.Equal(100f, tile.Opacity);
            row.SubItems[5].Text = "5";
            Assert.Equal(new[] { "Minimum Opacity Set" }, TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "parseTileData", row, 5)).ToArray());
            Assert.Equal(10f, tile.Opacity);

            this.list.Items[0].Checked = false;
            Assert.False(this.panel.TileList[0].ShowTile);
        }

        [Fact]
        public void OrderMovesDeleteAndReset()
        {
            // The selection follows the moved tile, so each move takes tile c again.
            this.AddThreeTiles();
            // Row 2 holds tile c, and each step moves c. Up gives acb, up gives cab, down gives
            // acb, front gives cab, down gives acb, and back gives abc.
            this.Select(2);
            TestSupport.Call(this.form, "toolStripButtonUp_Click", null, null);
            Assert.Equal("acb", this.Order());
            TestSupport.Call(this.form, "moveTileUpToolStripMenuItem_Click", null, null);
            Assert.Equal("cab", this.Order());
            TestSupport.Call(this.form, "moveTileDownToolStripMenuItem_Click", null, null);
            Assert.Equal("acb", this.Order());
            TestSupport.Call(this.form, "toolStripMenuItemBringTileToFront_Click", null, null);
            Assert.Equal("cab", this.Order());
            TestSupport.Call(this.form, "toolStripButtonDown_Click", null, null);
            Assert.Equal("acb", this.Order());
            TestSupport.Call(this.form, "sendTileToBackToolStripMenuItem_Click", null, null);
            Assert.Equal("abc", this.Order());
            Assert.Equal(2, this.list.SelectedIndices[0]);
            Assert.Equal(new[] { 1, 2, 3 }, new[] { this.panel.TileList[0].Index, this.panel.TileList[1].Index, this.panel.TileList[2].Index });

            // After tile a is moved, turned and resized, reset must restore its world-file
            // easting, zero rotation and 40 x 20 pixel image.
            Tile tile = this.panel.TileList[0];
            tile.CentreOnPoint(new PointD(400000, 6000000));
            tile.AngleOfRotation = 90;
            tile.ResizeTile(5, -5);
            this.Select(0);
            TestSupport.Call(this.form, "toolStripButtonResetSelectedTile_Click", null, null);
            Assert.Equal(500000, tile.WorkingCoordinates.UTMCoord.Easting, 6);
            Assert.Equal(0f, tile.AngleOfRotation);
            Assert.Equal(new Size(40, 20), tile.WorkingImage.Size);

            // The confirmation is answered Yes, so the selected tile a and its row are removed.
            Assert.Contains("Delete Selected Tiles", TestSupport.AnsweringDialogs(DialogResult.Yes, () => TestSupport.Call(this.form, "toolStripButtonDelete_Click", null, null)));
            Assert.Equal("bc", this.Order());
            Assert.Equal(2, this.list.Items.Count);
        }

        [Fact]
        public void HitTestsFollowTheRotatedOutline()
        {
            this.AddThreeTiles();
            Tile tile = this.panel.TileList[0];
            tile.AngleOfRotation = 90;
            // Turned a quarter, the 20 x 10 m tile centred at 500010, 6199995 spans 500005 to 500015 east.
            Assert.Same(tile, this.panel.getClosestVisibleTile(new PointD(500010, 6200004)));
            // 500001 is inside the unturned outline but 4 m west of the turned one, so no tile is
            // hit.
            Assert.Null(this.panel.getClosestVisibleTile(new PointD(500001, 6199995)));
            Assert.Same(tile, this.panel.getTileByCentre(new PointD(500010, 6199995)));
            PointD handle = tile.GetRotationHandle();
            Assert.Same(tile, this.panel.getRotatingHandle(new PointD(500010 + handle.X, 6199995 + handle.Y)));
            PointF corner = tile.ResizeHandles[4];
            Assert.Equal(4, this.panel.getResizeHandleIndex(new PointD(500010 + corner.X, 6199995 + corner.Y)));
            Assert.Equal(Cursors.SizeNWSE, this.panel.getResizeCursor(4));
        }

        [Fact]
        public void EraseAndEraseAreaMakeBackground()
        {
            this.AddThreeTiles();
            Tile tile = this.panel.TileList[2];
            Color key = tile.TransparentColor;
            // Tile c covers 500020..500040 east and 6199980..6199990 north.
            this.panel.removeUnwantedShadowsManual(tile, new PointD(500030, 6199985), new PointD(500030, 6199985));
            Assert.Equal(key, tile.OriginalImage.GetPixel(20, 10));
            Assert.Equal(0, tile.WorkingImage.GetPixel(20, 10).A);
            Assert.NotEqual(key, tile.OriginalImage.GetPixel(34, 10));

            // The triangle's long edge runs from 500035, 6199989 to 500039, 6199981, so at 6199985
            // it covers everything east of 500037. Pixel 36 (about 500038) is inside and pixel 5
            // (about 500022.5) is not.
            this.panel.AddPolygonPoint(new PointF(500035, 6199989));
            this.panel.AddPolygonPoint(new PointF(500039, 6199989));
            this.panel.AddPolygonPoint(new PointF(500039, 6199981));
            this.panel.ApplyEraseArea();
            Assert.Equal(key, tile.OriginalImage.GetPixel(36, 10));
            Assert.NotEqual(key, tile.OriginalImage.GetPixel(5, 10));
            Assert.Empty(this.panel.PolygonPointsList);
        }

        [Fact]
        public void MosaicAndSavedTilesComeBackInPlace()
        {
            this.AddThreeTiles();
            Tile first = this.panel.TileList[0];
            string saved = Path.Combine(this.folder, "saved.png");
            this.panel.SaveTile(saved, first);
            Tile back = new Tile(saved, first.WorkingCoordinates.UTMCoord.Zone);
            Assert.Equal(first.OriginalWorldCoordinates.UTMCoord.Easting, back.OriginalWorldCoordinates.UTMCoord.Easting, 3);
            Assert.Equal(first.OriginalWorldCoordinates.UTMCoord.Northing, back.OriginalWorldCoordinates.UTMCoord.Northing, 3);
            Assert.Equal(first.GetWorldSize(), back.GetWorldSize());

            // The hidden tile c is left out of the merge and kept, so two tiles remain.
            this.panel.TileList[2].ShowTile = false;
            this.panel.MergeAllTiles();
            Assert.Equal(2, this.panel.TileList.Count);
            Tile mosaic = this.panel.TileList[0];
            // Tiles a and b together span 500000..500030 east and 6199985..6200000 north, giving
            // 30 m by 15 m, with the height coming back negative.
            Assert.Equal(30, mosaic.GetWorldSize().Width, 3);
            Assert.Equal(-15, mosaic.GetWorldSize().Height, 3);
            // At 0.5 m per pixel, pixel 10, 10 lies in a only and pixel 55, 25 (500027.5,
            // 6199987.5) in b only. The loose thresholds allow blended colours.
            Color red = mosaic.OriginalImage.GetPixel(10, 10), blue = mosaic.OriginalImage.GetPixel(55, 25);
            Assert.True(red.R > 100 && red.B == 0 && blue.B > 100 && blue.R == 0);

            string all = Path.Combine(this.folder, "all.bmp");
            // A .bmp target gets a .bpw world file, and reloading it gives the mosaic's width.
            this.panel.saveAllTiles(all);
            Assert.True(File.Exists(Path.ChangeExtension(all, ".bpw")));
            Assert.Equal(mosaic.GetWorldSize().Width, new Tile(all).GetWorldSize().Width, 3);
        }
    }
}
