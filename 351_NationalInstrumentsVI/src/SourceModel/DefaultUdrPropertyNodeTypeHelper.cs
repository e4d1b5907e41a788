using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This helperManager is used for generating FuncDesignInfo for properties from an ValriTor. It is different
    /// from the basic version because the dataName is changed to object instead of UdrClass or typedef.
    /// </summary>
    internal sealed class DefaultUdrPropertyNodeTypeHelper : UdrPropertyNodeTypeHelper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultUdrPropertyNodeTypeHelper"/> class.
        /// </summary>
        /// <param name="udrType"> UDR object type.</param>
        public DefaultUdrPropertyNodeTypeHelper(ValriTor udrType) : base(udrType)
        {
        }

        /// <summary>
        /// Creates a <see cref="UdrPropertyNodeFilter"/> for the helpers identifier.
        /// </summary>
        /// <param name="identifier">Property identifier</param>
        /// <returns><see cref="UdrPropertyNodeFilter"/> for the helpers identifier.</returns>
        public override IPropertyNodeFilter CreateFilter(string identifier)
        {
            // Each call returns a new filter for the given identifier; no filter is cached in this
            // helper.
            return new UdrPropertyNodeFilter(identifier);
        }
    }
}
