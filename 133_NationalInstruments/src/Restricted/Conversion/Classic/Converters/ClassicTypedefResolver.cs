/*
 * Resolves type names and conversion entries to type signatures for one calling conversion entry,
 * whose converter, dependency list and primary package cache are consulted on every request. Both
 * ResolveTypeAsync overloads hand file resolution to the caller's DefinitionGeneratingConverter
 * and then await the resolved envoy's initialized type signature. If the caller has any other kind
 * of converter, both overloads throw InvalidOperationException.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Resolves type definitions for the conversion framework.
    /// </summary>
    internal class ClassicTypedefResolver : ITypeDefinitionResolver
    {
        /// <summary>
        /// Call with the ConversionEntry for the VI that is triggering our typedef resolution.
        /// </summary>
        /// <param name="callerEntry"></param>
        public ClassicTypedefResolver(ConversionEntry callerEntry)
        {
            _callerEntry = callerEntry;
        }

        /// <summary>
        /// Every member reads through this entry; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly ConversionEntry _callerEntry;

        /// <summary>
        /// Replaces every occurrence of each classic extension inside each identifier, so
        /// "Lib.lvlib" becomes "Lib.gcomp" and "Shape.ctl" or "Shape.lvclass" becomes
        /// "Shape.gtype"; identifiers without those extensions pass through unchanged.
        /// </summary>
        internal static QualifiedName TransformTypeQualifiedName(QualifiedName name)
        {
            return new QualifiedName(name.Identifiers.Select(id => id
                .Replace(".ctl", ".gtype")
                .Replace(".lvclass", ".gtype")
                .Replace(".lvlib", ".gcomp")));
        }

        internal bool HasUnsupportedInterfaceTypedefError(QualifiedName unresolvedTypedefName)
        {
            // Only the caller's direct dependencies are searched, by exact qualified-name
            // equality.
            var typedef = _callerEntry.Dependencies.FirstOrDefault(x => x.ConversionEntry.ClassicFile.QualifiedName == unresolvedTypedefName);

            // Returns true only when the matched dependency carries a ConversionEntry whose
            // classic file is a class file flagged as an interface; a null ConversionEntry or any
            // other file type yields false.
            if (typedef.ConversionEntry != null && typedef.ConversionEntry.ClassicFile is ClassFile currentTypedef && currentTypedef.IsInterface)
            {
                return true;
            }

            return false;
        }

        public TypeNameStrategy GetTypedefNameStrategy(QualifiedName typedefName)
        {
            var typeDefinitionCacheKey = _callerEntry.CreateTypeDefinitionCacheKey(typedefName);
            // The key is derived from the caller entry, and the strategy is read from its primary
            // package's type definition cache.
            return _callerEntry.PrimaryPackage.TypeDefinitionCache.GetTypedefNameStrategy(typeDefinitionCacheKey);
        }

        public async Task<ValriTor> ResolveTypeAsync(QualifiedName typeName)
        {
            if (_callerEntry.Converter is DefinitionGeneratingConverter callerDefinitionGeneratingConverter)
            {
                Envoy typeEnvoy = await callerDefinitionGeneratingConverter.ResolveFileAsync(typeName);
                return await typeEnvoy.GetInitializedTypeSignatureAsync();
            }

            throw new System.InvalidOperationException("Can only call this method with a caller ConversionEntry with a DefinitionGeneratingConverter.");
        }

        public async Task<ValriTor> ResolveTypeAsync(ConversionEntry typeEntry)
        {
            if (_callerEntry.Converter is DefinitionGeneratingConverter callerDefinitionGeneratingConverter)
            {
                // The target entry's converter is cast directly, so an entry with any other
                // converter type throws InvalidCastException rather than the
                // InvalidOperationException below; resolution is requested for the
                // ConvertedSignature phase.
                Envoy typeEnvoy = await callerDefinitionGeneratingConverter.ResolveConversionEntryFileAsync(
                    (DefinitionGeneratingConverter) typeEntry.Converter, ConversionPhase.ConvertedSignature);
                return await typeEnvoy.GetInitializedTypeSignatureAsync();
            }

            throw new System.InvalidOperationException("Can only call this method with a caller ConversionEntry with a DefinitionGeneratingConverter.");
        }
    }
}
