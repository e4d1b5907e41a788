/*
 * Designer conversion for LegendItem entities: it hands the LegendItem type to the
 * ControlEntityConverter base through the constructor and the Type override, and names the owning
 * collection "Items".
 */
using System;

namespace NationalInstruments.UI.Converters
{
    internal class LegendItemConverter : ControlEntityConverter
    {
        public LegendItemConverter()
            : base(ComponentType)
        {
        }

        protected override string CollectionName
        {
            get { return "Items"; }
        }

        protected override Type Type
        {
            get { return ComponentType; }
        }

        private static readonly Type ComponentType = typeof(LegendItem);
    }
}
