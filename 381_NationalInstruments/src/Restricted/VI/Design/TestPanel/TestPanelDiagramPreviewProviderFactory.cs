using System;
using System.ComponentModel.Composition;
using NationalInstruments.VI.Design;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.VI.Design.TestPanel
{
    /// <summary>
    /// Factory class for test panel diagram preview provider
    /// </summary>
    [Export(typeof(ITestPanelDiagramPreviewProviderFactory))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPanelDiagramPreviewProviderFactory : ITestPanelDiagramPreviewProviderFactory
    {
        #region Public

        /// <summary>
        /// Gets the type of the diagram editor.
        /// </summary>
        /// <value>
        /// <see cref="Type"/>.
        /// </value>
        public Type EditorType
        {
            // The preview is hosted in the block diagram editor, so callers use this type to match
            // the editor that owns the preview.
            get { return typeof(VIDiagramControl); }
        }

        /// <summary>
        /// Create the test panel diagram preview provider
        /// </summary>
        /// <param name="testPanelHost"><see cref="ICompositionHost"/>.</param>
        /// <returns><see cref="ITestPanelDiagramPreviewProvider"/>.</returns>
        public ITestPanelDiagramPreviewProvider CreateTestPanelPreviewProvider(ICompositionHost testPanelHost)
        {
            // A new control is built on every call and only its provider is returned; with the
            // NonShared policy each import gets its own factory as well.
            return new TestPanelDiagramPreviewControl(testPanelHost).PreviewProvider;
        }

        #endregion
    }
}
