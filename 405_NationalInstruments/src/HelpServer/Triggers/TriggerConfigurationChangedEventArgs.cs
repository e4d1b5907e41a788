using System;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Raised when the user changes a trigger's configuration in the configuration pane. Written new (declared in no
    /// part) from its callers in 351, 381 and 341, which raise it from a command handler.
    /// </summary>
    public class TriggerConfigurationChangedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="TriggerConfigurationChangedEventArgs"/> class.</summary>
        public TriggerConfigurationChangedEventArgs(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Parameter = parameter;
            Host = host;
            Site = site;
        }

        /// <summary>Gets the parameter of the command that changed the configuration.</summary>
        public ICommandParameter Parameter { get; }

        /// <summary>Gets the composition host.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets the edit site of the command.</summary>
        public DocumentEditSite Site { get; }
    }
}
