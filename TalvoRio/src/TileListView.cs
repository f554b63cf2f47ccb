using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quavevik;

namespace TalvoRio
{
    /// <summary>
    /// Details list with one row per tile of a chart panel: visibility check box, tile number,
    /// centre coordinate, rotation and opacity. Cells of columns 2 to 5 can be edited in place.
    /// </summary>
    public class TileListView : ListView
    {
        #region Fields
        private const int firstEditableColumn = 2;
        private const int lastEditableColumn = 5;

        private ChartPanel chartPanel;
        private bool doubleClickActivation = false;
        private bool updating = false;
        private CellEditBox editBox;
        private ListViewItem editItem;
        private int editColumn = -1;
        private bool editing = false;
        #endregion

        #region Events
        /// <summary>
        /// Raised after an in-place edit has written its text into the cell.
        /// </summary>
        public event SubItemEndEditingEventHandler SubItemEndEditing;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the list for the tiles of the given chart panel.
        /// </summary>
        /// <param name="chartPanel">The panel whose TileList is shown</param>
        public TileListView(ChartPanel chartPanel)
        {
            this.chartPanel = chartPanel;

            this.editBox = new CellEditBox();
            this.editBox.Visible = false;
            this.editBox.BorderStyle = BorderStyle.FixedSingle;
            this.editBox.AutoSize = false;
            this.editBox.KeyDown += new KeyEventHandler(this.editBox_KeyDown);
            this.editBox.Leave += new EventHandler(this.editBox_Leave);
            this.editBox.LostFocus += new EventHandler(this.editBox_Leave);
        }

        /// <summary>
        /// Disposes the edit box too, since it lives on the list's parent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.editBox != null)
            {
                this.editBox.Dispose();
                this.editBox = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether a double click (true) or a single click (false) opens the cell
        /// editor.
        /// </summary>
        public bool DoubleClickActivation
        {
            get { return this.doubleClickActivation; }
            set { this.doubleClickActivation = value; }
        }
        #endregion

        #region Tile rows
        /// <summary>
        /// Rebuilds one row per tile, in TileList order. Rebuilding raises no ItemChecked event.
        /// </summary>
        /// <param name="keepSelection">True to select again the tiles selected before, wherever
        /// they now stand; a row whose tile is gone (a reloaded tile) keeps its row index</param>
        public void updateListView(bool keepSelection)
        {
            List<int> selected = new List<int>();
            if (keepSelection)
            {
                foreach (ListViewItem item in this.SelectedItems)
                {
                    int moved = this.chartPanel.TileList.IndexOf(item.Tag as Tile);
                    selected.Add(moved >= 0 ? moved : item.Index);
                }
            }

            CoordinateSystem cs = this.chartPanel.CoordSystem;
            if (this.Columns.Count >= 4)
            {
                bool utm = cs == CoordinateSystem.UTM;
                this.Columns[2].Text = utm ? "Easting" : "Latitude";
                this.Columns[3].Text = utm ? "Northing" : "Longitude";
            }

            this.BeginUpdate();
            this.updating = true;
            try
            {
                this.Items.Clear();
                List<Tile> tiles = this.chartPanel.TileList;
                for (int i = 0; i < tiles.Count; i++)
                {
                    Tile tile = tiles[i];
                    string first = string.Empty;
                    string second = string.Empty;
                    if (tile.WorkingCoordinates != null)
                    {
                        FormatCentre(tile.GetCenterCoordinate(), cs, out first, out second);
                    }

                    ListViewItem item = new ListViewItem(new string[] {
                        string.Empty,
                        (i + 1).ToString(),
                        first,
                        second,
                        tile.AngleOfRotation.ToString("0.0"),
                        tile.Opacity.ToString("0.#") + " %" });
                    item.Tag = tile;
                    this.Items.Add(item);
                    item.Checked = tile.ShowTile;
                }

                foreach (int i in selected)
                {
                    if (i >= 0 && i < this.Items.Count)
                    {
                        this.Items[i].Selected = true;
                    }
                }
            }
            finally
            {
                this.updating = false;
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the index of the first selected row, or -1 when none is selected.
        /// </summary>
        public int GetFirstSelectedIndex()
        {
            int first = -1;
            foreach (int i in this.SelectedIndices)
            {
                if (first == -1 || i < first)
                {
                    first = i;
                }
            }
            return first;
        }

        /// <summary>
        /// Deletes the selected tiles from the chart panel and their rows, then renumbers the rows.
        /// </summary>
        public void DeleteSelectedItems()
        {
            List<int> selected = new List<int>();
            foreach (int i in this.SelectedIndices)
            {
                selected.Add(i);
            }
            selected.Sort();

            this.updating = true;
            try
            {
                for (int k = selected.Count - 1; k >= 0; k--)
                {
                    int index = selected[k];
                    if (index < this.chartPanel.TileList.Count)
                    {
                        this.chartPanel.deleteTile(index);
                    }
                    if (index < this.Items.Count)
                    {
                        this.Items.RemoveAt(index);
                    }
                }
            }
            finally
            {
                this.updating = false;
            }

            this.chartPanel.Invalidate();
            this.updateListView(false);
        }

        /// <summary>
        /// Refuses a check change made by a double click away from the check box, which the
        /// native list and Mono turn into a toggle: double clicking a cell to edit it must not
        /// hide or show the tile.
        /// </summary>
        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            if (!this.updating && this.IsStrayToggle())
            {
                e.NewValue = e.CurrentValue;
            }
            base.OnItemCheck(e);
        }

        /// <summary>
        /// Suppresses ItemChecked while the rows are rebuilt or removed, and undoes a stray toggle
        /// that was made anyway (Mono ignores the refused ItemCheck).
        /// </summary>
        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            if (this.updating)
            {
                return;
            }
            if (this.IsStrayToggle())
            {
                this.updating = true;
                try
                {
                    e.Item.Checked = !e.Item.Checked;
                }
                finally
                {
                    this.updating = false;
                }
                return;
            }
            base.OnItemChecked(e);
        }

        /// <summary>
        /// True when the left button is down and the pointer is not over a check box.
        /// </summary>
        private bool IsStrayToggle()
        {
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                return false;
            }
            ListViewHitTestInfo hit = this.HitTest(this.PointToClient(Control.MousePosition));
            return hit.Location != ListViewHitTestLocations.StateImage;
        }

