using System.Collections.Generic;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; 341's ordered command decorator sets one on a command presentation context and
    // withdraws requests from it): the removal requests of a command presentation. A command content provider's
    // Remove(uniqueId) is recorded here, and the command of that id is left out when the context's contents are built,
    // whichever provider adds it (before or after the request).

    /// <summary>The removal requests of a command presentation context, by command unique id.</summary>
    public interface ICommandRemovalService
    {
        /// <summary>Records a request to remove the command of a unique id.</summary>
        void RequestRemoval(string uniqueId);

        /// <summary>Gets whether the command of a unique id is to be removed.</summary>
        bool IsRemovalRequested(string uniqueId);
    }

    /// <summary>The removal requests of a command presentation context.</summary>
    public class CommandRemovalService : ICommandRemovalService
    {
        /// <summary>Gets the unique ids of the commands to remove.</summary>
        protected ISet<string> RemoveUniqueIdRequests { get; } = new HashSet<string>();

        /// <inheritdoc />
        public void RequestRemoval(string uniqueId)
        {
            if (!string.IsNullOrEmpty(uniqueId))
            {
                RemoveUniqueIdRequests.Add(uniqueId);
            }
        }

        /// <inheritdoc />
        public bool IsRemovalRequested(string uniqueId)
        {
            return !string.IsNullOrEmpty(uniqueId) && RemoveUniqueIdRequests.Contains(uniqueId);
        }
    }
}
