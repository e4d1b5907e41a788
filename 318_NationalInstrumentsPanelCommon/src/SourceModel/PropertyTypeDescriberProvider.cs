using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This class provides describers for the control proxies it is associated with by
    /// using a caller provided function for instantiation.
    /// </summary>
    public class PropertyTypeDescriberProvider : IDescribePropertyTypeProvider
    {
        /// <summary>
        /// The control type is captured once at construction and includes its type definition, so
        /// later type changes to the model are not reflected.
        /// </summary>
        private readonly ValriTor _controlType;
        private readonly Func<ValriTor, IDescribePropertyType> _createDescriberFunction;

        /// <summary>
        /// Create an instance of this describer provider.
        /// </summary>
        /// <param name="controlModel">The control model this provider will provide describers for.</param>
        /// <param name="createDescriberFunc">The function to use when a describer is requested using a specific type.</param>
        public PropertyTypeDescriberProvider(UIModel controlModel, Func<ValriTor, IDescribePropertyType> createDescriberFunc)
        {
            // The control model must not be null here.
            _controlType = controlModel.GetControlTypeWithTypeDefinition();
            _createDescriberFunction = createDescriberFunc;
        }

        /// <summary>
        /// Gets the describer that describes the general type for a given binding behavior.
        /// </summary>
        /// <param name="bindingBehavior">The behavior to get the describer for.</param>
        /// <returns>The describer to use for the behavior providied.</returns>
        public IDescribePropertyType GetPropertyTypeDescriber(PropertyBindingBehavior bindingBehavior)
        {
            // A null behavior means the control's own type is described.
            var typeDescribed = bindingBehavior != null ? bindingBehavior.DataType : _controlType;
            // The result is null when no creation function was supplied.
            return _createDescriberFunction?.Invoke(typeDescribed);
        }
    }
}
