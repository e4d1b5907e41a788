/*
 * A shared MEF export of ICurator that holds the composition host and catalog supplied at import
 * and looks up kind information in the kind registry.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
namespace NationalInstruments.SourceModel
{
    [Foundation.PreserveAttribute(AllMembers = true)]
    [Export(typeof(ICurator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class Curator : ICurator
    {
        #region Fields
        private readonly IKindRegistry _kindRegistry;
        #endregion
        #region Constructor & Destructor
        [ImportingConstructor]
        public Curator(ICompositionHost host,
            ICatalog catalog,
            IKindRegistry kindRegistry)
        {
            Host = host;
            Catalog = catalog;
            _kindRegistry = kindRegistry;
        }
        #endregion
        #region Curator Members
        public ICompositionHost Host { get; }
        public KindInfo GetKind<TKind>()
            where TKind : Kind
        {
            // The kind is found by the name that KindUtilities derives from TKind; what happens
            // for an unregistered kind depends on the registry.
            return _kindRegistry.GetKind(KindUtilities.GetName<TKind>());
        }
        public ICatalog Catalog { get; private set; }
        #endregion
    }
}
