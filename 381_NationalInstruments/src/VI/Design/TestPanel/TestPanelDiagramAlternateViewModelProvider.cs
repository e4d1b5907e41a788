using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// Exports the provider for adding alternate viewmodels to the diagram.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Export(typeof (IProvideViewModels))]
    [ExportProvideViewModels(typeof (TestPanelDiagramControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class TestPanelDiagramAlternateViewModelProvider :ViewModelProvider
    {
        /// <summary>
        /// Creates a new instance of <see cref="TestPanelDiagramAlternateViewModelProvider"/>
        /// </summary>
        public TestPanelDiagramAlternateViewModelProvider()
        {
            // In the test panel diagram every DataAccessor gets the label-only view model in place
            // of its standard editor.
            AddSupportedModel<DataAccessor>(
                e => new TestPanelDiagramDataAccessorViewModel(e));
        }
    }

    
}
