using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// An index based collection of all the new terminals that now make up the primitive.
    /// For most primitives this will just be the class-13 terminals for each terminal in the node.
    /// However, some primitives will now have multiple terminals (such as math utility functions).
    /// </summary>
    public interface INodeTerminalMapper
    {
        /// <summary>
        /// An index based collection of all the converted terminals associated with the classic node.
        /// The Int32 is the index of the class-13 terminal on the pre-converted node and the
        /// NiObjRef is the next-gen terminal that the index maps to.
        /// A single class-13 terminal can only map to one NiObjRef and a single NiObjRef can
        /// not map to two separate class-13 terminals.
        /// </summary>
        /// <returns>A collection of terminal ids paired with the next gen id for that terminal</returns>
        IEnumerable<KeyValuePair<byte, string>> GetTerminalPairs();
    }
}
