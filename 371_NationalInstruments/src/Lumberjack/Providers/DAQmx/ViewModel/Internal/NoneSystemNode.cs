/*
 * System tree node with no parent, no children and no capabilities, named "None" and shown with a
 * localized alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class NoneSystemNode : ISystemNode
    {
        public ISystemNode Parent => null;

        /// <summary>
        /// Each read returns a new empty list.
        /// </summary>
        public IList<ISystemNode> Children => Enumerable.Empty<ISystemNode>().ToList();

        public string Name => "None";

        public string UserAlias => LocalizedStrings.None;

        public IReadOnlyList<ICapability> SupportedCapabilities => Array.Empty<ICapability>();

        public event EventHandler<NodesChangedBatchedEventArgs> NodeChanged
        {
            // Subscribing to or unsubscribing from NodeChanged throws NotSupportedException, so
            // callers must not attach handlers.
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }
    }
}
