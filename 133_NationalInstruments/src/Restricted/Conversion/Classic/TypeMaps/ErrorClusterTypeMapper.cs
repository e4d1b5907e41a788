using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    /// <summary>
    /// Maps the classic error cluster to the built-in Error type, resolved through a scheduled
    /// dependency when one exists.
    /// </summary>
    internal class ErrorClusterTypeMapper: ClusterBaseTypeMapper
    {
        private static readonly TypeConversionResult _typeResult = new TypeConversionResult(SolvaNia.Error, Enumerable.Empty<TypeConversionError>());
        private ScheduledDependency _errorTypeDependency;

        internal ErrorClusterTypeMapper(BaseType baseType, IList<TypeMapper> fieldTypeMappers) : base(baseType, fieldTypeMappers)
        {
        }

        /// <summary>
        /// Returns false so the error cluster is not treated as a valid type definition target even
        /// though the base class says true for clusters.
        /// </summary>
        internal override bool ConvertsToValidTypeDefinitionType(ICompositionHost host)
        {
            // special case: convert this to cluster, because TD will be generated for it
            return false;
        }

        internal override IEnumerable<FileDependency> ComputeDependenciesInternal(ICompositionHost host)
        {
            // The dependency is stored so ConvertTypeAsync can later look up its target; this must
            // run before conversion for the resolved type to be used.
            _errorTypeDependency = new ScheduledDependency(
                new QualifiedNameDependencyIdentifier(new QualifiedName("BuiltIn", "Error")),
                ConversionPhase.ConvertingSignature,
                DependencyTargetUsage.Signature);
            return base.ComputeDependenciesInternal(host).Append(_errorTypeDependency);
        }

        internal override async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            // A null field means dependencies were never computed, so the fixed SolvaNia.Error
            // result is returned without any lookup.
            if (_errorTypeDependency != null)
            {
                var dependencyTarget = context.ConversionEntry.FindDependencyTarget(_errorTypeDependency);
                var envoySignatureDependencyTarget = dependencyTarget?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
                // Without an envoy signature target the built-in type cannot be read, so a
                // placeholder type plus an unresolved-typedef error is reported.
                if (envoySignatureDependencyTarget != null)
                {
                    var envoy = await envoySignatureDependencyTarget.GetEnvoyWithStableSignatureAsync();
                    var resultType = await envoy.GetInitializedTypeSignatureAsync();
                    return new TypeConversionResult(resultType);
                }
                else
                {
                    // If we cannot resolve the built-in error type, we use a placeholder type for the conversion of this type
                    var typeConversionError = new UnresolvedTypedefError(SolvaNia.Error.GetTypeDefinitionQualifiedName());
                    return new TypeConversionResult(TypeConverter.GenericPlaceholderType, typeConversionError.ToEnumerable());
                }
            }
            else
            {
                // If dependency was never initialized, we are not interested in the error type so we do not care what the actual replacement type is that we use.
                return _typeResult;
            }
        }
    }
}
