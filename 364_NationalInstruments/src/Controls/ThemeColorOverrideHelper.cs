/*
 * Adds or removes per-element brush overrides in the ColorTable held as an element's override
 * palette. UpdateLocalThemeColors sends a non-null brush to the set path and a null brush to the
 * remove path, and each path that finds or builds a table ends in UpdateOverridePalette, which
 * writes the table back. GetBrushNamesForBrushKey expands a key ending in "_dynamic" into four
 * state brush names, which callers can pass in as brushKeys. The only shared state is a fixed
 * suffix list.
 */
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A helper class for modifying the ColorTable that resides on the
    /// OverridePalette property.  Warning, this class is not thread
    /// safe.  Make all calls from the UI thread.
    /// </summary>
    public static class ThemeColorOverrideHelper
    {
        /// <summary>
        /// Used both as the logged exception's message and as the log text.
        /// </summary>
        private const string MissingOverrideColorTableMessage = "Visual must have an override palette to remove.";

        /// <summary>
        /// Updates the override palette color that we have
        /// </summary>
        public static void UpdateLocalThemeColors(UIElement visual, IEnumerable<string> brushKeys, Brush localBrush)
        {
            UpdateLocalThemeColorCore(visual, brushKeys, localBrush);
        }

        /// <summary>
        /// A null brush means "remove these keys" rather than "set them to null".
        /// </summary>
        private static void UpdateLocalThemeColorCore(UIElement visual, IEnumerable<string> brushKeys, Brush localBrush)
        {
            if (localBrush != null)
            {
                SetLocalThemeColors(visual, brushKeys, localBrush);
            }
            else
            {
                RemoveLocalThemeColors(visual, brushKeys);
            }
        }

        private static void RemoveLocalThemeColors(UIElement visual, IEnumerable<string> brushKeys)
        {
            ColorTable localColorTable = ColorTable.GetOverridePalette(visual);
            // Removing from an element that has no override palette logs an error and returns
            // without throwing or changing anything.
            if (localColorTable == null)
            {
                // No entries, nothing to remove.
                Log.LogError(637548239u, new System.ArgumentException(MissingOverrideColorTableMessage), MissingOverrideColorTableMessage);
                return;
            }

            foreach (var brushKey in brushKeys)
            {
                localColorTable.RemoveBrush(brushKey);
            }

            UpdateOverridePalette(visual, localColorTable);
        }

        private static void SetLocalThemeColors(UIElement visual, IEnumerable<string> brushKeys, Brush localBrush)
        {
            if (localBrush == null)
            {
                Log.LogError(2680781909u, new System.ArgumentException("must have a real brush value.", nameof(localBrush)), "Can't set a null local theme color.");
                return;
            }

            // Starts from the element's existing table or a new empty one, so the first set on an
            // element creates its palette.
            ColorTable localColorTable = ColorTable.GetOverridePalette(visual) ?? new ColorTable();
            foreach (var brushKey in brushKeys)
            {
                localColorTable.SetBrush(brushKey, localBrush);
            }

            UpdateOverridePalette(visual, localColorTable);
        }

        /// <summary>
        /// Gets the names of the brushes that should be updatethat should be updated with the given key name.
        /// </summary>
        public static IEnumerable<string> GetBrushNamesForBrushKey(string brushKey)
        {
            return GetBrushNamesToUpdateForBrushKey(brushKey);
        }

        /// <summary>
        /// Gets the default color table.
        /// </summary>
        public static ColorTable GetDefaultColorTable()
        {
            // Enumerable.First throws if the default theme file defines no color themes; otherwise
            // the first theme's palette is returned.
            return NineGridParsing.LoadThemeColors(ThemeColorIdeDefaultDictionary.DefaultThemeColorTableUri).ColorThemes.First().ThemePalette;
        }

        /// <summary>
        /// The first suffix is "_dynamic", so the expanded names always include the original
        /// dynamic key itself.
        /// </summary>
        private static readonly IEnumerable<string> _dynamicBrushNameSuffixes = new[] { "_dynamic", "_pressed", "_indicator", "_mouseOver" };

        private static IEnumerable<string> GetBrushNamesToUpdateForBrushKey(string brushKey)
        {
            if (IsKeyForDynamicBrush(brushKey))
            {
                foreach (var brushName in GenerateAllBrushNamesForDynamicBrushKey(brushKey))
                {
                    yield return brushName;
                }
            }
            else
            {
                yield return brushKey;
            }
        }

        private static bool IsKeyForDynamicBrush(string brushKey)
        {
            // Ordinal match is case-sensitive, so "fill_Dynamic" is not expanded and is returned
            // unchanged.
            return brushKey.EndsWith("_dynamic", System.StringComparison.Ordinal);
        }

        private static IEnumerable<string> GenerateAllBrushNamesForDynamicBrushKey(string brushKey)
        {
            // dynamicBrushKey is expectd to be of the form "some_string_dynamic".
            int dynamicSuffixStartIndex = brushKey.LastIndexOf("_dynamic", System.StringComparison.Ordinal);

            // The prefix includes the _ at the end.
            string brushKeyWithoutSuffix = brushKey.Remove(dynamicSuffixStartIndex);

            // For "fill_dynamic" the index points at the underscore, so the prefix is "fill" and
            // this yields "fill_dynamic", "fill_pressed", "fill_indicator" and "fill_mouseOver".
            foreach (var suffix in _dynamicBrushNameSuffixes)
            {
                yield return brushKeyWithoutSuffix + suffix;
            }
        }

        private static void UpdateOverridePalette(UIElement element, ColorTable colorTable)
        {
            // Both set and remove edit the stored table in place, so a copy is made here and the
            // element gets a distinct instance instead of being set to the object it already
            // holds.
            if (ColorTable.GetOverridePalette(element) == colorTable)
            {
                colorTable = new ColorTable(colorTable);
            }
            ColorTable.SetOverridePalette(element, colorTable);
        }
    }
}
