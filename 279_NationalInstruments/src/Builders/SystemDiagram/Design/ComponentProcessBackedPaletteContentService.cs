using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.MocCommon.Components.Design;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// A concrete implementation of the abstract <see cref="ProcessBackedPaletteAggregatingServiceBase"/>.
    /// </summary>
    public class ComponentProcessBackedPaletteContentService : ProcessBackedPaletteAggregatingServiceBase, IComponentItemPaletteElementLeafFactory
    {
        /// <summary>Specify the composition host which will assembled the content service.  </summary>
        private ICompositionHost Host { get; }

        /// <summary>
        /// Created once in the constructor and passing this service, so the provider can call back
        /// to create palette leaves.
        /// </summary>
        private readonly ComponentPaletteProvider _componentPaletteProvider;

        /// <summary>
        /// Number of started updates not yet finished; it goes below zero only when FinishUpdate is
        /// called too often.
        /// </summary>
        private int _updatesInProgress;
        /// <summary>
        /// Incremented on every start and never decremented in this class.
        /// </summary>
        private int _updateCounter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentProcessBackedPaletteContentService"/> class.
        /// </summary>
        /// <param name="host">Specify the host in which the service will be assembled.</param>
        public ComponentProcessBackedPaletteContentService(ICompositionHost host)
        {
            Host = host;
            // Created after Host is set, because the provider is built from it.
            _componentPaletteProvider = new ComponentPaletteProvider(Host, this);
        }

        /// <summary>
        /// Get the <see cref="ComponentPaletteProvider"/>.
        /// </summary>
        protected virtual ComponentPaletteProvider ComponentPaletteProvider => _componentPaletteProvider;

        /// <summary>
        /// Gets the palette content for the component editor.
        /// </summary>
        /// <remarks>
        /// NOTE: This method <b>not</b> thread safe.
        /// </remarks>
        /// <returns>An enumeration of palette elements for the specified source content.</returns>
        protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(
			ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            // If the content has no associated envoy, don't look for additional palette items
            var envoy = content.GetAssociatedEnvoy();
            // Content without an envoy gives an empty palette that is already completed.
            return envoy is null ? Task.FromResult(Enumerable.Empty<PaletteElement>()) : ComponentPaletteProvider.GetPaletteElementsAsync(paletteManager.PaletteKey, envoy);
        }

        /// <inheritdoc/>
        public virtual PaletteElementLeaf CreatePaletteElementLeaf(Envoy componentItemEnvoy)
        {
            // Callers can override this to supply a different leaf type.
            return new MocCommon.Components.Design.ComponentItemPaletteElementLeaf(componentItemEnvoy);
        }

        /// <summary>
        /// Gets a value indicating whether the service is updating the palette with backing code.
        /// </summary>
        /// <remarks>
        /// This property is thread-safe.
        /// </remarks>
        [Obsolete("Asynchronously wait for the specific palette change you expect.")]
        public bool Updating => _updatesInProgress > 0;

        
        /// <summary>
        /// Called when update is started.
        /// </summary>
        /// <remarks>
        /// This method is thread-safe.
        /// </remarks>
        [Obsolete("Asynchronously wait for the specific palette change you expect.")]
        public void StartUpdate()
        {
            // Interlocked keeps the counters correct when calls overlap across threads.
            Interlocked.Increment(ref _updatesInProgress);
            Interlocked.Increment(ref _updateCounter);
        }


        /// <summary>
        /// Called when update is finished.
        /// </summary>
        /// <remarks>
        /// This method is thread-safe.
        /// </remarks>
        [Obsolete("Asynchronously wait for the specific palette change you expect.")]
        public void FinishUpdate()
        {
            // The counter keeps its negative value after the throw, so Updating stays false until
            // enough StartUpdate calls bring it back up.
            if (Interlocked.Decrement(ref _updatesInProgress) < 0) // if the value after decrement is less than 0, then we called FinishUpdate too many times
            {
                ExceptionGenerator.ThrowInvalidState("Invalid usage of ComponentProcessBackedContentService.FinishUpdate()"); // Invalid caller usage.
            }
        }

        /// <inheritdoc/>
        public PaletteElementCategory GetSoftwareCategory(Palette palette)
        {
            // The software category is always looked up through the shared utilities rather than
            // per component.
            return NationalInstruments.SystemDiagram.SourceModel.SystemDiagramProjectItemsPaletteUtilities.GetSoftwareCategory(palette);
        }
    }
}
