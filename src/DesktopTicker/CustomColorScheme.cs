/*
 * Holds a user-editable set of ticker colors and a flag that chooses black or white toolbar icons,
 * and exposes them through IColorScheme. Each color lives in a private field seeded from the
 * nested Default values. Code changes a color through its Set method, while XML persistence goes
 * through a paired string property that converts with Common.ColorToHTML and Common.HTMLToColor.
 * The Color properties are get-only, so XmlSerializer skips them and writes only the string twins
 * and BlackImages. Copy builds an independent instance through the same setters, and Reset puts
 * every field back to the Default values.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace DesktopTicker
{
    public sealed class CustomColorScheme : IColorScheme
    {
        // Default color scheme

        public static class Default
        {
            /// <summary>
            /// These are the starting values for every color field and the targets Reset restores.
            /// ButtonColor and BorderColor share the same value.
            /// </summary>
            public static readonly Color BorderColor         = Color.FromArgb(33,  89,  222);
            public static readonly Color ButtonColor         = Color.FromArgb(33,  89,  222);
            public static readonly Color ButtonHoverColor    = Color.FromArgb(82,  162, 255);
            public static readonly Color ButtonPressedColor  = Color.FromArgb(20,  60,  135);
            public static readonly Color TextColor           = Color.White;
            public static readonly Color TextBackgroundColor = Color.FromArgb(3,   60,  192);
            public static readonly Color RecentItemColor     = Color.FromArgb(255, 160, 160);
            public static readonly Color NewItemColor        = Color.FromArgb(255, 80,  80);
        }

        // Action flags

        private bool blackImages = false;
        /// <summary>
        /// Chooses which image set every icon property returns: true gives the black images, and
        /// false (the default and the Reset value) gives the white ones. As a public read/write
        /// bool it is written to XML directly.
        /// </summary>
        public bool BlackImages
        {
            get { return this.blackImages; }
            set { this.blackImages = value; }
        }

        // Colors

        private Color borderColor         = Default.BorderColor;
        /// <summary>
        /// Every color field starts at its Default value, so a freshly constructed or deserialized
        /// scheme keeps that color until a setter or an XML element overrides it.
        /// </summary>
        private Color buttonColor         = Default.ButtonColor;
        private Color buttonHoverColor    = Default.ButtonHoverColor;
        private Color buttonPressedColor  = Default.ButtonPressedColor;
        private Color textColor           = Default.TextColor;
        private Color textBackgroundColor = Default.TextBackgroundColor;
        private Color recentItemColor     = Default.RecentItemColor;
        private Color newItemColor        = Default.NewItemColor;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one adds nothing because
        /// the field initializers already supply the defaults.
        /// </summary>
        public CustomColorScheme()
        {

        }

        #region Custom color properties

        [XmlIgnore]
        public Color TextBackgroundColor
        {
            get { return this.textBackgroundColor; }
        }

        /// <summary>
        /// This is the only way code can change this color. There is no validation, so any Color is
        /// stored exactly as given.
        /// </summary>
        public void SetTextBackgroundColor(Color color)
        {
            this.textBackgroundColor = color;
        }

        /// <summary>
        /// Serialized form of the text background color. A string that Common.HTMLToColor cannot
        /// parse throws inside the try and is swallowed, so the field keeps its current value,
        /// which during loading is the default. The other Xml*Color properties below follow the
        /// same pattern.
        /// </summary>
        [XmlElement("TextBackgroundColor")]
        public string XmlTextBackgroundColor
        {
            get { return Common.ColorToHTML(this.textBackgroundColor); }
            set
            {
                try
                {
                    this.textBackgroundColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        #endregion

        #region IColorScheme Members

        /// <summary>
        /// Because it is get-only the serializer ignores it. Callers change it with SetButtonColor,
        /// and the XML carries it as XmlButtonColor.
        /// </summary>
        public Color ButtonColor
        {
            get { return this.buttonColor; }
        }

        public void SetButtonColor(Color color)
        {
            this.buttonColor = color;
        }

        [XmlElement("ButtonColor")]
        public string XmlButtonColor
        {
            get { return Common.ColorToHTML(this.buttonColor); }
            set
            {
                try
                {
                    this.buttonColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        public Color ButtonHoverColor
        {
            get { return this.buttonHoverColor; }
        }

        public void SetButtonHoverColor(Color color)
        {
            this.buttonHoverColor = color;
        }

        [XmlElement("ButtonHoverColor")]
        public string XmlButtonHoverColor
        {
            get { return Common.ColorToHTML(this.buttonHoverColor); }
            set
            {
                try
                {
                    this.buttonHoverColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        public Color ButtonPressedColor
        {
            get { return this.buttonPressedColor; }
        }

        public void SetButtonPressedColor(Color color)
        {
            this.buttonPressedColor = color;
        }

        [XmlElement("ButtonPressedColor")]
        public string XmlButtonPressedColor
        {
            get { return Common.ColorToHTML(this.buttonPressedColor); }
            set
            {
                try
                {
                    this.buttonPressedColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        public Color BorderColor
        {
            get { return this.borderColor; }
        }
       
        public void SetBorderColor(Color color)
        {
            this.borderColor = color;
        }
        
        [XmlElement("BorderColor")]
        public string XmlBorderColor
        {
            get { return Common.ColorToHTML(this.borderColor); }
            set
            {
                try
                {
                    this.borderColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        public Color TextColor
        {
            get { return this.textColor; }
        }

        public void SetTextColor(Color color)
        {
            this.textColor = color;
        }
        
        [XmlElement("TextColor")]
        public string XmlTextColor
        {
            get { return Common.ColorToHTML(this.textColor); }
            set
            {
                try
                {
                    this.textColor = Common.HTMLToColor(value);
                }
                catch { }
            }
        }

        /// <summary>
        /// These three text colors have no fields of their own. Each one returns another color
        /// property, so it changes only when that property's backing field changes.
        /// </summary>
        public Color ButtonHoverTextColor
        {
            get { return this.ButtonColor; }
        }

        public Color ButtonTextColor
        {
            get { return this.ButtonHoverColor; }
        }

        public Color BorderTextColor
        {
            get { return this.TextColor; }
        }

        public Color RecentItemColor
        {
            get { return this.recentItemColor; }
        }

        public void SetRecentItemColor(Color color)
        {
            this.recentItemColor = color;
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

        public Color NewItemColor
        {
            get { return this.newItemColor; }
        }

        public void SetNewItemColor(Color color)
        {
            this.newItemColor = color;
        }
        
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

        /// <summary>
        /// Each icon getter chooses between two images from Images based only on BlackImages. No
        /// color value affects which image is returned.
        /// </summary>
        public Image CloseIcon
        {
            get
            {
                if (this.BlackImages)
                    return Images.CloseBlack;
                else
                    return Images.CloseWhite;
            }
        }

        public Image MinimizeIcon
        {
            get
            {
                if (this.BlackImages)
                    return Images.MinimizeBlack;
                else
                    return Images.MinimizeWhite;
            }
        }

        public Image OptionsIcon
        {
            get
            {
                if (this.BlackImages)
                    return Images.OptionsBlack;
                else
                    return Images.OptionsWhite;
            }
        }

        public Image PreviousIcon
        {
            get
            {
                if (this.BlackImages)
                    return Images.PreviousBlack;
                else
                    return Images.PreviousWhite;
            }
        }

        public Image ReloadIcon
        {
            get
            {
                if (this.BlackImages)
                    return Images.ReloadBlack;
                else
                    return Images.ReloadWhite;
            }
        }

        public Image NextIcon
        {
            get
            {
                if (this.BlackImages)
                    return Images.NextBlack;
                else
                    return Images.NextWhite;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds a new scheme and copies all eight colors and BlackImages through the public
        /// setters. Color is a value type, so later changes to either scheme do not reach the
        /// other. UserSettings.Copy depends on this to give its copy a separate custom scheme.
        /// </summary>
        public CustomColorScheme Copy()
        {
            CustomColorScheme cscheme = new CustomColorScheme();

            cscheme.SetTextBackgroundColor(this.TextBackgroundColor);
            cscheme.SetButtonColor(ButtonColor);
            cscheme.SetButtonHoverColor(ButtonHoverColor);
            cscheme.SetButtonPressedColor(ButtonPressedColor);
            cscheme.SetBorderColor(BorderColor);
            cscheme.SetTextColor(TextColor);
            cscheme.BlackImages = this.BlackImages;
            cscheme.SetNewItemColor(NewItemColor);
            cscheme.SetRecentItemColor(RecentItemColor);

            return cscheme;
        }

        /// <summary>
        /// Writes the Default values straight into the fields and clears BlackImages, so the scheme
        /// returns to the starting colors and the white icons.
        /// </summary>
        public void Reset()
        {
            this.borderColor = Default.BorderColor;
            this.buttonColor = Default.ButtonColor;
            this.buttonHoverColor = Default.ButtonHoverColor;
            this.buttonPressedColor = Default.ButtonPressedColor;
            this.textColor = Default.TextColor;
            this.textBackgroundColor = Default.TextBackgroundColor;
            this.blackImages = false;
            this.newItemColor = Default.NewItemColor;
            this.recentItemColor = Default.RecentItemColor;
        }
        #endregion

    }
}
