using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A field of a cluster taken apart: its name and its type. An array of them can be changed field by field and
    /// made into a cluster type again.
    /// </summary>
    public struct ClusterField
    {
        /// <summary>Gets or sets the name of the field (null while it has none).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the type of the field.</summary>
        public ValriTor DataType { get; set; }

        /// <inheritdoc />
        public override string ToString() => Name + ": " + DataType;
    }
}
