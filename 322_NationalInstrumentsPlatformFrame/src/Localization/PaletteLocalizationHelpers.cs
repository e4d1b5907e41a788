using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    /// <summary>
    /// Contains methods to help definining strings for localization in the palette.
    /// </summary>
    public static class PaletteLocalizationHelpers
    {
        /// <summary>
        /// Returns the <see cref="LocalizedStringsDictionary"/> key for the given palette element's relevant data.
        /// </summary>
        /// <param name="paletteElement">The relevant palette element.</param>
        /// <param name="keyPart">The keypart corresponding to the element the key is for.</param>
        /// <param name="keySuffix">An additional suffix to allow more precise customization of the loaded string.</param>
        /// <returns>The full dictionary key corresponding to the element.</returns>
        /// <remarks>
        /// This will return a string which matches what would be dynamically loaded by the palette.
        /// </remarks>
        public static string GetLocalizedStringDictionaryKey(
            PaletteElement paletteElement,
            PaletteKeyPart keyPart,
            string keySuffix)
        {
            // ToolTip and None get no element type, so for them the method returns null instead of
            // a key.
            string elementType = string.Empty;
            switch (keyPart)
            {
                case PaletteKeyPart.DisplayName:
                    elementType = "Display";
                    break;
                case PaletteKeyPart.ShortName:
                    elementType = "ShortName";
                    break;
                case PaletteKeyPart.Synonym:
                    elementType = "Synonym";
                    break;
            }

            // Palette localization collects the key parts in the following order and joins them in reverse:
            // [suffix_]{Display, ShortName, Synonym}_UniqueId1_[..._UniqueIdn_]{Category, Leaf}
            // where UniqueId1..UniqueIdn are the UniqueIds of the element and any containing categories,
            // from the closest to the furthest parent, skipping the palette root.
            // {Category, Leaf} specifies whether the element corresponds to a category or leaf.
            string stringDictionaryKey = null;

            if (!string.IsNullOrEmpty(elementType))
            {
                // Parts are collected from the end of the key backwards and reversed below. For
                // example, suffix "X", DisplayName, element "Add" inside category "Math" gives
                // "Leaf_Math_Add_Display_X" before MakeDictionaryName.
                var parts = new List<string>();
                if (!string.IsNullOrEmpty(keySuffix)) parts.Add(keySuffix);
                parts.Add(elementType);
                parts.Add(paletteElement.UniqueId);

                var parentCategory = paletteElement.Parent;
                // The walk stops at the palette root so its UniqueId never enters the key. An
                // element with no parent contributes only its own id.
                while (parentCategory != null && !(parentCategory is PaletteElementRoot))
                {
                    parts.Add(parentCategory.UniqueId);
                    parentCategory = parentCategory.Parent;
                }

                if (paletteElement is PaletteElementCategory)
                    parts.Add("Category");
                else
                    parts.Add("Leaf");

                parts.Reverse();

                // The joined string goes through MakeDictionaryName with 128 so the result matches
                // the key the palette itself builds, which may differ from the raw join.
                stringDictionaryKey = LocalizedStringsDictionary.MakeDictionaryName(string.Join("_", parts), 128);
            }

            return stringDictionaryKey;
        }

        /// <summary>
        /// Finds the palette loaders in a collection which are bound to the provided key.
        /// </summary>
        /// <param name="paletteLoaders">A collection of palette loaders, such as the MEF table of exports of palette loaders.</param>
        /// <param name="key">The palette key to search for.</param>
        /// <returns>An enumeration of all bound palette loaders in the provided collection.</returns>
        public static IEnumerable<IPaletteLoader> GetPaletteLoaders(
            IEnumerable<Lazy<IPaletteLoader, IPaletteLoaderInfo>> paletteLoaders,
            PaletteKey key)
        {
            // The result is deferred. Filtering reads only export metadata, and a loader's Value
            // is created only for matching entries, each time the result is enumerated.
            return paletteLoaders.Where(info => ShouldBindPaletteLoader(key, info)).Select(info => info.Value);
        }

        /// <summary>
        /// This uses the same PaletteController binding rule as the palette, fed from the export
        /// metadata.
        /// </summary>
        private static bool ShouldBindPaletteLoader(PaletteKey key, Lazy<IPaletteLoader, IPaletteLoaderInfo> info)
        {
            return PaletteController.ShouldBindLoader(
                key,
                info.Metadata.PaletteIdentifier,
                info.Metadata.BindsToKeywords,
                info.Metadata.ExcludedIfKeywords);
        }
    }
}
