/*
 * Drives MainForm's chart jobs by calling its private menu and toolbar handlers through
 * TestSupport, then checks the ChartPanel held in its chartPanel field. Each test gets its own
 * MainForm, built over freshly reset settings and shown once, plus a scratch folder; Dispose
 * removes both. Registered charts are added as registry subkeys under CHARTS and picked from the
 * open-chart submenu. Blank charts come from the AddChartForm dialog, which OpenBlankChart fills.
 * Results are read from the panel, its camera, the files written, a new Settings object or a
 * second MainForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Quavevik;
using TalvoRio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The File, View, Tools and Help jobs, run through MainForm's own handlers.
    /// </summary>
    public class ChartTests : IDisposable
    {
        /// <summary>
        /// Registry key under the current user whose subkeys the open-chart submenu lists, since a
        /// name added here by Register is then found among that menu's items.
        /// </summary>
        private const string CHARTS = "Software\\SystemTechnologies\\SeaNet\\Charts";
        /// <summary>
        /// Scratch folder for images, exports and projects; Dispose deletes it with everything in
        /// it.
        /// </summary>
        private readonly string folder = TestSupport.NewFolder();
        private readonly MainForm form;
        private readonly ChartPanel panel;
        /// <summary>
        /// Colour of the top-left pixel of the AddChartForm preview, read by OpenBlankChart just
        /// after Use Blank and before the caller's own changes.
        /// </summary>
        private Color previewCorner;

        public ChartTests()
        {
            // Settings are reset before the form is built, because later tests show options and
            // view choices are saved, and a choice saved by one test would otherwise change
            // another's starting state.
            TestSupport.ResetSettings();
            this.form = new MainForm();
            this.form.Show();
            // Lets the newly shown form handle its pending window messages before the panel field
            // is read.
            Application.DoEvents();
            this.panel = TestSupport.Field<ChartPanel>(this.form, "chartPanel");
        }

        public void Dispose()
        {
            this.form.Dispose();
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Adds a chart subkey named chart plus eight hex digits and returns that name, writing
        /// every value as a string. The first test expects a camera origin X of 500000 and a width
        /// of 1000 back from these values.
        /// </summary>
        private static string Register(string bitmapPath)
        {
            string name = "chart" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CHARTS + "\\" + name))
            {
                key.SetValue("ChartBitmapPath", bitmapPath);
                key.SetValue("Easting", "500000");
                key.SetValue("Northing", "6200000");
                key.SetValue("Zone", "30V");
                key.SetValue("ChartWidth", "1000");
                key.SetValue("ChartHeight", "500");
            }
            return name;
        }

        /// <summary>
        /// Opens a chart the way a user does: DropDownOpening fills the submenu, then the item
        /// whose text matches the name, ignoring case, is clicked. Single throws if the name is
        /// missing or appears twice.
        /// </summary>
        private void OpenChart(string name)
        {
            TestSupport.Call(this.form, "toolStripMenuItemOpenSeanetChart_DropDownOpening", null, null);
            ToolStripMenuItem menu = TestSupport.Field<ToolStripMenuItem>(this.form, "toolStripMenuItemOpenSeanetChart");
            ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Equals(name, StringComparison.OrdinalIgnoreCase));
            TestSupport.Call(this.form, "toolStripMenuItemChart_Click", item, EventArgs.Empty);
        }

        /// <summary>
        /// Import/Create Chart with the size typed, then Use Blank; after acts on the dialog
        /// before OK is pressed.
        /// </summary>
        private List<string> OpenBlankChart(string width, string height, Action<Form> after = null)
        {
            // Every dialog raised by Import/Create Chart gets DialogResult.OK. Only an
            // AddChartForm is filled in, so message boxes pass untouched, and the returned list is
            // what tests search for texts such as Chart Not Created.
            return TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "toolStripMenuItemOpenChart_Click", null, null), dialog =>
            {
                if (dialog is AddChartForm)
                {
                    TestSupport.Field<TextBox>(dialog, "textBoxChartWidth").Text = width;
                    TestSupport.Field<TextBox>(dialog, "textBoxChartHeight").Text = height;
                    TestSupport.Call(dialog, "buttonBlankChart_Click", null, null);
                    // The pixel is read before after runs, so it shows the blank as Use Blank made
                    // it.
                    this.previewCorner = ((Bitmap)TestSupport.Field<PictureBox>(dialog, "pictureBoxChart").Image).GetPixel(0, 0);
                    if (after != null)
                    {
                        after(dialog);
                    }
                }
            });
        }

        /// <summary>
        /// A control of the dialog's point of origin input.
        /// </summary>
        private static T Origin<T>(Form dialog, string name)
        {
            // Reaches a named control inside the dialog's coordinateInputChart field in two field
            // lookups.
            return TestSupport.Field<T>(TestSupport.Field<CoordinateInput>(dialog, "coordinateInputChart"), name);
        }

        [Fact]
        public void RegisteredChartOpensAndAMissingBitmapLeavesNoChart()
        {
            string bitmap = TestSupport.MakeImage(this.folder, "chart.bmp", 200, 100, Color.White, 0, 0, 1);
            // The second chart's bitmap path names a file that is never written.
            string name = Register(bitmap), missing = Register(Path.Combine(this.folder, "gone.bmp"));
            try
            {
                this.OpenChart(name);
                Assert.True(this.panel.ChartData.ChartDataLoaded);
                // The image keeps its 200 pixel width while the camera takes the registry's 1000
                // m, so the chart's size in the world comes from the registry, not the bitmap.
                Assert.Equal(200, this.panel.ChartImage.Width);
                Assert.Equal(500000, this.panel.Camera.Origin.X);
                Assert.Equal(1000, this.panel.Camera.Size.Width);

                // Opening the chart with no bitmap reports Chart Not Loaded and also drops the
                // chart that was already open, so ChartData ends null rather than staying on the
                // first chart.
                Assert.Contains("Chart Not Loaded", TestSupport.AnsweringDialogs(DialogResult.OK, () => this.OpenChart(missing)));
                Assert.Null(this.panel.ChartData);
            }
            finally
            {
                // Runs even when an assertion fails, so no stale chart names are left in the menu
                // for later runs.
                Registry.CurrentUser.DeleteSubKey(CHARTS + "\\" + name);
                Registry.CurrentUser.DeleteSubKey(CHARTS + "\\" + missing);
            }
        }

        [Fact]
        public void BlankChartIsMadeFromTheTypedSizeAndInvalidInputIsRefused()
        {
            // The band picked in the list after the boxes are filled is taken; the white blank
            // shows in the preview. An easting left empty is filled in, and the chosen ellipsoid
            // is kept.
            this.OpenBlankChart("2000", "1000", dialog =>
            {
                Origin<ComboBox>(dialog, "comboBoxParallel").SelectedItem = "U";
                Origin<TextBox>(dialog, "textBoxEasting").Text = "";
                // Index 2 of the ellipsoid list is expected to be GRS80, as checked below.
                TestSupport.Field<ComboBox>(dialog, "comboBoxEllipsoid").SelectedIndex = 2;
            });
            Assert.True(this.panel.ChartData.ChartDataLoaded);
            Assert.Equal("30U", this.panel.ChartData.ChartPointOfOrigin.UTMCoord.Zone.ToString());
            Assert.Equal(500000, this.panel.ChartData.ChartPointOfOrigin.UTMCoord.Easting, 6);
            Assert.Equal("GRS80", this.panel.ChartData.ChartPointOfOrigin.Ellipsoid.Name);
            Assert.Equal(Color.White.ToArgb(), this.previewCorner.ToArgb());
            Assert.Equal(2000, this.panel.ChartData.ChartRealSize.ChartWidth, 6);
            Assert.Equal(1000, this.panel.ChartData.ChartRealSize.ChartHeight, 6);
            Assert.True(TestSupport.Field<ToolStripButton>(this.form, "toolStripButtonZoomIn").Enabled);

            // Zoom in and out keep the panel's centre in place; Zoom Reset fits the chart again.
            Point centre = new Point(this.panel.ClientSize.Width / 2, this.panel.ClientSize.Height / 2);
            // World position of the panel's centre pixel, which zooming must not move.
            PointD before = this.panel.Camera.ConvertMouseToWorld(centre);
            PointD corner = this.panel.Camera.ConvertMouseToWorld(0, 0);
            TestSupport.Call(this.form, "toolStripMenuItemZoomIn_Click", null, null);
            Assert.Equal(before.X, this.panel.Camera.ConvertMouseToWorld(centre).X, 3);
            // After zooming in, the top-left pixel lies further east, because less of the world
            // fills the same width.
            Assert.True(this.panel.Camera.ConvertMouseToWorld(0, 0).X > corner.X);
            TestSupport.Call(this.form, "toolStripMenuItemZoomReset_Click", null, null);
            // Reset returns the top-left pixel to the world X it had before zooming, to three
            // decimals.
            Assert.Equal(corner.X, this.panel.Camera.ConvertMouseToWorld(0, 0).X, 3);

            // A non-numeric easting makes creation fail, and the width check after it shows the
            // earlier 2000 m chart stays open rather than being replaced by the 500 m one.
            Assert.Contains("Chart Not Created", this.OpenBlankChart("500", "500", dialog => Origin<TextBox>(dialog, "textBoxEasting").Text = "east"));
            Assert.Equal(2000, this.panel.ChartData.ChartRealSize.ChartWidth, 6);

            // A blank made after a chart image with a world file takes the width typed after it.
            string image = TestSupport.MakeImage(this.folder, "w.png", 20, 10, Color.White, 500000, 6200000, 1);
            this.OpenBlankChart("2000", "1000", dialog =>
            {
                // The import's own dialogs are also answered with OK, loading the image into the
                // dialog before Use Blank is pressed again.
                TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(dialog, "ImportChartImage", image));
                TestSupport.Call(dialog, "buttonBlankChart_Click", null, null);
                // The width is typed after Use Blank here, and the 3000 asserted below shows that
                // the value in the box when OK is pressed is used, not the 2000 typed earlier.
                TestSupport.Field<TextBox>(dialog, "textBoxChartWidth").Text = "3000";
            });
            Assert.Equal(3000, this.panel.ChartData.ChartRealSize.ChartWidth, 6);

            // Zero whole degrees south stay south; with no system shown, no chart is made.
            this.panel.CoordSystem = CoordinateSystem.LatitudeLongitudeDecimalMinute;
            this.OpenBlankChart("2000", "1000", dialog =>
            {
                Origin<TextBox>(dialog, "textBoxLatitudeDecimalMinutes").Text = "30";
                // Thirty minutes with the hemisphere button pressed give 30 / 60 = 0.5 degrees,
                // negated to -0.5.
                Origin<Button>(dialog, "buttonNS").PerformClick();
            });
            Assert.Equal(-0.5, this.panel.ChartData.ChartPointOfOrigin.LatitudeLongitude.Latitude, 9);
            this.panel.CoordSystem = CoordinateSystem.None;
            Assert.Contains("Chart Not Created", this.OpenBlankChart("2000", "1000"));
        }

        [Fact]
        public void ProjectIsSavedAndLoadedWithItsTiles()
        {
            this.OpenBlankChart("2000", "1000");
            // A red 40 x 20 image in the blank chart's zone. The easting of 100 checked after
            // loading comes from the 100 passed to MakeImage here.
            Tile tile = new Tile(TestSupport.MakeImage(this.folder, "t.png", 40, 20, Color.Red, 100, 900, 2), this.panel.ChartData.ChartPointOfOrigin.UTMCoord.Zone);
            Assert.True(this.panel.addTile(tile));
            // Working coordinates start as a copy of the original world coordinates, so the
            // easting saved is the image's own.
            tile.WorkingCoordinates = new Coordinates(tile.OriginalWorldCoordinates);
            tile.AngleOfRotation = 30;
            tile.Opacity = 70;
            tile.ShowTile = false;
            string project = Path.Combine(this.folder, "p.tprj");
            // Presetting the dialog's file name makes the OK answer save into the scratch folder.
            TestSupport.Field<SaveFileDialog>(this.form, "saveFileDialogChartPanel").FileName = project;
            TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "clickSaveProjectAs", null, null));
            Assert.True(File.Exists(project));

            // Creates the charts key if it is absent and closes its handle at once, before a
            // second MainForm is built.
            Registry.CurrentUser.CreateSubKey(CHARTS).Dispose();
            // A second form loads the project, so everything checked below must have come from the
            // file.
            using (MainForm other = new MainForm())
            {
                other.Show();
                TestSupport.Field<OpenFileDialog>(other, "openFileDialogChartPanel").FileName = project;
                TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(other, "toolStripMenuItemLoadProject_Click", null, null));
                ChartPanel loaded = TestSupport.Field<ChartPanel>(other, "chartPanel");
                Assert.True(loaded.ChartData.ChartDataLoaded);
                Assert.Equal(2000, loaded.ChartData.ChartRealSize.ChartWidth, 6);
                // The chart image loaded back must have the same pixel size as the one the blank
                // produced.
                Assert.Equal(this.panel.ChartImage.Size, loaded.ChartImage.Size);
                Tile back = Assert.Single(loaded.TileList);
                Assert.Equal(100, back.WorkingCoordinates.UTMCoord.Easting, 6);
                Assert.Equal(new Size(40, 20), back.WorkingImageSize);
                Assert.Equal(30f, back.AngleOfRotation);
                Assert.Equal(70f, back.Opacity);
                // The tile list view shows exactly one row, for the one loaded tile.
                Assert.Single(TestSupport.Field<TileListView>(other, "listViewTileNodes").Items);
            }
        }

        [Fact]
        public void ExportWritesBitmapWithWorldFileAndKmzWithItsBox()
        {
            string bitmap = Path.Combine(this.folder, "out.bmp");
            this.panel.SaveBitmap(bitmap);
            // With no chart open, SaveBitmap writes nothing.
            Assert.False(File.Exists(bitmap));

            this.OpenBlankChart("2000", "1000");
            Coordinates origin = this.panel.ChartData.ChartPointOfOrigin;
            this.panel.DrawSelectionBand = true;
            // Selection band in world metres: the left edge is 100 m east of the origin, the lower
            // edge 600 m below it, and it is 400 m wide and 200 m tall.
            this.panel.SelectionBand = new RectangleF((float)origin.UTMCoord.Easting + 100, (float)origin.UTMCoord.Northing - 600, 400, 200);
            this.panel.SaveBitmap(bitmap);
            // Metres per image pixel across the 2000 m chart width.
            double pixel = 2000.0 / this.panel.ChartImage.Width;
            using (Bitmap written = new Bitmap(bitmap))
            {
                // The written width is the band's width in pixels, rounded up. The 1e-6 stops a
                // quotient just above a whole number, such as 200.0000001, from becoming 201.
                Assert.Equal((int)Math.Ceiling(400 / pixel - 1e-6), written.Width);
            }
            // The .bpw file is read by line: index 4 holds X and index 5 holds Y of the upper-left
            // pixel.
            string[] world = File.ReadAllLines(Path.ChangeExtension(bitmap, ".bpw"));
            Assert.Equal(origin.UTMCoord.Easting + 100, double.Parse(world[4], System.Globalization.CultureInfo.InvariantCulture), 1);
            // The Y is the band's top edge: northing - 600 + 200 = northing - 400.
            Assert.Equal(origin.UTMCoord.Northing - 400, double.Parse(world[5], System.Globalization.CultureInfo.InvariantCulture), 1);

            // Without a band the whole chart is written, here as KMZ.
            this.panel.SelectionBand = new RectangleF(-1, -1, -1, -1);
            string kmz = Path.Combine(this.folder, "out.kmz");
            this.panel.SaveBitmap(kmz);
            using (ZipArchive zip = new ZipArchive(File.OpenRead(kmz)))
            {
                // Elements are matched by local name, so the check holds whatever namespace the
                // KML declares.
                XElement box = XDocument.Load(zip.GetEntry("doc.kml").Open()).Descendants().Single(e => e.Name.LocalName == "LatLonBox");
                Func<string, double> value = n => double.Parse(box.Elements().Single(e => e.Name.LocalName == n).Value, System.Globalization.CultureInfo.InvariantCulture);
                LatitudeLongitude topLeft = origin.LatitudeLongitude;
                // The blank chart's top-left corner is its origin, so the box's north and west
                // edges equal the origin's latitude and longitude.
                Assert.Equal(topLeft.Latitude, value("north"), 4);
                Assert.Equal(topLeft.Longitude, value("west"), 3);
                Assert.True(value("south") < value("north") && value("east") > value("west"));
                // The archive holds exactly two entries, one of them doc.kml.
                Assert.Equal(2, zip.Entries.Count);
            }
        }

        [Fact]
        public void ViewJobsAndTheCoordinateSystemChoiceAreKept()
        {
            // The panel must hold exactly one ComboBox and one CoordinateInput among its child
            // controls, or Single throws.
            ComboBox chooser = this.panel.Controls.OfType<ComboBox>().Single();
            CoordinateInput box = this.panel.Controls.OfType<CoordinateInput>().Single();
            // Index 2 of the chooser is expected to be degrees, minutes and seconds, and the
            // choice must reach the panel, the input box and the saved settings.
            chooser.SelectedIndex = 2;
            Assert.Equal(CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond, this.panel.CoordSystem);
            Assert.Equal(CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond, box.CoordSystem);
            // A new Settings object reads the saved values, so this shows the choice was persisted
            // and not only held in memory.
            Assert.Equal(CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond, new TalvoRio.Properties.Settings().CoordSystem);

            // Both start visible, so one press of each toggle hides the coordinate box and the
            // chooser.
            TestSupport.Call(this.form, "toolStripMenuItemMouseCoordinates_Click", null, null);
            TestSupport.Call(this.form, "toolStripMenuItemCoordinateSystem_Click", null, null);
            Assert.False(box.Visible || chooser.Visible);
            Assert.False(new TalvoRio.Properties.Settings().ViewCoordinate);
            Assert.False(TestSupport.Field<ToolStripButton>(this.form, "toolStripButtonCoordinates").Checked);

            // View > Tile List hides the list, and its menu check and button follow.
            TestSupport.Call(this.form, "toolStripMenuItemTileList_Click", null, null);
            // DropDownOpening is what updates the Tile List item's check mark, so it is called
            // before that check is read.
            TestSupport.Call(this.form, "toolStripMenuItemView_DropDownOpening", null, null);
            Assert.False(TestSupport.Field<TileListView>(this.form, "listViewTileNodes").Visible);
            Assert.False(TestSupport.Field<ToolStripMenuItem>(this.form, "tileListToolStripMenuItem").Checked);
            Assert.False(TestSupport.Field<ToolStripButton>(this.form, "toolStripButtonTileList").Checked);

            this.OpenBlankChart("2000", "1000");
            // Show Chart is a toggle, and one call turns drawing of the chart image off.
            TestSupport.Call(this.form, "toolStripMenuItemShowChart_Click", null, null);
            Assert.False(this.panel.DrawChartImage);

            // Reset Chart asks first in a Delete All dialog; answering Yes clears the chart and
            // every tile.
            Assert.Contains("Delete All", TestSupport.AnsweringDialogs(DialogResult.Yes, () => TestSupport.Call(this.form, "toolStripMenuItemResetChart_Click", null, null)));
            Assert.Null(this.panel.ChartData);
            Assert.Empty(this.panel.TileList);
        }

        [Fact]
        public void OptionsTakeEffectAndAreKept()
        {
            Assert.Contains("Options", TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "toolStripMenuItemOptions_Click", null, null), dialog =>
            {
                // The dialog is an OptionsForm, and its properties are set before it is answered
                // with OK.
                OptionsForm options = (OptionsForm)dialog;
                options.HandleColour = Color.Red;
                options.MarkerTextColour = Color.Blue;
                options.ChartBackgroundColour = Color.Green;
                options.ZoomIncrement = 0.25m;
                options.FontSize = 12;
            }));
            // Handle colour and background reach the open panel at once.
            Assert.Equal(Color.Red, this.panel.HandleColour);
            Assert.Equal(Color.Green, this.panel.BackColor);
            // A second MainForm, never shown, reads these options back, so they must have been
            // saved and not only applied.
            using (MainForm restarted = new MainForm())
            {
                ChartPanel again = TestSupport.Field<ChartPanel>(restarted, "chartPanel");
                Assert.Equal(Color.Red, again.HandleColour);
                Assert.Equal(Color.Blue, again.MarkerTextColour);
                // The decimal 0.25 set on the dialog comes back as a float zoom increment of 0.25.
                Assert.Equal(0.25f, again.Camera.ZoomIncrement, 4);
                Assert.Equal(12f, again.FontSize);
            }
            // The About command shows a dialog whose text is found in the returned list.
            Assert.Contains("About TalvoRio", TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "toolStripMenuItemAbout_Click", null, null)));
        }
    }
}
