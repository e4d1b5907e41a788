/*
 * Specializes DigitalPlotConverter for DigitalWaveformPlot: constructors and Type use that type,
 * while CollectionName is not overridden, so the base value "Plots" applies.
 */
namespace NationalInstruments.UI.Converters
{
    using System;

    internal class DigitalWaveformPlotConverter : DigitalPlotConverter
    {
        private static readonly Type ComponentType = typeof(DigitalWaveformPlot);

        public DigitalWaveformPlotConverter()
            : base(ComponentType)
        { }

        public DigitalWaveformPlotConverter(Type componentType)
            : base(componentType)
        { }

        protected override Type Type
        {
            get { return ComponentType; }
        }
    }
}
