using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new in this generation (094 holds the older one, a lookup of wireables for wiring): the wire description a
    // merge reads (MergeScriptResolver.Merge(Element, ConnectablesWireDescriptionContext)). 351's stacked structures duplicate
    // a frame through it: the copied wires that ended on the structure's border nodes are wired again to the terminals those
    // border nodes offer the new frame.

    /// <summary>
    /// Tells a merge how to connect the merged wires whose ends were wired to contents that were not copied (a structure's
    /// border nodes, <see cref="ElementSelection.Copy"/>'s connected contents).
    /// </summary>
    public class ConnectablesWireDescriptionContext
    {
        /// <summary>
        /// Gets, for each connected content (by its identifier) whose copied wire ends are to be wired again, the identifier
        /// (<see cref="ContentId"/> as text) of the diagram whose terminal of that content the ends are wired to; null when no
        /// end is to be wired again.
        /// </summary>
        /// <returns>The fixups, or null.</returns>
        public virtual Dictionary<ContentId, string> GetTerminalIdentifierFixupsForMerge()
        {
            return null;
        }
    }
}
