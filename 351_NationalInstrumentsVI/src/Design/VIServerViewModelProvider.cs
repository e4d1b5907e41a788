using System.ComponentModel.Composition;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Providers for the view models for LabVIEW models.
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl), "NationalInstruments.VI.SourceModel")]
    [PartMetadata("RootContainer", "")]
    public sealed class VIServerViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Registers the diagram element types that are supported by the view models registered in this Provider.
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Each registration maps one model type to a factory for its view model, so a diagram
            // element of that type gets the matching view model. Model types not added here get no
            // view model from this provider.
            AddSupportedModel<RunVI>(e => new RunVIViewModel(e));
            AddSupportedModel<AbortVI>(e => new AbortVIViewModel(e));
            // PauseVI is registered here like the others, so the editor shows pause nodes with the
            // same wrapping as run and abort nodes.
            AddSupportedModel<PauseVI>(e => new PauseVIViewModel(e));
            AddSupportedModel<GetControlValue>(e => new GetControlValueViewModel(e));
            AddSupportedModel<SetControlValue>(e => new SetControlValueViewModel(e));
        }
    }
}
