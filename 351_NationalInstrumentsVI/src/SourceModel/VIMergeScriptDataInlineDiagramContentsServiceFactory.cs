using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The part is only composed when the palette diagram contents toggle is on, and its weight
    /// places it relative to the plain merge script factory.
    /// </summary>
    [PartMetadata("RequiredFeatureToggle",
        "PlatformFramework.FeatureToggle.PaletteItemPlaceDiagramContents")]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ExportEnvoyServiceFactory(
        typeof(IProvideMergeScriptData))]
    [Weight(0.25)]
    internal class VIMergeScriptDataInlineDiagramContentsServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new VIMergeScriptDataInlineDiagramContentsService();
        }

        /// <summary>
        /// A service that provides diagram contents to be placed inline
        /// </summary>
        private class VIMergeScriptDataInlineDiagramContentsService : VIMergeScriptDataServiceCore
        {
            /// <summary>
            /// The cache stays null until a load succeeds, and it is never cleared, so later calls
            /// reuse the first text that was generated.
            /// </summary>
            private string _cachedMergeText = default;

            /// <inheritdoc />
            protected override string GetMergeText(Envoy preferredEnvoy)
            {
                // Added an empty string check in case of optional palettes.
                if (string.IsNullOrEmpty(_cachedMergeText))
                {
                    // Whether the cache is null or empty, the result is always an empty string,
                    // never null.
                    return string.Empty;
                }

                return _cachedMergeText;
            }

            /// <inheritdoc />
            public override async Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(
                IMergeScriptFilter filter)
            {
                // Only requests for the Diagram palette that ask to place source contents get
                // inline contents; all others get an empty result.
                if (filter.PaletteIdentifier != "Diagram")
                {
                    return Enumerable.Empty<MergeScriptData>();
                }

                if (!(GetFilterOptions(filter)?.PlaceMergeSourceContents ?? false))
                {
                    return Enumerable.Empty<MergeScriptData>();
                }

                // The text has to be cached before the base call, because GetMergeText only reads
                // the cache and cannot load the envoy itself.
                await CacheMergeTextAsync();

                return await base.GetFilteredMergeScriptsAsync(filter);
            }

            /// <summary>
            /// Gets the merge text asynchronously, and caches the result
            /// </summary>
            private async Task CacheMergeTextAsync()
            {
                try
                {
                    var preferredEnvoy = GetPreferredEnvoy();
                    // The loaded definition is only used while the load scope is held, so the text
                    // is generated inside the using block.
                    using (await preferredEnvoy.LoadAsync())
                    {
                        _cachedMergeText = GenerateMergeText(preferredEnvoy);
                    }
                }
                catch (EnvoyLoadException)
                {
                    // Don't set _cachedMergeText in the instance that we couldn't load the envoy.
                }
            }

            /// <summary>
            /// Generates the merge text from the block diagram contents of the VI
            /// </summary>
            private string GenerateMergeText([NotNull] Envoy preferredEnvoy)
            {
                // A definition that is not a VirtualInstrument makes this cast throw, while a null
                // definition yields empty text.
                var vi = (VirtualInstrument)preferredEnvoy.ReferenceDefinition;

                if (vi == null)
                {
                    return string.Empty;
                }

                // Unlike the single method call script, this builder makes a script for the palette.
                var builder = new MergeScriptBuilder(Host, MergeScriptType.AddToCatalog);

                AddBlockDiagramContentsToBuilder(builder, vi);

                return builder.ToString();
            }

            /// <summary>
            /// Adds the block diagram contents from the VI to the builder
            /// </summary>
            private void AddBlockDiagramContentsToBuilder(MergeScriptBuilder builder, VirtualInstrument vi)
            {
                var components = vi.BlockDiagram.Components;

                // Every component of the block diagram is copied as it is, rather than as a call
                // to the VI.
                builder.AddElements(components);
            }
        }
    }
}
