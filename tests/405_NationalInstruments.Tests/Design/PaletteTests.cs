/*
 * Builds a small palette tree and checks its public behaviour: lookup by unique identifier at any
 * depth, ordering by weight within a category, detaching on removal or on a move to another
 * category, an XML save-and-parse round trip, and mapping a data type to its palette category with
 * a visitor. All three tests share CreatePalette, which hands back two categories so the asserts
 * can compare them by reference.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The palette: its elements are found by unique identifier anywhere in its tree, and the categories that fit a data
    /// type (the numeric palette for a number, the array palette for an array...) are looked up in it.
    /// </summary>
    public class PaletteTests
    {
        /// <summary>
        /// Programming holds Numeric (weight 2) and Array (weight 1), and Numeric holds one leaf,
        /// Add. The out parameters let tests use Assert.Same on the very categories built here.
        /// </summary>
        private static Palette CreatePalette(out PaletteElementCategory numeric, out PaletteElementCategory arrays)
        {
            var palette = new Palette("Diagram");
            var programming = new PaletteElementCategory("Programming", null, "Programming", 1);
            numeric = new PaletteElementCategory("Numeric", null, "NI.LabVIEW.VI:PaletteCategory.Numeric", 2);
            arrays = new PaletteElementCategory("Array", null, "D_Array", 1);
            programming.AddElement(numeric);
            programming.AddElement(arrays);
            numeric.AddElement(new PaletteElementLeaf("Add", null, "Add", 0));
            palette.TopElement.AddElement(programming);
            return palette;
        }

        [Fact]
        public void ElementsAreFoundAnywhereInTheTreeAndKeptInWeightOrder()
        {
            var palette = CreatePalette(out var numeric, out var arrays);

            var add = palette.GetPaletteElement("Add");
            Assert.Same(numeric, add.Parent);
            Assert.Same(palette, add.Palette);
            // Array comes before Numeric although it was added second, because weight 1 sorts
            // ahead of weight 2.
            Assert.Equal(new[] { arrays, numeric }, ((PaletteElementCategory)palette.GetPaletteElement("Programming")).Elements);

            Assert.True(palette.RemovePaletteElement(add));
            Assert.Null(palette.GetPaletteElement("Add"));
            Assert.Null(add.Palette);
            // The first removal returned true and cleared the element's Palette. A second returns
            // false because the element is no longer in the tree.
            Assert.False(palette.RemovePaletteElement(add));

            // An element added to another category leaves its first one.
            arrays.AddElement(numeric);
            Assert.Same(arrays, numeric.Parent);
            // Programming now holds only Array, so an element has at most one parent at a time.
            Assert.Equal(new PaletteElement[] { arrays }, ((PaletteElementCategory)palette.GetPaletteElement("Programming")).Elements);
        }

        [Fact]
        public void APaletteWrittenAsXmlIsReadBackAsItsTopElements()
        {
            var palette = CreatePalette(out _, out _);
            // Synonyms and Target are set so the round trip below can check that leaf data, not
            // just the structure, is written.
            palette.GetPaletteElement("Add").AddSynonyms(new[] { "Plus", "Sum" });
            palette.GetPaletteElement("Add").Target = "<Add />";
            var stream = new System.IO.MemoryStream();
            PaletteParser.SaveEntirePaletteToXmlStream(palette, stream);
            // Parse reads from the stream's current position, so the stream is rewound after
            // writing.
            stream.Position = 0;

            // PaletteElements yields the top element's children, so the single entry is
            // Programming itself.
            var programming = (PaletteElementCategory)PaletteParser.Parse(stream).PaletteElements.Single();
            Assert.Equal(new[] { "D_Array", "NI.LabVIEW.VI:PaletteCategory.Numeric" }, programming.Elements.Select(element => element.UniqueId));
            // Index 1 is Numeric because the weight order is kept through the save and parse.
            var add = ((PaletteElementCategory)programming.Elements[1]).Elements.OfType<PaletteElementLeaf>().Single();
            Assert.Equal("<Add />", add.Target);
            Assert.Equal(new[] { "Plus", "Sum" }, add.Synonyms);
            // A null stream gives an empty palette instead of throwing.
            Assert.Empty(PaletteParser.Parse(null).PaletteElements);
        }

        [Fact]
        public void TheCategoriesOfADataTypeAreLookedUpInThePalette()
        {
            var palette = CreatePalette(out var numeric, out var arrays);

            // A new walker per type keeps each TypeParents result to the one visit.
            var walker = new ValriTorToDataTypeParent(palette);
            SolvaNia.Int32.AcceptVisitor(walker);
            Assert.Equal(new PaletteElement[] { numeric }, walker.TypeParents);

            walker = new ValriTorToDataTypeParent(palette);
            PFTypes.DoubleArray1D.AcceptVisitor(walker);
            Assert.Equal(new PaletteElement[] { arrays }, walker.TypeParents);

            // A type whose category the palette lacks gives the missing element as null.
            walker = new ValriTorToDataTypeParent(palette);
            PFTypes.String.AcceptVisitor(walker);
            Assert.Equal(new PaletteElement[] { null }, walker.TypeParents);
        }
    }
}
