using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The catalog of discovered hardware, exported to the composition host (written new: DiscoveryCatalog implements it;
    /// its callers read the hardware and its batches, find content by discovery address, ask whether content was
    /// discovered and match hardware against the catalog's root tree).
    /// </summary>
    public interface IDiscoveryCatalog : IDiscoveredHardwareCollection
    {
        /// <summary>Gets the root of the discovered system model tree.</summary>
        ITree RootTree { get; }

        /// <summary>Gets whether the content is discovered content of this catalog.</summary>
        bool IsDiscoveredContent(ISystemModelContent content);

        /// <summary>Finds the discovered content at the address, or null.</summary>
        ISystemModelContent FindDiscoveredContent(DiscoveryAddress address);

        /// <summary>
        /// Places discovered contents on a diagram's model: copies of them (with the symbols their matching compares, the
        /// channels last) are made through the model's facade in its open transaction.
        /// </summary>
        /// <param name="discoveredContents">The discovered contents.</param>
        /// <param name="facadeManager">The facade of the diagram's model.</param>
        /// <returns>The contents placed.</returns>
        System.Collections.Generic.IEnumerable<ISystemModelContent> PlaceDiscoveredContents(System.Collections.Generic.IEnumerable<ISystemModelContent> discoveredContents, IFacade facadeManager);
    }
}
