
/*
 * Lazily builds the brushes the application paints with and caches each one in its own static
 * field. A getter fills its field only while the field still equals PlatformBrush.NullBrush. It
 * fills it in one of two ways: by looking a key up in the running WPF application's resources
 * through LoadFromResource, or by making a solid brush from an SMColors value. When no application
 * exists, LoadFromResource hands back NullBrush, so a resource-backed getter tries again on every
 * read until a load gives something else. Several short properties forward to another getter, so
 * both names share one field and one load.
 */
namespace NationalInstruments.Core
{
    /// <summary>
    /// Stores common brushes used in applications.
    /// </summary>
    public static class PlatformBrushes
    {
        /// <summary>
        /// The lazy checks rely on an unset field comparing equal to PlatformBrush.NullBrush. Once
        /// a field holds any other brush, its getter never consults resources again, so a resource
        /// replaced later in the application is not picked up.
        /// </summary>
        private static PlatformBrush _niBlueBrush;
        private static PlatformBrush _niHighlightBrush;
        private static PlatformBrush _niBlueMediumAccentBrush;
        private static PlatformBrush _niBlueAccentBrush;
        private static PlatformBrush _niHighlightTextBrush;
        private static PlatformBrush _niHighlightSelectedBrush;
        private static PlatformBrush _niTrueBlackBrush;
        private static PlatformBrush _niMediumGrayBrush;
        private static PlatformBrush _niIconGrayBrush;
        private static PlatformBrush _niDropDownGrayBrush;
        private static PlatformBrush _niBackdropGrayBrush;
        private static PlatformBrush _niGrayCool81Brush;
        private static PlatformBrush _niGrayCool88Brush;
        private static PlatformBrush _niGrayCool90Brush;
        private static PlatformBrush _niBackgroundBrush;
        private static PlatformBrush _niWhiteBrush;
        private static PlatformBrush _niGrayCool94Brush;
        private static PlatformBrush _niWhiteBlueBrush;
        private static PlatformBrush _niCoolWhiteBrush;
        private static PlatformBrush _niCoolBlue98Brush;
        private static PlatformBrush _niErrorBrush;
        private static PlatformBrush _niSuccessBrush;
        private static PlatformBrush _niProbeBrush;
        private static PlatformBrush _niGuidelineBrush;
        private static PlatformBrush _sortedTableArrowBrush;
        private static PlatformBrush _textBrush;
        private static PlatformBrush _highlightBrush;
        private static PlatformBrush _whiteBrush;
        private static PlatformBrush _transparentBrush;
        private static PlatformBrush _redBrush;
        private static PlatformBrush _niGrayCool92;
        private static PlatformBrush _niButtonFill;
        private static PlatformBrush _niGrayNeutral68;
        private static PlatformBrush _niBlackBrush;
        private static PlatformBrush _niTrueWhiteBrush;
        private static PlatformBrush _niGrayCool36;
        private static PlatformBrush _niBlueGray;
        private static PlatformBrush _niGray;
        private static PlatformBrush _niWarning;

        /// <summary>
        /// Gets the brush used to paint the arrow for sorting direction.
        /// </summary>
        /// <value>The sorted table arrow brush.</value>
        public static PlatformBrush SortedTableArrowBrush
        {
            get
            {
                // Worked case: with no application running, the first read gets NullBrush from
                // LoadFromResource, the field still equals NullBrush, and the next read repeats
                // the lookup. Once an application exists and the key yields a brush, that brush is
                // stored and returned on every later read without another lookup.
                if (_sortedTableArrowBrush == PlatformBrush.NullBrush)
                {
                    // This reads the same resource key as NIGrayBrush but caches the result in its
                    // own field, so the two properties load separately. They can hold different
                    // instances if the resource changes between their first reads.
                    _sortedTableArrowBrush = LoadFromResource("NIGrayBrush");
                }
                return _sortedTableArrowBrush;
            }
        }

