using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion;
using NationalInstruments.PackageManagement;
using NationalInstruments.Conversion.Classic;
using IgnoredTypedefReason = NationalInstruments.Restricted.Conversion.Classic.Converters.IgnoredTypedefReason;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    public class TypeDefinitionCache
    {

        #region Fields

        private readonly ConversionPackage _conversionPackage;
        private readonly Dictionary<TypeDefinitionCacheKey, TypeNameStrategy> _typeNameStrategyCache;

        #endregion

        #region Constructors

        public TypeDefinitionCache(ConversionPackage conversionPackage)
        {
            _conversionPackage = conversionPackage;
            _typeNameStrategyCache = new Dictionary<TypeDefinitionCacheKey, TypeNameStrategy>();
        }

        #endregion

        private NationalInstruments.Composition.ICompositionHost Host
        {
            get
            {
                return _conversionPackage.Host;
            }
        }

        internal TypeNameStrategy GetTypedefNameStrategy(TypeDefinitionCacheKey typeDefinitionCacheKey)
        {
            TypeNameStrategy strategy;

            if (!_typeNameStrategyCache.TryGetValue(typeDefinitionCacheKey, out strategy))
            {
                strategy = ComputeTypedefNameStrategy(typeDefinitionCacheKey);
                _typeNameStrategyCache[typeDefinitionCacheKey] = strategy;
            }

            return strategy;
        }

        private TypeNameStrategy ComputeTypedefNameStrategy(TypeDefinitionCacheKey typeDefinitionCacheKey)
        {
            var host = this.Host;
            bool convertScriptsAndDlls = true;
            LVPath classicPath;

            MappingManager mapper = host.GetSharedExportedValue<MappingManager>();
            MappingTarget mapping;

            // First see if the typedef name can be resolved to a file and has a File mapping. If it does, assume it's a non-LabVIEW file.
            // If not, try it as type mapping.
            QualifiedNameResolutionResult resolutionResult = _conversionPackage.TryGetQualifiedNamePseudopath(typeDefinitionCacheKey.TypeQualifiedName, out classicPath);

            // If the file maps to a scripting or DLL file, don't look at the reference types because they are compiler artifacts caused
            // by the scripting VI calls in the diagram.  ClassicCompiler will not include them when generating source models that include
            // those VIs because the VIs won't appear; we need to prevent these references from being mapped later or interning will cause 
            // the mapping strategies for them to be linked to one another.
            if (resolutionResult == QualifiedNameResolutionResult.Resolved)
            {
                if (!host.GetSharedExportedValue<ConvertSettings>().ConvertBuiltInFiles &&
                    mapper.TryFindFileMapping(classicPath, QualifiedName.Empty, typeDefinitionCacheKey.VersionNumber, out mapping))
                {
                    return CreateStrategyFromMappingTarget(mapping, typeDefinitionCacheKey.TypeQualifiedName);
                }
                convertScriptsAndDlls = !ClassicConversionHelpers.IsLabVIEWFileToSkip(classicPath, host);
            }
            else if (resolutionResult == QualifiedNameResolutionResult.Ambiguous)
            {
                return new DoNotResolveTypeName(typeDefinitionCacheKey.TypeQualifiedName, IgnoredTypedefReason.AmbiguousName);
            }

            if (mapper.TryFindFileMapping(null, typeDefinitionCacheKey.TypeQualifiedName, typeDefinitionCacheKey.VersionNumber, out mapping))
            {
                return CreateStrategyFromMappingTarget(mapping, typeDefinitionCacheKey.TypeQualifiedName);
            }

            if (_conversionPackage.IsStandaloneFileConversion)
            {
                return new DoNotResolveTypeName(typeDefinitionCacheKey.TypeQualifiedName, IgnoredTypedefReason.StandaloneFile);
            }

            if (convertScriptsAndDlls)
            {
                // Now see if the typedef name can be resolved to a LabVIEW file and converted.
                LVPath labviewPath;
                QualifiedNameResolutionResult qnresolutionResult = _conversionPackage.TryResolveQualifiedName(typeDefinitionCacheKey.TypeQualifiedName, out labviewPath);
                if (qnresolutionResult == QualifiedNameResolutionResult.Resolved)
                {
                    ConversionEntryManager manager = Host.GetSharedExportedValue<ConversionEntryManager>();
                    ConversionEntry entry = manager.FindEntry(labviewPath, typeDefinitionCacheKey.ConversionBehavior) ?? manager.FindEntry(labviewPath);

                    if (entry != null)
                    {
                        // A custom control whose conversion was aborted can't be referenced as a typedef. Stop now.
                        if (entry.ClassicFile is CustomControl && entry.Converter is AbortingConverter)
                            return new DoNotResolveTypeName(typeDefinitionCacheKey.TypeQualifiedName, IgnoredTypedefReason.UnconvertibleType);

                        // ClassicCompiler can't handle cross-file references before it has begun compiling a new file ("analyzeNewFile" state).
                        // If we're still waiting for source models to be created, we need to use placeholder types. Return an UnresolvableTypeName,
                        // which will only set the PlaceholderType and will leave resolution until later.
                        if (entry.Phase < ConversionPhase.ConvertingSignature)
                        {
                            return new UnresolvableTypeName(typeDefinitionCacheKey.TypeQualifiedName);
                        }

                        return new ConversionEntryTypeName(typeDefinitionCacheKey.TypeQualifiedName, entry);
                    }
                }
                else if (qnresolutionResult == QualifiedNameResolutionResult.Ambiguous)
                {
                    return new DoNotResolveTypeName(typeDefinitionCacheKey.TypeQualifiedName, IgnoredTypedefReason.AmbiguousName);
                }
                else if (!typeDefinitionCacheKey.TypeQualifiedName.Last.EndsWith(".lvclass", StringComparison.Ordinal))
                {
                    return new DoNotResolveTypeName(typeDefinitionCacheKey.TypeQualifiedName, IgnoredTypedefReason.UnresolvableName);
                }
            }

            return new UnresolvableTypeName(typeDefinitionCacheKey.TypeQualifiedName);
        }

        private TypeNameStrategy CreateStrategyFromMappingTarget(MappingTarget mappingTarget, QualifiedName typeQualifiedName)
        {
            TypeQualifiedNameTarget typeDefTarget = mappingTarget as TypeQualifiedNameTarget;

            if (typeDefTarget != null)
            {
                ValriTor definedType = TypeConverter.DefineNewTypeFromTypeMapping(typeDefTarget);
                return new RefnumTypeStrategy(typeQualifiedName, definedType)
                {
                    Warning = mappingTarget.Warning
                };
            }

            // This address specifically means the type should be removed and replaced by its innermost (non-cluster) type.
            if (mappingTarget is UnderlyingTypeTarget)
            {
                return new DoNotResolveTypeName(typeQualifiedName, IgnoredTypedefReason.Mapping);
            }

            if (mappingTarget is IgnorableTarget)
            {
                return new UnresolvableTypeName(typeQualifiedName);
            }

            // It's possible that the mapping returned isn't right for the typedef (i.e. the file is for a scripting VI's in/out param,
            // but it's a typedef/reference), so correct it here.
            QualifiedName fileMapping = (mappingTarget as FileQualifiedNameTarget)?.QualifiedName ?? ClassicTypedefResolver.TransformTypeQualifiedName(typeQualifiedName);
            return new MappedTypedefName(typeQualifiedName, fileMapping)
            {
                Warning = mappingTarget.Warning
            };
        }

        internal ConversionEntryTypeName FindStrategyForConversionEntry(ConversionEntry entry)
        {
            // Linear search would only take a few hundred microseconds even with a thousand items in the cache. The cache is currently
            // not indexed by conversion entry because a conversion entry isn't always available when querying for a strategy.
            return _typeNameStrategyCache.Values.OfType<ConversionEntryTypeName>().FirstOrDefault(typeName => typeName.ConversionEntry == entry);
        }
    }
}
