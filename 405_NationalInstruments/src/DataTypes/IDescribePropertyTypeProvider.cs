using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A control model's service that describes the types of its proxy's properties for a binding behavior.
    /// </summary>
    public interface IDescribePropertyTypeProvider
    {
        /// <summary>
        /// Gets the describer of the property types for a binding behavior.
        /// </summary>
        /// <param name="bindingBehavior">The behavior, or null for the control's own type.</param>
        /// <returns>The describer, or null.</returns>
        IDescribePropertyType GetPropertyTypeDescriber(PropertyBindingBehavior bindingBehavior);
    }
}