        /// <summary>
        /// Gets the brush used to paint text.
        /// </summary>
        /// <value>The text brush.</value>
        public static PlatformBrush Text
        {
            get
            {
                if (_textBrush == PlatformBrush.NullBrush)
                {
                    // The resource stored under this key must be a Brush. LoadFromResource
                    // converts with as Brush, so a resource of another type, such as a Color,
                    // gives null before the conversion to PlatformBrush.
                    _textBrush = LoadFromResource("IdeTextColor");
                }
                return _textBrush;
            }
        }

        /// <summary>
        /// Gets the brush used to highlight text.
        /// </summary>
        /// <value>The highlight brush.</value>
        public static PlatformBrush Highlight
        {
            get
            {
                if (_highlightBrush == PlatformBrush.NullBrush)
                {
                    // This brush is built from SMColors.Highlight rather than from resources, so
                    // it is made on the first read even when no WPF application exists. It is a
                    // different brush from NIHighlightBrush, which comes from the resource
                    // dictionary.
                    _highlightBrush = PlatformBrush.CreateSolidColorBrush(SMColors.Highlight.ToPlatformColor());
                }
                return _highlightBrush;
            }
        }

        /// <summary>
        /// Gets a white brush.
        /// </summary>
        /// <value>The white brush.</value>
        public static PlatformBrush White
        {
            get
            {
                if (_whiteBrush == PlatformBrush.NullBrush)
                {
                    // Made from SMColors.White, this brush is independent of NIWhiteBrush, which
                    // reads the NIWhiteBrush resource instead.
                    _whiteBrush = PlatformBrush.CreateSolidColorBrush(SMColors.White.ToPlatformColor());
                }
                return _whiteBrush;
            }
        }

        /// <summary>
        /// Gets a transparent brush.
        /// </summary>
        /// <value>The transparent brush.</value>
        public static PlatformBrush Transparent
        {
            get
            {
                if (_transparentBrush == PlatformBrush.NullBrush)
                {
                    // Like Highlight, White and Red, this brush comes from an SMColors value and
                    // never depends on Application.Current.
                    _transparentBrush = PlatformBrush.CreateSolidColorBrush(SMColors.Transparent.ToPlatformColor());
                }
                return _transparentBrush;
            }
        }

        /// <summary>
        /// Gets the red brush.
        /// </summary>
        /// <value>The red brush.</value>
        public static PlatformBrush Red
        {
            get
            {
                if (_redBrush == PlatformBrush.NullBrush)
                {
                    _redBrush = PlatformBrush.CreateSolidColorBrush(SMColors.Red.ToPlatformColor());
                }
                return _redBrush;
            }
        }

        /// <summary>
        /// Loads the brush from resource.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <returns>The loaded brush.</returns>
        private static PlatformBrush LoadFromResource(string resource)
        {
            // Application.Current is null when the process has no WPF Application object.
            // Returning NullBrush makes the caller's check succeed again on the next read, instead
            // of caching an empty result for good.
            if (System.Windows.Application.Current is null)
            {
                return PlatformBrush.NullBrush;
            }
            else
            {
                // Only Application.Resources and its merged dictionaries are searched, not any
                // element's local resources. The indexer yields null for a missing key, and as
                // Brush yields null for a value that is not a brush. Either null then goes through
                // the explicit conversion to PlatformBrush, and whether that result equals
                // NullBrush decides if the caller caches it or tries again.
                return (PlatformBrush)(System.Windows.Application.Current.Resources[resource] as System.Windows.Media.Brush);
            }
        }

        /// <summary>
        /// Property name, field name and resource key all differ here; only the string key ties
        /// this getter to an entry in the resource dictionary.
        /// </summary>
        public static PlatformBrush NIButtonFill
        {
            get
            {
                if (_niButtonFill == PlatformBrush.NullBrush)
                {
                    _niButtonFill = LoadFromResource("NIButtonFillBrush");
                }
                return _niButtonFill;
            }
        }

        public static PlatformBrush NIGrayCool92
        {
            get
            {
                if (_niGrayCool92 == PlatformBrush.NullBrush)
                {
                    _niGrayCool92 = LoadFromResource("NIGrayCool92Brush");
                }
                return _niGrayCool92;
            }
        }

