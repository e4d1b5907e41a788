using System.Threading.Tasks;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    // Written new (no part declares it): the category that SystemDiagramReferencesPaletteLoader puts on a document's
    // palette, in the form of its sibling SharedResourceCollectionPaletteElementCategory: the processes of the project's
    // system diagram, kept in step with the diagram's tree.

    /// <summary>
    /// The palette category of the items defined in the project's system diagram.
    /// </summary>
    internal sealed class SystemDiagramReferencesPaletteElementCategory : FacadeBackedPaletteElementCategoryRoot
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramReferencesPaletteElementCategory"/> class.
        /// </summary>
        /// <param name="envoyForPalette">The envoy of the document whose palette shows the category.</param>
        /// <param name="definition">The project's system diagram definition.</param>
        /// <param name="paletteKey">The key of the palette.</param>
        public SystemDiagramReferencesPaletteElementCategory(Envoy envoyForPalette, Definition definition, PaletteKey paletteKey)
            : base(envoyForPalette, definition, paletteKey, definition.ReferencingEnvoy.Name.Last, null,
                DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueIdForCategory(definition.ReferencingEnvoy.Name.Last), 0.1)
        {
            Collapsible = false;
            BackgroundImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ProjectItemsCategoryDefaultBackground_40x40.xml";
        }

        /// <inheritdoc />
        protected override async Task PopulatePaletteAsync()
        {
            var rootTree = FindAssociatedRootTree();
            if (rootTree == null)
            {
                return;
            }

            foreach (IProcess process in rootTree.DescendantProcesses)
            {
                await AddContentToPaletteAsync(process);
            }
        }

        /// <inheritdoc />
        protected override void RegisterObserversCore()
        {
            base.RegisterObserversCore();
            FindAssociatedRootTree()?.AddObserver(this);
        }

        /// <inheritdoc />
        protected override void UnregisterObserversCore()
        {
            base.UnregisterObserversCore();
            FindAssociatedRootTree()?.RemoveObserver(this);
        }
    }
}
