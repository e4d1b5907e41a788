/*
 * Registers a factory for ProjectDiffEditControl that builds a ProjectDiffEditControlViewModel
 * around each Project model it is asked to wrap.
 */
using System;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    [ExportProvideViewModels(typeof(ProjectDiffEditControl))]
    public class ProjectDiffEditControlViewModelProvider : ViewModelProvider
    {
        public ProjectDiffEditControlViewModelProvider()
        {
            AddSupportedModel<Project>(e => new ProjectDiffEditControlViewModel(e));
        }
    }
}
