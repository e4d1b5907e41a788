using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// A ViewModelProvider for <see cref="TestPanelDiagramControl"/>, which provides ViewModels intended for
    /// use in the test panel editor and which offer localized editing support for constants as 
    /// well as other content related to the test panel editor. 
    /// </summary>
    [ExportProvideViewModels(typeof(TestPanelDiagramControl), "NationalInstruments.MocCommon.SourceModel")]
    [PartMetadata("RootContainer", "")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class TestPanelDiagramAlternateViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Only DataAccessor gets an alternate view model on the test panel diagram. Other models
        /// fall through to the other providers.
        /// </summary>
        protected override void AddSupportedModels()
        {
            AddSupportedModel<DataAccessor>(e => new TestPanelDiagramDataAccessorViewModel(e));
        }
    }
}
