/*
 * Supplies context palette entries for one .NET type, identified by the ValriTor it was built
 * with. Palette unique ids are kept in a lock-guarded set, which callers fill and empty through
 * AddPaletteUniqueId and RemovePaletteUniqueId. GetPaletteElementsAsync takes a snapshot of those
 * ids and resolves it against the requested palette. When no id resolves and the export feature
 * toggle is on, it asks DotNetTypeServiceProvider for the DotNetInterfaceDefinition envoy that
 * exposes the type's assembly. If that definition already holds the type, it waits for the type's
 * palette to appear; otherwise it registers a new ExportDotNetTypePaletteCategory.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static NationalInstruments.Restricted.FeatureToggles.ExternalCodeFeatureToggles;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    internal class DotNetContextPaletteItemsProvider : IContextPaletteItemsProvider
    {
        /// <summary>
        /// Guards every read and write of _palettesCreatedForType, because the set itself is not
        /// synchronized.
        /// </summary>
        private readonly object _lockPalettesCreatedForType = new object();
        /// <summary>
        /// Unique ids of the palette elements tracked for this type; the set is allocated on first
        /// access.
        /// </summary>
        private readonly System.Lazy<ThriftyHashSet<string>> _palettesCreatedForType;
        /// <summary>
        /// The type this provider serves. Its assembly name selects the definition envoy, and it is
        /// passed into any export category created here.
        /// </summary>
        private readonly DataTypes.ValriTor _valriTor;

        public DotNetContextPaletteItemsProvider(DataTypes.ValriTor valriTor)
        {
            _palettesCreatedForType = new System.Lazy<ThriftyHashSet<string>>();
            _valriTor = valriTor;
        }

        /// <summary>
        /// Answers whether this context palette provider is statically created for a given type.
        /// </summary>
        public bool IsStatic => false;

        /// <summary>
        /// Add or remove <see cref="ExportDotNetTypePaletteCategory"/>(s)
        /// </summary>
        internal void AddPaletteUniqueId(string uniqueId)
        {
            lock (_lockPalettesCreatedForType)
            {
                _palettesCreatedForType.Value.Add(uniqueId);
            }
        }

        /// <summary>
        /// Once an id is removed here, later snapshots no longer include it.
        /// </summary>
        internal void RemovePaletteUniqueId(string uniqueId)
        {
            lock (_lockPalettesCreatedForType)
            {
                _palettesCreatedForType.Value.Remove(uniqueId);
            }
        }

        /// <summary>
        /// Copies the set under the lock so that callers can enumerate and resolve ids without
        /// holding it.
        /// </summary>
        private List<string> GetPaletteUniqueIdsSnapshot()
        {
            lock (_lockPalettesCreatedForType)
            {
                return _palettesCreatedForType.Value.ToList();
            }
        }

        /// <summary>
        /// Build elements for this provider
        /// </summary>
        /// <param name="palette">Palette the elements will go into</param>
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
        {
            // Ids that the given palette cannot resolve yield null and are dropped, so only
            // elements present in this palette are returned.
            var paletteElements = GetPaletteUniqueIdsSnapshot().Select(palette.GetPaletteElement)
                .WhereNotNull();

            foreach (var paletteElement in paletteElements)
            {
                paletteElement.DefaultPaletteViewStyleForContext = PaletteViewStyle.Icon;
            }

            // Falls back only when no tracked id resolves and the feature toggle is on; otherwise
            // the result is returned as is, even when it is empty.
            if (paletteElements.IsEmpty() && IsExportTypeToDniFromContextPaletteEnabled)
            {
                // Show the export target palette in the empty context palette
                return await CreatePaletteElementsForNonExportedTypeAsync(palette);
            }

            return paletteElements;
        }

        private async Task<IEnumerable<PaletteElement>> CreatePaletteElementsForNonExportedTypeAsync(Palette palette)
        {
            // The host comes from the palette's key envoy. The lookup returns the first registered
            // definition that exposes this type's assembly, or null.
            var envoy = await palette.Key.Envoy.Host.GetSharedExportedValue<DotNetTypeServiceProvider>().GetDotNetInterfaceDefinitionEnvoyAsync(_valriTor.GetDotNetAssemblyName());
            if (envoy != null)
            {
                // True only when the definition already holds an initialized model for this type.
                if (IsTypeAlreadyAddedToDni(envoy))
                {
                    // Type was just added to DNI, so wait for its palette to populate.
                    await envoy.Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(
                        NationalInstruments.Core.ActivityResourceAffinities.None,
                        AsyncTaskPriorityToken.WorkerNormal,
                        "Wait for exported type palette to populate",
                        () => GetPaletteUniqueIdsSnapshot().Select(palette.GetPaletteElement).WhereNotNull().Any())
                        .ConfigureAwait(true);

                    // Resolves the snapshot again so that ids registered while waiting are
                    // included.
                    return GetPaletteUniqueIdsSnapshot().Select(palette.GetPaletteElement)
                                .WhereNotNull();
                }
                else
                {
                    // Holding the lock keeps the emptiness check and the registration of a new
                    // category from interleaving with other adds or removes. The locks taken
                    // inside the snapshot and AddPaletteUniqueId re-enter the same monitor.
                    lock (_lockPalettesCreatedForType)
                    {
                        var elements = GetPaletteUniqueIdsSnapshot().Select(palette.GetPaletteElement)
                            .WhereNotNull();

                        if (elements.IsEmpty())
                        {
                            AddDotNetTypeContextPaletteUsageEvent.RecordAddDotNetTypeContextPaletteShown();

                            var exportTypePaletteCategory = new ExportDotNetTypePaletteCategory(
                                palette.TopElement, envoy, _valriTor);

                            // Tracks the new category's id so that later snapshots include it.
                            AddPaletteUniqueId(exportTypePaletteCategory.UniqueId);
                            return EnumerableHelper.ToEnumerable(exportTypePaletteCategory);
                        }

                        return elements;
                    }
                }
            }

            // No registered definition exposes the type's assembly, so nothing is offered.
            return Enumerable.Empty<PaletteElement>();
        }

        /// <summary>
        /// The null-conditional lookups make a missing namespace or type model count as not added.
        /// The result is true only when both models exist and the type model is initialized.
        /// </summary>
        private bool IsTypeAlreadyAddedToDni(Envoy dotNetInterfaceDefinitionEnvoy)
        {
            var dniDefinition = (DotNetInterfaceDefinition)dotNetInterfaceDefinitionEnvoy.ReferenceDefinition;
            var type = DataTypes.DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(_valriTor);
            return dniDefinition.FindNamespaceModel(type.Namespace)?
                        .FindTypeModel(type)?.IsInitialized() == true;
        }
    }
}
