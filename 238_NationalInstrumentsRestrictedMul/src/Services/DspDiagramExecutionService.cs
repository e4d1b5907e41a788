/*
 * Provides the function execution service for DSP diagram models, created by the factory below for
 * targeted envoys. Build-spec resolution is handed to the component extensions helper. Before
 * debugging, the service opens the diagram's editor for the executable's clone path, so that the
 * document can set up its debuggable function for that clone.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    public class DspDiagramExecutionService : FunctionExecutionService
    {
        /// <inheritdoc />
        protected override IEnumerable<Envoy> ResolveUnderDefaultBuildSpec(NationalInstruments.Linking.IQualifiedScope scopeContainingBuildSpec, NationalInstruments.Core.QualifiedName name)
        {
           return NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.ResolveUnderDefaultBuildSpec(scopeContainingBuildSpec, name);
        }

        /// <inheritdoc />
        protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
        {
            var executable = debuggable.Executable;
            // The clone path identifies which running instance of the diagram this is. It selects
            // both the editor to open and the debuggable function to request.
            ClonePath clonePath = GetClonePathForExecutable(executable);
            var editor = AssociatedEnvoy.Edit(clonePath, typeof(DspDiagramControl));
            // Edit may give back no editor, or an editor whose document is not a
            // DspDiagramDocument; in either case the method does nothing.
            var document = editor != null ? editor.Document as DspDiagramDocument : null;
            if (document != null)
            {
                // The return value is discarded; the call is made only for its effect on the
                // document for this clone path.
                document.GetDebuggableFunction(clonePath);
            }
        }
    }

    [ExportEnvoyServiceFactory(typeof(NationalInstruments.Compiler.IFunctionExecutionService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    [BindOnTargeted]
    public class DspDiagramExecutionServiceInitialization : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            return new DspDiagramExecutionService();
        }
    }
}
