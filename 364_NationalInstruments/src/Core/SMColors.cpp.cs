namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains methods that return system-standard colors.
    /// </summary>
    public static class SMColors
    {
        /// <summary>
        /// Gets the standard black color.
        /// </summary>
        /// <value>The standard black color.</value>
        public static SMColor Black
        {
            get
            {
                // The constants read as 0xAARRGGBB, as Red (0xFFFF0000) and Blue (0xFF0000FF)
                // show. Each read builds the color afresh from its constant.
                return SMColor.FromUInt32(0xFF000000u);
            }
        }

        /// <summary>
        /// Gets the NI-standard black color.
        /// </summary>
        /// <value>The NI-standard black color.</value>
        public static SMColor NIBlack
        {
            get
            {
                return SMColor.FromUInt32(0xFF2B3033u);
            }
        }

        /// <summary>
        /// Gets the color for text.
        /// </summary>
        /// <value>The color used for text.</value>
        public static SMColor Text
        {
            get
            {
                // PlatformBrushes.Text reads the "IdeTextColor" theme resource, not this value, so
                // the two can differ.
                return SMColor.FromUInt32(0xFF4D5359u);
            }
        }

        /// <summary>
        /// Gets the color for text highlighting.
        /// </summary>
        /// <value>The highlighting color used for text.</value>
        public static SMColor Highlight
        {
            get
            {
                // PlatformBrushes.Highlight is built from this on its first read and then cached,
                // so changing it changes that brush too.
                return SMColor.FromUInt32(0xFF4386B9u);
            }
        }

        /// <summary>
        /// Gets the standard blue color.
        /// </summary>
        /// <value>The standard blue color.</value>
        public static SMColor Blue
        {
            get
            {
                return SMColor.FromUInt32(0xFF0000FFu);
            }
        }

        /// <summary>
        /// Gets the standard <see cref="DodgerBlue"/> color.
        /// </summary>
        /// <value>The standard blue color.</value>
        public static SMColor DodgerBlue
        {
            get
            {
                return SMColor.FromUInt32(0xFF1E90FFu);
            }
        }

        /// <summary>
        /// Gets the standard "very light" gray color, 10% black or 90% white.
        /// </summary>
        /// <value>The standard "very light" gray color, 10% black or 90% white.</value>
        public static SMColor GrayVeryLight
        {
            get
            {
                // 0xE8 is 232 per channel, and 232/255 is about 91% white, which is the "90%" in
                // the summary.
                return SMColor.FromUInt32(0xFFE8E8E8u);
            }
        }

        /// <summary>
        /// Gets the standard "light" gray color.
        /// </summary>
        /// <value>The standard "light" gray color.</value>
        public static SMColor GrayLight
        {
            get
            {
                // The names do not order the grays by lightness. GrayLight is 107 per channel,
                // GrayDark 153 and GrayMedium 166, while Gray (158,164,171) leans slightly blue.
                return SMColor.FromUInt32(0xFF6B6B6Bu);
            }
        }

        /// <summary>
        /// Gets the standard gray color.
        /// </summary>
        /// <value>The standard gray color.</value>
        public static SMColor Gray
        {
            get
            {
                return SMColor.FromUInt32(0xFF9EA4ABu);
            }
        }

        /// <summary>
        /// Gets the "medium" gray color.
        /// </summary>
        /// <value>The "medium" gray color.</value>
        public static SMColor GrayMedium
        {
            get
            {
                return SMColor.FromUInt32(0xFFA6A6A6u);
            }
        }

        /// <summary>
        /// Gets the "dark" gray color.
        /// </summary>
        /// <value>The "dark" gray color.</value>
        public static SMColor GrayDark
        {
            get
            {
                return SMColor.FromUInt32(0xFF999999u);
            }
        }

        /// <summary>
        /// Gets the standard green color.
        /// </summary>
        /// <value>The standard green color.</value>
        public static SMColor Green
        {
            get
            {
                // The green channel is 128, matching the standard named color, not full-intensity
                // 0x00FF00.
                return SMColor.FromUInt32(0xFF008000u);
            }
        }

        /// <summary>
        /// Gets the standard light gray color.
        /// </summary>
        /// <value>The standard light gray color.</value>
        public static SMColor LightGray
        {
            get
            {
                return SMColor.FromUInt32(0xFFD3D3D3u);
            }
        }

        /// <summary>
        /// Gets the standard orange color.
        /// </summary>
        /// <value>The standard orange color.</value>
        public static SMColor Orange
        {
            get
            {
                return SMColor.FromUInt32(0xFFFFA500u);
            }
        }

        /// <summary>
        /// Gets the standard orange yellow color.
        /// </summary>
        /// <value>The standard orange yellow color.</value>
        public static SMColor OrangeYellow
        {
            get
            {
                // OrangeYellow (251,181,0) is a separate value from the standard Orange
                // (255,165,0).
                return SMColor.FromUInt32(0xFFFBB500u);
            }
        }

        /// <summary>
        /// Gets the standard red color.
        /// </summary>
        /// <value>The standard red color.</value>
        public static SMColor Red
        {
            get
            {
                return SMColor.FromUInt32(0xFFFF0000u);
            }
        }

        /// <summary>
        /// Gets a standard transparency color.
        /// </summary>
        /// <value>The standard transparency color.</value>
        public static SMColor Transparent
        {
            get
            {
                // The channels are white but alpha is 0, so ToCssColor gives rgba(255,255,255,0)
                // and nothing is painted.
                return SMColor.FromUInt32(0x00FFFFFFu);
            }
        }

        /// <summary>
        /// Gets the standard white color.
        /// </summary>
        /// <value>The standard white color.</value>
        public static SMColor White
        {
            get
            {
                return SMColor.FromUInt32(0xFFFFFFFFu);
            }
        }

        /// <summary>
        /// Gets the standard yellow color.
        /// </summary>
        /// <value>The standard yellow color.</value>
        public static SMColor Yellow
        {
            get
            {
                return SMColor.FromUInt32(0xFFFFFF00u);
            }
        }
    }
}
