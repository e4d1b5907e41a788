using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the color of reference and path types that 362's opaque reference type assets are drawn with. The
    // maker's palette of type colors is not in the tree; as in StockDiagramUIResources' type assets, one neutral color
    // stands for the types.
    public static partial class StockTypeAssets
    {
        /// <summary>Gets the color reference and path types are drawn with.</summary>
        public static PlatformColor ReferenceAndPathTypeColor { get; } = Colors.Gray;

        /// <summary>Gets the secondary color reference and path types are drawn with (351's reference type assets), the lighter
        /// neutral color, as a class's secondary color.</summary>
        public static PlatformColor ReferenceAndPathTypeSecondaryColor { get; } = Colors.LightGray;

        /// <summary>Gets the color the wires and terminals of classes are drawn with (309's type definitions' type assets),
        /// the same neutral color.</summary>
        public static PlatformColor LabVIEWObjectTypeColor { get; } = Colors.Gray;

        /// <summary>Gets the color clusters and strings are drawn with (351's event data clusters), the same neutral color.</summary>
        public static PlatformColor ClusterAndStringTypeColor { get; } = Colors.Gray;

        /// <summary>Gets the primary color a new class is given (309's class definitions and their caches).</summary>
        public static SMColor DefaultPrimaryColorOfClass { get; } = Colors.Gray;

        /// <summary>Gets the secondary color a new class is given.</summary>
        public static SMColor DefaultSecondaryColorOfClass { get; } = Colors.LightGray;

        /// <summary>Gets the type assets every type has when the host gives none (one neutral asset for all types).</summary>
        public static ITypeAssetProvider DefaultAssets => StockDiagramUIResources.DefaultTypeAssets;
    }
}
