/*
 * Maps a classic refnum parameter of a shared-library call to a next-generation refnum parameter
 * type. It depends on the refnum typedef's signature being converted first, and uses that
 * typedef's relative dependency name as the reference when the target exists. The configured
 * element type chooses the result: an adapting type, a number, a LabVIEW string or a C string; any
 * other type fails the conversion.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using RefnumType = NationalInstruments.ExternalCode.SourceModel.RefnumType;
using StringType = NationalInstruments.Conversion.Classic.Types.StringType;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal class RefnumParameterTypeConversion : SharedLibraryParameterTypeConversion
    {
        /// <summary>
        /// Name of the classic refnum typedef whose converted signature this parameter refers to.
        /// </summary>
        private readonly QualifiedName _refnumTypeName;

        public RefnumParameterTypeConversion(QualifiedName refnumTypeName)
        {
            _refnumTypeName = refnumTypeName;
        }

        /// <summary>
        /// A new dependency object is created on each read, asking for the typedef's target in the
        /// signature-conversion phase.
        /// </summary>
        internal override ScheduledDependency Dependency
        {
            get
            {
                return new ScheduledDependency(
                    new QualifiedNameDependencyIdentifier(_refnumTypeName),
                    ConversionPhase.ConvertingSignature,
                    DependencyTargetUsage.Signature);
            }
        }

        internal override bool TryCreateParameterDataType(
            ConversionEntry conversionEntry,
            ParameterInfo parameterInfo,
            out SharedLibraryParameterDataType parameterDataType)
        {
            // Stays empty when the dependency target is not found or does not expose a signature
            // target, and the refnum type is still created with the empty name.
            var typedefId = QualifiedName.Empty;
            var targetService = conversionEntry
                .FindDependencyTarget(Dependency)?
                .QueryService<IEnvoySignatureDependencyTarget>()
                .FirstOrDefault();
            if (targetService != null)
            {
                typedefId = targetService.EnvoyRelativeDependencyName;
            }

            // The cast assumes the parameter was parsed as a RefnumParameterType; any other type
            // throws here.
            var elementType = ((RefnumParameterType)parameterInfo.ParameterType).ConfiguredType;
            if (ExternalFunction.IsExternalFunctionAdaptingParameterType(elementType))
            {
                // The adapting case ignores the parameter's const flag and always passes false.
                parameterDataType = RefnumType.Create(typedefId, false);
                return true;
            }
            else if (elementType is NumberType)
            {
                // Signed and unsigned 32-bit both map to the unsigned 32-bit session type, and every
                // other number type (a pointer-sized integer) maps to the unsigned pointer-sized one.
                var adaptToRefnumSessionType = elementType is Int32Type || elementType is UInt32Type
                    ? ParameterNumericType.UInt32
                    : ParameterNumericType.UnsignedPointerSizedInt;
                parameterDataType = RefnumSessionType.Create(typedefId, adaptToRefnumSessionType, parameterInfo.IsConst);
                return true;
            }
            else if (elementType is StringType)
            {
                // A LabVIEW string element becomes a refnum name passed as a string handle.
                parameterDataType = RefnumNameType.Create(typedefId, ParameterStringType.StringHandle, parameterInfo.IsConst);
                return true;
            }
            else if (elementType is CStringType)
            {
                // A C string element becomes a refnum name passed as a C string pointer.
                parameterDataType = RefnumNameType.Create(typedefId, ParameterStringType.CStringPtr, parameterInfo.IsConst);
                return true;
            }

            // Unrecognized element types yield null and false, so the caller must handle the
            // failure.
            parameterDataType = null;
            return false;
        }
    }
}
