#pragma warning disable 1591

namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// An interface implemented by files registering a plugin node behavior on the process host,
    /// which define an association between a plugin node and its given terminal associator
    /// For plugin writers, implementing this method can save time during development by not having to
    /// redefine the assocators on their implmentation and in DFIR compiler
    /// </summary>
    public interface IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Maps a plugin node and its given terminal associator
        /// </summary>
        /// <param name="pluginNode">The plugin node</param>
        /// <param name="associator">The associator for the corresponding DFIR element</param>
        void MapPluginNodeToTerminalAssociator(Node pluginNode, DecompositionTerminalAssociator associator);

        /// <summary>
        /// Gets a decomposition terminal associator when provided the plugin node instance
        /// </summary>
        DecompositionTerminalAssociator GetDecompositionTerminalAssociator(Node pluginNode);
    }
}
