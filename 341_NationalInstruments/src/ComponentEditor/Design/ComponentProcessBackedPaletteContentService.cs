using NationalInstruments.Restricted.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Custom component process backed palette provider.
    /// </summary>
    public class ComponentProcessBackedPaletteContentService : ProcessBackedPaletteAggregatingServiceBase, IComponentItemPaletteElementLeafFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentProcessBackedPaletteContentService"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        public ComponentProcessBackedPaletteContentService(ICompositionHost host)
        {
            Host = host;
            _componentPaletteProvider = new ComponentPaletteProvider(Host, this);
        }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        private ICompositionHost Host
        {
            get;
        }

        /// <inheritdoc />
        protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(
            ISystemModelContent content,
            string paletteName,
            IFacadeBackedPaletteManager paletteManager)
        {
            // The palette name is not used; palette elements are selected by the manager's palette
            // key and the content's envoy.
            return GetPaletteElementsAsync(paletteManager.PaletteKey, content);
        }

        /// <summary>
        /// Asynchronously creates palette elements from a palette key and content.
        /// </summary>
        /// <param name="paletteKey">The palette key.</param>
        /// <param name="content">The content for the palette.</param>
        /// <returns>The collection of palette elements</returns>
        protected Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(PaletteKey paletteKey, ISystemModelContent content)
        {
            var envoy = content.GetAssociatedEnvoy();
            // Content with no associated envoy yields an empty palette rather than an exception.
            if (envoy == null)
            {
                return Task.FromResult(Enumerable.Empty<PaletteElement>());
            }
            return _componentPaletteProvider.GetPaletteElementsAsync(paletteKey, envoy);
        }

        /// <summary>
        /// Creates a palette element for a component item envoy.
        /// </summary>
        /// <param name="componentItemEnvoy">The component item envoy.</param>
        /// <returns>The created palette element.</returns>
        public virtual PaletteElementLeaf CreatePaletteElementLeaf(Envoy componentItemEnvoy)
        {
            // Virtual so a derived service can supply a different leaf type for component items.
            return new ComponentItemPaletteElementLeaf(componentItemEnvoy);
        }

        /// <summary>
        /// Gets the software category of a palette: the system diagram's software category, under which the component
        /// editor's palette provider adds the component items' leaves (null when the palette has none).
        /// </summary>
        /// <param name="palette">The palette.</param>
        /// <returns>The software category.</returns>
        public virtual PaletteElementCategory GetSoftwareCategory(Palette palette)
        {
            return NationalInstruments.SystemDiagram.SourceModel.SystemDiagramProjectItemsPaletteUtilities.GetSoftwareCategory(palette);
        }

        /// <summary>
        /// Gets a value indicating whether this palette content service is being updated.
        /// </summary>
        /// <value><c>True</c> if this instance is updating, otherwise <c>false</c>.</value>
        [Obsolete("Asynchronously wait for the specific palette change you expect.")]
        public bool Updating
        {
            // A count rather than a flag, so overlapping StartUpdate calls keep this true until
            // every matching FinishUpdate has run.
            get { return _updatesInProgress > 0; }
        }

        /// <summary>
        /// Indicates to the service that an update has started.
        /// </summary>
        [Obsolete("Asynchronously wait for the specific palette change you expect.")]
        public void StartUpdate()
        {
            // Interlocked because updates may start and finish on different threads.
            Interlocked.Increment(ref _updatesInProgress);
            // This counter only ever grows and is never read back in this class.
            Interlocked.Increment(ref _updateCounter);
        }

        /// <summary>
        /// Indicates to the service that an update has finished.
        /// </summary>
        [Obsolete("Asynchronously wait for the specific palette change you expect.")]
        public void FinishUpdate()
        {
            // A FinishUpdate without a matching StartUpdate drives the count below zero, which is
            // reported as an invalid state.
            if (Interlocked.Decrement(ref _updatesInProgress) < 0)
            {
                ExceptionGenerator.ThrowInvalidState("Invalid usage of ComponentProcessBackedContentService.FinishUpdate()");
            }
        }

        private readonly ComponentPaletteProvider _componentPaletteProvider;
        private int _updatesInProgress;
        private int _updateCounter;
    }
}
