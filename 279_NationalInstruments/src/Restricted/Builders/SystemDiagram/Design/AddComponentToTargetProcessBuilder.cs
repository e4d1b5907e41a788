using NationalInstruments.SourceModel;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Shared creation policy means one builder instance per container serves every Build call.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AddComponentToTargetProcessBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Called to register Process-specific services for creating, adding, and removing system diagram resources.
        /// </summary>
        /// <param name="helper">Process Service Builder Helper.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            //Both chassis and cRIO can host components. So register SystemDiagramAddCommandService both for App 
            //as well as Lib.
            helper.RegisterService<SystemDiagramAddCommandService, TargetKind>(new LibrarySystemDiagramAddCommandService());
            // Two services are registered for the same TargetKind key; both are needed so targets
            // offer add commands for libraries and for applications.
            helper.RegisterService<SystemDiagramAddCommandService, TargetKind>(new ApplicationSystemDiagramAddCommandService());
        }
    }
}
