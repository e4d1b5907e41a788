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
    }
}
