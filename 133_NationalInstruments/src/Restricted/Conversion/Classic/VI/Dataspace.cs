using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// A type of a VI's dataspace: the type and its dataspace flags, as the types resource stores them.
    /// </summary>
    public class DataspaceType
    {
        public DataspaceTypeFlags Attributes { get; set; }

        public BaseType Type { get; set; }
    }

    /// <summary>
    /// One value of a VI's dataspace with its type; null where no data is stored for the type.
    /// </summary>
    public class DataspaceEntry
    {
        public object Value { get; set; }

        public DataspaceType Type { get; set; }
    }

    /// <summary>
    /// The values of a VI's dataspace, in the order of its dataspace types.
    /// </summary>
    public class Dataspace
    {
        public List<DataspaceEntry> Entries { get; } = new List<DataspaceEntry>();
    }
}
