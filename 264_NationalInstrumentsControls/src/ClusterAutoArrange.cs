// Written new: declared nowhere in the tree; the cluster model (318), its arrange helper and commands, and the
// cluster literals (309) name it, and this part's strings name its values.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// How a cluster arranges its elements: not at all, sized to fit them, or laid out in a row or a column.
    /// </summary>
    public enum ClusterAutoArrange
    {
        /// <summary>The elements stay where they are.</summary>
        None,

        /// <summary>The cluster is sized to fit its elements, which stay where they are.</summary>
        SizeToFit,

        /// <summary>The elements are laid out left to right in a row.</summary>
        Horizontal,

        /// <summary>The elements are laid out top to bottom in a column.</summary>
        Vertical,

        /// <summary>The elements are placed freely in both directions, and clipped to the cluster.</summary>
        HorizontalAndVertical,

        /// <summary>The other name of <see cref="None"/> (the cluster's minimum-size behaviour and batch rule).</summary>
        Off = None,

        /// <summary>The other name of <see cref="HorizontalAndVertical"/> (the cluster's batch rule: every element is arranged).</summary>
        All = HorizontalAndVertical,

        /// <summary>The other name of <see cref="Horizontal"/> (the arrange helper's).</summary>
        Horizontally = Horizontal,

        /// <summary>The other name of <see cref="Vertical"/> (the arrange helper's).</summary>
        Vertically = Vertical,

        /// <summary>The other name of <see cref="SizeToFit"/> (the literal factory's: the error cluster, once laid out,
        /// keeps its elements where they are and is sized to fit them).</summary>
        Automatic = SizeToFit
    }
}