        public static PlatformBrush NIGrayNeutral68
        {
            get
            {
                if (_niGrayNeutral68 == PlatformBrush.NullBrush)
                {
                    _niGrayNeutral68 = LoadFromResource("NIGrayNeutral68Brush");
                }
                return _niGrayNeutral68;
            }
        }

        /// <summary>
        /// NIBlack forwards to this getter, so both names share _niBlackBrush and a single resource
        /// lookup.
        /// </summary>
        public static PlatformBrush NIBlackBrush
        {
            get
            {
                if (_niBlackBrush == PlatformBrush.NullBrush)
                {
                    _niBlackBrush = LoadFromResource("NIBlackBrush");
                }
                return _niBlackBrush;
            }
        }

        /// <summary>
        /// NITrueWhite forwards here, so both names return the one brush cached in
        /// _niTrueWhiteBrush.
        /// </summary>
        public static PlatformBrush NITrueWhiteBrush
        {
            get
            {
                if (_niTrueWhiteBrush == PlatformBrush.NullBrush)
                {
                    _niTrueWhiteBrush = LoadFromResource("NITrueWhiteBrush");
                }
                return _niTrueWhiteBrush;
            }
        }

        public static PlatformBrush NIBlueGray
        {
            get
            {
                if (_niBlueGray == PlatformBrush.NullBrush)
                {
                    _niBlueGray = LoadFromResource("NIBlueGrayBrush");
                }
                return _niBlueGray;
            }
        }

        public static PlatformBrush NIGrayCool36
        {
            get
            {
                if (_niGrayCool36 == PlatformBrush.NullBrush)
                {
                    _niGrayCool36 = LoadFromResource("NIGrayCool36Brush");
                }
                return _niGrayCool36;
            }
        }

        /// <summary>
        /// This reads the same NIGrayBrush key as SortedTableArrowBrush, but stores it in the
        /// separate field _niGray.
        /// </summary>
        public static PlatformBrush NIGrayBrush
        {
            get
            {
                if (_niGray == PlatformBrush.NullBrush)
                {
                    _niGray = LoadFromResource("NIGrayBrush");
                }
                return _niGray;
            }
        }

        public static PlatformBrush NIWarningBrush
        {
            get
            {
                if (_niWarning == PlatformBrush.NullBrush)
                {
                    _niWarning = LoadFromResource("NIWarningBrush");
                }
                return _niWarning;
            }
        }

        public static PlatformBrush NIBlueBrush
        {
            get
            {
                if (_niBlueBrush == PlatformBrush.NullBrush)
                {
                    _niBlueBrush = LoadFromResource("NIBlueBrush");
                }
                return _niBlueBrush;
            }
        }

        /// <summary>Gets the highlight brush (as <see cref="NIHighlightBrush"/>; the common model and the component
        /// editor name it so).</summary>
        public static PlatformBrush NIHighlight => NIHighlightBrush;

        /// <summary>Gets the true white brush (as <see cref="NITrueWhiteBrush"/>).</summary>
        public static PlatformBrush NITrueWhite => NITrueWhiteBrush;

        /// <summary>Gets the error brush (as <see cref="NIErrorBrush"/>).</summary>
        public static PlatformBrush NIError => NIErrorBrush;

        /// <summary>Gets the cool white brush (as <see cref="NICoolWhiteBrush"/>).</summary>
        public static PlatformBrush NICoolWhite => NICoolWhiteBrush;

        /// <summary>Gets the white brush (as <see cref="NIWhiteBrush"/>; the system designer names it so).</summary>
        public static PlatformBrush NIWhite => NIWhiteBrush;

        /// <summary>Gets the backdrop gray brush (as <see cref="NIBackdropGrayBrush"/>; the system designer names it so).</summary>
        public static PlatformBrush NIBackdropGray => NIBackdropGrayBrush;

        /// <summary>Gets the medium gray brush (as <see cref="NIMediumGrayBrush"/>; the system designer's table icons name it so).</summary>
        public static PlatformBrush NIMediumGray => NIMediumGrayBrush;

