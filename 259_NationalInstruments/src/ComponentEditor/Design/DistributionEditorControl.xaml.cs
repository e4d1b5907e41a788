using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides the view models for the elements shown in the distribution editor.
    /// </summary>
    [ExportProvideViewModels(typeof(DistributionDocumentEditControl))]
    public class DistributionViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionViewModelProvider" /> class.
        /// </summary>
        public DistributionViewModelProvider()
        {
            // Each source model type gets its matching view model; a model type not registered
            // here has no view model in the distribution editor.
            AddSupportedModel<DistributionDefinition>(e => new DistributionViewModel(e));
            AddSupportedModel<DistributionOutput>(e => new DistributionOutputViewModel(e));
            AddSupportedModel<DistributionMemberDependencySource>(e => new DistributionMemberItemViewModel(e));
            AddSupportedModel<DistributionDependencyContent>(e => new DistributionDependencyItemViewModel(e));
        }
    }
}
