using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Core of our service. Subclassed by factories that vary how it is created.
    /// </summary>
    internal abstract class VIMergeScriptDataServiceCore : EnvoyService, IProvideMergeScriptData
    {
        #region Abstract methods

        /// <summary>
        /// The only abstraction of our service core is how the text is generated.
        /// </summary>
        protected abstract string GetMergeText(Envoy preferredEnvoy);

        #endregion Abstract methods

        #region IProvideMergeScriptData Implementation
        /// <inheritdoc />
        public IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // With no associated envoy there is nothing to reference, so the sequence is empty
                // instead of failing.
                if (AssociatedEnvoy == null)
                {
                    yield break;
                }
                var preferredEnvoy = GetPreferredEnvoy();

                // The diagram text is built lazily through the delegate, only when a consumer asks
                // for the clipboard data.
                yield return new MergeScriptData(() => GetMergeText(preferredEnvoy), VIDiagramControl.ClipboardDataFormat, "Diagram");
                // A second entry carries the VI's absolute qualified name for consumers that
                // accept a VI reference.
                yield return new MergeScriptData(preferredEnvoy.MakeAbsoluteQualifiedName().ToSerializedString(), VirtualInstrument.VIReferenceControlFormat);
            }
        }

        #endregion

        #region Protected methods / properties

        /// <summary>
        /// Gets the preferred envoy from the TargetDefinitionTypeSupportPolicy
        /// </summary>
        protected Envoy GetPreferredEnvoy()
        {
            // This falls back to the associated envoy when no preferred envoy is available.
            var resultEnvoy = AssociatedEnvoy.TryGetPreferredEnvoy() ?? AssociatedEnvoy;
            return resultEnvoy;
        }

        /// <summary>
        /// Gets all merge scripts that match the specified filter
        /// </summary>
        /// <param name="filter">The filter, which specifies which merge scripts to include in the result</param>
        /// <returns>A result enumerable that contains all the merge scripts that matched the filter</returns>
        public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(
            IMergeScriptFilter filter)
        {
            return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
        }

        /// <summary>
        /// Gets the filter options.
        /// </summary>
        /// <param name="filter">The filter</param>
        /// <returns>The filter options which are present, null otherwise</returns>
        protected IMergeScriptFilterOptions GetFilterOptions(IMergeScriptFilter filter)
        {
            // Returns null when the filter does not provide options; callers treat that as not
            // placing source contents.
            return filter.QueryService<IMergeScriptFilterOptions>().FirstOrDefault();
        }
        #endregion
    }
}
