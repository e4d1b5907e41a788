/*
 * Builds a WPF resource dictionary whose entries are colors read from a bundled default color
 * table. The table's location is computed once and cached in a static field. Each instance first
 * loads its XAML content and then adds one Color entry per named color in the table's first theme.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments;
using SMPlatformColorExtensions = NationalInstruments.Core.SMColorExtensions;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Interaction logic for EditorThemeColors.xaml
    /// </summary>
    public partial class EditorThemeDictionary : ResourceDictionary
    {
        private static Uri? _colorTableUri;

        internal static Uri EditorThemeColorTableUri
        {
            get
            {
                // The location is cached only once it resolves. If it never resolves, every access
                // repeats the lookup and throws again.
                if (_colorTableUri == null)
                {
                    _colorTableUri = ResourceHelpers.MakeResourceUri(typeof(EditorThemeDictionary), @"Resources/NIColorsTable_default.xml");

                    if (_colorTableUri == null)
                    {
                        throw new FileNotFoundException("Couldn't find the default list of NI Colors.");
                    }
                }

                return _colorTableUri;
            }
        }

        // Constructors

        public EditorThemeDictionary()
        {
            InitializeComponent();

            // If the table fails to load or contains no themes, only the XAML-defined resources
            // remain. Any later themes are ignored.
            var colorTableDictionary = NineGridParsing.LoadThemeColors(EditorThemeColorTableUri);
            var activeTheme = colorTableDictionary?.ColorThemes.FirstOrDefault();
            if (activeTheme != null)
            {
                foreach (NineGridColor gridColor in activeTheme.Colors)
                {
                    string constantName = gridColor.Name;
                    // The color text is parsed into a platform brush, and only its Color value is
                    // stored, so the entry is a Color rather than a Brush.
                    Color color = SMPlatformColorExtensions.ToPlatformColor(PlatformBrush.ParseColor(gridColor.Color)).Color;
                    Add(constantName, color);
                }
            }
        }
    }
}
