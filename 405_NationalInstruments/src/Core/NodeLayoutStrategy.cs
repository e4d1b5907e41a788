namespace NationalInstruments.Core
{
    // Written new (declared in no part): how an application's feature set lays out nodes; 351's DFIR builder names a node's
    // parameters by side index unless the strategy is ClusterDiagram.

    /// <summary>How the nodes of the application's diagrams are laid out.</summary>
    public enum NodeLayoutStrategy
    {
        /// <summary>The layout of earlier versions (the default).</summary>
        Legacy = 0,

        /// <summary>The cluster diagram's layout.</summary>
        ClusterDiagram
    }
}
