using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The describer of a proxy whose properties keep their .NET types: it describes no property and depends on no
    /// type.
    /// </summary>
    public class DefaultPropertyTypeDescriber : IDescribePropertyType
    {
        /// <summary>Gets the shared describer.</summary>
        public static DefaultPropertyTypeDescriber Instance { get; } = new DefaultPropertyTypeDescriber();

        /// <inheritdoc />
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            return ValriTor.Unset;
        }

        /// <inheritdoc />
        public IEnumerable<ValriTor> DependentTypes => Enumerable.Empty<ValriTor>();
    }
}
