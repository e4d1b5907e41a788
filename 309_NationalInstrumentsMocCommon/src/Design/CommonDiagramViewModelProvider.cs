using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A MEF exported class that provides ViewModels for a limited number of SourceModel.Element's
    /// specific to supporting the Common diagram artifacts that depend on UIModel.
    /// </summary>
    [PartMetadata(PartMetadataConstants.RootContainer, "")]
    [ExportProvideViewModels(typeof(DocumentEditControl), "NationalInstruments.MocCommon.SourceModel")]
    public class CommonDiagramViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// <see cref="ViewModelProvider.AddSupportedModels()"/>
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Each line maps one model type to the factory that builds its view model when that
            // element appears in a document edit control.
            base.AddSupportedModel<PlaceholderNode>(e => new PlaceholderNodeViewModel(e));
            base.AddSupportedModel<DataAccessor>(e => new DataAccessorEditor(e));
            // Enum, ring and combo box constants share one view model, so a change to it affects
            // all three constant kinds.
            base.AddSupportedModel<EnumConstantInfo>(e => new SelectorLiteralInfoViewModel(e));
            base.AddSupportedModel<RingConstantInfo>(e => new SelectorLiteralInfoViewModel(e));
            base.AddSupportedModel<ComboBoxConstantInfo>(e => new SelectorLiteralInfoViewModel(e));
            // Hidden proxy methods for Input Output Mode property should be supported
            base.AddSupportedModel<ControlProxyMethod>(e => new ControlProxyMethodViewModel(e));
        }
    }
}
