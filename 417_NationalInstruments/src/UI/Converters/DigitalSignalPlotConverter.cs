/*
 * Specializes DigitalPlotConverter for DigitalSignalPlot: constructors pass that type up, Type
 * returns it, and CollectionName is overridden to "SignalPlots"; the static ComponentType here
 * hides the base field of the same name.
 */
namespace NationalInstruments.UI.Converters
{
    using System;

    internal class DigitalSignalPlotConverter : DigitalPlotConverter
    {
        private static readonly Type ComponentType = typeof(DigitalSignalPlot);

        public DigitalSignalPlotConverter()
            : base(ComponentType)
        { }

        public DigitalSignalPlotConverter(Type componentType)
            : base(componentType)
        { }

        protected override string CollectionName
        {
            get { return "SignalPlots"; }
        }

        protected override Type Type
        {
            get { return ComponentType; }
        }
    }
}
