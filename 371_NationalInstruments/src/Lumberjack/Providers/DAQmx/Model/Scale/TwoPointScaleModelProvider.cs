using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    /// <summary>
    /// Provider for the TwoPointScaleModel.
    /// </summary>
    [Export(typeof(IScaleModelProvider))]
    internal sealed class TwoPointScaleModelProvider : IScaleModelProvider
    {
        /// <summary>
        /// Gets the type of the scale.
        /// </summary>
        public ScaleType ScaleType => ScaleType.TwoPoint;

        /// <summary>
        /// Creates a new instance of the TwoPointScaleModel.
        /// </summary>
        public ScaleModel CreateModel(IElementCreateInfo info)
        {
            // Registered through MEF export; selected by ScaleType.TwoPoint, so the value must
            // stay unique among scale providers.
            return TwoPointScaleModel.Create(info);
        }
    }
}
