using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Collects the commands presented for a selection (a context menu, a ribbon).
    /// </summary>
    public interface ICommandPresentationContext : ICommandVisualFactoryContext, IServiceAggregator
    {
        /// <summary>
        /// Gets the nesting depth of the presentation.
        /// </summary>
        int Depth { get; }

        /// <summary>
        /// Gets the commands of this presentation.
        /// </summary>
        IEnumerable<ICommandEx> CurrentCommands { get; }

        /// <summary>
        /// Gets the binding keywords of this presentation.
        /// </summary>
        ISet<BindingKeyword> CurrentKeywords { get; }

        /// <summary>
        /// Adds a command.
        /// </summary>
        void Add(ICommandEx command);

        /// <summary>
        /// Adds a binding keyword that is considered when the commands are acquired.
        /// </summary>
        void Add(BindingKeyword keyword);

        /// <summary>
        /// Removes the command with a unique id.
        /// </summary>
        void Remove(string uniqueId);

        /// <summary>
        /// Removes a command.
        /// </summary>
        void Remove(ICommandEx command);

        /// <summary>
        /// Removes a binding keyword.
        /// </summary>
        void Remove(BindingKeyword keyword);

        /// <summary>
        /// Initializes a visual created for a command.
        /// </summary>
        void InitializeVisual(PlatformVisual visual, ICommandEx command, object parameter);
    }
}
