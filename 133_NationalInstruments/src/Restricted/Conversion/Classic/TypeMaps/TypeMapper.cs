/*
 * Maps a classic BaseType to a converted type and converts its classic values. ComputeDependencies
 * runs once and, as a side effect, builds two cached conversions in the ConvertingSignature phase:
 * one with value-type options that keep typedefs unresolved and use mappings, and one fully
 * resolved. Until that call, type conversions go through ClassicConversionHelpers on every call;
 * after it, they use the cached conversions. SanitizeDataAsync converts a value from its
 * value-resolved type into the requested converted type. When that is not possible, it logs a
 * message and returns the converted type's default.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class TypeMapper
    {
        /// <summary>
        /// Preference to resolve to type from which the value was mapped, if applicable.
        /// </summary>
        private static readonly TypeResolutionOptions _valueTypeResolutionOptions = new TypeResolutionOptions
        {
            ResolveTypedefs = false,
            ResolveOpaqueTypes = true,
            UseConvertedFiles = true,
            UseMappings = true
        };

        /// <summary>
        /// Cached results for the full dependencies of <see cref="OriginalType"/>, and resolution conversion for
        /// <see cref="OriginalType"/>
        /// </summary>
        private IEnumerable<FileDependency> _dependencies;

        /// <summary>
        /// Cached results for the full dependencies of <see cref="OriginalType"/>, and resolution conversion for
        /// <see cref="OriginalType"/>
        /// </summary>
        private BaseTypeConversion _valueTypeConversion;

        /// <summary>
        /// Cached results for the full dependencies of <see cref="OriginalType"/>, and resolution conversion for
        /// <see cref="OriginalType"/>
        /// </summary>
        private BaseTypeConversion _fullResolutionConversion;

        internal BaseType OriginalType { get; }

        internal TypeMapper(BaseType baseType)
        {
            // A null base type is rejected up front, because every conversion path dereferences
            // OriginalType.
            Verifier.VerifyArgumentIsNotNull(baseType, nameof(baseType));

            OriginalType = baseType;
        }

        /// <summary>
        /// Checks if this type is definitely convertible
        /// </summary>
        internal virtual bool ConvertsToValidTypeDefinitionType(ICompositionHost host)
        {
            return OriginalType.ConvertsToValidTypeDefinitionType(host);
        }

        /// <summary>
        /// Converts the type based on a value converted from this type.
        /// </summary>
        internal virtual async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            // A non-null _dependencies is the only sign that both cached conversions have been
            // set. An override of ComputeDependenciesInternal that does not set
            // _fullResolutionConversion would make this line throw NullReferenceException, and one
            // that returns null leaves this method on the uncached path.
            if (_dependencies != null)
            {
                return await _fullResolutionConversion.ConvertTypeAsync(context.ConversionEntry);
            }
            else
            {
                // On the uncached path, no resolution options are passed, so the helper's own
                // defaults apply.
                return await ClassicConversionHelpers.ConvertTypeAsync(context.ConversionEntry, OriginalType);
            }
        }

        /// <summary>
        /// Thanks to short-circuiting, the data check runs only when the unresolved type conversion
        /// succeeded, so a failed result never reaches DataServices.
        /// </summary>
        internal bool CanSanitizeData(object data, TypeConversionResult unresolvedConvertedTypeResult, ValriTor resolvedConvertedType)
        {
            return
                unresolvedConvertedTypeResult.Success &&
                DataServices.CanConvertData(unresolvedConvertedTypeResult.ConvertedType, data, resolvedConvertedType);
        }

        /// <summary>
        /// The value-type options keep typedefs unresolved, so the value's source type stays at the
        /// typedef level rather than being fully resolved.
        /// </summary>
        protected Task<TypeConversionResult> ConvertTypeForValueAsync(ValueConversionContext context, BaseType type)
        {
            if (_dependencies != null)
            {
                return _valueTypeConversion.ConvertTypeAsync(context.ConversionEntry);
            }
            else
            {
                return ClassicConversionHelpers.ConvertTypeAsync(context.ConversionEntry, OriginalType, _valueTypeResolutionOptions);
            }
        }

        internal virtual async Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            // A ClassicValue with no value skips the conversion and logs nothing; it goes straight
            // to the default value.
            if (data.TryGetValue(out object value))
            {
                var originalTypeResult = await ConvertTypeForValueAsync(context, OriginalType);
                var valueType = originalTypeResult.ConvertedType;

                if (CanSanitizeData(value, originalTypeResult, convertedType))
                {
                    // Converts from the value-resolved type produced above into the requested
                    // type.
                    return DataServices.ConvertData(valueType, value, convertedType);
                }

                // Logs the target type's single-line form, then falls through to return that
                // type's default value.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ValueOfTypedefNotSupported(convertedType.AsFormattedStringSingleLine));
            }

            return convertedType.CreateDefaultValue();
        }

        internal IEnumerable<FileDependency> ComputeDependencies(ICompositionHost host)
        {
            // The result is cached after the first call, but only when it is non-null; a null
            // result is recomputed on every call.
            if (_dependencies == null)
            {
                _dependencies = ComputeDependenciesInternal(host);
            }

            return _dependencies;
        }

        internal virtual IEnumerable<FileDependency> ComputeDependenciesInternal(ICompositionHost host)
        {
            // Both conversions use the same phase and the same type; they differ only in
            // resolution options.
            _valueTypeConversion = BaseTypeConversion.CreateTypeConversion(
                host,
                ConversionPhase.ConvertingSignature,
                OriginalType,
                _valueTypeResolutionOptions);

            _fullResolutionConversion = BaseTypeConversion.CreateTypeConversion(
                host,
                ConversionPhase.ConvertingSignature,
                OriginalType,
                TypeResolutionOptions.FullyResolve);

            // Only the fully resolved conversion's dependencies are reported; the value-type
            // conversion contributes none.
            return _fullResolutionConversion.Dependencies;
        }
    }
}
