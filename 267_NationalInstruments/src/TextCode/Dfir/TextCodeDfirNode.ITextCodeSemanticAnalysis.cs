using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.TextCode.Dfir
{
#pragma warning disable DF0002
    public abstract partial class TextCodeDfirNode
    {
        /// <summary>
        /// Whether or not to synchronize at the node boundaries (if the diagram is running asynchronously).
        /// Setting this property to true when using it makes reading and writing data possible at
        /// the start of each subdiagram. If this is false, data reads and writes will only be performed
        /// on the unsynchronized terminals at the beginning and end of a node on the diagram that
        /// has asynchronous execution enabled.
        /// </summary>
        public virtual bool SynchronizeAtNodeBoundaries => true;

        /// <summary>
        /// Gets a terminal by a terminal identifier. The terminal identifier is the name so the identifier should never be null.
        /// </summary>
        /// <param name="name">The name of the terminal (may not be null).</param>
        /// <returns>The terminal with the given identifier; or null if one doesn't exist</returns>
        public override Terminal GetTerminalByName(string name) => Terminals.FirstOrDefault(t => t.Name == name);

        /// <summary>
        /// Gets a terminal name specified by the given index.
        /// </summary>
        /// <param name="index">The index to look up.</param>
        /// <returns>The name corresponding to the index</returns>
        protected override string GetTerminalNameByIndex(int index) => _terminalNames[index];
    }
}
