/*
 * Builds MainForm over reset settings and checks the start-up defaults of its chart panel and tile
 * list. It then presses Exit and expects the form to be hidden with no dialog raised.
 */
using System.Drawing;
using System.Windows.Forms;
using Quavevik;
using TalvoRio;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainFormStartsWithTheDefaultSettingsAndCloses()
        {
            TestSupport.ResetSettings();
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                ChartPanel panel = TestSupport.Field<ChartPanel>(form, "chartPanel");
                Assert.Equal(Color.White, panel.HandleColour);
                Assert.Equal(Color.Black, panel.HandleTextColour);
                Assert.Equal(Color.Gray, panel.BackColor);
                Assert.Equal(0.1f, panel.Camera.ZoomIncrement, 4);
                Assert.Equal(CoordinateSystem.UTM, panel.CoordSystem);
                Assert.True(panel.ViewCoordInput && panel.ViewCoordSysChooser);
                Assert.True(TestSupport.Field<TileListView>(form, "listViewTileNodes").Visible);
                // With nothing open, Exit raises no dialog, so the returned list is empty.
                Assert.Empty(TestSupport.AnsweringDialogs(DialogResult.OK, () => TestSupport.Call(form, "toolStripMenuItemExit_Click", null, null)));
                Assert.False(form.Visible);
            }
        }
    }
}
