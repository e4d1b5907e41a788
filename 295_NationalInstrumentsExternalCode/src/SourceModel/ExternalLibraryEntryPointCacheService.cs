/*
 * Answers signature-cache queries for an external library entry point: a parameter's default value
 * is read from the cached parameter entries, while default-value text, current value, panel,
 * diagram and icon are always reported as absent. Every out value is set to null first, so callers
 * get null whenever the method returns false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Service that answers questions as present in Source Model cache.
    /// </summary>
    public abstract class ExternalLibraryEntryPointCacheService : MocCommonFunctionSignatureCacheService
    {
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Resolver is internal.")]
        public override bool TryGetDefaultValue(string parameterName, out object defaultValue)
        {
            defaultValue = null;
            // Takes the first cached parameter whose name matches; if that entry is not an
            // ExternalLibraryDiagramParameterCacheInfo, the `as` cast gives null and the lookup
            // counts as a miss.
            var cachedInfo = FunctionSignatureCache.CachedParameters.FirstOrDefault(d => d.Name == parameterName) as ExternalLibraryDiagramParameterCacheInfo;
            if (cachedInfo != null)
            {
                defaultValue = cachedInfo.DefaultValue;
                // Returns true even when the cached DefaultValue is itself null, so true means
                // "parameter found", not "value present".
                return true;
            }
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Resolver is internal.")]
        public override bool TryGetDefaultValueText(string parameterName, out string defaultValueText)
        {
            // No default-value text is kept in this cache, so this always misses.
            defaultValueText = null;
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Resolver is internal.")]
        public override bool TryGetCurrentValue(string parameterName, out object currentValue)
        {
            // Current values are never cached here either.
            currentValue = null;
            return false;
        }

        /// <inheritdoc/>
        public override bool HasPanel()
        {
            // In the future we could look for a front panel owned by this method, but for now we can just directly return false, saving the look-up.
            return false;
        }

        /// <inheritdoc/>
        public override bool HasDiagram()
        {
            // Entry points handled by this service always report no diagram.
            return false;
        }

        /// <inheritdoc/>
        public override bool HasIcon()
        {
            // Nor any icon.
            return false;
        }
    }
}
