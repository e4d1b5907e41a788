using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A MEF exported class that provides ViewModels for a limited number of SourceModel.Element's
    /// specific to supporting the Common diagram artifacts that depend on UIModel.
    /// </summary>
    [BindsToKeyword("UserSettings")]
    [PartMetadata(PartMetadataConstants.RootContainer, "")]
    [ExportProvideViewModels(typeof(DocumentEditControl), "NationalInstruments.MocCommon.SourceModel")]
    public class CommonDiagramFlagViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// <see cref="ViewModelProvider.AddSupportedModels()"/>
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Each model type maps to a factory that receives the model element and returns its
            // view model; only breakpoints and probes are served here, and only where the
            // "UserSettings" keyword binds this provider.
            base.AddSupportedModel<Breakpoint>(e => new BreakpointViewModel(e));
            // Probes get their own view model type, so the two flag kinds are never built by the
            // same factory.
            base.AddSupportedModel<Probe>(e => new ProbeViewModel(e));
        }
    }
}
