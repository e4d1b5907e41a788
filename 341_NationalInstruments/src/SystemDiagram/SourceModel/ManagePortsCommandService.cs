using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines the base class API of a service that provides content for the Manage Ports command
    /// </summary>
    public abstract class ManagePortsCommandService
    {
        /// <summary>
        /// Adds content to the provided command. This method will only be called when the caller has determined that the ManagePorts command should be shown.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="ownerProcess">The owner process of the element from which the command was invoked.</param>
        public abstract void AddCommandContent(ICommandPresentationContext context, IProcess ownerProcess);

        /// <summary>
        /// Override only if the Manage Ports button should not be shown in the UI for a given post-tree.
        /// </summary>
        /// <param name="ownerProcess">The owner process of the element from which the command was invoked.</param>
        /// <returns>True if the command should be shown, false otherwise.</returns>
        public virtual bool ShouldShowManagePortsButton(IProcess ownerProcess)
        {
            // By default the button shows for every owner process; subclasses override this to
            // hide it.
            return true; // true regardless of context
        }
    }
}
