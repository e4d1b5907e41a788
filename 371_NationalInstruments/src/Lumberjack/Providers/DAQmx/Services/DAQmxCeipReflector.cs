/*
 * Exports, through MEF, a reflector that looks up a producer by full name in the host's processing
 * element model and reports its physical measurement type as text.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    [Export(typeof(ICeipReflector))]
    public sealed class DAQmxCeipReflector : ICeipReflector
    {
        [ImportingConstructor]
        public DAQmxCeipReflector([Import] ICompositionHost host)
        {
            Host = host;
        }

        public ICompositionHost Host { get; }

        public string GetMeasurementType(string nodeName)
        {
            var processingElementModel = Host.GetProcessingElementModel();
            var producer = processingElementModel?.Producers.FirstOrDefault(p => p.FullName == nodeName);
            // The result is an empty string when there is no model, no producer with a matching
            // FullName, or a producer that is not an input channel model.
            return (producer as Model.Channel.InputChannelModel)?.PhysicalMeasurement.ToString() ?? string.Empty;
        }
    }
}
