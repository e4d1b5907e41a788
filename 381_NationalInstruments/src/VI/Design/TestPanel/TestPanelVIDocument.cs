using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// Marker <see cref="ExportAttribute"/> for the .viti's SourceFileDocumentType.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public sealed class TestPanelVIDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// Our export identifier
        /// </summary>
        public const string ExportIdentifierKey = "{095B1CFD-CA86-42D2-ADF2-1A9AB3E6C2BB}";

        /// <summary>
        /// Implements <see cref="DocumentType.CreateDocument(Envoy)"/> to create a strongly typed document.
        /// </summary> 
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy is ignored; the host builds the document, so its MEF imports are
            // satisfied. The document is bound to the envoy later in InitializeToEnvoy.
            return Host.CreateInstance<TestPanelVIDocument>();
        }
    }
    
    /// <summary>
    /// Document for the test panel
    /// </summary>
    [Export(typeof(TestPanelVIDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPanelVIDocument : SourceFileDocument
    {
        /// <summary>
        /// Unique identifier for the TestPanelVIDocument.
        /// </summary>
        public const string TestPanelVIDocumentIdentifier = "TestPanelVIDocument";

        private VirtualInstrument _virtualInstrument;

        /// <summary>
        /// Creates the default edit controls,
        /// </summary>
        /// <returns>An enumeration of edit control infos.</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            var retainedWireInfos = new List<IDocumentEditControlInfo>();

            // The root is read from the field set in InitializeToEnvoy, so edit controls can only
            // be created after that call.
            var diagramEditInfo = new TestPanelDocumentEditControlInfo(TestPanelDiagramControl.UniqueId, this, _virtualInstrument.BlockDiagram, "Diagram");
            retainedWireInfos.Add(diagramEditInfo);

            return retainedWireInfos;
        }

        /// <summary>
        /// Gets the currently active test panel editor.  This
        /// may be null if the test panel editor is not the active edit
        /// control.
        /// </summary>
        public TestPanelDiagramControl TestPanelDiagramControl
        {
            get
            {
                // This is null whenever another edit control is the active one.
                return ActiveEditControl as TestPanelDiagramControl;
            }
        }

        /// <summary>
        /// Initializes this instance to the specified envoy.
        /// </summary>
        /// <param name="envoy">The envoy used to initialize.</param>
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            _virtualInstrument = (VirtualInstrument) Definition;
        }

        internal BlockDiagram BlockDiagram
        {
            get
            {
                // This reads Definition each time rather than the cached field, so it follows the
                // current definition.
                return ((VirtualInstrument) Definition).BlockDiagram;
            }
        }
    }
}
