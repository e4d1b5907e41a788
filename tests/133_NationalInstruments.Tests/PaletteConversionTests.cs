/*
 * Checks that PaletteConverterHelpers.GetCategoryUniqueId gives different IDs to two categories
 * that share a display name but sit under different parents.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The categories of a converted palette.
    public class PaletteConversionTests
    {
        // Two menu paths "A:Sub:..." and "B:Sub:..." of one modes palette: each "Sub" category gets its own ID.
        [Fact]
        public void CategoriesOfOneNameUnderDifferentParentsGetDifferentIds()
        {
            // The result of Create is cast because the test needs the PaletteDefinition's AddChild
            // to attach the root.
            var definition = (PaletteDefinition)PaletteDefinition.Create(ElementCreateInfo.ForNew);
            var root = ModesPaletteContentCategory.Create(ElementCreateInfo.ForNew);
            root.Display = "Modes";
            definition.AddChild(root);
            // The local function creates a category, names it, attaches it and returns it, so
            // calls can nest to build a path.
            ModesPaletteContentCategory Add(PaletteContentCategory parent, string display)
            {
                var category = ModesPaletteContentCategory.Create(ElementCreateInfo.ForNew);
                category.Display = display;
                parent.AddChild(category);
                return category;
            }

            // Builds Modes, then A, then Sub. The next line builds Modes, then B, then Sub, so
            // only the parent differs.
            var underA = Add(Add(root, "A"), "Sub");
            var underB = Add(Add(root, "B"), "Sub");

            Assert.NotEqual(PaletteConverterHelpers.GetCategoryUniqueId(underA), PaletteConverterHelpers.GetCategoryUniqueId(underB));
        }
    }
}
