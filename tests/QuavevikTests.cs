/*
 * Tests the coordinate library apart from the forms. It checks UTM and latitude/longitude
 * conversion against reference values and round trips, reading of world files beside images,
 * loading a chart from a registry key, and printing and parsing of coordinate strings.
 * WorldFileTests writes into a new temporary folder that Dispose removes. ChartDataTests works
 * under its own registry key and deletes it in a finally block.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Quavevik;
using Xunit;

namespace Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Converts to UTM, back to latitude/longitude and to UTM again, and requires both returns
        /// to land within about a millimetre of where they started.
        /// </summary>
        private static void AssertRoundTrip(double lat, double lon, Ellipsoid ellipsoid)
        {
            UTM utm = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(new LatitudeLongitude(lat, lon), ellipsoid);
            LatitudeLongitude back = GeographicCoordinateSystemUtils.ConvertUtmToLatitudeLongitude(utm, ellipsoid);
            UTM again = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(back, ellipsoid);
            // 1 mm is about 9e-9 degrees of latitude
            Assert.InRange(Math.Abs(back.Latitude - lat), 0, 9e-9);
            // The longitude error is scaled by cos(latitude) to make it a ground distance, because
            // a degree of longitude shrinks toward the poles; at 60 degrees an error of 1.8e-8
            // degrees counts as 9e-9.
            Assert.InRange(Math.Abs(back.Longitude - lon) * Math.Cos(lat * Math.PI / 180), 0, 9e-9);
            Assert.InRange(Math.Abs(again.Easting - utm.Easting), 0, 0.001);
            Assert.InRange(Math.Abs(again.Northing - utm.Northing), 0, 0.001);
        }

        [Fact]
        public void ReferencePointsComeOutRight()
        {
            // 0 N, 3 E lies on zone 31's central meridian (31 x 6 - 183 = 3), so the easting is
            // the 500000 false easting and the northing is 0.
            UTM equator = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(new LatitudeLongitude(0, 3), Ellipsoid.WGS84);
            Assert.Equal("31N", equator.Zone.ToString());
            // The expected text is built with string.Format, so it uses the current culture's
            // number format.
            Assert.Equal(string.Format("{0:0.00} E", 500000.0), equator.EastingToString());
            Assert.Equal(string.Format("{0:0.00} N", 0.0), equator.NorthingToString());

            // Snyder, Map Projections - A Working Manual, p. 269: 40 30' N, 73 30' W on Clarke 1866
            UTM snyder = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(new LatitudeLongitude(40.5, -73.5), Ellipsoid.Clarke1866);
            Assert.Equal(18, snyder.Zone.Meridian);
            Assert.Equal('T', snyder.Zone.Parallel);
            Assert.InRange(snyder.Easting, 627106.4, 627106.6);
            Assert.InRange(snyder.Northing, 4484124.3, 4484124.5);
            LatitudeLongitude snyderBack = GeographicCoordinateSystemUtils.ConvertUtmToLatitudeLongitude(
                new UTM(627106.5, 4484124.4, new UTMZone(18, 'T')), Ellipsoid.Clarke1866);
            Assert.InRange(snyderBack.Latitude, 40.5 - 2e-6, 40.5 + 2e-6);
            Assert.InRange(snyderBack.Longitude, -73.5 - 2e-6, -73.5 + 2e-6);

            // Cape Town, 33 55' S 18 25' E
            double lat = -(33 + 55 / 60.0), lon = 18 + 25 / 60.0;
            UTM south = GeographicCoordinateSystemUtils.ConvertLatitudeLongitudetoUTM(new LatitudeLongitude(lat, lon), Ellipsoid.WGS84);
            Assert.Equal("34H", south.Zone.ToString());
            Assert.InRange(south.Northing, 6000000, 10000000);
            Assert.InRange(south.Easting, 160000, 500000);
            AssertRoundTrip(lat, lon, Ellipsoid.WGS84);
        }

        [Fact]
        public void RoundTripsAgreeToAMillimetre()
        {
            Ellipsoid[] ellipsoids = { Ellipsoid.WGS84, Ellipsoid.Clarke1866, Ellipsoid.OSGB36, Ellipsoid.Sphere, Ellipsoid.International1924 };
            // Points cover both hemispheres, a latitude just off the equator, a longitude near the
            // 180 degree meridian and latitudes up to 78.5, each run on every ellipsoid.
            double[,] points = { { 51.5, -0.12 }, { -45.9, 170.5 }, { 0.001, -179.9 }, { 70.2, 23.9 }, { -78.0, -60.5 }, { 12.0, 101.0 }, { 60.0, 5.2 }, { 78.5, 20.9 } };
            foreach (Ellipsoid ellipsoid in ellipsoids)
                for (int i = 0; i < points.GetLength(0); i++)
                    AssertRoundTrip(points[i, 0], points[i, 1], ellipsoid);

            // Coordinates built from UTM in the default zone (31M, south of the equator)
            Coordinates c = new Coordinates(new UTM(500000, 9000000, new UTMZone()));
            // Northing 9000000 in the south is 10000000 - 9000000 = 1000000 m from the equator,
            // about 9.04 degrees. Easting 500000 sits on zone 31's central meridian at 3 E.
            Assert.InRange(c.LatitudeLongitude.Latitude, -9.1, -9.0);
            Assert.InRange(c.LatitudeLongitude.Longitude, 3 - 1e-9, 3 + 1e-9);
        }
    }

    public class WorldFileTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "QuavevikTests-" + Guid.NewGuid().ToString("N"));

        public WorldFileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ImagePathReadsTheWorldFileBesideIt()
        {
            // The content is not a valid image, yet the world file beside it is still read.
            string bmp = Write("chart.bmp", "not an image");
            string bpw = Write("chart.bpw", "0.5\n0.01\n0.02\n-0.25\n440000.5\n4500000.25\n");
            WorldFile wf = new WorldFile(bmp, new UTMZone(30, 'T'));
            Assert.Equal(bpw, wf.WorldFilePath);
            // The six lines in world file order: X scale, Y skew, X skew, Y scale, then X and Y of
            // the upper-left pixel.
            Assert.Equal(new[] { 0.5, 0.01, 0.02, -0.25, 440000.5, 4500000.25 },
                new[] { wf.XScale, wf.YSkew, wf.XSkew, wf.YScale, wf.XCoordUpperLeftPixel, wf.YCoordUpperLeftPixel });
            Assert.False(wf.DefaultUTMZone);
            Assert.Equal(440000.5, wf.OriginalWorldCoordinates.UTMCoord.Easting);
            Assert.Equal(4500000.25, wf.OriginalWorldCoordinates.UTMCoord.Northing);
            Assert.Equal("30T", wf.OriginalWorldCoordinates.UTMCoord.Zone.ToString());
            // Easting 440000 is 60 km west of zone 30's central meridian at 3 W, which puts the
            // longitude near -3.7.
            Assert.InRange(wf.OriginalWorldCoordinates.LatitudeLongitude.Longitude, -3.8, -3.6);

            string png = Write("tile.png", "");
            // CRLF line ends are read as well.
            Write("tile.pgw", "2\r\n0\r\n0\r\n-2\r\n1000\r\n2000\r\n");
            WorldFile wp = new WorldFile(png);
            Assert.Equal(2, wp.XScale);
            Assert.Equal(-2, wp.YScale);
            // With no zone given, the default flag is set and the zone is 31M.
            Assert.True(wp.DefaultUTMZone);
            Assert.Equal("31M", wp.OriginalWorldCoordinates.UTMCoord.Zone.ToString());
            Assert.Equal(2000, wp.OriginalWorldCoordinates.UTMCoord.Northing);
        }

        [Fact]
        public void WorldFilePathItselfIsRead()
        {
            string tfw = Write("map.tfw", "1.25\n0\n0\n-1.25\n300000\n5000000\n");
            WorldFile wf = new WorldFile(tfw, new UTMZone(32, 'U'));
            Assert.Equal(tfw, wf.WorldFilePath);
            Assert.Equal(1.25, wf.XScale);
            Assert.Equal(-1.25, wf.YScale);
            Assert.Equal(300000, wf.OriginalWorldCoordinates.UTMCoord.Easting);
        }

        [Fact]
        public void MissingOrBadWorldFileLeavesNoGeoreference()
        {
            string jpg = Write("photo.jpg", "");
            string gif = Write("bad.png", "");
            Write("bad.pgw", "1\n0\nzero\n-1\n0\n0\n");
            // Each of these must leave zero scales and no coordinates: a jpg with no world file
            // beside it, a pgw with a word where a number belongs, an empty path, and a world file
            // path that does not exist.
            foreach (WorldFile wf in new[] { new WorldFile(jpg), new WorldFile(gif), new WorldFile(""), new WorldFile(Path.Combine(dir, "none.tfw")) })
            {
                Assert.Equal(0, wf.XScale);
                Assert.Equal(0, wf.YScale);
                Assert.Null(wf.OriginalWorldCoordinates);
            }
        }
    }

    public class ChartDataTests
    {
        private const string Root = "Software\\TalvoRioTests\\Charts";

        [Fact]
        public void ChartIsReadFromItsRegistryKey()
        {
            string name = Root + "\\" + Guid.NewGuid().ToString("N");
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(name))
                {
                    key.SetValue("ChartBitmapPath", "/charts/harbour.bmp");
                    key.SetValue("Easting", "440000.5");
                    key.SetValue("Northing", "4500000.25");
                    key.SetValue("Zone", "30T");
                    key.SetValue("ChartWidth", "1200.5");
                    key.SetValue("ChartHeight", "800");
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name))
                {
                    ChartData data = new ChartData(key);
                    Assert.True(data.ChartDataLoaded);
                    Assert.Equal("/charts/harbour.bmp", data.ChartBitmapPath);
                    Assert.Equal(440000.5, data.ChartPointOfOrigin.UTMCoord.Easting);
                    Assert.Equal(4500000.25, data.ChartPointOfOrigin.UTMCoord.Northing);
                    Assert.Equal("30T", data.ChartPointOfOrigin.UTMCoord.Zone.ToString());
                    Assert.Equal(1200.5, data.ChartRealSize.ChartWidth);
                    Assert.Equal(800, data.ChartRealSize.ChartHeight);

                    // The parent key has subkeys but none of the chart values, so it loads
                    // nothing, and neither does a null key. Copy then takes the loaded chart's
                    // values.
                    ChartData copy = new ChartData(Registry.CurrentUser.OpenSubKey(Root));
                    Assert.False(copy.ChartDataLoaded);
                    Assert.False(new ChartData((RegistryKey)null).ChartDataLoaded);
                    copy.Copy(data);
                    Assert.True(copy.ChartDataLoaded);
                    Assert.Equal(1200.5, copy.ChartRealSize.ChartWidth);
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name, true))
                {
                    // A zone without its band letter makes the whole chart fail to load.
                    key.SetValue("Zone", "30");
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name))
                {
                    Assert.False(new ChartData(key).ChartDataLoaded);
                }
            }
            finally
            {
                // Deletes this chart's key, then removes the test root only if no other chart keys
                // remain under Root.
                Registry.CurrentUser.DeleteSubKeyTree(name, false);
                using (RegistryKey root = Registry.CurrentUser.OpenSubKey(Root))
                    if (root != null && root.SubKeyCount == 0)
                        Registry.CurrentUser.DeleteSubKeyTree("Software\\TalvoRioTests", false);
            }
        }
    }

    public class CoordinateStringTests
    {
        [Fact]
        public void PrintedCoordinatesParseBack()
        {
            // A southern, western point whose seconds do not fall on round minutes, so every
            // format has a fraction to print.
            LatitudeLongitude ll = new LatitudeLongitude(-(33 + 55 / 60.0 + 12.3 / 3600), -(18 + 25 / 60.0 + 45.6 / 3600));
            double lat, lon;

            LatitudeLongitude.StringToLatitudeOrLongitudeDecimalDegree(ll.LatitudeToString(CoordinateSystem.LatitudeLongitudeDecimalDegree), out lat);
            LatitudeLongitude.StringToLatitudeOrLongitudeDecimalDegree(ll.LongitudeToString(CoordinateSystem.LatitudeLongitudeDecimalDegree), out lon);
            // Tolerances follow each format's printed precision: 5e-6 degree here, 1e-7 for
            // decimal minutes, and 0.05 second for degrees, minutes and seconds.
            Assert.InRange(lat - ll.Latitude, -5e-6, 5e-6);
            Assert.InRange(lon - ll.Longitude, -5e-6, 5e-6);

            LatitudeLongitude.StringToLatitudeOrLongitudeMinutesDecimalDegree(ll.LatitudeToString(CoordinateSystem.LatitudeLongitudeDecimalMinute), out lat);
            LatitudeLongitude.StringToLatitudeOrLongitudeMinutesDecimalDegree(ll.LongitudeToString(CoordinateSystem.LatitudeLongitudeDecimalMinute), out lon);
            Assert.InRange(lat - ll.Latitude, -1e-7, 1e-7);
            Assert.InRange(lon - ll.Longitude, -1e-7, 1e-7);

            LatitudeLongitude.StringToLatitudeOrLongitudeDegreeMinutesSeconds(ll.LatitudeToString(CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond), out lat);
            LatitudeLongitude.StringToLatitudeOrLongitudeDegreeMinutesSeconds(ll.LongitudeToString(CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond), out lon);
            Assert.InRange(lat - ll.Latitude, -0.05 / 3600, 0.05 / 3600);
            Assert.InRange(lon - ll.Longitude, -0.05 / 3600, 0.05 / 3600);
            // No space after the degree sign, and a minus sign in place of the letter.
            LatitudeLongitude.StringToLatitudeOrLongitudeDegreeMinutesSeconds("-33" + LatitudeLongitude.DEGREE_SIGN + "55 12.3", out lat);
            Assert.InRange(lat - ll.Latitude, -0.05 / 3600, 0.05 / 3600);
            // A part left out counts as 0.
            LatitudeLongitude.StringToLatitudeOrLongitudeDegreeMinutesSeconds("-33 30", out lat);
            Assert.Equal(-33.5, lat, 9);
            LatitudeLongitude.StringToLatitudeOrLongitudeMinutesDecimalDegree("", out lat);
            Assert.Equal(0, lat);

            UTM utm = new UTM(627106.4987, 4484124.4321, new UTMZone(18, 'T'));
            double east, north;
            UTM.StringToEastingOrNorthing(utm.EastingToString(), out east);
            UTM.StringToEastingOrNorthing(utm.NorthingToString(), out north);
            // Eastings and northings print to two decimals, so 627106.4987 reads back as 627106.50
            // and 4484124.4321 as 4484124.43.
            Assert.Equal(627106.50, east, 6);
            Assert.Equal(4484124.43, north, 6);
        }
    }
}
