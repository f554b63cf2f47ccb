/*
 * A WinForms user control that shows one position in one of several coordinate systems and keeps a
 * Coordinates object in step with its text boxes. The systems are decimal degrees, degrees with
 * decimal minutes, degrees-minutes-seconds and UTM. Data flows two ways. Setting Coordinates
 * writes every representation into all boxes through populateEditBoxes, under the
 * populatingTextBox guard. Edits in the boxes, the band list or the hemisphere buttons go through
 * textBox_TextChanged, which parses only the boxes of the current CoordSystem and replaces
 * coordinates with a new object when they all parse. CoordSystem and AutoResize decide, through
 * resizeAndRelayout, which controls show, where the symbols and buttons sit, and whether the
 * control shrinks to fit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Quavevik;
using System.Runtime.Serialization;

namespace TalvoRio
{
    [Serializable()]
    public partial class CoordinateInput : UserControl, ISerializable
    {
        /// <summary>
        /// The position on show. It stays null until it is set or a parse succeeds. Each successful
        /// parse in textBox_TextChanged assigns a new object here, so a caller holding the earlier
        /// reference does not see later edits.
        /// </summary>
        private Coordinates coordinates;
        /// <summary>
        /// Selects which boxes are visible, parsed and checked. With None every child control is
        /// hidden and IsValidData returns false.
        /// </summary>
        private CoordinateSystem coordSystem;
        /// <summary>
        /// When true, resizeAndRelayout sets the control's Size to fit the visible controls, and
        /// every Resize event runs that layout again.
        /// </summary>
        private bool autoResize;
        /// <summary>
        /// Copy of the last ReadOnly value. The hemisphere click handlers test it, because
        /// setReadOnly leaves the buttons enabled.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Guard flag. While it is true, textBox_TextChanged ignores the change events raised by
        /// programmatic writes, so a set of boxes that is only partly filled is never parsed into
        /// coordinates.
        /// </summary>
        private bool populatingTextBox;
        /// <summary>
        /// Backs the getter and serialization; the text the user sees is groupBoxPosition.Text.
        /// </summary>
        private string caption;

        /// <summary>
        /// This property gets or sets the coordinate system.
        /// </summary>
        public CoordinateSystem CoordSystem
        {
            get
            {
                return coordSystem;
            }

            set
            {
                // Only the layout changes here. The boxes are not refilled and coordinates keeps
                // its value, so switching shows the values populateEditBoxes already wrote for
                // every system.
                coordSystem = value;
                resizeAndRelayout();
            }
        }

        /// <summary>
        /// This property gets or sets the Coordinate.
        /// </summary>
        public Coordinates Coordinates
        {
            get
            {
                return coordinates;
            }

            set
            {
                // A null value is stored, but the boxes keep showing the previous position, since
                // populateEditBoxes reads through coordinates.
                coordinates = value;
                if (coordinates != null)
                {
                    populateEditBoxes();
                }
            }
        }

        /// <summary>
        /// This property gets or sets a string that will be displayed as a caption.
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
                // The group box title changes at once, so the caption appears without any
                // relayout.
                groupBoxPosition.Text = value;
            }
        }

        /// <summary>
        /// This property gets or sets whether the control should automatically resize.
        /// </summary>
        public bool AutoResize
        {
            get
            {
                return autoResize;
            }

            set
            {
                autoResize = value;
                // Relayout runs for both values. With false, only visibility and positions change
                // and the current size is kept.
                resizeAndRelayout();
            }
        }

        /// <summary>
        /// This property gets or sets whether the component is in ReadOnly mode.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }

            set
            {
                readOnly = value;
                // Applies the lock to the boxes and the band list; the field above is what the
                // button handlers read.
                setReadOnly(value);
            }
        }
        
        /// <summary>
        /// CoordinateInput component constructor.
        /// </summary>
        public CoordinateInput()
        {
            // Creates and wires every child control before anything touches them. No relayout runs
            // here, so the designer layout shows until CoordSystem or AutoResize is set.
            InitializeComponent();
            populatingTextBox = false;
        }

        /// <summary>
        /// The deserialization constructor for the CoordinateInput object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public CoordinateInput(SerializationInfo info, StreamingContext ctxt)
        {
            // Child controls must exist before the fields are restored, because later property
            // setters use them. The key strings must match those written in GetObjectData exactly.
            // Neither resizeAndRelayout nor populateEditBoxes runs here, and readOnly is not among
            // the stored values, so it stays false.
            InitializeComponent();
            coordinates = (Coordinates)info.GetValue("Coordinates", typeof(Coordinates));
            coordSystem = (CoordinateSystem)info.GetValue("CoordinateSystem", typeof(CoordinateSystem));
            autoResize = (bool)info.GetValue("autoResize", typeof(bool));
            populatingTextBox = (bool)info.GetValue("populatingTextBox", typeof(bool));
            caption = (string)info.GetValue("caption", typeof(string));
        }

        /// <summary>
        /// Fills the serialization data for the CoordinateInput object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Adds the position object itself to the serialization graph, so a formatter writing
            // this control also has to be able to write Coordinates. State of the base UserControl
            // is not added.
            info.AddValue("Coordinates", coordinates);
            info.AddValue("CoordinateSystem", coordSystem);
            info.AddValue("autoResize", autoResize);
            info.AddValue("populatingTextBox", populatingTextBox);
            info.AddValue("caption", caption);
        }

        /// <summary>
        /// This method resizes and relayouts the controls according to the coordinate system.
        /// </summary>
        private void resizeAndRelayout()
        { 
            // Default size, used as is only for None, where every control is hidden; every other
            // case overwrites both values.
            int maxX = 200, maxY = 95;
            switch (coordSystem)
            {
                // Hides every child control, leaving only the group box frame and its caption.
                case CoordinateSystem.None:
                    labelEasting.Visible = false;
                    labelNorthing.Visible = false;
                    textBoxEasting.Visible = false;
                    textBoxNorthing.Visible = false;
                    labelZone.Visible = false;
                    textBoxZoneMeridian.Visible = false;
                    comboBoxParallel.Visible = false;
                    labelNSUnits.Visible = false;
                    labelEWUnits.Visible = false;
                    labelLatitude.Visible = false;
                    labelLongitude.Visible = false;
                    textBoxLatitudeDegrees.Visible = false;
                    textBoxLongitudeDegrees.Visible = false;
                    textBoxLatitudeDecimalDegree.Visible = false;
                    textBoxLongitudeDecimalDegree.Visible = false;
                    textBoxLatitudeMinutes.Visible = false;
                    textBoxLongitudeMinutes.Visible = false;
                    textBoxLatitudeDecimalMinutes.Visible = false;
                    textBoxLongitudeDecimalMinutes.Visible = false;
                    textBoxLatitudeSeconds.Visible = false;
                    textBoxLongitudeSeconds.Visible = false;
                    buttonNS.Visible = false;
                    buttonEW.Visible = false;
                    labelLatitudeDegreeSymbol.Visible = false;
                    labelLatitudeMinuteSymbol.Visible = false;
                    labelLatitudeSecondSymbol.Visible = false;
                    labelLongitudeDegreeSymbol.Visible = false;
                    labelLongitudeMinuteSymbol.Visible = false;
                    labelLongitudeSecondSymbol.Visible = false;
                    break;

                // Each visible symbol label is placed flush against the right edge of its box, and
                // the hemisphere button against the symbol. With the designer sizes, the latitude
                // box at X 63 and width 81 puts the degree sign at 144. With the sign's width of
                // 11 the N/S button goes to 155, and maxX = 155 + 23 + 5 = 183.
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    labelEasting.Visible = false;
                    labelNorthing.Visible = false;
                    textBoxEasting.Visible = false;
                    textBoxNorthing.Visible = false;
                    labelZone.Visible = false;
                    textBoxZoneMeridian.Visible = false;
                    comboBoxParallel.Visible = false;
                    labelNSUnits.Visible = false;
                    labelEWUnits.Visible = false;
                    labelLatitude.Visible = true;
                    labelLongitude.Visible = true;
                    textBoxLatitudeDegrees.Visible = false;
                    textBoxLongitudeDegrees.Visible = false;
                    textBoxLatitudeDecimalDegree.Visible = true;
                    textBoxLongitudeDecimalDegree.Visible = true;
                    textBoxLatitudeMinutes.Visible = false;
                    textBoxLongitudeMinutes.Visible = false;
                    textBoxLatitudeDecimalMinutes.Visible = false;
                    textBoxLongitudeDecimalMinutes.Visible = false;
                    textBoxLatitudeSeconds.Visible = false;
                    textBoxLongitudeSeconds.Visible = false;
                    buttonNS.Visible = true;
                    buttonEW.Visible = true;
                    labelLatitudeDegreeSymbol.Visible = true;
                    labelLatitudeMinuteSymbol.Visible = false;
                    labelLatitudeSecondSymbol.Visible = false;
                    labelLongitudeDegreeSymbol.Visible = true;
                    labelLongitudeMinuteSymbol.Visible = false;
                    labelLongitudeSecondSymbol.Visible = false;
                    labelLatitudeDegreeSymbol.Location = new Point(textBoxLatitudeDecimalDegree.Location.X + textBoxLatitudeDecimalDegree.Width, 16);
                    labelLongitudeDegreeSymbol.Location = new Point(textBoxLongitudeDecimalDegree.Location.X + textBoxLongitudeDecimalDegree.Width, 42);
                    buttonNS.Location = new Point(labelLatitudeDegreeSymbol.Location.X + labelLatitudeDegreeSymbol.Width, 11);
                    buttonEW.Location = new Point(labelLongitudeDegreeSymbol.Location.X + labelLongitudeDegreeSymbol.Width, 37);
                    maxX = buttonNS.Location.X + buttonNS.Width + 5;
                    // The height comes from the longitude seconds box even while it is hidden,
                    // since a hidden control keeps its Location. With designer values that is 39 +
                    // 20 + 5 = 64, the same in all three latitude/longitude layouts.
                    maxY = textBoxLongitudeSeconds.Location.Y + textBoxLongitudeSeconds.Height + 5;
                    break;

                // Degree sign after the whole-degree box, minute sign after the decimal-minutes
                // box, then the button. With designer sizes the minutes box ends at 100 + 57 =
                // 157, the 9-wide minute sign puts the button at 166, and maxX = 166 + 23 + 5 =
                // 194.
                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    labelEasting.Visible = false;
                    labelNorthing.Visible = false;
                    textBoxEasting.Visible = false;
                    textBoxNorthing.Visible = false;
                    labelZone.Visible = false;
                    textBoxZoneMeridian.Visible = false;
                    comboBoxParallel.Visible = false;
                    labelNSUnits.Visible = false;
                    labelEWUnits.Visible = false;
                    labelLatitude.Visible = true;
                    labelLongitude.Visible = true;
                    textBoxLatitudeDegrees.Visible = true;
                    textBoxLongitudeDegrees.Visible = true;
                    textBoxLatitudeDecimalDegree.Visible = false;
                    textBoxLongitudeDecimalDegree.Visible = false;
                    textBoxLatitudeMinutes.Visible = false;
                    textBoxLongitudeMinutes.Visible = false;
                    textBoxLatitudeDecimalMinutes.Visible = true;
                    textBoxLongitudeDecimalMinutes.Visible = true;
                    textBoxLatitudeSeconds.Visible = false;
                    textBoxLongitudeSeconds.Visible = false;
                    labelLatitudeDegreeSymbol.Visible = true;
                    labelLatitudeMinuteSymbol.Visible = true;
                    labelLatitudeSecondSymbol.Visible = false;
                    labelLongitudeDegreeSymbol.Visible = true;
                    labelLongitudeMinuteSymbol.Visible = true;
                    labelLongitudeSecondSymbol.Visible = false;
                    buttonNS.Visible = true;
                    buttonEW.Visible = true;
                    labelLatitudeDegreeSymbol.Location = new Point(textBoxLatitudeDegrees.Location.X + textBoxLatitudeDegrees.Width, 16);
                    labelLongitudeDegreeSymbol.Location = new Point(textBoxLongitudeDegrees.Location.X + textBoxLongitudeDegrees.Width, 42);
                    labelLatitudeMinuteSymbol.Location = new Point(textBoxLatitudeDecimalMinutes.Location.X + textBoxLatitudeDecimalMinutes.Width, 16);
                    labelLongitudeMinuteSymbol.Location = new Point(textBoxLongitudeDecimalMinutes.Location.X + textBoxLongitudeDecimalMinutes.Width, 42);
                    buttonNS.Location = new Point(labelLatitudeMinuteSymbol.Location.X + labelLatitudeMinuteSymbol.Width, 11);
                    buttonEW.Location = new Point(labelLongitudeMinuteSymbol.Location.X + labelLongitudeMinuteSymbol.Width, 37);
                    maxX = buttonNS.Location.X + buttonNS.Width + 5;
                    maxY = textBoxLongitudeSeconds.Location.Y + textBoxLongitudeSeconds.Height + 5;
                    break;

                // Every symbol follows its own box and the buttons follow the seconds sign. With
                // designer sizes the seconds box ends at 135 + 33 = 168, the 11-wide seconds sign
                // puts the button at 179, and maxX = 179 + 23 + 5 = 207.
                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    labelEasting.Visible = false;
                    labelNorthing.Visible = false;
                    textBoxEasting.Visible = false;
                    textBoxNorthing.Visible = false;
                    labelZone.Visible = false;
                    textBoxZoneMeridian.Visible = false;
                    comboBoxParallel.Visible = false;
                    labelNSUnits.Visible = false;
                    labelEWUnits.Visible = false;
                    labelLatitude.Visible = true;
                    labelLongitude.Visible = true;
                    textBoxLatitudeDegrees.Visible = true;
                    textBoxLongitudeDegrees.Visible = true;
                    textBoxLatitudeDecimalDegree.Visible = false;
                    textBoxLongitudeDecimalDegree.Visible = false;
                    textBoxLatitudeMinutes.Visible = true;
                    textBoxLongitudeMinutes.Visible = true;
                    textBoxLatitudeDecimalMinutes.Visible = false;
                    textBoxLongitudeDecimalMinutes.Visible = false;
                    textBoxLatitudeSeconds.Visible = true;
                    textBoxLongitudeSeconds.Visible = true;
                    labelLatitudeDegreeSymbol.Visible = true;
                    labelLatitudeMinuteSymbol.Visible = true;
                    labelLatitudeSecondSymbol.Visible = true;
                    labelLongitudeDegreeSymbol.Visible = true;
                    labelLongitudeMinuteSymbol.Visible = true;
                    labelLongitudeSecondSymbol.Visible = true;
                    buttonNS.Visible = true;
                    buttonEW.Visible = true;
                    labelLatitudeDegreeSymbol.Location = new Point(textBoxLatitudeDegrees.Location.X + textBoxLatitudeDegrees.Width, 16);
                    labelLongitudeDegreeSymbol.Location = new Point(textBoxLongitudeDegrees.Location.X + textBoxLongitudeDegrees.Width, 42);
                    labelLatitudeMinuteSymbol.Location = new Point(textBoxLatitudeMinutes.Location.X + textBoxLatitudeMinutes.Width, 16);
                    labelLongitudeMinuteSymbol.Location = new Point(textBoxLongitudeMinutes.Location.X + textBoxLongitudeMinutes.Width, 42);
                    labelLatitudeSecondSymbol.Location = new Point(textBoxLatitudeSeconds.Location.X + textBoxLatitudeSeconds.Width, 16);
                    labelLongitudeSecondSymbol.Location = new Point(textBoxLongitudeSeconds.Location.X + textBoxLongitudeSeconds.Width, 42);
                    buttonNS.Location = new Point(labelLatitudeSecondSymbol.Location.X + labelLatitudeSecondSymbol.Width, 11);
                    buttonEW.Location = new Point(labelLongitudeSecondSymbol.Location.X + labelLongitudeSecondSymbol.Width, 37);
                    maxX = buttonNS.Location.X + buttonNS.Width + 5;
                    maxY = textBoxLongitudeSeconds.Location.Y + textBoxLongitudeSeconds.Height + 5;
                    break;

                // labelNSUnits is placed beside the easting row (Y 16) and labelEWUnits beside the
                // northing row (Y 42). With designer sizes both go to X 63 + 81 + 5 = 149, so maxX
                // = 149 + 15 + 5 = 169. The band list is the lowest control, so maxY = 65 + 21 + 5
                // = 91.
                case CoordinateSystem.UTM:
                    labelEasting.Visible = true;
                    labelNorthing.Visible = true;
                    textBoxEasting.Visible = true;
                    textBoxNorthing.Visible = true;
                    labelZone.Visible = true;
                    textBoxZoneMeridian.Visible = true;
                    comboBoxParallel.Visible = true;
                    labelNSUnits.Visible = true;
                    labelEWUnits.Visible = true;
                    labelNSUnits.Location = new Point(textBoxEasting.Left + textBoxEasting.Width + 5, 16);
                    labelEWUnits.Location = new Point(textBoxNorthing.Left + textBoxNorthing.Width + 5, 42);
                    labelLatitude.Visible = false;
                    labelLongitude.Visible = false;
                    textBoxLatitudeDegrees.Visible = false;
                    textBoxLongitudeDegrees.Visible = false;
                    textBoxLatitudeDecimalDegree.Visible = false;
                    textBoxLongitudeDecimalDegree.Visible = false;
                    textBoxLatitudeMinutes.Visible = false;
                    textBoxLongitudeMinutes.Visible = false;
                    textBoxLatitudeDecimalMinutes.Visible = false;
                    textBoxLongitudeDecimalMinutes.Visible = false;
                    textBoxLatitudeSeconds.Visible = false;
                    textBoxLongitudeSeconds.Visible = false;
                    labelLatitudeDegreeSymbol.Visible = false;
                    labelLatitudeMinuteSymbol.Visible = false;
                    labelLatitudeSecondSymbol.Visible = false;
                    labelLongitudeDegreeSymbol.Visible = false;
                    labelLongitudeMinuteSymbol.Visible = false;
                    labelLongitudeSecondSymbol.Visible = false;
                    buttonNS.Visible = false;
                    buttonEW.Visible = false;
                    maxX = labelNSUnits.Location.X + labelNSUnits.Width + 5;
                    maxY = comboBoxParallel.Location.Y + comboBoxParallel.Height + 5;
                    break;
            }
            // Setting Size raises Resize, which calls this method again through
            // CoordinateInput_Resize. That nested pass sets the same size, which raises no further
            // Resize.
            if (autoResize)
                this.Size = new Size(maxX, maxY);
        }

        /// <summary>
        /// This method populates all the edit boxes with data from the internal Coordinates object.
        /// </summary>
        private void populateEditBoxes()
        {
            // Raised before any write. Each Text assignment below raises TextChanged, or
            // SelectedIndexChanged for the list. Without the flag, the handler would rebuild
            // coordinates from boxes in which only some fields hold the new position.
            populatingTextBox = true;
            // Every E and W is removed from the easting text, and every N and S from the northing
            // text, so these boxes hold only what the double parse in textBox_TextChanged reads.
            textBoxEasting.Text = coordinates.UTMCoord.EastingToString().Replace("E", "").Replace("W", "");
            textBoxNorthing.Text = coordinates.UTMCoord.NorthingToString().Replace("N", "").Replace("S", "");

            textBoxZoneMeridian.Text = coordinates.UTMCoord.Zone.MeridianToString();
            // On a DropDownList combo, assigning Text selects the list item with that text, which
            // in turn raises SelectedIndexChanged.
            comboBoxParallel.Text = coordinates.UTMCoord.Zone.ParallelToString();

            // The boxes of all systems are filled, not only the visible ones, so a later
            // CoordSystem change needs no refill.
            textBoxLatitudeDecimalDegree.Text = coordinates.LatitudeLongitude.LatitudeDecimalDegreeToString();
            textBoxLongitudeDecimalDegree.Text = coordinates.LatitudeLongitude.LongitudeDecimalDegreeToString();
            
            textBoxLatitudeDecimalMinutes.Text = coordinates.LatitudeLongitude.LatitudeDecimalMinutesToString();
            textBoxLongitudeDecimalMinutes.Text = coordinates.LatitudeLongitude.LongitudeDecimalMinutesToString();
            
            textBoxLatitudeDegrees.Text = coordinates.LatitudeLongitude.LatitudeDegreesToString();
            textBoxLongitudeDegrees.Text = coordinates.LatitudeLongitude.LongitudeDegreesToString();

            textBoxLatitudeMinutes.Text = coordinates.LatitudeLongitude.LatitudeMinutesToString();
            textBoxLongitudeMinutes.Text = coordinates.LatitudeLongitude.LongitudeMinutesToString();

            textBoxLatitudeSeconds.Text = coordinates.LatitudeLongitude.LatitudeSecondsToString();
            textBoxLongitudeSeconds.Text = coordinates.LatitudeLongitude.LongitudeSecondsToString();

            // The button captions carry the hemisphere. textBox_TextChanged reads them back by
            // comparing with exactly "S" and "W", so any other caption counts as north or east.
            buttonNS.Text = coordinates.LatitudeLongitude.NSToString();
            buttonEW.Text = coordinates.LatitudeLongitude.EWToString();
            // Cleared without a rebuild, because coordinates already holds the position just
            // written out.
            populatingTextBox = false;
        }

        /// <summary>
        /// This method populates all empty edit boxes of the chosen coordinate system with default values
        /// so that the Coordinates can be successfully populated.
        /// </summary>
        public void populateInvalidData()
        {
            // Suppresses a rebuild for each filled box; one rebuild runs after the switch instead.
            // Only empty text is replaced. A box holding text that fails to parse is left alone,
            // and the final rebuild then keeps the previous coordinates.
            populatingTextBox = true;
            switch (coordSystem)
            {
                // Zero degrees in both boxes, with the hemisphere buttons left as they are.
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    if (textBoxLatitudeDecimalDegree.Text.Equals(""))
                        textBoxLatitudeDecimalDegree.Text = "0.0";
                    if (textBoxLongitudeDecimalDegree.Text.Equals(""))
                        textBoxLongitudeDecimalDegree.Text = "0.0";
                    break;

                // Degree boxes get "0" because the rebuild parses them as int, and "0.0" would
                // fail there.
                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    if (textBoxLatitudeDegrees.Text.Equals(""))
                        textBoxLatitudeDegrees.Text = "0";
                    if (textBoxLatitudeDecimalMinutes.Text.Equals(""))
                        textBoxLatitudeDecimalMinutes.Text = "0";
                    if (textBoxLongitudeDegrees.Text.Equals(""))
                        textBoxLongitudeDegrees.Text = "0";
                    if (textBoxLongitudeDecimalMinutes.Text.Equals(""))
                        textBoxLongitudeDecimalMinutes.Text = "0";
                    break;

                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    if (textBoxLatitudeDegrees.Text.Equals(""))
                        textBoxLatitudeDegrees.Text = "0";
                    if (textBoxLatitudeMinutes.Text.Equals(""))
                        textBoxLatitudeMinutes.Text = "0";
                    if (textBoxLatitudeSeconds.Text.Equals(""))
                        textBoxLatitudeSeconds.Text = "0";
                    if (textBoxLongitudeDegrees.Text.Equals(""))
                        textBoxLongitudeDegrees.Text = "0";
                    if (textBoxLongitudeMinutes.Text.Equals(""))
                        textBoxLongitudeMinutes.Text = "0";
                    if (textBoxLongitudeSeconds.Text.Equals(""))
                        textBoxLongitudeSeconds.Text = "0";
                    break;

                case CoordinateSystem.UTM:
                    // Defaults are an easting of 500000.00, a northing of 0.00 and zone "30".
                    // SelectedIndex 10 is the eleventh item in the designer list, which is "N".
                    if (textBoxEasting.Text.Equals(""))
                        textBoxEasting.Text = "500000.00";
                    if (textBoxNorthing.Text.Equals(""))
                        textBoxNorthing.Text = "0.00";
                    if (textBoxZoneMeridian.Text.Equals(""))
                        textBoxZoneMeridian.Text = "30";
                    if (comboBoxParallel.SelectedIndex < 0)
                        comboBoxParallel.SelectedIndex = 10;
                    break;

                // Nothing to fill, so the rebuild below leaves coordinates unchanged.
                case CoordinateSystem.None:
                default:
                    break;
            }
            
            populatingTextBox = false;

            // Rebuilds coordinates once from the now filled boxes of the current system. The
            // handler reads neither sender nor e, so passing null is accepted.
            textBox_TextChanged(null, null);
            // This must come after the rebuild, because textBox_TextChanged replaces coordinates
            // with a new object and a value set earlier would be lost. With CoordinateSystem.None
            // nothing is rebuilt, and coordinates may still be null.
            if (coordinates != null)
                coordinates.Ellipsoid = Quavevik.Ellipsoid.WGS84;
        }

        /// <summary>
        /// Sets the textboxes according to the readOnly parameter.
        /// </summary>
        /// <param name="readOnly"></param>
        private void setReadOnly(bool readOnly)
        {
            // Each box gets both ReadOnly and Enabled, so in read-only mode it neither accepts
            // edits nor takes focus. Colours are set to black on white in both modes. Buttons and
            // labels are not touched here.
            textBoxEasting.ReadOnly = readOnly;
            textBoxEasting.Enabled = !readOnly;
            textBoxEasting.BackColor = Color.White;
            textBoxEasting.ForeColor = Color.Black;
            textBoxNorthing.ReadOnly = readOnly;
            textBoxNorthing.Enabled = !readOnly;
            textBoxNorthing.BackColor = Color.White;
            textBoxNorthing.ForeColor = Color.Black;
            textBoxZoneMeridian.ReadOnly = readOnly;
            textBoxZoneMeridian.Enabled = !readOnly;
            // ComboBox has no ReadOnly property, so Enabled alone locks the band list.
            comboBoxParallel.Enabled = !readOnly;
            textBoxZoneMeridian.BackColor = Color.White;
            textBoxZoneMeridian.ForeColor = Color.Black;
            comboBoxParallel.BackColor = Color.White;
            comboBoxParallel.ForeColor = Color.Black;
            textBoxLatitudeDegrees.ReadOnly = readOnly;
            textBoxLatitudeDegrees.Enabled = !readOnly;
            textBoxLatitudeDegrees.BackColor = Color.White;
            textBoxLatitudeDegrees.ForeColor = Color.Black;
            textBoxLongitudeDegrees.ReadOnly = readOnly;
            textBoxLongitudeDegrees.Enabled = !readOnly;
            textBoxLongitudeDegrees.BackColor = Color.White;
            textBoxLongitudeDegrees.ForeColor = Color.Black;
            textBoxLatitudeDecimalDegree.ReadOnly = readOnly;
            textBoxLatitudeDecimalDegree.Enabled = !readOnly;
            textBoxLatitudeDecimalDegree.BackColor = Color.White;
            textBoxLatitudeDecimalDegree.ForeColor = Color.Black;
            textBoxLongitudeDecimalDegree.ReadOnly = readOnly;
            textBoxLongitudeDecimalDegree.Enabled = !readOnly;
            textBoxLongitudeDecimalDegree.BackColor = Color.White;
            textBoxLongitudeDecimalDegree.ForeColor = Color.Black;
            textBoxLatitudeMinutes.ReadOnly = readOnly;
            textBoxLatitudeMinutes.Enabled = !readOnly;
            textBoxLatitudeMinutes.BackColor = Color.White;
            textBoxLatitudeMinutes.ForeColor = Color.Black;
            textBoxLongitudeMinutes.ReadOnly = readOnly;
            textBoxLongitudeMinutes.Enabled = !readOnly;
            textBoxLongitudeMinutes.BackColor = Color.White;
            textBoxLongitudeMinutes.ForeColor = Color.Black;
            textBoxLatitudeDecimalMinutes.ReadOnly = readOnly;
            textBoxLatitudeDecimalMinutes.Enabled = !readOnly;
            textBoxLatitudeDecimalMinutes.BackColor = Color.White;
            textBoxLatitudeDecimalMinutes.ForeColor = Color.Black;
            textBoxLongitudeDecimalMinutes.ReadOnly = readOnly;
            textBoxLongitudeDecimalMinutes.Enabled = !readOnly;
            textBoxLongitudeDecimalMinutes.BackColor = Color.White;
            textBoxLongitudeDecimalMinutes.ForeColor = Color.Black;
            textBoxLatitudeSeconds.ReadOnly = readOnly;
            textBoxLatitudeSeconds.Enabled = !readOnly;
            textBoxLatitudeSeconds.BackColor = Color.White;
            textBoxLatitudeSeconds.ForeColor = Color.Black;
            textBoxLongitudeSeconds.ReadOnly = readOnly;
            textBoxLongitudeSeconds.Enabled = !readOnly;
            textBoxLongitudeSeconds.BackColor = Color.White;
            textBoxLongitudeSeconds.ForeColor = Color.Black;
        }

        /// <summary>
        /// This method validates the data contained in the edit boxes.
        /// The relavant edit boxes are validated for the chosen coordinate system.
        /// </summary>
        /// <returns></returns>
        public bool IsValidData()
        {
            // Receives the parse results only to discard them; the method reports success and
            // never returns values.
            double temp;

            // Returns false whenever no position exists yet, even with well-formed boxes, so the
            // click handlers rebuild only once coordinates has been set or parsed.
            if (Coordinates == null)
                return false;

            switch (coordSystem)
            {
                // Each box of the active system is checked with double.TryParse under the current
                // culture. No range is checked, so a latitude of 95 passes.
                case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                    return (double.TryParse(textBoxLatitudeDecimalDegree.Text, out temp) &&
                            double.TryParse(textBoxLongitudeDecimalDegree.Text, out temp));

                case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                    return (double.TryParse(textBoxLatitudeDegrees.Text, out temp) &&
                            double.TryParse(textBoxLatitudeDecimalMinutes.Text, out temp) &&
                            double.TryParse(textBoxLongitudeDegrees.Text, out temp) &&
                            double.TryParse(textBoxLongitudeDecimalMinutes.Text, out temp));

                case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                    return (double.TryParse(textBoxLatitudeDegrees.Text, out temp) &&
                            double.TryParse(textBoxLatitudeMinutes.Text, out temp) &&
                            double.TryParse(textBoxLatitudeSeconds.Text, out temp) &&
                            double.TryParse(textBoxLongitudeDegrees.Text, out temp) &&
                            double.TryParse(textBoxLongitudeMinutes.Text, out temp) &&
                            double.TryParse(textBoxLongitudeSeconds.Text, out temp));

                // Only easting and northing are read here; the zone box and band list are not
                // checked.
                case CoordinateSystem.UTM:
                    return (double.TryParse(textBoxEasting.Text, out temp) &&
                            double.TryParse(textBoxNorthing.Text, out temp));

                case CoordinateSystem.None:
                default:
                    return false;
            }
        }

        /// <summary>
        /// This method calls resizeAndRelayout when the control resizes automatically.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CoordinateInput_Resize(object sender, EventArgs e)
        {
            // With autoResize on, any size given from outside is replaced by the computed one, so
            // the control keeps its fitted size.
            if (autoResize)
                resizeAndRelayout();
        }

        /// <summary>
        /// This method manages the validation of edit boxes as well as updating the Coordinates member.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by every text box and by the band list's SelectedIndexChanged, so it runs on
            // every keystroke. A change in a hidden box still runs it, but only the active
            // system's boxes are read.
            if (!populatingTextBox)
            {
                // Each local is assigned through an out argument in the case that reads it.
                double easting, northing, latDecDeg, latDecMin, lonDecDeg, lonDecMin, latSec, lonSec;
                int latDeg, latMin, lonDeg, lonMin;
                byte zone;
                bool isValid = false;

                switch (coordSystem)
                {
                    case CoordinateSystem.None:
                        break;

                    case CoordinateSystem.LatitudeLongitudeDecimalDegree:
                        isValid = false;
                        // Results are combined with &= in separate statements, so every TryParse
                        // runs and each out variable is definitely assigned before the if block
                        // reads it. A single && expression would not give the compiler that
                        // guarantee.
                        isValid = double.TryParse(textBoxLatitudeDecimalDegree.Text, out latDecDeg);
                        isValid &= double.TryParse(textBoxLongitudeDecimalDegree.Text, out lonDecDeg);

                        // If any parse fails, for example when a box has just been cleared,
                        // coordinates keeps its last value and the control shows no error.
                        if (isValid)
                        {
                            // The sign is applied to the typed value. "12.5" with S gives -12.5,
                            // while a typed "-12.5" with S gives 12.5.
                            if (buttonNS.Text.Equals("S"))
                                latDecDeg *= -1;

                            if (buttonEW.Text.Equals("W"))
                                lonDecDeg *= -1;

                            // A new object replaces the old one; nothing is mutated in place.
                            coordinates = new Coordinates(new LatitudeLongitude(latDecDeg, lonDecDeg));
                        }
                        break;

                    case CoordinateSystem.LatitudeLongitudeDecimalMinute:
                        isValid = false;
                        // Whole degrees are parsed as int, so "12.5" in a degrees box fails and
                        // the previous coordinates stay.
                        isValid = int.TryParse(textBoxLatitudeDegrees.Text, out latDeg);
                        isValid &= int.TryParse(textBoxLongitudeDegrees.Text, out lonDeg);
                        isValid &= double.TryParse(textBoxLatitudeDecimalMinutes.Text, out latDecMin);
                        isValid &= double.TryParse(textBoxLongitudeDecimalMinutes.Text, out lonDecMin);
                        if (isValid)
                        {
                            // The hemisphere sign is applied to the whole position, so it holds
                            // with zero degrees too. For example, 0° 30.5' S gives -0.50833.
                            LatitudeLongitude position = new LatitudeLongitude(latDeg, latDecMin, lonDeg, lonDecMin);
                            if (buttonNS.Text.Equals("S"))
                                position.Latitude *= -1;

                            if (buttonEW.Text.Equals("W"))
                                position.Longitude *= -1;

                            coordinates = new Coordinates(position);
                        }
                        break;

                    case CoordinateSystem.LatitudeLongitudeDegreeMinuteSecond:
                        isValid = false;
                        // Degrees and minutes must be integers; only the seconds boxes accept
                        // fractions, such as "12.75".
                        isValid = int.TryParse(textBoxLatitudeDegrees.Text, out latDeg);
                        isValid &= int.TryParse(textBoxLongitudeDegrees.Text, out lonDeg);
                        isValid &= int.TryParse(textBoxLatitudeMinutes.Text, out latMin);
                        isValid &= int.TryParse(textBoxLongitudeMinutes.Text, out lonMin);
                        isValid &= double.TryParse(textBoxLatitudeSeconds.Text, out latSec);
                        isValid &= double.TryParse(textBoxLongitudeSeconds.Text, out lonSec);
                        if (isValid)
                        {
                            // The negative sign is applied afterwards, on the assembled position,
                            // in the same way as in the decimal-minute case.
                            LatitudeLongitude position = new LatitudeLongitude(latDeg, latMin, latSec, lonDeg, lonMin, lonSec);
                            if (buttonNS.Text.Equals("S"))
                                position.Latitude *= -1;

                            if (buttonEW.Text.Equals("W"))
                                position.Longitude *= -1;

                            coordinates = new Coordinates(position);
                        }
                        break;
                                                
                    case CoordinateSystem.UTM:
                        isValid = false;
                        isValid = double.TryParse(textBoxEasting.Text, out easting);
                        isValid &= double.TryParse(textBoxNorthing.Text, out northing);
                        // Accepts 0 to 255 as a byte; "256" or "-1" fails, and coordinates keeps
                        // its last value.
                        isValid &= byte.TryParse(textBoxZoneMeridian.Text, out zone);
                        // Text[0] is the band letter picked in the list. The Length check covers
                        // the case of no selection, when a DropDownList combo shows empty text.
                        if (isValid && comboBoxParallel.Text.Length > 0)
                            coordinates = new Coordinates(new UTM(easting, northing, new UTMZone(zone, comboBoxParallel.Text[0])));
                        break;
                }
            }
        }

        /// <summary>
        /// This method changes the text in the North South button and updates the Coordinates if the data is valid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNS_Click(object sender, EventArgs e)
        {
            // The buttons stay enabled in read-only mode, so this test is what stops the toggle. A
            // caption change does not raise the shared handler, hence the explicit call below.
            // When IsValidData is false, for example while coordinates is null, the caption still
            // flips, and the next successful edit picks it up.
            if (!readOnly)
            {
                if (buttonNS.Text.Equals("N"))
                    buttonNS.Text = "S";
                else
                    buttonNS.Text = "N";
                if (IsValidData())
                {
                    textBox_TextChanged(null, null);
                }
            }
        }

        /// <summary>
        /// This method changes the text in the East West button and updates the Coordinates if the data is valid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEW_Click(object sender, EventArgs e)
        {
            // Same pattern as the N/S button: toggle the caption, then rebuild only if the boxes
            // and coordinates pass IsValidData.
            if (!readOnly)
            {
                if (buttonEW.Text.Equals("E"))
                    buttonEW.Text = "W";
                else
                    buttonEW.Text = "E";
                if (IsValidData())
                {
                    textBox_TextChanged(null, null);
                }
            } 
        }
    }
}
