/*
 * Supplies the view model for nested system diagrams, which differs from its base document view
 * model only in adding a system-diagram context help info service.
 */
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// The view model for a <see cref="SystemDiagramNestedDiagram"/>.
    /// </summary>
    public class SystemDiagramViewElementParentViewModel : SystemDocumentViewElementParentViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diagram">The SourceModel Diagram.</param>
        public SystemDiagramViewElementParentViewModel(Diagram diagram)
            : base(diagram)
        {
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // This runs after the base call, so the base services are created first; the added
            // help service is given this view model.
            SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(this));
        }
    }
}
