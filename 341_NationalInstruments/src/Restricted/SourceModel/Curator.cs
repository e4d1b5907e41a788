using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Curators are responsible for cataloging kind/type information as well as
    /// passing the top level source model into the engine. The serializers are
    /// also registered as part of the curator.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Composer needs direct exports")]
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICurator))]
    public class Curator : ICurator
    {
        private readonly IKindRegistry _kindRegistry;

        /// <summary>
        /// MEF creates one shared instance with these dependencies.
        /// </summary>
        [ImportingConstructor]
        public Curator(ICompositionHost host,
            ICatalog catalog, IKindRegistry kindRegistry)
        {
            Host = host;
            Catalog = catalog;
            _kindRegistry = kindRegistry;
        }

        public ICompositionHost Host { get; }

        public KindInfo GetKind<TKind>()
            where TKind : Kind
        {
            // Looks the kind up by the name derived from the type argument.
            return _kindRegistry.GetKind(KindUtilities.GetName<TKind>());
        }

        public ICatalog Catalog { get; private set; }
    }
}
