/*
 * Exports a proxied-object manager through MEF, with UIElementModel as its ModelType metadata. The
 * NonShared creation policy gives each import its own instance. The class adds no behaviour of its
 * own.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Manages proxied objects for UI element models.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    [Export(typeof(IProxiedObjectManager))]
    [ExportMetadata("ModelType", typeof(UIElementModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class UIElementProxiedObjectManager : ProxiedObjectManager
    {
        /// <summary>
        /// <see cref="ProxiedObjectManager.AddProxiedObject"/>
        /// </summary>
        /// <param name="entry"></param>
        public override void AddProxiedObject(ProxiedElementEntry entry)
        {
            // The entry is forwarded unchanged, so UI element entries are handled exactly as
            // ProxiedObjectManager handles any other entry.
            base.AddProxiedObject(entry);
        }
    }
}
