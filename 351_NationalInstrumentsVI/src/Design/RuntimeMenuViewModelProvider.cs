using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the ViewModels for Menus in Runtime, which entails the same Shortname stripping in the headers as in the Editor
    /// </summary>
    [ExportProvideViewModels(typeof(MenuDocumentEditControl), "NationalInstruments.PanelCommon.SourceModel")]
    [PartMetadata("RootContainer", "")]
    [Weight(0.6)]
    public class RuntimeMenuViewModelProvider : ViewModelProvider
    {
        ///<inheritdoc/>
        protected override void AddSupportedModels()
        {
            // Every MenuModel gets a RuntimeMenuViewModel through this provider.
            AddSupportedModel<MenuModel>(e => new RuntimeMenuViewModel(e));
        }
    }
}
