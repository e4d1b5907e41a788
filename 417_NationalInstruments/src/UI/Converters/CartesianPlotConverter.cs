using System;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Base converter for Cartesian plots.
    /// Provides capability for setting reference to <see cref="CartesianPlot"/>
    /// objects of the generated plot of the parent XYGraph.
    /// </summary>
    class CartesianPlotConverter : PlotConverter
    {
        private static readonly Type ComponentType = typeof(CartesianPlot);

        public CartesianPlotConverter() : base(ComponentType) { }

        /// <summary>
        /// Lets derived converters pass their own component type. Type still reports CartesianPlot
        /// unless overridden, as ComplexPlotConverter does.
        /// </summary>
        public CartesianPlotConverter(Type componentType) : base(componentType) { }

        #region Type Property
        protected override Type Type
        {
            get
            {
                return CartesianPlotConverter.ComponentType;
            }
        }
        #endregion
    }
}
