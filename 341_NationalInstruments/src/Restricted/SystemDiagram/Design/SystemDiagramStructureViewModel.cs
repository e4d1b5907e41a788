using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted.MetaDiagram.Design;
using System.Windows.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// A ViewModel for the SystemDiagram The SystemDiagram BlockDiagram is a first level structure shared by all <see cref="NationalInstruments.SourceModel.IRoot"/>s.
    /// </summary>
    public class SystemDiagramStructureViewModel : SystemDocumentStructureViewModel
    {
        /// <summary>
        /// Created on first read of Content and then reused, so every caller gets the same Grid
        /// instance.
        /// </summary>
        private Grid _diagram;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramStructureViewModel"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public SystemDiagramStructureViewModel(Structure structure): base(structure)
        {
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        public override object Content
        {
            get
            {
                // Not synchronized; this is only suited to reads on a single thread, as WPF
                // elements require.
                if (_diagram == null)
                {
                    _diagram = new Grid();
                }

                return _diagram;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [snap to ignore children].
        /// </summary>
        /// <value><c>true</c> if [snap to ignore children]; otherwise, <c>false</c>.</value>
        public override bool SnapToIgnoreChildren
        {
            get
            {
                // Always true for this structure, so snapping never takes child elements into
                // account.
                return true;
            }
        }

        /// <summary>
        /// Initialize context help infrastructure for this structure.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            // The base services are set up first and the diagram-specific help services are added
            // on top of them.
            base.CreateContextHelpServices();

            SystemDocumentViewModelUtilities.AddDiagramContextHelpServices(this);
        }
    }
}