        /// <summary>Gets the black brush (as <see cref="NIBlackBrush"/>; the VI model's channel type assets name it so).</summary>
        public static PlatformBrush NIBlack => NIBlackBrush;

        /// <summary>
        /// NIHighlight forwards here. Unlike the Highlight property, this brush depends on the
        /// application resources being present.
        /// </summary>
        public static PlatformBrush NIHighlightBrush
        {
            get
            {
                if (_niHighlightBrush == PlatformBrush.NullBrush)
                {
                    _niHighlightBrush = LoadFromResource("NIHighlightBrush");
                }
                return _niHighlightBrush;
            }
        }

        public static PlatformBrush NIBlueMediumAccentBrush
        {
            get
            {
                if (_niBlueMediumAccentBrush == PlatformBrush.NullBrush)
                {
                    _niBlueMediumAccentBrush = LoadFromResource("NIBlueMediumAccentBrush");
                }
                return _niBlueMediumAccentBrush;
            }
        }

        public static PlatformBrush NIBlueAccentBrush
        {
            get
            {
                if (_niBlueAccentBrush == PlatformBrush.NullBrush)
                {
                    _niBlueAccentBrush = LoadFromResource("NIBlueAccentBrush");
                }
                return _niBlueAccentBrush;
            }
        }

        public static PlatformBrush NIHighlightTextBrush
        {
            get
            {
                if (_niHighlightTextBrush == PlatformBrush.NullBrush)
                {
                    _niHighlightTextBrush = LoadFromResource("NIHighlightTextBrush");
                }
                return _niHighlightTextBrush;
            }
        }

        public static PlatformBrush NIHighlightSelectedBrush
        {
            get
            {
                if (_niHighlightSelectedBrush == PlatformBrush.NullBrush)
                {
                    _niHighlightSelectedBrush = LoadFromResource("NIHighlightSelectedBrush");
                }
                return _niHighlightSelectedBrush;
            }
        }

        public static PlatformBrush NITrueBlackBrush
        {
            get
            {
                if (_niTrueBlackBrush == PlatformBrush.NullBrush)
                {
                    _niTrueBlackBrush = LoadFromResource("NITrueBlackBrush");
                }
                return _niTrueBlackBrush;
            }
        }

        /// <summary>
        /// NIMediumGray forwards to this getter, sharing _niMediumGrayBrush.
        /// </summary>
        public static PlatformBrush NIMediumGrayBrush
        {
            get
            {
                if (_niMediumGrayBrush == PlatformBrush.NullBrush)
                {
                    _niMediumGrayBrush = LoadFromResource("NIMediumGrayBrush");
                }
                return _niMediumGrayBrush;
            }
        }

        public static PlatformBrush NIIconGrayBrush
        {
            get
            {
                if (_niIconGrayBrush == PlatformBrush.NullBrush)
                {
                    _niIconGrayBrush = LoadFromResource("NIIconGrayBrush");
                }
                return _niIconGrayBrush;
            }
        }

        public static PlatformBrush NIDropDownGrayBrush
        {
            get
            {
                if (_niDropDownGrayBrush == PlatformBrush.NullBrush)
                {
                    _niDropDownGrayBrush = LoadFromResource("NIDropDownGrayBrush");
                }
                return _niDropDownGrayBrush;
            }
        }

        /// <summary>
        /// NIBackdropGray forwards to this getter, sharing _niBackdropGrayBrush.
        /// </summary>
        public static PlatformBrush NIBackdropGrayBrush
        {
            get
            {
                if (_niBackdropGrayBrush == PlatformBrush.NullBrush)
                {
                    // The resource key is spelled with a capital D, unlike the property name.
                    // String keys are matched exactly, so the dictionary entry must use this same
                    // spelling.
                    _niBackdropGrayBrush = LoadFromResource("NIBackDropGrayBrush");
                }
                return _niBackdropGrayBrush;
            }
        }

        public static PlatformBrush NIGrayCool81Brush
        {
            get
            {
                if (_niGrayCool81Brush == PlatformBrush.NullBrush)
                {
                    _niGrayCool81Brush = LoadFromResource("NIGrayCool81Brush");
                }
                return _niGrayCool81Brush;
            }
        }

