using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Collects commands with the visual factories that present them.
    /// </summary>
    public interface ICommandVisualFactoryContext
    {
        /// <summary>
        /// Gets the view models the commands act on.
        /// </summary>
        IEnumerable<IViewModel> Selection { get; }

        /// <summary>
        /// Adds content to the root level of this context.
        /// </summary>
        IDisposable AddRootContentBuilder(IRootCommandContentBuilder contentBuilder);

        /// <summary>
        /// Adds a command with the factory of its visual.
        /// </summary>
        void Add(ICommandEx command, ICommandVisualFactory visualFactory);

        /// <summary>
        /// Adds a group command, the parent of the commands added until the result is disposed.
        /// </summary>
        IDisposable AddGroup(ICommandEx groupCommand);

        /// <summary>
        /// Adds a group command laid out by a layout factory, the parent of the commands added until the result is disposed.
        /// </summary>
        IDisposable AddGroup(ICommandEx groupCommand, ICommandVisualLayoutFactory visualLayoutFactory);
    }
}
