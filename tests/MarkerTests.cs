/*
 * Opens, exports, picks, drags and deletes markers through MainForm's private handlers. NewForm
 * builds each form with a chart set directly as ChartData and no image. Marker files are written
 * to a scratch folder and opened by presetting the import dialog's file name. Exports go out the
 * same way and are opened again in a second form, which must hold the same markers. Checks cover
 * which lines are kept, how fields are read, each export format, and the mouse handlers.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Quavevik;
using TalvoRio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The marker jobs, run through MainForm's handlers on a 1000 x 500 m chart in zone 30V.
    /// </summary>
    public class MarkerTests : IDisposable
    {
        /// <summary>
        /// M1 and M2 are expected to load. The two-field line and M3, whose ninth field reads none
        /// where the others hold 10, are expected to be dropped. M2's colour field zz must come
        /// back as Color.Empty.
        /// </summary>
        private const string MRK =
            "M1,0,500100,6199900,,V,30,9,10,21/03/2020 15:30:00,4,00000000,FFFFFFFF,00FF0080,7,Red Flag,first comment,\n" +
            "short,line\n" +
            "M2,0,500200,6199800,,V,30,9,10,01/01/2020 10:00:00,0,zz,FFFFFFFF,00000000,3,,second,\n" +
            "M3,0,500200,6199800,,V,30,9,none,01/01/2020 10:00:00,0,FF0000FF,FFFFFFFF,00000000,3,,no size,\n";
        /// <summary>
        /// Lines give ID, X, Y and comment. C1 is UTM in the chart's zone, C2 is longitude -3.5 and
        /// latitude 56.0, and x,y is dropped.
        /// </summary>
        private const string CSV = "C1,500300,6199700,harbour\nC2,-3.5,56.0,lat lon\nx,y\n";

        private readonly string folder = TestSupport.NewFolder();
        private readonly MainForm form;
        private readonly ChartPanel panel;

        public MarkerTests()
        {
            TestSupport.ResetSettings();
            this.form = this.NewForm();
            this.panel = TestSupport.Field<ChartPanel>(this.form, "chartPanel");
        }

        public void Dispose()
        {
            this.form.Dispose();
            Directory.Delete(this.folder, true);
        }

        private MainForm NewForm()
        {
            MainForm main = new MainForm();
            main.Show();
            Application.DoEvents();
            ChartPanel chart = TestSupport.Field<ChartPanel>(main, "chartPanel");
            // The chart is set on the panel with an empty bitmap path, and InitializeCamera is
            // then called so the camera is set up for it.
            chart.ChartData = new ChartData("", new Coordinates(new UTM(500000, 6200000, new UTMZone(30, 'V'))), new ChartDimension(1000, 500));
            main.InitializeCamera();
            return main;
        }

        /// <summary>
        /// With content, the file is written first; without it, an existing file such as an export
        /// is opened. Any dialog raised is answered with OK.
        /// </summary>
        private static void Open(MainForm main, string path, string content = null)
        {
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            TestSupport.Field<OpenFileDialog>(main, "openFileDialogImportMarker").FileName = path;
            TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(main, "toolStripMenuItemOpenMarkerFile_Click", null, null));
        }

        /// <summary>
        /// Exports every marker, in the format that the extension picks, as the .csv, .mrk, .kml
        /// and .txt cases show.
        /// </summary>
        private string Export(string extension)
        {
            string path = Path.Combine(this.folder, "export" + extension);
            TestSupport.Field<SaveFileDialog>(this.form, "saveFileDialogMarker").FileName = path;
            TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(this.form, "toolStripMenuItemExportMarker_Click", null, null));
            return path;
        }

        [Fact]
        public void MarkerFilesOpenSkippingLinesThatDoNotParse()
        {
            Open(this.form, Path.Combine(this.folder, "m.mrk"), MRK);
            Open(this.form, Path.Combine(this.folder, "m.csv"), CSV);
            // Files are appended in the order opened, and dropped lines leave no gap in the list.
            Assert.Equal(new[] { "M1", "M2", "C1", "C2" }, this.panel.MarkerList.Select(m => m.MarkerID).ToArray());
            Assert.Equal(500100, this.panel.MarkerList[0].WorkingCoordinates.UTMCoord.Easting);
            Assert.Equal(new DateTime(2020, 3, 21, 15, 30, 0), this.panel.MarkerList[0].MarkerDateTime);
            // M1's field 00FF0080 reads as red 00, green FF, blue 00 and alpha 80.
            Assert.Equal(Color.FromArgb(0x80, 0, 0xFF, 0).ToArgb(), this.panel.MarkerList[0].FontOuterColor.ToArgb());
            Assert.Equal(Color.Empty, this.panel.MarkerList[1].Color);
            // A CSV marker with only easting and northing takes the chart's zone, 30V.
            Assert.Equal("30V", this.panel.MarkerList[2].OriginalWorldCoordinates.UTMCoord.Zone.ToString());
            Assert.Equal(56.0, this.panel.MarkerList[3].OriginalWorldCoordinates.LatitudeLongitude.Latitude, 9);
            Assert.True(this.panel.ShowMarker && TestSupport.Field<ToolStripButton>(this.form, "toolStripButtonMoveMarker").Enabled);
            Assert.True(TestSupport.Field<ToolStripMenuItem>(this.form, "toolStripMenuItemShowMarker").Checked);
            Assert.True(this.panel.MarkerList[0].ShowComment() && !this.panel.MarkerList[1].ShowComment());

            this.panel.addMarker(CSV.Split('\n')[0], "m.txt");
            // Adding the first CSV line again with a .txt source name leaves the count at 4, so
            // this call adds no marker.
            Assert.Equal(4, this.panel.MarkerList.Count);

            using (MainForm empty = this.NewForm())
            {
                // A file whose only line cannot be parsed gives no markers, so showing markers
                // stays off and its button stays disabled.
                Open(empty, Path.Combine(this.folder, "empty.csv"), "only\n");
                Assert.False(TestSupport.Field<ToolStripButton>(empty, "toolStripButtonShowMarker").Enabled);
                Assert.False(TestSupport.Field<ChartPanel>(empty, "chartPanel").ShowMarker);
            }
        }

        [Fact]
        public void ExportsReadBackAsTheSameMarkers()
        {
            // Where the decimal separator is a comma, the files are still written and read in
            // the invariant form.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes one half as 0,5, so any writing or reading that used the current
            // culture would break the comparison.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                this.ExportAndReadBack();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private void ExportAndReadBack()
        {
            Open(this.form, Path.Combine(this.folder, "m.mrk"), MRK);
            Open(this.form, Path.Combine(this.folder, "m.csv"), CSV);
            // Each format is exported and opened in a fresh form, which must give back the same
            // IDs in the same order.
            foreach (string extension in new[] { ".csv", ".mrk" })
            {
                string path = this.Export(extension);
                using (MainForm other = this.NewForm())
                {
                    Open(other, path);
                    Marker[] back = TestSupport.Field<ChartPanel>(other, "chartPanel").MarkerList.ToArray();
                    Assert.Equal(this.panel.MarkerList.Select(m => m.MarkerID), back.Select(m => m.MarkerID));
                    for (int i = 0; i < back.Length; i++)
                    {
                        Assert.Equal(this.panel.MarkerList[i].OriginalWorldCoordinates.UTMCoord.Easting, back[i].OriginalWorldCoordinates.UTMCoord.Easting, 3);
                        Assert.Equal(this.panel.MarkerList[i].OriginalWorldCoordinates.UTMCoord.Northing, back[i].OriginalWorldCoordinates.UTMCoord.Northing, 3);
                        Assert.Equal(this.panel.MarkerList[i].MarkerDateTime, back[i].MarkerDateTime);
                        // CSV keeps no outline colour, so markers read back from it get black,
                        // while MRK keeps each marker's own colour.
                        Assert.Equal(extension == ".mrk" ? this.panel.MarkerList[i].FontOuterColor.ToArgb() : Color.Black.ToArgb(), back[i].FontOuterColor.ToArgb());
                    }
                }
            }

            // KML has one Placemark per marker, and the fourth, C2, carries longitude then
            // latitude.
            XElement[] placemarks = XDocument.Load(this.Export(".kml")).Descendants().Where(e => e.Name.LocalName == "Placemark").ToArray();
            Assert.Equal(4, placemarks.Length);
            string[] lonLat = placemarks[3].Descendants().Single(e => e.Name.LocalName == "coordinates").Value.Split(',');
            Assert.Equal(-3.5, double.Parse(lonLat[0], CultureInfo.InvariantCulture), 9);
            Assert.Equal(56.0, double.Parse(lonLat[1], CultureInfo.InvariantCulture), 9);

            string[] sentences = File.ReadAllLines(this.Export(".txt"));
            Assert.Equal(4, sentences.Length);
            foreach (string sentence in sentences)
            {
                Assert.StartsWith("$GPWPL,", sentence);
                // The checksum is the XOR of every character between $ and *, written as two
                // upper-case hex digits.
                string body = sentence.Substring(1, sentence.IndexOf('*') - 1);
                int checksum = body.Aggregate(0, (sum, c) => sum ^ c);
                Assert.Equal(checksum.ToString("X2"), sentence.Substring(sentence.IndexOf('*') + 1));
            }
            // C2 as a waypoint: latitude 56.0 is 56 degrees 0.00000 minutes N, longitude -3.5 is
            // 003 degrees 30.00000 minutes W, and the comment lat lon becomes the name lat_lon.
            Assert.StartsWith("$GPWPL,5600.00000,N,00330.00000,W,lat_lon", sentences[3]);
        }

        [Fact]
        public void MarkersAreMovedFoundAndDeletedWithTheMouse()
        {
            Open(this.form, Path.Combine(this.folder, "m.mrk"), MRK);
            Marker first = this.panel.MarkerList[0];
            // Pixel position of M1. A point 3 pixels right and 3 up must still pick M1, while a
            // world point a few hundred metres away picks nothing.
            Point at = this.panel.Camera.ConvertWorldToMouse(500100, 6199900);
            Assert.Same(first, this.panel.getMarkerFromCoord(this.panel.Camera.ConvertMouseToWorld(at.X + 3, at.Y - 3)));
            Assert.Null(this.panel.getMarkerFromCoord(new PointD(500400, 6199600)));

            // Move Marker mode first, then a press on M1, a drag of 40 by 20 pixels and a release.
            TestSupport.Call(this.form, "toolStripMenuItemMoveMarker_Click", null, null);
            TestSupport.Call(this.form, "chartPanel_MouseDown", this.panel, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            TestSupport.Call(this.form, "chartPanel_MouseMove", this.panel, new MouseEventArgs(MouseButtons.Left, 0, at.X + 40, at.Y + 20, 0));
            TestSupport.Call(this.form, "chartPanel_MouseUp", this.panel, new MouseEventArgs(MouseButtons.Left, 1, at.X + 40, at.Y + 20, 0));
            PointD pressed = this.panel.Camera.ConvertMouseToWorld(at.X, at.Y), moved = this.panel.Camera.ConvertMouseToWorld(at.X + 40, at.Y + 20);
            // The marker moves by the world distance between the press and release pixels, while
            // its original coordinates stay as read from the file.
            Assert.Equal(500100 + moved.X - pressed.X, first.WorkingCoordinates.UTMCoord.Easting, 3);
            Assert.Equal(6199900 + moved.Y - pressed.Y, first.WorkingCoordinates.UTMCoord.Northing, 3);
            Assert.Equal(500100, first.OriginalWorldCoordinates.UTMCoord.Easting);

            at = this.panel.Camera.ConvertWorldToMouse(500200, 6199800);
            // A right press on M2 opens the marker context menu at the pointer, within 2 pixels on
            // screen.
            TestSupport.Call(this.form, "chartPanel_MouseDown", this.panel, new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
            ContextMenuStrip menu = TestSupport.Field<ContextMenuStrip>(this.form, "contextMenuStripMarker");
            Assert.True(menu.Visible);
            Point screen = this.panel.PointToScreen(at);
            Assert.InRange(menu.Left - screen.X, -2, 2);
            menu.Close();
            // Delete removes the marker that was right-clicked, M2, leaving only M1.
            TestSupport.Call(this.form, "toolStripMenuItemDeleteMarker_Click", null, null);
            Assert.Equal(new[] { first }, this.panel.MarkerList.ToArray());

            TestSupport.Call(this.form, "toolStripMenuItemShowMarker_Click", null, null);
            // With markers hidden, even M1's exact position finds no marker.
            Assert.Null(this.panel.getMarkerFromCoord(new PointD(first.WorkingCoordinates.UTMCoord.Easting, first.WorkingCoordinates.UTMCoord.Northing)));
            TestSupport.Call(this.form, "toolStripMenuItemDeleteAllMarkers_Click", null, null);
            Assert.Empty(this.panel.MarkerList);
            // Once the list is empty, the show-marker button is disabled.
            Assert.False(TestSupport.Field<ToolStripButton>(this.form, "toolStripButtonShowMarker").Enabled);
        }
    }
}
