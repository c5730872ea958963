/*
 * Keeps the user's ticker window preferences and persists them as XML through XmlSerializer, which
 * writes each public read/write property. Several setters enforce rules as values arrive: numbers
 * are clamped, ShowInTaskbar and AlwaysOnTop keep at least one of them true, and version-aware
 * setters translate older files. The active color scheme is held as an IColorScheme object.
 * Choosing a scheme also resets the new and recent item colors from it, and a custom scheme is
 * shared by reference with CustomColorScheme. Save and Load wrap the serializer, and Copy and
 * Reset rebuild values through the same setters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DesktopTicker
{
    public sealed class UserSettings
    {
        #region Default values

        /// <summary>
        /// FormOpacity doubles as the upper opacity bound and MinOpacity is the lower one.
        /// ScrollSpeedSlow, ScrollSpeedNormal and ScrollSpeedFast are the numeric speeds that older
        /// ScrollType values map to.
        /// </summary>
        internal static class Default
        {
            public const int FormOpacity    = 100;
            public const int Opacity80      = 80;
            public const int Opacity60      = 60;
            public const int Opacity50      = 50;
            public const int Opacity40      = 40;

            public const int MinOpacity = 20;

            public const int FontMinSize = 5;
            public const int FontMaxSize = 48;

            public const int ScrollSpeedSlow = 0;
            public const int ScrollSpeedNormal = 1;
            public const int ScrollSpeedFast = 2;
        }

        #endregion

        #region Non-Reset() settings

        /// <summary>
        /// Reset never touches these two fields, so restoring defaults leaves the window where it
        /// is and at its current size.
        /// </summary>
        private Point formLocation;
        private Size formSize;

        #endregion

        #region Settings

        private int formOpacity                = Default.FormOpacity;
        private Color newItemColor;
        private Color recentItemColor;
        private int recentMinutes              = 240;
        private int newMinutes                 = 60;
        private int reloadMinutes              = 20;
        private ShowItems showItems;
        private bool checkForUpdates           = true;
        private bool showInTaskbar             = false;
        private bool alwaysOnTop               = true;
        private bool showErrors                = true;
        private bool showReloadButton          = false;
        private bool showDividers              = true;
        /// <summary>
        /// This is the live scheme object that the ColorScheme property reports on. Only that enum
        /// value is serialized. When the enum is Custom, this field is the same object as
        /// customColorScheme.
        /// </summary>
        private IColorScheme colorScheme;
        private System.Windows.Forms.DockStyle dock;
        private bool dockFloat                 = true;
        private NewItemSound newItemSound;

        #endregion

        #region To remember

        private string stockSymbols            = string.Empty;
        /// <summary>
        /// Starts as the running version, so a new settings object counts as current for the
        /// version checks in SettingsVersion and ScrollType until a file supplies an older string.
        /// </summary>
        private string settingsVersion = Common.Version;
        private int fontSize = 8;
        private CustomColorScheme customColorScheme = new CustomColorScheme();
        private string customNewItemSound = string.Empty;
        private int scrollSpeed = 1;
        private bool commonFeedListSync = true;
        private bool glassForms = true;
        private bool flashTaskbarButton = false;
        private TextCase textCase = TextCase.Original;

        #endregion

        /// <summary>
        /// XmlSerializer uses this constructor, and so can callers. ColorScheme must be set first
        /// because both the ColorScheme getter and the item-color lines read colorScheme, which is
        /// otherwise null.
        /// </summary>
        public UserSettings()
        {
            this.ColorScheme = DesktopTicker.ColorScheme.Windows;
            this.NewItemColor = this.colorScheme.NewItemColor;
            this.RecentItemColor = this.colorScheme.RecentItemColor;
            this.CustomNewItemSound = GetDefaultCustomNewItemSound();
        }

        /// <summary>
        /// Performs the same setup as the parameterless constructor, then passes the window values
        /// through their properties, so an opacity of 10 is stored as 20.
        /// </summary>
        public UserSettings(Point location, Size size, int opacity)
        {
            this.ColorScheme = DesktopTicker.ColorScheme.Windows;
            this.NewItemColor = this.colorScheme.NewItemColor;
            this.RecentItemColor = this.colorScheme.RecentItemColor;
            FormLocation = location;
            FormSize = size;
            FormOpacity = opacity;
            CustomNewItemSound = GetDefaultCustomNewItemSound();
        }

        public string SettingsVersion
        {
            get { return Common.Version; }
            set 
            { 
                settingsVersion = value;

                // Figure whether we need to synchronize saved feeds
                Version latestSyncedVersion = new Version("1.1.0.159");
                Version settingsVer = new Version(this.settingsVersion);
                if (settingsVer <= latestSyncedVersion)
                {
                    this.commonFeedListSync = false;
                }
            }
        }

        public Point FormLocation
        {
            get { return this.formLocation; }
            set { this.formLocation = value; }
        }

        public Size FormSize
        {
            get { return this.formSize; }
            set { this.formSize = value; }
        }

        /// <summary>
        /// Clamps to Default.FontMinSize..FontMaxSize: 60 becomes 48, and 2 becomes 5.
        /// </summary>
        public int FontSize
        {
            get { return this.fontSize; }
            set
            {
                this.fontSize = Math.Min(Default.FontMaxSize,
                    Math.Max(Default.FontMinSize, value));
            }
        }

        /// <summary>
        /// Clamps to 20..100: 10 is stored as 20, and 150 as 100.
        /// </summary>
        public int FormOpacity
        {
            get { return this.formOpacity; }
            set 
            { this.formOpacity = Math.Min(Default.FormOpacity, 
                Math.Max(Default.MinOpacity, value)); }
        }

        /// <summary>
        /// Each minute interval has a floor of 1, so 0 or a negative number becomes 1. There is no
        /// upper bound.
        /// </summary>
        public int ReloadMinutes
        {
            get { return this.reloadMinutes; }
            set { this.reloadMinutes = Math.Max(1, value); }
        }

        public int RecentMinutes
        {
            get { return this.recentMinutes; }
            set { this.recentMinutes = Math.Max(1, value); }
        }

        public int NewMinutes
        {
            get { return this.newMinutes; }
            set { this.newMinutes = Math.Max(1, value); }
        }

        internal IColorScheme GetColorScheme()
        {
            return this.colorScheme;
        }

        /// <summary>
        /// Switching schemes overwrites NewItemColor and RecentItemColor with the scheme's own
        /// colors. Any custom item colors must be set again afterwards, as Copy does.
        /// </summary>
        internal void SetColorScheme(IColorScheme cscheme)
        {
            this.colorScheme = cscheme;
            this.NewItemColor = this.colorScheme.NewItemColor;
            this.RecentItemColor = this.colorScheme.RecentItemColor;
        }

        /// <summary>
        /// The getter compares exact runtime types, so any IColorScheme that is neither
        /// BlackColorScheme nor WindowsColorScheme reads as Custom. The setter creates a fresh
        /// Black or Windows instance each time. Custom and any other value reuse the stored
        /// CustomColorScheme object itself.
        /// </summary>
        public ColorScheme ColorScheme 
        {
            get
            {
                if (this.colorScheme.GetType() == typeof(BlackColorScheme))
                    return DesktopTicker.ColorScheme.Black;
                else if (this.colorScheme.GetType() == typeof(WindowsColorScheme))
                    return DesktopTicker.ColorScheme.Windows;
                else
                    return DesktopTicker.ColorScheme.Custom;
            }
            set
            {
                switch (value)
                {
                    case DesktopTicker.ColorScheme.Black:
                        this.SetColorScheme(new BlackColorScheme());
                        break;

                    case DesktopTicker.ColorScheme.Windows:
                        this.SetColorScheme(new WindowsColorScheme());
                        break;

                    default:
                        this.SetColorScheme(this.CustomColorScheme);
                        break;
                }
            }
        }
        
        [XmlIgnore]
        public Color NewItemColor
        {
            get { return this.newItemColor; }
            set { this.newItemColor = value; }
        }

        [XmlIgnore]
        public Color RecentItemColor
        {
            get { return this.recentItemColor; }
            set { this.recentItemColor = value; }
        }
        
        /// <summary>
        /// NewItemColor and RecentItemColor are XmlIgnore and are saved as these strings. If
        /// ColorScheme has already been read while loading, these elements override the colors it
        /// set. An unparsable string is swallowed, which leaves the scheme's color in place.
        /// </summary>
        [XmlElement("NewItemColor")]
        public string XmlNewItemColor
        {
            get { return Common.ColorToHTML(this.newItemColor); }
            set
            {
                try
                {
                    this.newItemColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        [XmlElement("RecentItemColor")]
        public string XmlRecentItemColor
        {
            get { return Common.ColorToHTML(this.recentItemColor); }
            set
            {
                try
                {
                    this.recentItemColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Restores preferences through the property setters, which reapply the clamps and the
        /// taskbar/top rule. Window location, size and opacity, the dock settings, stock symbols,
        /// scroll speed, glass forms, text case and the custom color scheme are left as they are.
        /// </summary>
        public void Reset()
        {
            this.ColorScheme = DesktopTicker.ColorScheme.Windows;
            this.NewItemColor = this.colorScheme.NewItemColor;
            this.RecentItemColor = this.colorScheme.RecentItemColor;
            this.RecentMinutes = 240;
            this.NewMinutes = 60;
            this.ReloadMinutes = 20;
            this.ShowItems = ShowItems.All;
            this.ShowInTaskbar = false;
            this.AlwaysOnTop = true;
            this.CheckForUpdates = true;
            this.ShowErrors = true;
            this.ShowReloadButton = false;
            this.ShowDividers = true;
            this.FontSize = 8;
            this.NewItemSound = DesktopTicker.NewItemSound.None;
            this.CustomNewItemSound = GetDefaultCustomNewItemSound();
            this.commonFeedListSync = true;
            this.flashTaskbarButton = false;
        }

        /// <summary>
        /// Creates the target folder if it is missing, then overwrites the file with the serialized
        /// settings. Any failure from the folder, the file or the serializer is swallowed. If
        /// raiseException is true, throw; rethrows the original exception instead.
        /// </summary>
        public void Save(string fileName, bool raiseException)
        {
            try
            {
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fileName)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));

                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, 
                    System.IO.FileMode.Create))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    serializer.Serialize(fs, this);
                }
            }
            catch
            {
                if (raiseException) throw;
            }
        }

        /// <summary>
        /// Returns null both when the file does not exist and when opening or deserializing it
        /// throws, so a null result does not say which of the two happened.
        /// </summary>
        public static UserSettings Load(string fileName)
        {
            UserSettings s = null;
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(
                        fileName, System.IO.FileMode.Open, 
                        System.IO.FileAccess.Read))
                    {
                        XmlSerializer deserializer = new XmlSerializer(
                            typeof(UserSettings));
                        s = (UserSettings)deserializer.Deserialize(fs);
                    }
                }
                catch { s = null; }
            }
            return s;
        }

        /// <summary>
        /// When the custom scheme is active, both fields point to the same object, and the setter
        /// moves colorScheme to the new object as well. This matters while loading and in Copy:
        /// setting ColorScheme to Custom first points at the default custom scheme, and the later
        /// CustomColorScheme assignment swaps in the real one. NewItemColor and RecentItemColor are
        /// not refreshed here.
        /// </summary>
        public CustomColorScheme CustomColorScheme
        {
            get { return this.customColorScheme; }
            set
            {
                if (this.customColorScheme == this.colorScheme)
                    this.colorScheme = value;
                this.customColorScheme = value;
            }
        }


        /// <summary>
        /// Maps the chosen option to a system sound. None and any value not listed here give null.
        /// </summary>
        internal System.Media.SystemSound GetNewItemSound()
        {
            switch (this.NewItemSound)
            {
                case DesktopTicker.NewItemSound.Asterisk:
                    return System.Media.SystemSounds.Asterisk;

                case DesktopTicker.NewItemSound.Beep:
                    return System.Media.SystemSounds.Beep;

                case DesktopTicker.NewItemSound.Exclamation:
                    return System.Media.SystemSounds.Exclamation;

                case DesktopTicker.NewItemSound.Hand:
                    return System.Media.SystemSounds.Hand;

                case DesktopTicker.NewItemSound.Question:
                    return System.Media.SystemSounds.Question;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Starts from the three-argument constructor, then copies the rest through the setters.
        /// ColorScheme is set before the item colors, because setting it would overwrite them. It
        /// is also set before CustomColorScheme, whose setter then repoints a Custom active scheme
        /// to the copied scheme rather than the source's.
        /// </summary>
        public UserSettings Copy()
        {
            UserSettings us = new UserSettings(this.FormLocation,
                this.FormSize, this.FormOpacity);
            us.ColorScheme = this.ColorScheme;
            us.NewItemColor = this.NewItemColor;
            us.NewMinutes = this.NewMinutes;
            us.RecentItemColor = this.RecentItemColor;
            us.RecentMinutes = this.RecentMinutes;
            us.ReloadMinutes = this.ReloadMinutes;
            us.ShowItems = this.ShowItems;
            us.CheckForUpdates = this.CheckForUpdates;
             us.ShowInTaskbar = this.ShowInTaskbar;
            us.AlwaysOnTop = this.AlwaysOnTop;
            us.ShowErrors = this.ShowErrors;
            us.ShowReloadButton = this.ShowReloadButton;
            us.ShowDividers = this.ShowDividers;
            us.Dock = this.Dock;
            us.DockFloat = this.DockFloat;
            us.StockSymbols = this.StockSymbols;
            us.FontSize = this.fontSize;
            us.NewItemSound = this.NewItemSound;
            us.CustomColorScheme = this.CustomColorScheme.Copy();
            us.CustomNewItemSound = this.CustomNewItemSound;
            us.ScrollSpeed = this.scrollSpeed;
            us.CommonFeedListSync = this.commonFeedListSync;
            us.GlassForms = this.glassForms;
            us.FlashTaskbarButton = this.flashTaskbarButton;
            us.TextCase = this.TextCase;

            return us;
        }

        public ScrollType ScrollType
        {
            get { return ScrollType.Normal; }
            set
            {
                Version versionWithoutScrollSpeed = new Version("1.1.0.169");
                Version settingsVer = new Version(this.settingsVersion);
                if (settingsVer <= versionWithoutScrollSpeed)
                {
                    switch (value)
                    {
                        case ScrollType.Slow:
                            this.scrollSpeed = Default.ScrollSpeedSlow;
                            break;

                        case ScrollType.Normal:
                            this.scrollSpeed = Default.ScrollSpeedNormal;
                            break;

                        case ScrollType.Fast:
                            this.scrollSpeed = Default.ScrollSpeedFast;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clamps to 0..50: -3 becomes 0, and 80 becomes 50.
        /// </summary>
        public int ScrollSpeed
        {
            get { return this.scrollSpeed; }
            set { this.scrollSpeed = Math.Min(Math.Max(value, 0), 50); }
        }

        /// <summary>
        /// Joins the folder held in the environment variable named by
        /// Common.DefaultSound.FolderVariable with Common.DefaultSound.FileName. It returns that
        /// path only if the file exists, and otherwise returns an empty string.
        /// </summary>
        private static string GetDefaultCustomNewItemSound()
        {
            string sound = System.IO.Path.Combine(
                Environment.GetEnvironmentVariable(Common.DefaultSound.FolderVariable),
                Common.DefaultSound.FileName);

            if (System.IO.File.Exists(sound))
                return sound;
            else
                return string.Empty;
        }

        public ShowItems ShowItems
        {
            get { return this.showItems; }
            set { this.showItems = value; }
        }

        public bool CheckForUpdates
        {
            get { return this.checkForUpdates; }
            set { this.checkForUpdates = value; }
        }

        /// <summary>
        /// ShowInTaskbar and AlwaysOnTop are never both false. Turning this off while AlwaysOnTop
        /// is off switches AlwaysOnTop back on, and AlwaysOnTop applies the mirror rule. Both
        /// setters write the other field directly, so they do not call each other.
        /// </summary>
        public bool ShowInTaskbar
        {
            get { return this.showInTaskbar; }
            set 
            { 
                this.showInTaskbar = value;
                if (!this.showInTaskbar && !this.alwaysOnTop)
                    this.alwaysOnTop = true;
            }
        }

        public bool AlwaysOnTop
        {
            get { return this.alwaysOnTop; }
            set 
            { 
                this.alwaysOnTop = value;
                if (!this.alwaysOnTop && !this.showInTaskbar)
                    this.showInTaskbar = true;
            }
        }

        public bool ShowErrors
        {
            get { return this.showErrors; }
            set { this.showErrors = value; }
        }

        public bool ShowReloadButton
        {
            get { return this.showReloadButton; }
            set { this.showReloadButton = value; }
        }

        public bool ShowDividers
        {
            get { return this.showDividers; }
            set { this.showDividers = value; }
        }

        public DockStyle Dock
        {
            get { return this.dock; }
            set { this.dock = value; }
        }

        public bool DockFloat
        {
            get { return this.dockFloat; }
            set { this.dockFloat = value; }
        }

        public string StockSymbols
        {
            get { return this.stockSymbols; }
            set { this.stockSymbols = value; }
        }

        public NewItemSound NewItemSound
        {
            get { return this.newItemSound; }
            set { this.newItemSound = value; }
        }

        public string CustomNewItemSound
        {
            get { return this.customNewItemSound; }
            set { this.customNewItemSound = value; }
        }

        public bool CommonFeedListSync
        {
            get { return this.commonFeedListSync; }
            set { this.commonFeedListSync = value; }
        }

        public bool GlassForms
        {
            get { return this.glassForms; }
            set { this.glassForms = value; }
        }

        public bool FlashTaskbarButton
        {
            get { return this.flashTaskbarButton; }
            set { this.flashTaskbarButton = value; }
        }

        public TextCase TextCase
        {
            get { return this.textCase; }
            set { this.textCase = value; }
        }
    }
}
