using System.Windows.Forms;

namespace TalvoRio
{
    partial class CoordinateInput : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxPosition = new System.Windows.Forms.GroupBox();
            this.buttonEW = new System.Windows.Forms.Button();
            this.buttonNS = new System.Windows.Forms.Button();
            this.labelEWUnits = new System.Windows.Forms.Label();
            this.labelNSUnits = new System.Windows.Forms.Label();
            this.textBoxZoneMeridian = new System.Windows.Forms.TextBox();
            this.labelZone = new System.Windows.Forms.Label();
            this.comboBoxParallel = new System.Windows.Forms.ComboBox();
            this.labelLongitudeSecondSymbol = new System.Windows.Forms.Label();
            this.labelLatitudeSecondSymbol = new System.Windows.Forms.Label();
            this.labelLongitudeMinuteSymbol = new System.Windows.Forms.Label();
            this.labelLatitudeMinuteSymbol = new System.Windows.Forms.Label();
            this.labelLongitudeDegreeSymbol = new System.Windows.Forms.Label();
            this.labelLatitudeDegreeSymbol = new System.Windows.Forms.Label();
            this.labelLongitude = new System.Windows.Forms.Label();
            this.labelLatitude = new System.Windows.Forms.Label();
            this.textBoxNorthing = new System.Windows.Forms.TextBox();
            this.textBoxEasting = new System.Windows.Forms.TextBox();
            this.labelNorthing = new System.Windows.Forms.Label();
            this.labelEasting = new System.Windows.Forms.Label();
            this.textBoxLongitudeSeconds = new System.Windows.Forms.TextBox();
            this.textBoxLatitudeSeconds = new System.Windows.Forms.TextBox();
            this.textBoxLongitudeMinutes = new System.Windows.Forms.TextBox();
            this.textBoxLatitudeMinutes = new System.Windows.Forms.TextBox();
            this.textBoxLongitudeDegrees = new System.Windows.Forms.TextBox();
            this.textBoxLatitudeDegrees = new System.Windows.Forms.TextBox();
            this.textBoxLongitudeDecimalMinutes = new System.Windows.Forms.TextBox();
            this.textBoxLatitudeDecimalMinutes = new System.Windows.Forms.TextBox();
            this.textBoxLongitudeDecimalDegree = new System.Windows.Forms.TextBox();
            this.textBoxLatitudeDecimalDegree = new System.Windows.Forms.TextBox();
            this.groupBoxPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPosition
            // 
            this.groupBoxPosition.Controls.Add(this.buttonEW);
            this.groupBoxPosition.Controls.Add(this.buttonNS);
            this.groupBoxPosition.Controls.Add(this.labelEWUnits);
            this.groupBoxPosition.Controls.Add(this.labelNSUnits);
            this.groupBoxPosition.Controls.Add(this.textBoxZoneMeridian);
            this.groupBoxPosition.Controls.Add(this.labelZone);
            this.groupBoxPosition.Controls.Add(this.comboBoxParallel);
            this.groupBoxPosition.Controls.Add(this.labelLongitudeSecondSymbol);
            this.groupBoxPosition.Controls.Add(this.labelLatitudeSecondSymbol);
            this.groupBoxPosition.Controls.Add(this.labelLongitudeMinuteSymbol);
            this.groupBoxPosition.Controls.Add(this.labelLatitudeMinuteSymbol);
            this.groupBoxPosition.Controls.Add(this.labelLongitudeDegreeSymbol);
            this.groupBoxPosition.Controls.Add(this.labelLatitudeDegreeSymbol);
            this.groupBoxPosition.Controls.Add(this.labelLongitude);
            this.groupBoxPosition.Controls.Add(this.labelLatitude);
            this.groupBoxPosition.Controls.Add(this.textBoxNorthing);
            this.groupBoxPosition.Controls.Add(this.textBoxEasting);
            this.groupBoxPosition.Controls.Add(this.labelNorthing);
            this.groupBoxPosition.Controls.Add(this.labelEasting);
            this.groupBoxPosition.Controls.Add(this.textBoxLongitudeSeconds);
            this.groupBoxPosition.Controls.Add(this.textBoxLatitudeSeconds);
            this.groupBoxPosition.Controls.Add(this.textBoxLongitudeMinutes);
            this.groupBoxPosition.Controls.Add(this.textBoxLatitudeMinutes);
            this.groupBoxPosition.Controls.Add(this.textBoxLongitudeDegrees);
            this.groupBoxPosition.Controls.Add(this.textBoxLatitudeDegrees);
            this.groupBoxPosition.Controls.Add(this.textBoxLongitudeDecimalMinutes);
            this.groupBoxPosition.Controls.Add(this.textBoxLatitudeDecimalMinutes);
            this.groupBoxPosition.Controls.Add(this.textBoxLongitudeDecimalDegree);
            this.groupBoxPosition.Controls.Add(this.textBoxLatitudeDecimalDegree);
            this.groupBoxPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPosition.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.groupBoxPosition.Size = new System.Drawing.Size(259, 95);
            this.groupBoxPosition.TabIndex = 27;
            this.groupBoxPosition.TabStop = false;
            this.groupBoxPosition.Text = "Position";
            // 
            // buttonEW
            // 
            this.buttonEW.Location = new System.Drawing.Point(172, 37);
            this.buttonEW.Name = "buttonEW";
            this.buttonEW.Size = new System.Drawing.Size(23, 23);
            this.buttonEW.TabIndex = 57;
            this.buttonEW.Text = "E";
            this.buttonEW.UseVisualStyleBackColor = true;
            this.buttonEW.Click += new System.EventHandler(this.buttonEW_Click);
            // 
            // buttonNS
            // 
            this.buttonNS.Location = new System.Drawing.Point(172, 11);
            this.buttonNS.Name = "buttonNS";
            this.buttonNS.Size = new System.Drawing.Size(23, 23);
            this.buttonNS.TabIndex = 56;
            this.buttonNS.Text = "N";
            this.buttonNS.UseVisualStyleBackColor = true;
            this.buttonNS.Click += new System.EventHandler(this.buttonNS_Click);
            // 
            // labelEWUnits
            // 
            this.labelEWUnits.AutoSize = true;
            this.labelEWUnits.Location = new System.Drawing.Point(241, 42);
            this.labelEWUnits.Name = "labelEWUnits";
            this.labelEWUnits.Size = new System.Drawing.Size(15, 13);
            this.labelEWUnits.TabIndex = 55;
            this.labelEWUnits.Text = "m";
            // 
            // labelNSUnits
            // 
            this.labelNSUnits.AutoSize = true;
            this.labelNSUnits.Location = new System.Drawing.Point(241, 16);
            this.labelNSUnits.Name = "labelNSUnits";
            this.labelNSUnits.Size = new System.Drawing.Size(15, 13);
            this.labelNSUnits.TabIndex = 54;
            this.labelNSUnits.Text = "m";
            // 
            // textBoxZoneMeridian
            // 
            this.textBoxZoneMeridian.BackColor = System.Drawing.Color.White;
            this.textBoxZoneMeridian.ForeColor = System.Drawing.Color.Black;
            this.textBoxZoneMeridian.Location = new System.Drawing.Point(63, 65);
            this.textBoxZoneMeridian.Name = "textBoxZoneMeridian";
            this.textBoxZoneMeridian.ReadOnly = true;
            this.textBoxZoneMeridian.Size = new System.Drawing.Size(26, 20);
            this.textBoxZoneMeridian.TabIndex = 2;
            this.textBoxZoneMeridian.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxZoneMeridian.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelZone
            // 
            this.labelZone.AutoSize = true;
            this.labelZone.Location = new System.Drawing.Point(6, 68);
            this.labelZone.Name = "labelZone";
            this.labelZone.Size = new System.Drawing.Size(35, 13);
            this.labelZone.TabIndex = 50;
            this.labelZone.Text = "Zone:";
            // 
            // comboBoxParallel
            // 
            this.comboBoxParallel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParallel.FormattingEnabled = true;
            this.comboBoxParallel.Items.AddRange(new object[] {
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "J",
            "K",
            "L",
            "M",
            "N",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X"});
            this.comboBoxParallel.Location = new System.Drawing.Point(99, 65);
            this.comboBoxParallel.Name = "comboBoxParallel";
            this.comboBoxParallel.Size = new System.Drawing.Size(34, 21);
            this.comboBoxParallel.TabIndex = 3;
            this.comboBoxParallel.SelectedIndexChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelLongitudeSecondSymbol
            // 
            this.labelLongitudeSecondSymbol.AutoSize = true;
            this.labelLongitudeSecondSymbol.Location = new System.Drawing.Point(224, 42);
            this.labelLongitudeSecondSymbol.Name = "labelLongitudeSecondSymbol";
            this.labelLongitudeSecondSymbol.Size = new System.Drawing.Size(11, 13);
            this.labelLongitudeSecondSymbol.TabIndex = 48;
            this.labelLongitudeSecondSymbol.Text = "\'\'";
            // 
            // labelLatitudeSecondSymbol
            // 
            this.labelLatitudeSecondSymbol.AutoSize = true;
            this.labelLatitudeSecondSymbol.Location = new System.Drawing.Point(224, 16);
            this.labelLatitudeSecondSymbol.Name = "labelLatitudeSecondSymbol";
            this.labelLatitudeSecondSymbol.Size = new System.Drawing.Size(11, 13);
            this.labelLatitudeSecondSymbol.TabIndex = 47;
            this.labelLatitudeSecondSymbol.Text = "\'\'";
            // 
            // labelLongitudeMinuteSymbol
            // 
            this.labelLongitudeMinuteSymbol.AutoSize = true;
            this.labelLongitudeMinuteSymbol.Location = new System.Drawing.Point(192, 42);
            this.labelLongitudeMinuteSymbol.Name = "labelLongitudeMinuteSymbol";
            this.labelLongitudeMinuteSymbol.Size = new System.Drawing.Size(9, 13);
            this.labelLongitudeMinuteSymbol.TabIndex = 42;
            this.labelLongitudeMinuteSymbol.Text = "\'";
            // 
            // labelLatitudeMinuteSymbol
            // 
            this.labelLatitudeMinuteSymbol.AutoSize = true;
            this.labelLatitudeMinuteSymbol.Location = new System.Drawing.Point(192, 16);
            this.labelLatitudeMinuteSymbol.Name = "labelLatitudeMinuteSymbol";
            this.labelLatitudeMinuteSymbol.Size = new System.Drawing.Size(9, 13);
            this.labelLatitudeMinuteSymbol.TabIndex = 41;
            this.labelLatitudeMinuteSymbol.Text = "\'";
            // 
            // labelLongitudeDegreeSymbol
            // 
            this.labelLongitudeDegreeSymbol.AutoSize = true;
            this.labelLongitudeDegreeSymbol.Location = new System.Drawing.Point(207, 42);
            this.labelLongitudeDegreeSymbol.Name = "labelLongitudeDegreeSymbol";
            this.labelLongitudeDegreeSymbol.Size = new System.Drawing.Size(11, 13);
            this.labelLongitudeDegreeSymbol.TabIndex = 40;
            this.labelLongitudeDegreeSymbol.Text = "°";
            // 
            // labelLatitudeDegreeSymbol
            // 
            this.labelLatitudeDegreeSymbol.AutoSize = true;
            this.labelLatitudeDegreeSymbol.Location = new System.Drawing.Point(207, 16);
            this.labelLatitudeDegreeSymbol.Name = "labelLatitudeDegreeSymbol";
            this.labelLatitudeDegreeSymbol.Size = new System.Drawing.Size(11, 13);
            this.labelLatitudeDegreeSymbol.TabIndex = 39;
            this.labelLatitudeDegreeSymbol.Text = "°";
            // 
            // labelLongitude
            // 
            this.labelLongitude.AutoSize = true;
            this.labelLongitude.Location = new System.Drawing.Point(6, 42);
            this.labelLongitude.Name = "labelLongitude";
            this.labelLongitude.Size = new System.Drawing.Size(57, 13);
            this.labelLongitude.TabIndex = 32;
            this.labelLongitude.Text = "Longitude:";
            // 
            // labelLatitude
            // 
            this.labelLatitude.AutoSize = true;
            this.labelLatitude.Location = new System.Drawing.Point(6, 16);
            this.labelLatitude.Name = "labelLatitude";
            this.labelLatitude.Size = new System.Drawing.Size(48, 13);
            this.labelLatitude.TabIndex = 31;
            this.labelLatitude.Text = "Latitude:";
            // 
            // textBoxNorthing
            // 
            this.textBoxNorthing.BackColor = System.Drawing.Color.White;
            this.textBoxNorthing.ForeColor = System.Drawing.Color.Black;
            this.textBoxNorthing.Location = new System.Drawing.Point(63, 39);
            this.textBoxNorthing.Name = "textBoxNorthing";
            this.textBoxNorthing.ReadOnly = true;
            this.textBoxNorthing.Size = new System.Drawing.Size(81, 20);
            this.textBoxNorthing.TabIndex = 1;
            this.textBoxNorthing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxNorthing.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxEasting
            // 
            this.textBoxEasting.BackColor = System.Drawing.Color.White;
            this.textBoxEasting.ForeColor = System.Drawing.Color.Black;
            this.textBoxEasting.Location = new System.Drawing.Point(63, 13);
            this.textBoxEasting.Name = "textBoxEasting";
            this.textBoxEasting.ReadOnly = true;
            this.textBoxEasting.Size = new System.Drawing.Size(81, 20);
            this.textBoxEasting.TabIndex = 0;
            this.textBoxEasting.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxEasting.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelNorthing
            // 
            this.labelNorthing.AutoSize = true;
            this.labelNorthing.Location = new System.Drawing.Point(6, 42);
            this.labelNorthing.Name = "labelNorthing";
            this.labelNorthing.Size = new System.Drawing.Size(50, 13);
            this.labelNorthing.TabIndex = 28;
            this.labelNorthing.Text = "Northing:";
            // 
            // labelEasting
            // 
            this.labelEasting.AutoSize = true;
            this.labelEasting.Location = new System.Drawing.Point(6, 16);
            this.labelEasting.Name = "labelEasting";
            this.labelEasting.Size = new System.Drawing.Size(45, 13);
            this.labelEasting.TabIndex = 27;
            this.labelEasting.Text = "Easting:";
            // 
            // textBoxLongitudeSeconds
            // 
            this.textBoxLongitudeSeconds.BackColor = System.Drawing.Color.White;
            this.textBoxLongitudeSeconds.ForeColor = System.Drawing.Color.Black;
            this.textBoxLongitudeSeconds.Location = new System.Drawing.Point(135, 39);
            this.textBoxLongitudeSeconds.Name = "textBoxLongitudeSeconds";
            this.textBoxLongitudeSeconds.ReadOnly = true;
            this.textBoxLongitudeSeconds.Size = new System.Drawing.Size(33, 20);
            this.textBoxLongitudeSeconds.TabIndex = 5;
            this.textBoxLongitudeSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLongitudeSeconds.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLatitudeSeconds
            // 
            this.textBoxLatitudeSeconds.BackColor = System.Drawing.Color.White;
            this.textBoxLatitudeSeconds.ForeColor = System.Drawing.Color.Black;
            this.textBoxLatitudeSeconds.Location = new System.Drawing.Point(135, 13);
            this.textBoxLatitudeSeconds.Name = "textBoxLatitudeSeconds";
            this.textBoxLatitudeSeconds.ReadOnly = true;
            this.textBoxLatitudeSeconds.Size = new System.Drawing.Size(33, 20);
            this.textBoxLatitudeSeconds.TabIndex = 2;
            this.textBoxLatitudeSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLatitudeSeconds.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLongitudeMinutes
            // 
            this.textBoxLongitudeMinutes.BackColor = System.Drawing.Color.White;
            this.textBoxLongitudeMinutes.ForeColor = System.Drawing.Color.Black;
            this.textBoxLongitudeMinutes.Location = new System.Drawing.Point(100, 39);
            this.textBoxLongitudeMinutes.Name = "textBoxLongitudeMinutes";
            this.textBoxLongitudeMinutes.ReadOnly = true;
            this.textBoxLongitudeMinutes.Size = new System.Drawing.Size(26, 20);
            this.textBoxLongitudeMinutes.TabIndex = 4;
            this.textBoxLongitudeMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLongitudeMinutes.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLatitudeMinutes
            // 
            this.textBoxLatitudeMinutes.BackColor = System.Drawing.Color.White;
            this.textBoxLatitudeMinutes.ForeColor = System.Drawing.Color.Black;
            this.textBoxLatitudeMinutes.Location = new System.Drawing.Point(100, 13);
            this.textBoxLatitudeMinutes.Name = "textBoxLatitudeMinutes";
            this.textBoxLatitudeMinutes.ReadOnly = true;
            this.textBoxLatitudeMinutes.Size = new System.Drawing.Size(26, 20);
            this.textBoxLatitudeMinutes.TabIndex = 1;
            this.textBoxLatitudeMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLatitudeMinutes.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLongitudeDegrees
            // 
            this.textBoxLongitudeDegrees.BackColor = System.Drawing.Color.White;
            this.textBoxLongitudeDegrees.ForeColor = System.Drawing.Color.Black;
            this.textBoxLongitudeDegrees.Location = new System.Drawing.Point(63, 39);
            this.textBoxLongitudeDegrees.Name = "textBoxLongitudeDegrees";
            this.textBoxLongitudeDegrees.ReadOnly = true;
            this.textBoxLongitudeDegrees.Size = new System.Drawing.Size(26, 20);
            this.textBoxLongitudeDegrees.TabIndex = 3;
            this.textBoxLongitudeDegrees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLongitudeDegrees.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLatitudeDegrees
            // 
            this.textBoxLatitudeDegrees.BackColor = System.Drawing.Color.White;
            this.textBoxLatitudeDegrees.ForeColor = System.Drawing.Color.Black;
            this.textBoxLatitudeDegrees.Location = new System.Drawing.Point(63, 13);
            this.textBoxLatitudeDegrees.Name = "textBoxLatitudeDegrees";
            this.textBoxLatitudeDegrees.ReadOnly = true;
            this.textBoxLatitudeDegrees.Size = new System.Drawing.Size(26, 20);
            this.textBoxLatitudeDegrees.TabIndex = 0;
            this.textBoxLatitudeDegrees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLatitudeDegrees.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLongitudeDecimalMinutes
            // 
            this.textBoxLongitudeDecimalMinutes.BackColor = System.Drawing.Color.White;
            this.textBoxLongitudeDecimalMinutes.ForeColor = System.Drawing.Color.Black;
            this.textBoxLongitudeDecimalMinutes.Location = new System.Drawing.Point(100, 39);
            this.textBoxLongitudeDecimalMinutes.Name = "textBoxLongitudeDecimalMinutes";
            this.textBoxLongitudeDecimalMinutes.ReadOnly = true;
            this.textBoxLongitudeDecimalMinutes.Size = new System.Drawing.Size(57, 20);
            this.textBoxLongitudeDecimalMinutes.TabIndex = 3;
            this.textBoxLongitudeDecimalMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLongitudeDecimalMinutes.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLatitudeDecimalMinutes
            // 
            this.textBoxLatitudeDecimalMinutes.BackColor = System.Drawing.Color.White;
            this.textBoxLatitudeDecimalMinutes.ForeColor = System.Drawing.Color.Black;
            this.textBoxLatitudeDecimalMinutes.Location = new System.Drawing.Point(100, 13);
            this.textBoxLatitudeDecimalMinutes.Name = "textBoxLatitudeDecimalMinutes";
            this.textBoxLatitudeDecimalMinutes.ReadOnly = true;
            this.textBoxLatitudeDecimalMinutes.Size = new System.Drawing.Size(57, 20);
            this.textBoxLatitudeDecimalMinutes.TabIndex = 1;
            this.textBoxLatitudeDecimalMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLatitudeDecimalMinutes.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLongitudeDecimalDegree
            // 
            this.textBoxLongitudeDecimalDegree.BackColor = System.Drawing.Color.White;
            this.textBoxLongitudeDecimalDegree.ForeColor = System.Drawing.Color.Black;
            this.textBoxLongitudeDecimalDegree.Location = new System.Drawing.Point(63, 39);
            this.textBoxLongitudeDecimalDegree.Name = "textBoxLongitudeDecimalDegree";
            this.textBoxLongitudeDecimalDegree.ReadOnly = true;
            this.textBoxLongitudeDecimalDegree.Size = new System.Drawing.Size(81, 20);
            this.textBoxLongitudeDecimalDegree.TabIndex = 1;
            this.textBoxLongitudeDecimalDegree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLongitudeDecimalDegree.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLatitudeDecimalDegree
            // 
            this.textBoxLatitudeDecimalDegree.BackColor = System.Drawing.Color.White;
            this.textBoxLatitudeDecimalDegree.ForeColor = System.Drawing.Color.Black;
            this.textBoxLatitudeDecimalDegree.Location = new System.Drawing.Point(63, 13);
            this.textBoxLatitudeDecimalDegree.Name = "textBoxLatitudeDecimalDegree";
            this.textBoxLatitudeDecimalDegree.ReadOnly = true;
            this.textBoxLatitudeDecimalDegree.Size = new System.Drawing.Size(81, 20);
            this.textBoxLatitudeDecimalDegree.TabIndex = 0;
            this.textBoxLatitudeDecimalDegree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLatitudeDecimalDegree.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // CoordinateInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPosition);
            this.Name = "CoordinateInput";
            this.Size = new System.Drawing.Size(259, 95);
            this.Resize += new System.EventHandler(this.CoordinateInput_Resize);
            this.groupBoxPosition.ResumeLayout(false);
            this.groupBoxPosition.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private GroupBox groupBoxPosition;
        private Label labelLongitudeSecondSymbol;
        private Label labelLatitudeSecondSymbol;
        private Label labelLongitudeMinuteSymbol;
        private Label labelLatitudeMinuteSymbol;
        private Label labelLongitudeDegreeSymbol;
        private Label labelLatitudeDegreeSymbol;
        private Label labelLongitude;
        private Label labelLatitude;
        private TextBox textBoxNorthing;
        private TextBox textBoxEasting;
        private Label labelNorthing;
        private Label labelEasting;
        private TextBox textBoxLongitudeSeconds;
        private TextBox textBoxLatitudeSeconds;
        private TextBox textBoxLongitudeMinutes;
        private TextBox textBoxLatitudeMinutes;
        private TextBox textBoxLongitudeDegrees;
        private TextBox textBoxLatitudeDegrees;
        private TextBox textBoxLongitudeDecimalMinutes;
        private TextBox textBoxLatitudeDecimalMinutes;
        private TextBox textBoxLongitudeDecimalDegree;
        private TextBox textBoxLatitudeDecimalDegree;
        private TextBox textBoxZoneMeridian;
        private Label labelZone;
        private ComboBox comboBoxParallel;
        private Label labelEWUnits;
        private Label labelNSUnits;
        private Button buttonEW;
        private Button buttonNS;
    }
}
