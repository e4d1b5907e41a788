using System.Linq;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Written new (no part holds the older generation's VI document; 051's icon editor, 077's device model and deployment
    /// and 082's test name it): the document of a VI, with the members its callers use. The X3 editor's VI document
    /// derives from it.
    /// </summary>
    public abstract class VIDocument : SourceFileDocument
    {
        /// <summary>The VI the document edits.</summary>
        public VirtualInstrument VirtualInstrument => (VirtualInstrument)SourceFile.MainDefinition;

        /// <summary>The VI's compiler service: the project service that 048 binds to each VI's envoy.</summary>
        public VICompilerService CompilerService => (VICompilerService)Envoy.QueryService<IVICompilerService>().FirstOrDefault();

        /// <summary>Compiles the VI with its hierarchy, deploys it to the project's target and runs it (the run button's work).</summary>
        public void DoExecute()
        {
            CompilerService.Compile();
            CompilerService.StartRun();
        }

        /// <summary>Stops the VI's run.</summary>
        public void Abort()
        {
            CompilerService.ExecutionVI?.Abort();
        }
    }
}
