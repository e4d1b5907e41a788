/*
 * Gives the back-end manager every discovery back end exported locally once Initialize is called;
 * the factory is a shared MEF part exported as an IDiscoveryBackEndFactory.
 */
#region Using Directives

using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using JetBrains.Annotations;

#endregion

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Factory for local back ends.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiscoveryBackEndFactory))]
    internal class LocalDiscoveryBackEndFactory : Disposable, IDiscoveryBackEndFactory
    {
        private readonly IEnumerable<Lazy<IDiscoveryBackEnd>> _localBackEnds;

        [ImportingConstructor]
        public LocalDiscoveryBackEndFactory([ImportMany] IEnumerable<Lazy<IDiscoveryBackEnd>> localBackEnds)
        {
            _localBackEnds = localBackEnds;
        }

        public void Initialize(IDiscoveryBackEndManager manager)
        {
            // Select is deferred, so each lazily imported back end is first created when
            // RegisterBackEnds enumerates the sequence.
            manager.RegisterBackEnds(_localBackEnds.Select(x => x.Value));
        }
    }
}
