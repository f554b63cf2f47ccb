using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoRio
{
    /// <summary>
    /// Dialog for the display options: handle, text and background colours, zoom increment and
    /// font size. Values set before ShowDialog are shown; the getters return what was picked.
    /// </summary>
    public class OptionsForm : Form
    {
        #region Fields
        private Color handleColour = Color.White;
        private Color handleTextColour = Color.Black;
        private Color chartBackgroundColour = Color.White;
        private Color markerTextColour = Color.Black;

        private Button buttonHandleColour;
        private Button buttonHandleTextColour;
        private Button buttonChartBackgroundColour;
        private Button buttonMarkerTextColour;
        private NumericUpDown numericZoomIncrement;
        private NumericUpDown numericFontSize;
        private Button buttonOK;
        private Button buttonCancel;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the dialog with its controls.
        /// </summary>
        public OptionsForm()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the colour of the tile handles.
        /// </summary>
        public Color HandleColour
        {
            get { return this.handleColour; }
            set
            {
                this.handleColour = value;
                ShowColour(this.buttonHandleColour, value);
            }
        }

        /// <summary>
        /// Gets or sets the colour of the handle text.
        /// </summary>
        public Color HandleTextColour
        {
            get { return this.handleTextColour; }
            set
            {
                this.handleTextColour = value;
                ShowColour(this.buttonHandleTextColour, value);
            }
        }

        /// <summary>
        /// Gets or sets the background colour of the chart panel.
        /// </summary>
        public Color ChartBackgroundColour
        {
            get { return this.chartBackgroundColour; }
            set
            {
                this.chartBackgroundColour = value;
                ShowColour(this.buttonChartBackgroundColour, value);
            }
        }

        /// <summary>
        /// Gets or sets the colour of the marker text.
        /// </summary>
        public Color MarkerTextColour
        {
            get { return this.markerTextColour; }
            set
            {
                this.markerTextColour = value;
                ShowColour(this.buttonMarkerTextColour, value);
            }
        }

        /// <summary>
        /// Gets or sets the zoom increment, held between 0.01 and 5.
        /// </summary>
        public decimal ZoomIncrement
        {
            get { return this.numericZoomIncrement.Value; }
            set { this.numericZoomIncrement.Value = Clamp(value, this.numericZoomIncrement); }
        }

        /// <summary>
        /// Gets or sets the font size, held between 4 and 72.
        /// </summary>
        public float FontSize
        {
            get { return (float)this.numericFontSize.Value; }
            set { this.numericFontSize.Value = Clamp((decimal)value, this.numericFontSize); }
        }
        #endregion

        #region Helpers
        private static decimal Clamp(decimal value, NumericUpDown range)
        {
            return Math.Max(range.Minimum, Math.Min(range.Maximum, value));
        }

        /// <summary>
        /// Shows a colour on a swatch button, opaque since a button cannot be transparent.
        /// </summary>
        private static void ShowColour(Button swatch, Color colour)
        {
            swatch.BackColor = Color.FromArgb(255, colour);
        }

        /// <summary>
        /// Opens a colour dialog on the given colour and returns the picked one, or the given
        /// colour when cancelled.
        /// </summary>
        private Color PickColour(Color colour)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = colour;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    return dialog.Color;
                }
            }
            return colour;
        }

        private void buttonHandleColour_Click(object sender, EventArgs e)
        {
            this.HandleColour = this.PickColour(this.handleColour);
        }

        private void buttonHandleTextColour_Click(object sender, EventArgs e)
        {
            this.HandleTextColour = this.PickColour(this.handleTextColour);
        }

        private void buttonChartBackgroundColour_Click(object sender, EventArgs e)
        {
            this.ChartBackgroundColour = this.PickColour(this.chartBackgroundColour);
        }

        private void buttonMarkerTextColour_Click(object sender, EventArgs e)
        {
            this.MarkerTextColour = this.PickColour(this.markerTextColour);
        }
        #endregion

        #region Controls
        /// <summary>
        /// Adds a label in the left column and returns the row's top.
        /// </summary>
        private int AddRow(string text, int row)
        {
            int top = 12 + row * 30;
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(12, top + 4);
            this.Controls.Add(label);
            return top;
        }

        private Button AddSwatch(string text, int row, EventHandler click)
        {
            Button swatch = new Button();
            swatch.Location = new Point(170, this.AddRow(text, row));
            swatch.Size = new Size(80, 23);
            swatch.FlatStyle = FlatStyle.Flat;
            swatch.UseVisualStyleBackColor = false;
            swatch.TabIndex = row;
            swatch.Click += click;
            this.Controls.Add(swatch);
            return swatch;
        }

        private NumericUpDown AddNumber(string text, int row, decimal minimum, decimal maximum,
            int decimals, decimal increment)
        {
            NumericUpDown number = new NumericUpDown();
            number.Location = new Point(170, this.AddRow(text, row));
            number.Size = new Size(80, 20);
            number.DecimalPlaces = decimals;
            number.Minimum = minimum;
            number.Maximum = maximum;
            number.Increment = increment;
            number.TabIndex = row;
            this.Controls.Add(number);
            return number;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.buttonHandleColour = this.AddSwatch("Handle colour:", 0,
                new EventHandler(this.buttonHandleColour_Click));
            this.buttonHandleTextColour = this.AddSwatch("Handle text colour:", 1,
                new EventHandler(this.buttonHandleTextColour_Click));
            this.buttonChartBackgroundColour = this.AddSwatch("Chart background colour:", 2,
                new EventHandler(this.buttonChartBackgroundColour_Click));
            this.buttonMarkerTextColour = this.AddSwatch("Marker text colour:", 3,
                new EventHandler(this.buttonMarkerTextColour_Click));
            this.numericZoomIncrement = this.AddNumber("Zoom increment:", 4, 0.01m, 5m, 2, 0.05m);
            this.numericFontSize = this.AddNumber("Font size:", 5, 4m, 72m, 1, 1m);

            ShowColour(this.buttonHandleColour, this.handleColour);
            ShowColour(this.buttonHandleTextColour, this.handleTextColour);
            ShowColour(this.buttonChartBackgroundColour, this.chartBackgroundColour);
            ShowColour(this.buttonMarkerTextColour, this.markerTextColour);

            this.buttonOK = new Button();
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(94, 200);
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.Controls.Add(this.buttonOK);

            this.buttonCancel = new Button();
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(175, 200);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.Controls.Add(this.buttonCancel);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            // Enter on a focused swatch would open its colour dialog, so OK starts focused.
            this.ActiveControl = this.buttonOK;
            this.ClientSize = new Size(264, 235);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
