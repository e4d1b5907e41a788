/*
 * Every exported discovery back end is imported lazily and shared; when Initialize runs, the
 * instances are handed to the manager in one registration call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Foundation;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Imports the <see cref="IDiscoveryBackEnd"/> instances and adds them to the
    /// <see cref="IDiscoveryBackEndManager"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(IDiscoveryBackEndFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class LocalDiscoveryBackEndFactory : Disposable, IDiscoveryBackEndFactory
    {
        private readonly IEnumerable<Lazy<IDiscoveryBackEnd>> _localBackEnds;

        /// <summary>
        /// MEF calls this constructor; ImportMany yields an empty sequence when no back end is
        /// exported.
        /// </summary>
        [ImportingConstructor]
        public LocalDiscoveryBackEndFactory([ImportMany]IEnumerable<Lazy<IDiscoveryBackEnd>> localBackEnds)
        {
            _localBackEnds = localBackEnds;
        }

        /// <inheritdoc/>
        public void Initialize(IDiscoveryBackEndManager manager)
        {
            // Reading Value inside a deferred Select means each back end is created only as the
            // manager enumerates the sequence.
            manager.RegisterBackEnds(_localBackEnds.Select(x => x.Value));
        }
    }
}
