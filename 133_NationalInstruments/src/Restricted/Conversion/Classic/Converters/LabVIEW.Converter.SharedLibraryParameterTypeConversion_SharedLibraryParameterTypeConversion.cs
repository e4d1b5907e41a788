/*
 * Defines the contract for converting one classic shared-library parameter type: a try-create
 * method for the next-generation parameter data type and an optional conversion dependency to
 * schedule first. The typedef-name implementation depends on the classic typedef's converted
 * signature. It maps a void-element array pointer, a void type or a pointer type to a generic
 * custom type that refers to that typedef; other types fail.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using VoidType = NationalInstruments.Conversion.Classic.Types.VoidType;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Implementations return false with a null result when they cannot map the parameter.
    /// </summary>
    internal abstract class SharedLibraryParameterTypeConversion
    {
        internal abstract bool TryCreateParameterDataType(
            ConversionEntry conversionEntry,
            ParameterInfo parameterInfo,
            out SharedLibraryParameterDataType parameterDataType);

        /// <summary>
        /// Dependency that must be resolved before TryCreateParameterDataType runs; it may be null
        /// when there is none.
        /// </summary>
        internal abstract ScheduledDependency Dependency { get; }
    }

    /// <summary>
    /// Converts a parameter whose configured type refers to a classic typedef by name into an
    /// adapting custom type.
    /// </summary>
    internal class ClassicTypeNameParameterTypeConversion : SharedLibraryParameterTypeConversion
    {
        private readonly QualifiedName _classicTypeQualifiedName;

        internal ClassicTypeNameParameterTypeConversion(QualifiedName classicTypeQualifiedName)
        {
            _classicTypeQualifiedName = classicTypeQualifiedName;
        }

        internal override bool TryCreateParameterDataType(
            ConversionEntry conversionEntry,
            ParameterInfo parameterInfo,
            out SharedLibraryParameterDataType parameterDataType)
        {
            // Stays empty when the typedef's signature target cannot be found, and the custom type
            // is then created without a name reference.
            var typeNameReference = QualifiedName.Empty;
            var targetService = conversionEntry
                .FindDependencyTarget(Dependency)?
                .QueryService<IEnvoySignatureDependencyTarget>()
                .FirstOrDefault();
            if (targetService != null)
            {
                typeNameReference = targetService.EnvoyRelativeDependencyName;
            }

            // The cast requires a TypedefParameterType; any other parameter type throws.
            var elementType = ((Restricted.Conversion.Classic.Heap.TypedefParameterType)parameterInfo.ParameterType).ConfiguredType;
            // The array-pointer test comes first; for any type that is not an
            // ArrayDataPointerType, the null-conditional makes it false.
            if ((elementType as ArrayDataPointerType)?.ElementType is VoidType)
            {
                parameterDataType = CustomType.Create(typeNameReference, ParameterAdaptToTypeFormat.AdaptToGenericArrayType, false, parameterInfo.IsConst);
                return true;
            }
            else if (elementType is VoidType)
            {
                parameterDataType = CustomType.Create(typeNameReference, ParameterAdaptToTypeFormat.AdaptToGenericType, false, parameterInfo.IsConst);
                return true;
            }
            else if (elementType is PointerType)
            {
                // A pointer that is not an array-of-void data pointer adapts to the generic
                // pointer type.
                parameterDataType = CustomType.Create(typeNameReference, ParameterAdaptToTypeFormat.AdaptToGenericPointerType, false, parameterInfo.IsConst);
                return true;
            }

            parameterDataType = null;
            return false;
        }

        /// <summary>
        /// A new dependency on the typedef's qualified name is created on each read, for the
        /// signature-conversion phase.
        /// </summary>
        internal override ScheduledDependency Dependency
        {
            get
            {
                return new ScheduledDependency(
                    new QualifiedNameDependencyIdentifier(_classicTypeQualifiedName),
                    ConversionPhase.ConvertingSignature,
                    DependencyTargetUsage.Signature);
            }
        }
    }
}
