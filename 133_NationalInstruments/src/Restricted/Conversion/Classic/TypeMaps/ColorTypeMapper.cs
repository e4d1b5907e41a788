/*
 * Converts the classic color type and its values. ComputeDependenciesInternal schedules a
 * signature-phase dependency on the built-in Color and stores it. ConvertTypeAsync picks its path
 * by whether that field is set, so the dependency must be computed first for the dependency path
 * to be used. With the dependency set, the type comes from the target's envoy signature, or a
 * generic placeholder plus an unresolved-typedef error when no target is found. Without it, the
 * Color typedef is resolved through ClassicTypedefResolver. SanitizeDataAsync converts uint values
 * with StdColor and records whether any of them was symbolic.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Conversion.Classic.Heap;
using System;
using VITypes = NationalInstruments.VI.VITypes;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class ColorTypeMapper: TypeMapper
    {
        /// <summary>
        /// Once set true it stays true for later values on the same mapper; only SanitizeDataAsync
        /// sets it.
        /// </summary>
        public bool ContainsSymbolicColor { get; private set; }
        /// <summary>
        /// Null until ComputeDependenciesInternal runs; each run replaces it with a new dependency.
        /// </summary>
        private ScheduledDependency _colorTypeDependency;

        internal ColorTypeMapper(BaseType baseType) : base(baseType)
        {
            ContainsSymbolicColor = false;
        }

        internal override bool ConvertsToValidTypeDefinitionType(ICompositionHost host)
        {
            // A color never converts to a valid type definition type.
            return false;
        }

        internal override IEnumerable<FileDependency> ComputeDependenciesInternal(ICompositionHost host)
        {
            _colorTypeDependency = new ScheduledDependency(
                new QualifiedNameDependencyIdentifier(new QualifiedName("BuiltIn", "Color")),
                ConversionPhase.ConvertingSignature,
                DependencyTargetUsage.Signature);
            return base.ComputeDependenciesInternal(host).Append(_colorTypeDependency);
        }

        internal override async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            if (_colorTypeDependency != null)
            {
                var dependencyTarget = context.ConversionEntry.FindDependencyTarget(_colorTypeDependency);
                // Both a missing target and a target without the envoy service leave this null and
                // lead to the placeholder branch.
                var envoySignatureDependencyTarget = dependencyTarget?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
                if (envoySignatureDependencyTarget != null)
                {
                    var envoy = await envoySignatureDependencyTarget.GetEnvoyWithStableSignatureAsync();
                    var resultType = await envoy.GetInitializedTypeSignatureAsync();
                    return new TypeConversionResult(resultType);
                }
                else
                {
                    // If we cannot resolve the color type(from the old file), we use a placeholder type for the conversion of this type
                    var typeConversionError = new UnresolvedTypedefError(VITypes.Color.GetTypeDefinitionQualifiedName());
                    return new TypeConversionResult(TypeConverter.GenericPlaceholderType, typeConversionError.ToEnumerable());
                }
            }
            else
            {
                // if the dependency has no target, we're outside of building CCV
                var resolver = new ClassicTypedefResolver(context.ConversionEntry);
                var targetType = await resolver.ResolveTypeAsync(VITypes.Color.GetTypeDefinitionQualifiedName());
                return new TypeConversionResult(targetType, Enumerable.Empty<TypeConversionError>());
            }
        }

        internal override Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            object value;
            // A missing value or any non-uint value gets the uint 0xFF000000 default instead.
            if (data.TryGetValue(out value) && value is uint)
            {
                // The OR keeps an earlier true, so one symbolic color marks the whole mapper.
                ContainsSymbolicColor = ContainsSymbolicColor || StdColor.IsSymbolicColor((uint)value);
                return Task.FromResult((object)StdColor.ConvertColor((uint)value));
            }

            // opaque black default
            return Task.FromResult((object) 0xFF000000);
        }
    }
}
