using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// A class that exports the IProjectCreation composition part.This part is used to access the ProjectCreation event on a project
    /// </summary>
    [Export(typeof(IProjectCreation))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NonDefaultTarget : IProjectCreation
    {
        /// <inheritdoc />
        public void OnProjectCreation(Project project)
        {
            // Delegates so that every new project gets the preferred default target, if one is
            // stored.
            TargetManager.OnProjectCreation(project);
        }
    }
}
