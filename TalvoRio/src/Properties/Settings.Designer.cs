namespace TalvoRio.Properties
{
    /// <summary>
    /// The user settings of TalvoRio, written by hand in the form the settings designer generates
    /// from Settings.settings (keep the two in step). They are stored per user and kept with
    /// <see cref="global::System.Configuration.ApplicationSettingsBase.Save"/>.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Stores the settings. Every value is first written back to itself: Mono's settings
        /// provider stores a value that was not changed in this run (even when it was read) as an
        /// empty string, so the stored value, or the default, would be lost at the next start.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        /// <summary>
        /// The one shared, synchronized instance.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The coordinate system the chart panel shows positions in. Default: UTM.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UTM")]
        public global::Quavevik.CoordinateSystem CoordSystem
        {
            get
            {
                return ((global::Quavevik.CoordinateSystem)(this["CoordSystem"]));
            }
            set
            {
                this["CoordSystem"] = value;
            }
        }

        /// <summary>
        /// Whether the mouse coordinate box is shown on the chart panel. Default: True.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewCoordinate
        {
            get
            {
                return ((bool)(this["ViewCoordinate"]));
            }
            set
            {
                this["ViewCoordinate"] = value;
            }
        }

        /// <summary>
        /// Whether the coordinate system chooser is shown on the chart panel. Default: True.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewCoordSystem
        {
            get
            {
                return ((bool)(this["ViewCoordSystem"]));
            }
            set
            {
                this["ViewCoordSystem"] = value;
            }
        }

        /// <summary>
        /// Whether the tile list window is shown. Default: True.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewTileList
        {
            get
            {
                return ((bool)(this["ViewTileList"]));
            }
            set
            {
                this["ViewTileList"] = value;
            }
        }

        /// <summary>
        /// The colour of the tile handles. Default: White.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color HandleColour
        {
            get
            {
                return ((global::System.Drawing.Color)(this["HandleColour"]));
            }
            set
            {
                this["HandleColour"] = value;
            }
        }

        /// <summary>
        /// The colour of the text drawn beside the tile handles. Default: Black.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color HandleTextColour
        {
            get
            {
                return ((global::System.Drawing.Color)(this["HandleTextColour"]));
            }
            set
            {
                this["HandleTextColour"] = value;
            }
        }

        /// <summary>
        /// The colour of the marker labels. Default: Black.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color MarkerTextColour
        {
            get
            {
                return ((global::System.Drawing.Color)(this["MarkerTextColour"]));
            }
            set
            {
                this["MarkerTextColour"] = value;
            }
        }

        /// <summary>
        /// The background colour of the chart panel. Default: Gray.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color ChartBackgroundColour
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ChartBackgroundColour"]));
            }
            set
            {
                this["ChartBackgroundColour"] = value;
            }
        }

        /// <summary>
        /// The fraction the view zooms by at each step. Default: 0.1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public decimal ZoomIncrement
        {
            get
            {
                return ((decimal)(this["ZoomIncrement"]));
            }
            set
            {
                this["ZoomIncrement"] = value;
            }
        }

        /// <summary>
        /// The size, in points, of the text drawn on the chart. Default: 8.25.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8.25")]
        public decimal FontSize
        {
            get
            {
                return ((decimal)(this["FontSize"]));
            }
            set
            {
                this["FontSize"] = value;
            }
        }
    }
}
