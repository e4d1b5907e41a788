using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Utility class for SourceModel
    /// </summary>
    public static class SourceModelUtilities
    {
        /// <summary>
        /// Gets the type for a given node or source model element
        /// </summary>
        /// <param name="element">Element to get type of</param>
        /// <returns>type</returns>
        public static ValriTor GetTypeForNodeOrControl(this Element element)
        {
            // The order of checks matters only if an element matches more than one kind; the first
            // match wins.
            if (element is Literal literal)
            {
                return literal.DataType;
            }

            if (element is UIModel control)
            {
                // Includes the type definition so typedef'd controls report their defined type.
                return control.GetControlTypeWithTypeDefinition();
            }

            if (element is DataAccessor dataAccessor)
            {
                return dataAccessor.DataItem.DataType;
            }

            // Unset signals an unsupported element, and callers must check for it.
            return ValriTor.Unset;
        }

        /// <summary>
        /// Get the value for a given node or source model element
        /// </summary>
        /// <param name="element">Element to get value of</param>
        /// <returns>type</returns>
        public static object GetValueForNodeOrControl(Element element)
        {
            if (element is Literal literal)
            {
                return literal.Value;
            }

            if (element is UIModel control)
            {
                // A control without a default value provider falls through to the later checks and
                // finally returns null.
                var defaultValueProvider = control.ToBindable().GetDefaultValueProvider();
                if (defaultValueProvider != null)
                {
                    return defaultValueProvider.CurrentValue;
                }
            }

            if (element is DataAccessor dataAccessor)
            {
                return dataAccessor.DataItem.CurrentValue;
            }

            // Null means unsupported element or no value; a genuine null value cannot be told
            // apart from this.
            return null;
        }
    }
}
