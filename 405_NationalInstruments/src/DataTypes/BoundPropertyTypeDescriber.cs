using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The describer of a proxy with one property whose type follows the data type bound to a model property (a
    /// cluster's value follows the cluster's type): that property has the bound type, the others keep theirs.
    /// </summary>
    public class BoundPropertyTypeDescriber : IDescribePropertyType
    {
        private readonly string _boundPropertyName;
        private readonly ValriTor _boundType;

        /// <summary>Initializes a new instance of the <see cref="BoundPropertyTypeDescriber"/> class.</summary>
        /// <param name="boundPropertyName">The name of the model property the type is bound to.</param>
        /// <param name="boundType">The bound type.</param>
        public BoundPropertyTypeDescriber(string boundPropertyName, ValriTor boundType)
        {
            _boundPropertyName = boundPropertyName;
            _boundType = boundType;
        }

        /// <inheritdoc />
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            return moderatedName == _boundPropertyName ? _boundType : ValriTor.Unset;
        }

        /// <inheritdoc />
        public IEnumerable<ValriTor> DependentTypes => _boundType.IsUnset() ? Enumerable.Empty<ValriTor>() : new[] { _boundType };
    }
}
