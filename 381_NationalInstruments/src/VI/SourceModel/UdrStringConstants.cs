using System;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// All parameter names and other string based constants that are used in the context of a UDR must be added
    /// as constants here.
    /// </summary>
    public static class UdrStringConstants
    {
        /// <summary>
        /// Parameter names are matched by exact text, so changing a value breaks any udr that
        /// already uses it.
        /// </summary>
        public const String UdrSessionParameterName               = "UDR_Session";
        public const String UdrPropertyValueParameterName         = "UDR_PropertyValue";
        public const String UdrErrorStringParameterName           = "UDR_ErrorString";
        public const String UdrActiveItemParameterName            = "UDR_ActiveItem";
        /// <summary>
        /// Note that the property ID parameter uses the "Argument_" prefix defined on the next
        /// line, not "UDR_".
        /// </summary>
        public const String UdrCustomPropertyIDParameterName      = "Argument_PropertyID";
        /// <summary>
        /// Custom argument names are made by adding this prefix in front of the argument name.
        /// </summary>
        public const String UdrCustomArgumentParameterPrefix      = "Argument_";
        public const String UdrIgnoreErrorsParameterName          = "UDR_IgnoreErrors";
        public const String UdrArrayLengthParameterName           = "UDR_ArrayLength";
        public const String UdrArrayStructureParameterName        = "UDR_ArrayStructure";
        public const String UdrFieldAccessParameterName           = "UDR_FieldAccess";
        public const String UdrErrorIndexParameterName            = "UDR_ErrorIndex";
        /// <summary>
        /// Placeholder that stands for a variable-length list of property values.
        /// </summary>
        public const String UdrPropertyValuesVarArgPlaceholderName= "UDR_PropertyValuesVararg";
        /// <summary>
        /// Filter id for the default filter that includes everything.
        /// </summary>
        public const String UdrDefaultAllFilterId = "UDR_DefaultAllFilterID";
        /// <summary>
        /// The name of the custom property attribute UDR argument parameters.
        /// </summary>
        public const String UdrCustomArgumentAttributeName        = "UDR_CustomArgumentAttribute";
    }
}
