/*
 * Ties the plot converter chain to ComplexPlot: the constructor passes ComplexPlot through
 * CartesianPlotConverter to PlotConverter, Type reports ComplexPlot, and CollectionName "Plots" is
 * inherited unchanged.
 */
using System;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter class for ComplexPlot.
    /// </summary>
    class ComplexPlotConverter : CartesianPlotConverter
    {
        private static readonly Type ComponentType = typeof(ComplexPlot);
        public ComplexPlotConverter() : base(ComponentType) { }

        #region Type Property

        protected override Type Type
        {
            get
            {
                return ComplexPlotConverter.ComponentType;
            }
        }

        #endregion
    }
}
