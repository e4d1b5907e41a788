namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Provides the numeric profiling service for DSP diagram models.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(INumericProfilingService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    [BindOnTargeted]
    public class DspNumericProfilingServiceInitialization : NumericProfilingServiceInitialization
    {
    }
}
