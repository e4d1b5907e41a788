using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The theme colours of a control design, read from its theme folder's ThemeColors.xml: a theme colour dictionary
    /// (<see cref="ColorTableDictionary"/>) that holds one colour list per theme of the design, the first being the
    /// design's default theme.
    /// </summary>
    public partial class ControlColorTable : IControlColorTable
    {
        /// <summary>
        /// The control design whose colours are the IDE's own (the default theme colours).
        /// </summary>
        private const string IDEControlDesignName = "IDE";

        private static readonly Lazy<ColorTableList> _defaultTheme = new Lazy<ColorTableList>(
            () => NineGridParsing.LoadThemeColors(ThemeColorIdeDefaultDictionary.DefaultThemeColorTableUri).ColorThemes.First());

        private readonly IList<ColorTableList> _themes;
        private readonly LocalizedStringsDictionary _themeNames;

        private ControlColorTable(IList<ColorTableList> themes, LocalizedStringsDictionary themeNames)
        {
            _themes = themes;
            _themeNames = themeNames;
        }

        /// <inheritdoc />
        public string DisplayName { get; set; }

        /// <summary>
        /// Reads a control design's theme colours.
        /// </summary>
        /// <param name="stream">The ThemeColors.xml stream.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="themeDictionary">The localized theme names, or null.</param>
        /// <param name="useIDEResourceDictionary">Whether the colours are the IDE's default theme colours rather than the stream's.</param>
        /// <returns>The colour table.</returns>
        public static ControlColorTable LoadControlColorTable(Stream stream, ICompositionHost host, LocalizedStringsDictionary themeDictionary, bool useIDEResourceDictionary)
        {
            var themes = useIDEResourceDictionary
                ? NineGridParsing.LoadThemeColors(ThemeColorIdeDefaultDictionary.DefaultThemeColorTableUri)?.ColorThemes
                : null;
            themes = themes ?? NineGridParsing.LoadThemeColors(stream, null)?.ColorThemes;
            if (themes == null)
            {
                throw new InvalidDataException("The theme colours are not a theme colour dictionary.");
            }

            return new ControlColorTable(themes, themeDictionary);
        }

        /// <summary>
        /// Gets the colour table of the control design of that name, or null.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="controlDesignName">The control design name.</param>
        /// <returns>The colour table, or null.</returns>
        public static IControlColorTable GetControlThemeColorTableForControlDesign(ICompositionHost host, string controlDesignName)
        {
            return ControlDesignManager.GetManager(host).GetControlDesign(controlDesignName)?.ThemeColors;
        }

        /// <summary>
        /// Gets the default control design: the IDE's own, in its default theme (the probes' controls take it).
        /// </summary>
        public static ControlDesignPair DefaultControlDesign => new ControlDesignPair(IDEControlDesignName, string.Empty);

        /// <summary>
        /// Returns whether the control design is the default one: none, or the IDE's own.
        /// </summary>
        /// <param name="controlDesign">The control design and theme.</param>
        /// <returns>True for the default control design.</returns>
        public static bool IsDefaultControlDesign(ControlDesignPair controlDesign)
        {
            return string.IsNullOrEmpty(controlDesign?.ControlDesignName)
                || string.Equals(controlDesign.ControlDesignName, IDEControlDesignName, StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the theme set of the IDE's default theme colours.
        /// </summary>
        /// <returns>The default theme set.</returns>
        public static ThemeSet GetDefaultThemeSet()
        {
            return CreateThemeSet(_defaultTheme.Value, _defaultTheme.Value.ThemeName);
        }

        /// <summary>
        /// Sets the palette of a control's view to the colours of its control design's theme; the default design, or
        /// one no design provider knows, clears the palette so the view shows the default colours.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="controlDesign">The control design and theme.</param>
        /// <param name="model">The control's model.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The task.</returns>
        public static async Task SetThemeColorPaletteAsync(PlatformVisual view, ControlDesignPair controlDesign, Element model, ICompositionHost host)
        {
            var element = view.Visual as UIElement;
            if (element == null)
            {
                return;
            }

            var colorTable = IsDefaultControlDesign(controlDesign) ? null : GetControlThemeColorTableForControlDesign(host, controlDesign.ControlDesignName);
            var themeSet = colorTable == null
                ? null
                : await colorTable.GetThemeSetOrDefaultAsync(host, controlDesign.ControlDesignName, controlDesign.ThemeVariationName);
            if (themeSet?.ColorPalette != null)
            {
                ColorTable.SetPalette(element, themeSet.ColorPalette);
            }
            else
            {
                ColorTable.ClearPalette(element);
            }
        }

        /// <inheritdoc />
        public Task<IEnumerable<string>> GetThemeNamesAsync(ICompositionHost host)
        {
            return Task.FromResult<IEnumerable<string>>(_themes.Select(theme => theme.ThemeName).ToList());
        }

        /// <inheritdoc />
        public Task<string> GetDisplayNameForThemeAsync(ICompositionHost host, string themeName)
        {
            return Task.FromResult(_themeNames.GetLocalizedString(themeName, themeName));
        }

        /// <inheritdoc />
        public async Task<ThemeSet> GetThemeSetOrDefaultAsync(ICompositionHost host, string controlDesignName, string themeName)
        {
            var theme = FindThemeOrDefault(themeName);
            return theme == null ? null : CreateThemeSet(theme, await GetDisplayNameForThemeAsync(host, theme.ThemeName));
        }

        /// <inheritdoc />
        public bool IsDefaultThemeSet(ICompositionHost host, string themeName)
        {
            return string.IsNullOrEmpty(themeName)
                || (_themes.Count > 0 && string.Equals(_themes[0].ThemeName, themeName, StringComparison.Ordinal));
        }

        private static ThemeSet CreateThemeSet(ColorTableList theme, string displayName)
        {
            var themeSet = ThemeSet.Create(ElementCreateInfo.ForNew);
            themeSet.ThemeName = theme.ThemeName;
            themeSet.DisplayName = displayName;
            themeSet.ColorPalette = theme.ThemePalette;
            foreach (var color in theme.Colors)
            {
                var brush = ThemeBrush.Create(ElementCreateInfo.ForNew);
                brush.PropertyName = color.Name;
                brush.DisplayName = color.Name;
                brush.Value = SMBrush.FromBrush(color.ToBrush(theme.Colors));
                themeSet.ThemeBrushes.Add(brush);
            }

            return themeSet;
        }
    }
}
