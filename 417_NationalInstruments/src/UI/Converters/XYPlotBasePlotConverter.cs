using System.Collections;
using System.ComponentModel;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts XYPlot objects used as base plots to and from strings.
    /// </summary>
    internal class XYPlotBasePlotConverter : XYPlotConverter
    {
        #region Public methods

        /// <summary>
        /// Returns the converter's standard values.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList allPlots = new ArrayList();
            // The plot being edited is removed from its own list of choices, so a plot can never
            // be picked as its own base plot.
            foreach (object plot in base.GetStandardValues(context))
            {
                // Reference comparison; if the context is null this line throws, so callers must
                // supply a context.
                if (plot != context.Instance)
                    allPlots.Add(plot);
            }
            return new StandardValuesCollection(allPlots);
		}

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets whether this converter supports virtual proxy creation.
        /// </summary>
        protected override bool SupportsVirtualProxy
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Creates a virtual proxy that references the given plot.
        /// </summary>
        /// <param name="collectionName">The name of the collection from which this plot references.</param>
        /// <param name="index">The index of the plot within the specified collection.</param>
        /// <returns>A virtual proxy to the given plot.</returns>
        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            // The proxy stands for the plot at this index of the named collection, so the
            // reference can be resolved by position.
            return XYPlot.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
