namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using Internal;

    /// <summary>
    /// Provides methods for updating an element's override ColorTable with a locally-defined brush.
    /// </summary>
    public static class ThemeColorOverrideHelper
    {
        /// <summary>
        /// Updates the local ColorTable with a local brush, including any associated brushes.
        /// </summary>
        /// <param name="visual">The element to apply the ColorTable to.</param>
        /// <param name="brushKey">The key for the brush.</param>
        /// <param name="localBrush">The override brush to use.  If null, removes the brush from the local ColorTable.</param>
        /// <remarks>For complex controls like the Button, updating one brush at a time can lead to unknown results.
        /// This method includes "hidden" brushes that the user shouldn't see in their test application.</remarks>
        public static void UpdateLocalThemeColorAndAssociatedBrushes(this UIElement visual, string brushKey, Brush localBrush)
        {
            UpdateLocalThemeColorCore(visual, brushKey, localBrush, true);
        }

        /// <summary>
        /// Updates the local ColorTable with a local brush, without updating any associated brushes.
        /// </summary>
        /// <param name="visual">The element to apply the ColorTable to.</param>
        /// <param name="brushKey">The key for the brush.</param>
        /// <param name="localBrush">The override brush to use.  If null, removes the brush from the local ColorTable.</param>
        public static void UpdateLocalThemeColor(UIElement visual, string brushKey, Brush localBrush)
        {
            UpdateLocalThemeColorCore(visual, brushKey, localBrush, false);
        }

        private static void UpdateLocalThemeColorCore(UIElement visual, string brushKey, Brush localBrush, bool updateAssociatedBrush)
        {
            // A null brush means removal rather than setting a null brush.
            if (null != localBrush)
            {
                SetLocalThemeColor(visual, brushKey, localBrush, updateAssociatedBrush);
            }
            else
            {
                RemoveLocalThemeColor(visual, brushKey, updateAssociatedBrush);
            }
        }

        private static void RemoveLocalThemeColor(UIElement visual, string brushKey, bool removeAssociatedBrushes)
        {
            ColorTable overridePalette = ColorTable.GetOverridePalette(visual);
            if (null == overridePalette)
            {
                // Only logs; the element is left unchanged and no palette is created.
                Log.Error(new ArgumentException("Visual must have an override palette to remove."));
            }
            else
            {
                if (removeAssociatedBrushes)
                {
                    foreach (string brushName in GetBrushNamesToUpdateForBrushKey(brushKey))
                    {
                        overridePalette.RemoveBrush(brushName);
                    }
                }
                else
                {
                    overridePalette.RemoveBrush(brushKey);
                }
                UpdateOverridePalette(visual, overridePalette);
            }
        }

        private static void SetLocalThemeColor(UIElement visual, string brushKey, Brush localBrush, bool updateAssociatedBrushes)
        {
            if (null == localBrush)
            {
                Log.Error(new ArgumentException("must have a real brush value.", "localBrush"));
            }
            else
            {
                ColorTable overridePalette = ColorTable.GetOverridePalette(visual);
                // An element with no override table gets a fresh one, so setting works on first
                // use.
                overridePalette = null == overridePalette ? new ColorTable() : overridePalette;
                if (updateAssociatedBrushes)
                {
                    // If set to update associated brushes, then the local brush is set for every
                    // associated brush name (dynamic, pressed, indicator, mouse over).
                    foreach (string brushName in GetBrushNamesToUpdateForBrushKey(brushKey))
                    {
                        overridePalette.SetBrush(brushName, localBrush);
                    }
                }
                else
                {
                    // Without updating associated brushes, this will just do the simple case.
                    overridePalette.SetBrush(brushKey, localBrush);
                }
                UpdateOverridePalette(visual, overridePalette);
            }
        }

        /// <summary>
        /// Gets the brush names to use for use with SetBrush and RemoveBrush for a given brushKey.
        /// </summary>
        /// <param name="brushKey">The key for a brush name we want to update along with any associated brushes.</param>
        /// <returns>If the brushKey is for a dynamic brush, then the full set of brush keys for the different dynamic states,
        /// otherwise the set will consist of the single brushKey.</returns>
        /// <remarks>This is mainly used by design-time tools to support enumerating and applying local brushes.</remarks>
        public static IEnumerable<string> GetBrushNamesForBrushKey(string brushKey)
        {
            // Exposes the same lazy sequence the set and remove paths use.
            return GetBrushNamesToUpdateForBrushKey(brushKey);
        }

        /// <summary>
        /// Lazy iterator: nothing runs until enumerated, and each enumeration recomputes the names.
        /// </summary>
        private static IEnumerable<string> GetBrushNamesToUpdateForBrushKey(string brushKey)
        {
            if (IsKeyForDynamicBrush(brushKey))
            {
                foreach (var brushName in GenerateAllBrushNamesForDynamicBrushKey(brushKey))
                    yield return brushName;
            }
            else
            {
                yield return brushKey;
            }
        }

        private static bool IsKeyForDynamicBrush(string brushKey)
        {
            // Ordinal and case-sensitive: "Fill_Dynamic" is not treated as dynamic and updates
            // only itself. A null key throws here, but only once the sequence is enumerated.
            return brushKey.EndsWith("_dynamic", StringComparison.Ordinal);
        }

        private static IEnumerable<string> GenerateAllBrushNamesForDynamicBrushKey(string brushKey)
        {
            // The key is known to end with "_dynamic", so the last match is that suffix; e.g.
            // "Fill_dynamic" gives index 4 and base "Fill".
            int index = brushKey.LastIndexOf("_dynamic", StringComparison.Ordinal);
            string brushKeyWithoutSuffix = brushKey.Remove(index);
            // For base "Fill" this yields "Fill_dynamic", "Fill_pressed", "Fill_indicator" and
            // "Fill_mouseOver", so the key passed in is always one of the results.
            foreach (var dynamicBrushNameSuffix in _dynamicBrushNameSuffixes)
                yield return (brushKeyWithoutSuffix + dynamicBrushNameSuffix);
        }

        private static void UpdateOverridePalette(UIElement element, ColorTable colorTable)
        {
            // If the element's override table is the same object we just changed,
            // a new ColorTable copy is created so that the element's local ColorTable
            // is updated with a new object.
            if (ColorTable.GetOverridePalette(element) == colorTable)
            {
                // SetOverridePalette with the same reference the element already holds would leave
                // the property value unchanged, so WPF raises no change notification and the edits
                // made in place would not show; the copy forces a new value.
                colorTable = new ColorTable(colorTable);
            }
            ColorTable.SetOverridePalette(element, colorTable);
        }

        /// <summary>
        /// The order here is the order in which brushes are set or removed; the first entry keeps
        /// the original key in the set.
        /// </summary>
        private static readonly IEnumerable<string> _dynamicBrushNameSuffixes = new string[]
            {
                "_dynamic",
                "_pressed",
                "_indicator",
                "_mouseOver"
            };
    }
}
