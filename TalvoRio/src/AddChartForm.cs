/*
 * A dialog that builds a chart Tile from an image file, an optional world file or a white blank
 * canvas, and lets the user set the top-left origin, the size in metres, the ellipsoid and
 * background transparency. Each source handler replaces chartFile and sets hasWorldFile, then
 * updateForm refreshes the preview, coordinates and size boxes, and UpdateOkButton and
 * UpdateImportWorldFileButton enable the buttons. While hasWorldFile is false, editing a size box
 * turns metres into per-pixel scales on the tile; world-file scales are left alone. The OK handler
 * validates, fills invalid coordinates and attaches the chosen ellipsoid. Results are exposed
 * through ChartFile, ValidData, CoordSystem and BackgroundTransparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoRio
{
    [Serializable]
    public class AddChartForm : Form
    {
        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region component code
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        private Button buttonOk;
        private Button buttonCancel;
        private PictureBox pictureBoxChart;
        private GroupBox groupBoxPointOfOrigin;
        private CoordinateInput coordinateInputChart;
        private GroupBox groupBoxDimension;
        private OpenFileDialog openFileDialogChartImage;
        private Button buttonBlankChart;
        private Button buttonImport;
        private OpenFileDialog openFileDialogWorldFile;
        private GroupBox groupBoxDimensions;
        private TextBox textBoxChartHeight;
        private TextBox textBoxChartWidth;
        private Label labelChartHeight;
        private Label labelChartWidth;
        private Label label2;
        private Label label1;
        private Button buttonOpenImage;
        private ComboBox comboBoxEllipsoid;
        private Label labelEllipsoid;
        private CheckBox checkBoxBackgroundTransparent;

        /// <summary>
        /// OK and Import World File start disabled until a tile exists. Both the Open Image button
        /// and a click on the preview run pictureBoxChart_Click. OK and Cancel are also the form's
        /// accept and cancel buttons, so Enter and Escape close the dialog with those results.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.pictureBoxChart = new System.Windows.Forms.PictureBox();
            this.groupBoxPointOfOrigin = new System.Windows.Forms.GroupBox();
            this.groupBoxDimension = new System.Windows.Forms.GroupBox();
            this.groupBoxDimensions = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxChartHeight = new System.Windows.Forms.TextBox();
            this.textBoxChartWidth = new System.Windows.Forms.TextBox();
            this.labelChartHeight = new System.Windows.Forms.Label();
            this.labelChartWidth = new System.Windows.Forms.Label();
            this.buttonBlankChart = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.openFileDialogChartImage = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogWorldFile = new System.Windows.Forms.OpenFileDialog();
            this.buttonOpenImage = new System.Windows.Forms.Button();
            this.comboBoxEllipsoid = new System.Windows.Forms.ComboBox();
            this.labelEllipsoid = new System.Windows.Forms.Label();
            this.checkBoxBackgroundTransparent = new System.Windows.Forms.CheckBox();
            this.coordinateInputChart = new CoordinateInput();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChart)).BeginInit();
            this.groupBoxPointOfOrigin.SuspendLayout();
            this.groupBoxDimension.SuspendLayout();
            this.groupBoxDimensions.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(427, 487);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 19;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(508, 487);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // pictureBoxChart
            // 
            this.pictureBoxChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxChart.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxChart.Name = "pictureBoxChart";
            this.pictureBoxChart.Size = new System.Drawing.Size(587, 363);
            this.pictureBoxChart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxChart.TabIndex = 3;
            this.pictureBoxChart.TabStop = false;
            this.pictureBoxChart.Click += new System.EventHandler(this.pictureBoxChart_Click);
            // 
            // groupBoxPointOfOrigin
            // 
            this.groupBoxPointOfOrigin.Controls.Add(this.coordinateInputChart);
            this.groupBoxPointOfOrigin.Location = new System.Drawing.Point(5, 370);
            this.groupBoxPointOfOrigin.Name = "groupBoxPointOfOrigin";
            this.groupBoxPointOfOrigin.Size = new System.Drawing.Size(212, 83);
            this.groupBoxPointOfOrigin.TabIndex = 4;
            this.groupBoxPointOfOrigin.TabStop = false;
            this.groupBoxPointOfOrigin.Text = "Point of Origin of the top left corner:";
            // 
            // groupBoxDimension
            // 
            this.groupBoxDimension.Controls.Add(this.groupBoxDimensions);
            this.groupBoxDimension.Location = new System.Drawing.Point(223, 370);
            this.groupBoxDimension.Name = "groupBoxDimension";
            this.groupBoxDimension.Size = new System.Drawing.Size(190, 83);
            this.groupBoxDimension.TabIndex = 5;
            this.groupBoxDimension.TabStop = false;
            this.groupBoxDimension.Text = "Dimensions:";
            // 
            // groupBoxDimensions
            // 
            this.groupBoxDimensions.Controls.Add(this.label2);
            this.groupBoxDimensions.Controls.Add(this.label1);
            this.groupBoxDimensions.Controls.Add(this.textBoxChartHeight);
            this.groupBoxDimensions.Controls.Add(this.textBoxChartWidth);
            this.groupBoxDimensions.Controls.Add(this.labelChartHeight);
            this.groupBoxDimensions.Controls.Add(this.labelChartWidth);
            this.groupBoxDimensions.Location = new System.Drawing.Point(6, 15);
            this.groupBoxDimensions.Name = "groupBoxDimensions";
            this.groupBoxDimensions.Size = new System.Drawing.Size(182, 63);
            this.groupBoxDimensions.TabIndex = 4;
            this.groupBoxDimensions.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(161, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "m";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(161, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "m";
            // 
            // textBoxChartHeight
            // 
            this.textBoxChartHeight.Location = new System.Drawing.Point(78, 38);
            this.textBoxChartHeight.Name = "textBoxChartHeight";
            this.textBoxChartHeight.Size = new System.Drawing.Size(83, 20);
            this.textBoxChartHeight.TabIndex = 16;
            this.textBoxChartHeight.TextChanged += new System.EventHandler(this.textBoxChartHeight_Changed);
            // 
            // textBoxChartWidth
            // 
            this.textBoxChartWidth.Location = new System.Drawing.Point(78, 13);
            this.textBoxChartWidth.Name = "textBoxChartWidth";
            this.textBoxChartWidth.Size = new System.Drawing.Size(83, 20);
            this.textBoxChartWidth.TabIndex = 15;
            this.textBoxChartWidth.TextChanged += new System.EventHandler(this.textBoxChartWidth_Changed);
            // 
            // labelChartHeight
            // 
            this.labelChartHeight.AutoSize = true;
            this.labelChartHeight.Location = new System.Drawing.Point(6, 41);
            this.labelChartHeight.Name = "labelChartHeight";
            this.labelChartHeight.Size = new System.Drawing.Size(69, 13);
            this.labelChartHeight.TabIndex = 5;
            this.labelChartHeight.Text = "Chart Height:";
            // 
            // labelChartWidth
            // 
            this.labelChartWidth.AutoSize = true;
            this.labelChartWidth.Location = new System.Drawing.Point(6, 16);
            this.labelChartWidth.Name = "labelChartWidth";
            this.labelChartWidth.Size = new System.Drawing.Size(66, 13);
            this.labelChartWidth.TabIndex = 4;
            this.labelChartWidth.Text = "Chart Width:";
            // 
            // buttonBlankChart
            // 
            this.buttonBlankChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBlankChart.Location = new System.Drawing.Point(427, 405);
            this.buttonBlankChart.Name = "buttonBlankChart";
            this.buttonBlankChart.Size = new System.Drawing.Size(156, 23);
            this.buttonBlankChart.TabIndex = 18;
            this.buttonBlankChart.Text = "Use Blank";
            this.buttonBlankChart.UseVisualStyleBackColor = true;
            this.buttonBlankChart.Click += new System.EventHandler(this.buttonBlankChart_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImport.Enabled = false;
            this.buttonImport.Location = new System.Drawing.Point(5, 487);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(96, 23);
            this.buttonImport.TabIndex = 17;
            this.buttonImport.Text = "Import World File";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImportWorldFile_Click);
            // 
            // openFileDialogChartImage
            // 
            this.openFileDialogChartImage.Filter = "Image file|*.bmp; *.jpg; *.jpeg; *.png; *.tif; *.tiff";
            this.openFileDialogChartImage.Title = "Open Chart";
            // 
            // openFileDialogWorldFile
            // 
            this.openFileDialogWorldFile.Filter = "World File|*.bpw; *.jgw; *.tfw; *.wld";
            this.openFileDialogWorldFile.Title = "Open World File";
            // 
            // buttonOpenImage
            // 
            this.buttonOpenImage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOpenImage.Location = new System.Drawing.Point(427, 373);
            this.buttonOpenImage.Name = "buttonOpenImage";
            this.buttonOpenImage.Size = new System.Drawing.Size(156, 23);
            this.buttonOpenImage.TabIndex = 21;
            this.buttonOpenImage.Text = "Open Image";
            this.buttonOpenImage.UseVisualStyleBackColor = true;
            this.buttonOpenImage.Click += new System.EventHandler(this.pictureBoxChart_Click);
            // 
            // comboBoxEllipsoid
            // 
            this.comboBoxEllipsoid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEllipsoid.FormattingEnabled = true;
            this.comboBoxEllipsoid.Location = new System.Drawing.Point(281, 460);
            this.comboBoxEllipsoid.Name = "comboBoxEllipsoid";
            this.comboBoxEllipsoid.Size = new System.Drawing.Size(132, 21);
            this.comboBoxEllipsoid.TabIndex = 22;
            // 
            // labelEllipsoid
            // 
            this.labelEllipsoid.AutoSize = true;
            this.labelEllipsoid.Location = new System.Drawing.Point(227, 463);
            this.labelEllipsoid.Name = "labelEllipsoid";
            this.labelEllipsoid.Size = new System.Drawing.Size(48, 13);
            this.labelEllipsoid.TabIndex = 23;
            this.labelEllipsoid.Text = "Ellipsoid:";
            // 
            // checkBoxBackgroundTransparent
            // 
            this.checkBoxBackgroundTransparent.AutoSize = true;
            this.checkBoxBackgroundTransparent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxBackgroundTransparent.Location = new System.Drawing.Point(431, 436);
            this.checkBoxBackgroundTransparent.Name = "checkBoxBackgroundTransparent";
            this.checkBoxBackgroundTransparent.Size = new System.Drawing.Size(144, 17);
            this.checkBoxBackgroundTransparent.TabIndex = 24;
            this.checkBoxBackgroundTransparent.Text = "Background Transparent";
            this.checkBoxBackgroundTransparent.UseVisualStyleBackColor = true;
            this.checkBoxBackgroundTransparent.CheckedChanged += new System.EventHandler(this.checkBoxBackgroundTransparent_CheckedChanged);
            // 
            // coordinateInputChart
            // 
            this.coordinateInputChart.AutoResize = true;
            this.coordinateInputChart.Caption = null;
            this.coordinateInputChart.Coordinates = null;
            this.coordinateInputChart.CoordSystem = Quavevik.CoordinateSystem.Mercator_ScaleFactor;
            this.coordinateInputChart.Location = new System.Drawing.Point(6, 13);
            this.coordinateInputChart.Name = "coordinateInputChart";
            this.coordinateInputChart.ReadOnly = false;
            this.coordinateInputChart.Size = new System.Drawing.Size(207, 64);
            this.coordinateInputChart.TabIndex = 3;
            this.coordinateInputChart.Resize += new System.EventHandler(this.coordinateInputChart_Resize);
            // 
            // AddChartForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(587, 514);
            this.Controls.Add(this.checkBoxBackgroundTransparent);
            this.Controls.Add(this.labelEllipsoid);
            this.Controls.Add(this.comboBoxEllipsoid);
            this.Controls.Add(this.buttonOpenImage);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonBlankChart);
            this.Controls.Add(this.groupBoxDimension);
            this.Controls.Add(this.groupBoxPointOfOrigin);
            this.Controls.Add(this.pictureBoxChart);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddChartForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import/Create Chart";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChart)).EndInit();
            this.groupBoxPointOfOrigin.ResumeLayout(false);
            this.groupBoxDimension.ResumeLayout(false);
            this.groupBoxDimensions.ResumeLayout(false);
            this.groupBoxDimensions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The tile being built. It is null until an image is opened or a blank is created, and
        /// each of those replaces it with a new Tile.
        /// </summary>
        public Tile ChartFile
        {
            get { return chartFile; }
            set { chartFile = value; }
        }

        public Quavevik.CoordinateSystem CoordSystem
        {
            get { return coordSystem; }
            // Keeps the coordinate input showing the same system as the form.
            set { coordSystem = value; coordinateInputChart.CoordSystem = value; }
        }

        /// <summary>
        /// Recomputed by UpdateOkButton on every scale change and again by buttonOk_Click, so a
        /// value set from outside lasts only until the next of those runs.
        /// </summary>
        public bool ValidData
        {
            get { return validData; }
            set { validData = value; }
        }

        /// <summary>
        /// The setter neither ticks the check box nor refreshes the preview; only the check box
        /// handler does both.
        /// </summary>
        public bool BackgroundTransparent
        {
            get { return backgroundTransparent; }
            set { backgroundTransparent = value; }
        }

        public AddChartForm() 
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it needs the combo box.
            SetEllipsoidList();
        }

        /// <summary>
        /// Fills the drop-down with eight ellipsoid names and preselects index 7, which
        /// GetEllipsoid maps to WGS84 unless the user picks another.
        /// </summary>
        private void SetEllipsoidList()
        {
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.Clarke1866.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.Clarke1880.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.GRS80.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.International1924.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.OSGB36.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.Sphere.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.WGS72.Name);
            comboBoxEllipsoid.Items.Add(Quavevik.Ellipsoid.WGS84.Name);

            comboBoxEllipsoid.Sorted = true;
            // GetEllipsoid maps the selected index to an ellipsoid by position, so the sorted
            // order of these names must match the order of its switch cases. Adding an ellipsoid
            // means updating both lists. Index 7 is the last sorted entry.
            comboBoxEllipsoid.SelectedIndex = 7;
        }

        /// <summary>
        /// Called only from buttonOk_Click to stamp the entered coordinates with the chosen
        /// ellipsoid.
        /// </summary>
        private Quavevik.Ellipsoid GetEllipsoid()
        {
            // With nothing selected the index is -1, which falls to the default case and yields
            // null.
            switch (comboBoxEllipsoid.SelectedIndex)
            {
                case 0: return Quavevik.Ellipsoid.Clarke1866;
                case 1: return Quavevik.Ellipsoid.Clarke1880;
                case 2: return Quavevik.Ellipsoid.GRS80;
                case 3: return Quavevik.Ellipsoid.International1924;
                case 4: return Quavevik.Ellipsoid.OSGB36;
                case 5: return Quavevik.Ellipsoid.Sphere;
                case 6: return Quavevik.Ellipsoid.WGS72;
                case 7: return Quavevik.Ellipsoid.WGS84;
                default: return null;
            }
        }

        private Tile chartFile;
        private Quavevik.CoordinateSystem coordSystem;
        private bool validData;
        private bool backgroundTransparent;
        /// <summary>
        /// True when the tile's scales came from a world file. It decides whether edits in the size
        /// boxes rewrite the tile's scales.
        /// </summary>
        private bool hasWorldFile;
        /// <summary>
        /// Preview copy owned by this form. Each updateForm call replaces it.
        /// </summary>
        private Bitmap picture;

        /// <summary>
        /// Rebuilds the preview from the tile's original image and refills the coordinate input and
        /// size boxes from the tile's scales.
        /// </summary>
        private void updateForm()
        {
            try
            {
                // Any exception below is swallowed, so a missing tile or image stops the update
                // midway and leaves the later fields unchanged.
                if (null != picture)
                {
                    picture.Dispose();
                }
                picture = null;
                if (null != chartFile.OriginalImage)
                {
                    // Works on a copy so MakeTransparent never alters the tile's original image.
                    // The previous copy is disposed first to release its bitmap.
                    picture = new Bitmap(chartFile.OriginalImage);
                }

                if (null != picture && backgroundTransparent)
                {
                    // With the option off nothing is keyed out, so the chart shows as it is.
                    picture.MakeTransparent(chartFile.TransparentColor);
                }

                pictureBoxChart.Image = picture;

                coordinateInputChart.Coordinates = chartFile.OriginalWorldCoordinates;

                // Writing this text raises textBoxChartWidth_Changed. Without a world file, that
                // handler divides the value back by the image width and resets XScale from the
                // displayed string.
                textBoxChartWidth.Text = (chartFile.OriginalImage.Width * chartFile.XScale).ToString();
                // YScale is stored negative, so it is negated here. For example, 1000 px at -0.5
                // shows 500 m.
                textBoxChartHeight.Text = (chartFile.OriginalImage.Height * -chartFile.YScale).ToString();
            }
            catch (Exception) {}
        }

        /// <summary>
        /// OK is enabled only when a tile exists and both of its scales are nonzero.
        /// </summary>
        private void UpdateOkButton()
        {
            validData = false;

            if (null != chartFile)
            {
                validData = true;

                if (chartFile.XScale == 0)
                {
                    validData = false;
                }
                else if (chartFile.YScale == 0)
                {
                    validData = false;
                }
            }

            // Only the scales are checked here. Coordinates and parsing of the size text are left
            // to buttonOk_Click.
            buttonOk.Enabled = validData;
        }

        private void UpdateImportWorldFileButton()
        {
            // Import World File needs an existing tile because ImportWorldFile writes into it.
            buttonImport.Enabled = (null != chartFile);
        }

        /// <summary>
        /// Shows the warning on every call, even when the system was already UTM.
        /// </summary>
        private void UseUTMCoordinates()
        {
            // Assigns only on change, because the setter also pushes the system into the
            // coordinate input.
            if (Quavevik.CoordinateSystem.UTM != CoordSystem)
            {
                CoordSystem = Quavevik.CoordinateSystem.UTM;
            }
            string str = "The UTM zone could not be determined from the image world file. " +
                "Please update the UTM zone before selecting OK.";
            MessageBox.Show(str, "UTM Zone Required",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The size boxes still hold whatever was last shown, so a width entered earlier is reused
        /// for a newly opened image.
        /// </summary>
        private void ImportChartImage(string fileName)
        {
            chartFile = new Tile(fileName);
            if (chartFile.DefaultUTMZone)
            {
                UseUTMCoordinates();
            }

            // if both are 0 and the world file is missing, make an overlay sized 100 x 100
            // otherwise use the values from the form
            double chartWidth;
            double chartHeight;
            // TryParse leaves 0 when the text is empty or not a number, so such boxes count as
            // unset below.
            double.TryParse(textBoxChartWidth.Text, out chartWidth);
            double.TryParse(textBoxChartHeight.Text, out chartHeight);
            // A world file counts as present when the tile has both scales nonzero. This flag must
            // be set before the text boxes are written below, because their TextChanged handlers
            // read it.
            hasWorldFile = chartFile.XScale != 0 && chartFile.YScale != 0;

            // if both are 0 and the world file is not missing, use the size from the world file
            if (0 == chartWidth && 0 == chartHeight && hasWorldFile)
            {
                // The world size fills both boxes only when neither box had a value; any entered
                // value is left in the boxes as it is.
                SizeF size = chartFile.GetWorldSize();
                textBoxChartWidth.Text = size.Width.ToString();
                textBoxChartHeight.Text = size.Height.ToString();
            }

            // Without a world file the size is derived from the image. For example, a 2000 x 1000
            // px image with no width entered gets width 100, height 50, XScale 0.05 and YScale
            // -0.05.
            if (!hasWorldFile)
            {
                if (0 == chartWidth)
                {
                    chartWidth = 100;
                }

                // if the height is 0, set it to the width, scaled using the
                // original image's dimensions.
                if (0 == chartHeight)
                {
                    if (0 != chartFile.OriginalImage.Width)
                    {
                        float heightPerWidth = (float)chartFile.OriginalImage.Height / chartFile.OriginalImage.Width;
                        // Rounds to whole metres. The aspect check below may replace this value
                        // with the exact ratio.
                        chartHeight = (int) Math.Round(chartWidth * heightPerWidth);
                    }
                    else
                    {
                        chartHeight = 100;
                    }
                }

                // if at this point the height does not conform to the width, reposition it
                if (0 != chartFile.OriginalImage.Width)
                {
                    // For example, a 2000 x 1000 px image with width 100 and height 60 entered
                    // gives chartRatio 0.6 against imageRatio 0.5, so the height becomes 50.
                    double chartRatio = chartHeight / chartWidth;
                    double imageRatio = (double) chartFile.OriginalImage.Height / chartFile.OriginalImage.Width;
                    // Without a world file, any entered height that breaks the image's aspect
                    // ratio is overwritten.
                    if (chartRatio != imageRatio)
                    {
                        chartHeight = chartWidth * imageRatio;
                    }
                }

                // update the form
                textBoxChartWidth.Text = chartWidth.ToString();
                // These writes fire the TextChanged handlers, which already set the scales from
                // the same text. The assignments below then set them directly from the doubles.
                textBoxChartHeight.Text = chartHeight.ToString();

                // set the scale both the x and y axis using the width and height
                if (0 != chartWidth)
                {
                    chartFile.XScale = (chartWidth / chartFile.OriginalImage.Width);
                }

                if (0 != chartHeight)
                {
                    // The Y scale is kept negative because image rows run downward while world Y
                    // runs upward. Dialogs negate it again to show a positive height.
                    chartFile.YScale = -(chartHeight / chartFile.OriginalImage.Height);
                }
            }
        }

        /// <summary>
        /// Copies the path, both scales, both skews, the upper-left pixel position and the
        /// coordinates into the current tile. Nothing happens when no tile exists. From here on,
        /// edits in the size boxes no longer change the scales until a new image or blank replaces
        /// the tile.
        /// </summary>
        private void ImportWorldFile(string fileName)
        {
            if (null != chartFile)
            {
                Quavevik.WorldFile worldFile = new Quavevik.WorldFile(fileName);

                // update the new image with the world file values
                chartFile.WorldFilePath = worldFile.WorldFilePath;
                chartFile.XScale = worldFile.XScale;
                chartFile.XSkew = worldFile.XSkew;
                chartFile.YSkew = worldFile.YSkew;
                chartFile.YScale = worldFile.YScale;
                chartFile.XCoordUpperLeftPixel = worldFile.XCoordUpperLeftPixel;
                chartFile.YCoordUpperLeftPixel = worldFile.YCoordUpperLeftPixel;
                chartFile.OriginalWorldCoordinates = worldFile.OriginalWorldCoordinates;

                if (worldFile.DefaultUTMZone)
                {
                    UseUTMCoordinates();
                }

                // Set before updateForm rewrites the size boxes, so their handlers leave the
                // world-file scales alone.
                hasWorldFile = true;
            }
        }

        /// <summary>
        /// Shared by the preview click and the Open Image button. The buttons are refreshed even
        /// when the dialog is cancelled. RestoreDirectory puts the process's current directory back
        /// after the file dialog.
        /// </summary>
        private void pictureBoxChart_Click(object sender, EventArgs e)
        {
            openFileDialogChartImage.RestoreDirectory = true;
            if (DialogResult.OK == openFileDialogChartImage.ShowDialog())
            {
                ImportChartImage(openFileDialogChartImage.FileName);
                updateForm();
            }

            UpdateOkButton();
            UpdateImportWorldFileButton();
        }

        private void buttonBlankChart_Click(object sender, EventArgs e)
        {
            // Right and Bottom serve as width and height because the primary screen's bounds start
            // at 0,0.
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            // The blank canvas is as large as the primary screen.
            Bitmap blank = new Bitmap(bounds.Right, bounds.Bottom);

            using (Graphics g = Graphics.FromImage(blank))
            {
                g.Clear(Color.White);
            }

            // Makes sure valid coordinates exist before they are copied into the new tile.
            if (!coordinateInputChart.IsValidData())
            {
                coordinateInputChart.populateInvalidData();
            }

            // The blank tile has an empty path, so no world file can be linked to it.
            chartFile = new Tile("");
            chartFile.OriginalImage = blank;
            chartFile.OriginalWorldCoordinates = coordinateInputChart.Coordinates;
            // The blank has no world file, so the size boxes set its scales again.
            hasWorldFile = false;

            // The current size boxes supply the blank's size. A box holding 0 parses and gives a
            // zero scale, which keeps OK disabled.
            double width;
            // If the width can't be parsed, the scale defaults to 0.1 m per pixel, giving 192 m
            // across a 1920 px wide blank.
            if (!double.TryParse(textBoxChartWidth.Text, out width))
            {
                chartFile.XScale = 0.1;
            }
            else
            {
                chartFile.XScale = width / blank.Width;
            }

            double height;
            if (!double.TryParse(textBoxChartHeight.Text, out height))
            {
                chartFile.YScale = -0.1;
            }
            else
            {
                chartFile.YScale = -(height / blank.Height);
            }

            // updateForm writes the size boxes back from these scales. Because hasWorldFile is
            // false, their handlers recompute the same scales from the displayed text.
            updateForm();
            UpdateOkButton();
            UpdateImportWorldFileButton();
        }

        /// <summary>
        /// OK is refreshed after the import because the world file may carry zero scales.
        /// </summary>
        private void buttonImportWorldFile_Click(object sender, EventArgs e)
        {
            openFileDialogWorldFile.RestoreDirectory = true;
            if (DialogResult.OK == openFileDialogWorldFile.ShowDialog())
            {
                ImportWorldFile(openFileDialogWorldFile.FileName);
                updateForm();
            }

            UpdateOkButton();
        }

        /// <summary>
        /// Runs before the dialog closes with OK. The value parsed into test is not used; only
        /// whether both boxes parse matters.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            double test;
            validData = coordinateInputChart.IsValidData() &&
                double.TryParse(textBoxChartWidth.Text, out test) &&
                double.TryParse(textBoxChartHeight.Text, out test);

            if (validData)
            {
                coordinateInputChart.Coordinates.Ellipsoid = GetEllipsoid();
                chartFile.OriginalWorldCoordinates = coordinateInputChart.Coordinates;
            }
            else
            {
                // Invalid entries are populated, then validity is checked a second time. The
                // chosen ellipsoid replaces the default that populating sets.
                coordinateInputChart.populateInvalidData();
                chartFile.OriginalWorldCoordinates = coordinateInputChart.Coordinates;
                validData = coordinateInputChart.IsValidData() &&
                    double.TryParse(textBoxChartWidth.Text, out test) &&
                    double.TryParse(textBoxChartHeight.Text, out test);
                if (validData)
                {
                    coordinateInputChart.Coordinates.Ellipsoid = GetEllipsoid();
                }
            }

            if (validData)
            {
                // The OK button closes the dialog whatever this method finds, so callers must
                // check ValidData. Valid data needs a nonzero size in metres and coordinates on
                // the tile.
                validData = ((0 != chartFile.OriginalImage.Width * chartFile.XScale)
                    && (0 != chartFile.OriginalImage.Height * -chartFile.YScale)
                    && (null != chartFile.OriginalWorldCoordinates));
            }
        }

        private void coordinateInputChart_Resize(object sender, EventArgs e)
        {
            // The group box follows the input's height so it doesn't clip it when AutoResize
            // changes its size.
            groupBoxPointOfOrigin.Height = coordinateInputChart.Height + 18;
        }

        /// <summary>
        /// The preview is rebuilt from the tile's original image, so clearing the box brings back
        /// the keyed-out colour.
        /// </summary>
        private void checkBoxBackgroundTransparent_CheckedChanged(object sender, EventArgs e)
        {
            backgroundTransparent = checkBoxBackgroundTransparent.Checked;
            updateForm();
        }

        private void textBoxChartWidth_Changed(object sender, EventArgs e)
        {
            // While a world file is present the size boxes only display values. Text that fails to
            // parse gives a zero scale, which disables OK.
            if (!hasWorldFile && (null != chartFile))
            {
                double width;
                double.TryParse(textBoxChartWidth.Text, out width);
                // With an image 0 px wide, the old scale is kept rather than dividing by zero. For
                // example, 500 entered for a 1000 px wide image gives XScale 0.5.
                if (0 != chartFile.OriginalImage.Width)
                {
                    chartFile.XScale = (width / chartFile.OriginalImage.Width);
                }
            }

            UpdateOkButton();
        }

        /// <summary>
        /// Mirrors the width handler on the Y axis with a negated scale. For example, 500 for a
        /// 1000 px tall image gives YScale -0.5.
        /// </summary>
        private void textBoxChartHeight_Changed(object sender, EventArgs e)
        {
            if (!hasWorldFile && (null != chartFile))
            {
                double height;
                double.TryParse(textBoxChartHeight.Text, out height);
                if (0 != chartFile.OriginalImage.Height)
                {
                    chartFile.YScale = -(height / chartFile.OriginalImage.Height);
                }
            }

            UpdateOkButton();
        }
    }
}
