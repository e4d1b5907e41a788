// Written new (declared in no part of this generation; 094's DesignerPalette is the older palette control): where the
// palette element being placed was chosen, which the context palette windows record for the usage log before placing
// it.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The palettes of the designers.
    /// </summary>
    public static class DesignerPalette
    {
        /// <summary>Gets where the palette element being placed was chosen, or null.</summary>
        public static PaletteElementSourceInfo SelectedPaletteElementsSource { get; private set; }

        /// <summary>Records where the palette element being placed was chosen.</summary>
        /// <param name="source">The palette and the element.</param>
        public static void SetSelectedPaletteElementsSource(PaletteElementSourceInfo source)
        {
            SelectedPaletteElementsSource = source;
        }

        /// <summary>Gets the merge scripts of the palette elements being placed (a script's placement sets them).</summary>
        public static System.Collections.Generic.IReadOnlyList<SourceModel.Envoys.MergeScriptData> SelectedPaletteElements { get; private set; }

        /// <summary>Sets the palette elements being placed.</summary>
        /// <param name="elements">Their merge scripts.</param>
        public static void SetSelectedPaletteElements(System.Collections.Generic.IEnumerable<SourceModel.Envoys.MergeScriptData> elements)
        {
            SelectedPaletteElements = System.Linq.Enumerable.ToList(elements ?? new SourceModel.Envoys.MergeScriptData[0]);
        }
    }

    /// <summary>
    /// Where a palette element was chosen: the palette (and the path of categories in it) and the element.
    /// </summary>
    public sealed class PaletteElementSourceInfo
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteElementSourceInfo"/> class.</summary>
        /// <param name="source">The palette and the path in it, e.g. "ContextPalette:Programming.Numeric.".</param>
        /// <param name="elementName">The element's name.</param>
        public PaletteElementSourceInfo(string source, string elementName)
        {
            Source = source;
            ElementName = elementName;
        }

        /// <summary>Gets the palette and the path in it.</summary>
        public string Source { get; }

        /// <summary>Gets the element's name.</summary>
        public string ElementName { get; }

        /// <summary>Makes the source of an element dragged from the unplaced items palette.</summary>
        /// <param name="elementId">The element's identifier in the palette.</param>
        /// <returns>The source.</returns>
        public static PaletteElementSourceInfo MakePaletteElementSourceInfoForUnplacedItems(string elementId)
        {
            return new PaletteElementSourceInfo("UnplacedItems", elementId);
        }
    }
}
