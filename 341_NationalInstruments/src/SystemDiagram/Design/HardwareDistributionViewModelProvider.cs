/*
 * Registers, for the distribution editor, how each hardware distribution member model gets its
 * view model. AddSupportedModels links each of the three member types to the constructor of its
 * view model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// View model provider for DistributionDocumentEditControl
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(DistributionDocumentEditControl), "NationalInstruments.SystemDiagram.SourceModel")]
    internal class HardwareDistributionViewModelProvider : ViewModelProvider
    {
        /// <inheritdoc />
        protected override void AddSupportedModels()
        {
            // Each mapping wraps the model element it is given in a new view model of the matching
            // type.
            AddSupportedModel<SystemModelDistributionMember>(e => new SystemModelDistributionMemberViewModel(e));
            AddSupportedModel<NonProjectDistributionMember>(e => new NonProjectDistributionMemberViewModel(e));
            AddSupportedModel<HardwareCategoryDistributionMember>(e => new HardwareCategoryDistributionMemberViewModel(e));
        }
    }
}