        public static PlatformBrush NIGrayCool88Brush
        {
            get
            {
                if (_niGrayCool88Brush == PlatformBrush.NullBrush)
                {
                    _niGrayCool88Brush = LoadFromResource("NIGrayCool88Brush");
                }
                return _niGrayCool88Brush;
            }
        }

        public static PlatformBrush NIGrayCool90Brush
        {
            get
            {
                if (_niGrayCool90Brush == PlatformBrush.NullBrush)
                {
                    _niGrayCool90Brush = LoadFromResource("NIGrayCool90Brush");
                }
                return _niGrayCool90Brush;
            }
        }

        public static PlatformBrush NIBackgroundBrush
        {
            get
            {
                if (_niBackgroundBrush == PlatformBrush.NullBrush)
                {
                    _niBackgroundBrush = LoadFromResource("NIBackgroundBrush");
                }
                return _niBackgroundBrush;
            }
        }

        /// <summary>
        /// NIWhite forwards here. The White property is a separate brush made from SMColors.White
        /// and is not affected by this resource.
        /// </summary>
        public static PlatformBrush NIWhiteBrush
        {
            get
            {
                if (_niWhiteBrush == PlatformBrush.NullBrush)
                {
                    _niWhiteBrush = LoadFromResource("NIWhiteBrush");
                }
                return _niWhiteBrush;
            }
        }

        public static PlatformBrush NIGrayCool94Brush
        {
            get
            {
                if (_niGrayCool94Brush == PlatformBrush.NullBrush)
                {
                    _niGrayCool94Brush = LoadFromResource("NIGrayCool94Brush");
                }
                return _niGrayCool94Brush;
            }
        }

        public static PlatformBrush NIWhiteBlueBrush
        {
            get
            {
                if (_niWhiteBlueBrush == PlatformBrush.NullBrush)
                {
                    _niWhiteBlueBrush = LoadFromResource("NIWhiteBlueBrush");
                }
                return _niWhiteBlueBrush;
            }
        }

        /// <summary>
        /// NICoolWhite forwards to this getter, so both names share _niCoolWhiteBrush.
        /// </summary>
        public static PlatformBrush NICoolWhiteBrush
        {
            get
            {
                if (_niCoolWhiteBrush == PlatformBrush.NullBrush)
                {
                    _niCoolWhiteBrush = LoadFromResource("NICoolWhiteBrush");
                }
                return _niCoolWhiteBrush;
            }
        }

        public static PlatformBrush NICoolBlue98Brush
        {
            get
            {
                if (_niCoolBlue98Brush == PlatformBrush.NullBrush)
                {
                    _niCoolBlue98Brush = LoadFromResource("NICoolBlue98Brush");
                }
                return _niCoolBlue98Brush;
            }
        }

        /// <summary>
        /// NIError forwards to this getter, so both names share _niErrorBrush and a single resource
        /// lookup.
        /// </summary>
        public static PlatformBrush NIErrorBrush
        {
            get
            {
                if (_niErrorBrush == PlatformBrush.NullBrush)
                {
                    _niErrorBrush = LoadFromResource("NIErrorBrush");
                }
                return _niErrorBrush;
            }
        }

        public static PlatformBrush NISuccessBrush
        {
            get
            {
                if (_niSuccessBrush == PlatformBrush.NullBrush)
                {
                    _niSuccessBrush = LoadFromResource("NISuccessBrush");
                }
                return _niSuccessBrush;
            }
        }

        public static PlatformBrush NIProbeBrush
        {
            get
            {
                if (_niProbeBrush == PlatformBrush.NullBrush)
                {
                    _niProbeBrush = LoadFromResource("NIProbeBrush");
                }
                return _niProbeBrush;
            }
        }

        public static PlatformBrush NIGuidelineBrush
        {
            get
            {
                if (_niGuidelineBrush == PlatformBrush.NullBrush)
                {
                    _niGuidelineBrush = LoadFromResource("NIGuidelineBrush");
                }
                return _niGuidelineBrush;
            }
        }
    }
}
