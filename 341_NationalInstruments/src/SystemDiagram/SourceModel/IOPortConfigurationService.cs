using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Derived services decide per port whether the synchronization register settings may be
    /// edited.
    /// </summary>
    public abstract class IOPortConfigurationService
    {
        /// <summary>
        /// Returned true if given the port is configurable in general. False if not. 
        /// </summary>
        /// <param name="portContent">The port we are querying about.</param>
        /// <returns>True if port sync register config is allowed on this port</returns>
        public virtual bool PortAllowsSyncRegisterConfiguration(ISystemModelContent portContent)
        {
            // The default allows every port; override it to lock particular ports.
            return true;
        }
    }
}
