namespace NationalInstruments.SourceModel
{
    // Written new (no part of this generation declares it): where an element is placed in relation to the pointer, which
    // the view models of part 318 (ClusterViewModel) override.

    /// <summary>Where an element is placed in relation to the pointer, and its label in relation to it.</summary>
    public enum PlacementPosition
    {
        /// <summary>The element's top-left corner is at the pointer.</summary>
        TopLeft,

        /// <summary>The element is a cluster: its labels stay where its arrangement puts them.</summary>
        Cluster,

        /// <summary>The element keeps its position (309's items of a type definition whose size the definition fixes,
        /// when they have no view model to ask).</summary>
        PreservePosition,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        ToTheLeft = 3,
        Expose = 4,

        // A plain value 267's text node names for its placement.
        ScaleX = 5,
    }
}
