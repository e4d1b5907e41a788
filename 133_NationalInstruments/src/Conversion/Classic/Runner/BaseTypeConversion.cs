/*
 * Converts a single BaseType. Creation computes the type's signature dependencies through
 * TypeDependencyVisitor and exposes them as Dependencies, and ConvertTypeAsync later hands the
 * stored type and options to TypeConverter. During conversion, the nested resolver answers type
 * lookups only from the caller entry's dependency targets. If a target is not found among them,
 * the lookup logs an internal error and yields Unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public class BaseTypeConversion
    {
        private readonly BaseType _type;
        private readonly TypeResolutionOptions _typeResolutionOptions;

        internal IEnumerable<ScheduledDependency> Dependencies { get; }

        /// <summary>
        /// Public entry point that always requests full resolution.
        /// </summary>
        public static BaseTypeConversion CreateTypeConversion(ICompositionHost host, ConversionPhase usagePhase, BaseType type)
        {
            return CreateTypeConversion(host, usagePhase, type, TypeResolutionOptions.FullyResolve);
        }

        internal static BaseTypeConversion CreateTypeConversion(ICompositionHost host, ConversionPhase usagePhase, BaseType type, TypeResolutionOptions options)
        {
            // Dependencies are computed once here, with the same options that are stored for
            // conversion, so discovery and conversion resolve to the same depth.
            return new BaseTypeConversion(type, options, TypeDependencyVisitor.FindTypeSignatureDependencies(type, host, usagePhase, options));
        }

        BaseTypeConversion(BaseType type, TypeResolutionOptions typeResolutionOptions, IEnumerable<ScheduledDependency> typeSignatureDependencies)
        {
            _type = type;
            _typeResolutionOptions = typeResolutionOptions;
            this.Dependencies = typeSignatureDependencies;
        }

        /// <summary>
        /// Uses the caller entry's host and error log, not the host given at creation, and binds a
        /// new resolver to that caller entry for this one call.
        /// </summary>
        public async Task<TypeConversionResult> ConvertTypeAsync(ConversionEntry callerEntry)
        {
#pragma warning disable 618 // Conversion implementation code is allowed to call obsolete members
            return await TypeConverter.ConvertTypeAsync(_type, _typeResolutionOptions, callerEntry.Host, (IMessageLog) callerEntry.ErrorLog, new DependencyTypeDefinitionResolver(callerEntry)).ConfigureAwait(false);

#pragma warning restore 618 // Conversion implementation code is allowed to call obsolete members
        }

        /// <summary>
        /// Resolves typedef naming and type signatures for TypeConverter by looking only at what
        /// the caller entry already depends on.
        /// </summary>
        private class DependencyTypeDefinitionResolver : ITypeDefinitionResolver
        {
            readonly ConversionEntry _callerEntry;

            public DependencyTypeDefinitionResolver(ConversionEntry callerEntry)
            {
                _callerEntry = callerEntry;
            }

            public TypeNameStrategy GetTypedefNameStrategy(QualifiedName typedefName)
            {
                // The cache key combines the caller entry with the typedef name, so the same name
                // may map to different strategies for different callers.
                return _callerEntry.PrimaryPackage.TypeDefinitionCache.GetTypedefNameStrategy(ConversionEntryHelpers.CreateTypeDefinitionCacheKey(_callerEntry, typedefName));
            }

            public async Task<NationalInstruments.DataTypes.ValriTor> ResolveTypeAsync(ConversionEntry typeEntry)
            {
                // Matches on the target entry itself and takes the first such dependency target
                // when several exist.
                ConversionEntryDependencyTarget target = _callerEntry.DependencyTargets.OfType<ConversionEntryDependencyTarget>().FirstOrDefault(target_ => target_.TargetEntry == typeEntry);
                if (target == null)
                {
                    // A missing dependency is logged instead of thrown, so conversion continues
                    // and the caller receives Unset.
                    Log.ReportError(LogCategories.Compiler.ImplementationMismachInternalError, $"Missing dependency from {_callerEntry} to {typeEntry}");
                    return NationalInstruments.DataTypes.ValriTor.Unset;
                }

                // Only targets that offer IEnvoySignatureDependencyTarget can supply a signature;
                // any other target falls through to Unset.
                IEnvoySignatureDependencyTarget typeSignatureDependencyTarget = target?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
                if (typeSignatureDependencyTarget != null)
                {
                    // The envoy must reach a stable signature before its type signature is read,
                    // which is why both awaits are needed in this order.
                    Envoy envoy = await typeSignatureDependencyTarget.GetEnvoyWithStableSignatureAsync().ConfigureAwait(false);
                    return await envoy.GetInitializedTypeSignatureAsync().ConfigureAwait(false);
                }

                return NationalInstruments.DataTypes.ValriTor.Unset;
            }

            /// <summary>
            /// Matches MappedEnvoyDependencyTarget by its relative dependency name rather than by
            /// entry; otherwise follows the same steps as the entry-based overload.
            /// </summary>
            public async Task<NationalInstruments.DataTypes.ValriTor> ResolveTypeAsync(QualifiedName typeName)
            {
                MappedEnvoyDependencyTarget target = _callerEntry.DependencyTargets.OfType<MappedEnvoyDependencyTarget>().FirstOrDefault(target_ => target_.EnvoyRelativeDependencyName == typeName);
                if (target == null)
                {
                    Log.ReportError(LogCategories.Compiler.ImplementationMismachInternalError, $"Missing dependency from {_callerEntry} to {typeName}");
                    return NationalInstruments.DataTypes.ValriTor.Unset;
                }

                IEnvoySignatureDependencyTarget typeSignatureDependencyTarget = target?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
                if (typeSignatureDependencyTarget != null)
                {
                    Envoy envoy = await typeSignatureDependencyTarget.GetEnvoyWithStableSignatureAsync().ConfigureAwait(false);
                    return await envoy.GetInitializedTypeSignatureAsync().ConfigureAwait(false);
                }

                return NationalInstruments.DataTypes.ValriTor.Unset;
            }
        }
    }
}
