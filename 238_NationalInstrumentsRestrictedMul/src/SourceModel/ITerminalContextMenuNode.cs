using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// A node that gives its terminals' context menus commands of its own (the diagram control asks the terminal's owner).
    /// </summary>
    public interface ITerminalContextMenuNode
    {
        /// <summary>
        /// The commands to add to the context menu of the given terminal of this node.
        /// </summary>
        IEnumerable<ICommandEx> EnumerateTerminalContextMenuCommands(Terminal terminal);
    }
}
