/*
 * Creates a VIExecutionService for VI MoC envoys. Before debug events are handled, the service
 * locates the clone path of the debuggable's executable. It then asks the associated envoy for an
 * edit control of the VI diagram control type at that path. If the edit control holds a
 * VIDocument, the service asks the document for its debuggable function at that clone path.
 */
using System.Diagnostics.CodeAnalysis;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.Shell;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.VI.Compiler
{
    [Preserve(AllMembers=true)]
    [ExportEnvoyServiceFactory(typeof(IFunctionExecutionService))]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc")]
    [BindOnTargeted]
    [SuppressMessage("Microsoft.Maintainability", "CA1506: AvoidExcessiveClassCoupling")]
    public sealed class VIExecutionServiceInitialization : EnvoyServiceFactory
    {
        protected sealed override EnvoyService CreateService()
        {
            return new VIExecutionService();
        }
    }
}

namespace NationalInstruments.VI.Compiler
{
    public class VIExecutionService : FunctionExecutionService
    {
        protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
        {
            var executable = debuggable.Executable;
            var clonePath = GetClonePathForExecutable(executable);
            DocumentEditControl edit = AssociatedEnvoy.Edit(clonePath, typeof(VIDiagramControl));
            // No edit control means nothing is done for this debuggable.
            if (edit != null)
            {
                VIDocument viDocument = edit.Document as VIDocument;
                // The returned debuggable function is discarded. The null-conditional call also
                // skips documents that are not a VIDocument.
                viDocument?.GetDebuggableFunction(clonePath);
            }
        }
    }
}
