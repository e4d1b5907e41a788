using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Class that tells the environment what interface the model is interested in and any type names it handles.
    /// </summary>
    [Export(typeof(IProjectServiceInitialization))]
    [ImmediateBind(true)]
    [ProvidedInterface("NationalInstruments.LabVIEW.Design.IVICompilerService")]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VICompilerServiceInitialization : ProjectServiceInitialization<VICompilerService>
    {
    }
}