        /// <summary>
        /// Writes the tile centre in the given coordinate system: easting and northing for UTM,
        /// latitude and longitude for the latitude/longitude systems, empty strings otherwise.
        /// </summary>
        private static void FormatCentre(Coordinates centre, CoordinateSystem cs,
            out string first, out string second)
        {
            first = string.Empty;
            second = string.Empty;
            switch (cs)
            {
                case CoordinateSystem.UTM:
                    first = centre.UTMCoord.EastingToString();
                    second = centre.UTMCoord.NorthingToString();
                    break;

                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    first = centre.LatitudeLongitude.LatitudeToString(cs);
                    second = centre.LatitudeLongitude.LongitudeToString(cs);
                    break;
            }
        }
        #endregion

        #region In-place editing
        /// <summary>
        /// Opens the cell editor on a single click when DoubleClickActivation is false.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!this.doubleClickActivation && e.Button == MouseButtons.Left)
            {
                this.StartEditing(e.Location);
            }
        }

        /// <summary>
        /// Opens the cell editor on a double click when DoubleClickActivation is true.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.doubleClickActivation && e.Button == MouseButtons.Left)
            {
                this.StartEditing(e.Location);
            }
        }

        /// <summary>
        /// Shows the edit box over the cell under the point, for columns 2 to 5 only.
        /// </summary>
        private void StartEditing(Point location)
        {
            ListViewItem item = this.GetItemAt(location.X, location.Y);
            if (item == null || this.Parent == null || this.editBox == null)
            {
                return;
            }

            // Columns in display order, so reordered columns are found where they are drawn.
            ColumnHeader[] order = new ColumnHeader[this.Columns.Count];
            foreach (ColumnHeader column in this.Columns)
            {
                int display = column.DisplayIndex;
                order[(display >= 0 && display < order.Length) ? display : column.Index] = column;
            }

            int left = 0;
            foreach (ColumnHeader column in order)
            {
                if (column == null)
                {
                    continue;
                }
                if (location.X >= left && location.X < left + column.Width)
                {
                    if (column.Index >= firstEditableColumn && column.Index <= lastEditableColumn
                        && column.Index < item.SubItems.Count)
                    {
                        Rectangle row = item.Bounds;
                        this.EndEditing(true);
                        this.editItem = item;
                        this.editColumn = column.Index;
                        // The box is a sibling placed over the cell: Mono draws the list's items
                        // over its own child controls.
                        if (this.editBox.Parent != this.Parent)
                        {
                            this.Parent.Controls.Add(this.editBox);
                        }
                        Point cell = this.Parent.PointToClient(
                            this.PointToScreen(new Point(left, row.Top)));
                        this.editBox.Bounds = new Rectangle(cell, new Size(column.Width, row.Height));
                        this.editBox.Text = item.SubItems[column.Index].Text;
                        this.editing = true;
                        this.editBox.Visible = true;
                        this.editBox.BringToFront();
                        this.editBox.SelectAll();
                        this.editBox.Focus();
                    }
                    return;
                }
                left += column.Width;
            }
        }

        /// <summary>
        /// Hides the edit box. When accepted, the text goes into the cell and SubItemEndEditing is
        /// raised. Only the first call of an edit has an effect.
        /// </summary>
        private void EndEditing(bool accept)
        {
            if (!this.editing)
            {
                return;
            }
            this.editing = false;
            ListViewItem item = this.editItem;
            int column = this.editColumn;
            this.editItem = null;
            this.editColumn = -1;
            if (this.editBox != null)
            {
                this.editBox.Visible = false;
            }

            if (accept && item != null && this.editBox != null)
            {
                item.SubItems[column].Text = this.editBox.Text;
                if (this.SubItemEndEditing != null)
                {
                    this.SubItemEndEditing(this, new SubItemEndEditingEventArgs(item, column));
                }
            }
        }

        private void editBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.EndEditing(true);
                this.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.EndEditing(false);
                this.Focus();
            }
        }

        private void editBox_Leave(object sender, EventArgs e)
        {
            this.EndEditing(true);
        }

        /// <summary>
        /// Text box that keeps Enter and Escape for itself instead of the form's dialog keys.
        /// </summary>
        private class CellEditBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                Keys key = keyData & Keys.KeyCode;
                if (key == Keys.Enter || key == Keys.Escape)
                {
                    return true;
                }
                return base.IsInputKey(keyData);
            }
        }
        #endregion
    }
}
