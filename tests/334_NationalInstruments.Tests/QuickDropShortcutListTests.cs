using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The rows of the quick-drop shortcut list: an element whose name another element of the palette shares shows
    /// where it sits, and one directly under the palette's root shows its name alone.
    /// </summary>
    public class QuickDropShortcutListTests
    {
        [Fact]
        public void ARowOfADuplicateNameShowsItsLocationAndOneUnderTheRootItsNameAlone()
        {
            var palette = new Palette("Diagram");
            var structures = new PaletteElementCategory("Structures", null, "Structures", 1);
            palette.TopElement.AddElement(structures);
            var nested = new PaletteElementLeaf("Loop", null, "NestedLoop", 1);
            structures.AddElement(nested);
            var top = new PaletteElementLeaf("Loop", null, "TopLoop", 2);
            palette.TopElement.AddElement(top);

            Assert.Equal("Loop ( Structures )", new QuickDropNodeViewModel(nested, "l1", true).Display);
            Assert.Equal("Loop", new QuickDropNodeViewModel(top, "l2", true).Display);
        }
    }
}
