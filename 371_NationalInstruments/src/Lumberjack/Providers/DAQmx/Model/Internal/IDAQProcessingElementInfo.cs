/*
 * Reports which DAQmxProcessingElementType an element is.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IDAQProcessingElementInfo
    {
        DAQmxProcessingElementType ProcessingElementType { get; }
    }
}
