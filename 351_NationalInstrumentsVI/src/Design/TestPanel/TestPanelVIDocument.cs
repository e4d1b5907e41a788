/*
 * Provides the document for a VI opened in the test panel. InitializeToEnvoy caches the envoy's
 * Definition as a VirtualInstrument. CreateDefaultEditControls then builds a single diagram editor
 * over that instrument's block diagram. Both the cached field and the BlockDiagram property cast
 * Definition to VirtualInstrument, so any other definition type throws.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// Represents the document associated with an individual VI file.
    /// </summary>
    /// <seealso cref="SourceFileDocument" />
    [Export(typeof(TestPanelVIDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPanelVIDocument : SourceFileDocument
    {
        /// <summary>
        /// The typeIdentifier for <see cref="TestPanelVIDocument" />.
        /// </summary>
        public const string TestPanelVIDocumentIdentifier = "TestPanelVIDocument";
        
        /// <summary>
        /// Set only in InitializeToEnvoy; CreateDefaultEditControls reads its BlockDiagram, so
        /// calling that first throws on a null field.
        /// </summary>
        private VirtualInstrument _virtualInstrument;

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            var editInfos = new List<IDocumentEditControlInfo>();
            
            var vIDiagramEditInfo = new TestPanelDocumentEditControlInfo(TestPanelDiagramControl.UniqueId, this, _virtualInstrument.BlockDiagram, "Diagram");
            editInfos.Add(vIDiagramEditInfo);
            return editInfos;
        }


        /// <summary>
        /// Gets the <see cref="TestPanelDiagramControl"/> associated with this document.
        /// </summary>
        /// <value>The control.</value>
        public TestPanelDiagramControl TestPanelDiagramControl => this.ActiveEditControl as TestPanelDiagramControl;
        
        /// <inheritdoc />
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            _virtualInstrument = (VirtualInstrument)Definition;
        }

        /// <summary>
        /// Reads Definition afresh on each call instead of the cached field, so it does not depend
        /// on InitializeToEnvoy having set that field.
        /// </summary>
        internal BlockDiagram BlockDiagram => ((VirtualInstrument)Definition).BlockDiagram;
    }
}
