/*
 * Holds the naming pieces for block image file names and derives variant image paths from a normal
 * image path. ConstructImageVariantPath does the work for both the mouse-over and highlight
 * helpers. It inserts the separator and a suffix between the file name and its extension, and
 * keeps the directory.
 */
using System.IO;

namespace NationalInstruments.X3.Model.Block
{
    public static class BlockImageHelpers
    {
        public const string PolyGroupPrefix = "PolyGroup";
        public const string NamingSeparator = "_";
        public const string ModePrefix = "Mode";
        public const string CategoryPrefix = "Category";
        public const string PolyCategoryPrefix = "PolyCategory";
        public const string BlockInterfacePrefix = "BlockInterface";
        public const string BlockFamilyPrefix = "BlockFamily";
        public const string MultipleCategorySeparator = "@";
        public const string DiagramSuffix = "Diagram";
        public const string PolyDiagramSuffix = "PolyDiagram";
        public const string PaletteSuffix = "Palette";
        public const string HardwareSuffix = "Hardware";
        public const string MouseOverSuffix = "MouseOver";
        public const string HilightSuffix = "Hilight";
        public const string SelectedSuffix = "Selected";
        public const string UnselectedSuffix = "Unselected";
        public const string LargeSuffix = "2x";
        public const string Extension = ".png";

        /// <summary>
        /// The following method constructs the mouseover path from the normal image path.
        /// </summary>
        /// <param name="normalImagePath">A URL containing the fully-qualified path to the normal image.</param>
        /// <returns>A URI to the resource of the icon that appears by default on the palette. Can return null.</returns>
        public static string ConstructMouseOverImagePath(string normalImagePath)
        {
            return ConstructImageVariantPath(normalImagePath, MouseOverSuffix);
        }

        /// <summary>
        /// Works like the mouse-over helper but with the highlight suffix, so dir/Icon.png becomes
        /// dir/Icon_Hilight.png.
        /// </summary>
        public static string ConstructHilightImagePath(string normalImagePath)
        {
            return ConstructImageVariantPath(normalImagePath, HilightSuffix);
        }


        /// <summary>
        /// Null input gives null output. For example, dir/Icon.png with suffix MouseOver becomes
        /// dir/Icon_MouseOver.png. The path's own extension is reused rather than the Extension
        /// constant, so a path without an extension gets none.
        /// </summary>
        public static string ConstructImageVariantPath(string normalImagePath, string suffixToAdd)
        {
            if (normalImagePath == null)
            {
                return null;
            }

            var imagePathWithoutExtension = Path.GetFileNameWithoutExtension(normalImagePath);
            var partialImagePath = imagePathWithoutExtension + NamingSeparator
                + suffixToAdd + Path.GetExtension(normalImagePath);

            return Path.Combine(Path.GetDirectoryName(normalImagePath), partialImagePath);
        }
    }
}
