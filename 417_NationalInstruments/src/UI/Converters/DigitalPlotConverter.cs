/*
 * Sets up the ControlEntityConverter base for DigitalPlot: the parameterless constructor passes
 * DigitalPlot, the other lets subclasses pass their own type, and CollectionName reports "Plots".
 */
using System;

namespace NationalInstruments.UI.Converters
{
    internal class DigitalPlotConverter : ControlEntityConverter
    {
        private static readonly Type ComponentType = typeof(DigitalPlot);


        public DigitalPlotConverter()
            : base(ComponentType)
        { }

        public DigitalPlotConverter(Type componentType)
            : base(componentType)
        { }

        protected override string CollectionName
        {
            get { return "Plots"; }
        }

        protected override Type Type
        {
            get { return ComponentType; }
        }
    }
}
