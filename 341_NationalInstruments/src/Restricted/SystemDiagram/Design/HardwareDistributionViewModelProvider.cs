/*
 * Registers view-model factories for the distribution document editor, so each kind of
 * distribution member shown there gets its matching view model. The constructor maps three member
 * model types to view-model constructors, and the shell picks a mapping by model type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [ExportProvideViewModels(typeof(DistributionDocumentEditControl))]
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution")]
    public class HardwareDistributionViewModelProvider : Shell.ViewModelProvider
    {
        public HardwareDistributionViewModelProvider()
        {
            // Each lambda receives the model element and wraps it in a new view model.
            AddSupportedModel<SystemModelDistributionMember>(e => new SystemModelDistributionMemberViewModel(e));
            AddSupportedModel<NonProjectDistributionMember>(e => new NonProjectDistributionMemberViewModel(e));
            AddSupportedModel<HardwareCategoryDistributionMember>(e => new HardwareCategoryDistributionMemberViewModel(e));
        }
    }
}
