/*
 * Maps a shared library parameter to the ValriTor type used for it, testing the parameter's
 * category and declared DataType against a fixed order of cases and returning the first match.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    internal static class SharedLibraryDocumentConverterHelpers
    {
        public static ValriTor GetDataTypeFromParameter(SharedLibraryParameter sharedLibraryParameter)
        {
            ValriTor diagramType = sharedLibraryParameter.DataType;

            // Boolean and Path categories are checked first, so their type comes from
            // ParameterDataType instead of DataType.
            if (sharedLibraryParameter.ParameterDataType.Category == ParameterDataTypeCategory.Boolean
                || sharedLibraryParameter.ParameterDataType.Category == ParameterDataTypeCategory.Path)
            {
                return sharedLibraryParameter.ParameterDataType.DiagramParameterType();
            }
            else if (NativeMethodParameterType.IsCallLibraryAttributedLayerCreated(diagramType))
            {
                return diagramType.GetAttributedType();
            }
            else if (NativeMethodParameterType.IsArrayDataPointer(diagramType))
            {
                return NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(diagramType);
            }
            else if (diagramType.IsPointer() || diagramType.IsArray())
            {
                return diagramType.GetElementTypeUsingEphemeral();
            }
            else if (NativeMethodParameterType.IsNativeString(diagramType) ||
                diagramType.EqualsWithoutModifiers(NativeMethodParameterType.StringHandlePointer))
            {
                return PFTypes.String;
            }

            // A type that matches no case is returned unchanged.
            return diagramType;
        }
    }
}
