#region Using directives

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using NationalInstruments.UI;



#endregion

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Provides a data manager for a digital plot.
	/// </summary>
	internal class DigitalDataManager : XYDataManager, IDigitalDataProvider
	{
        private DigitalPlotElement m_digitalElement;
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalDataManager"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DigitalDataManager(DigitalPlotElement element)
            : base()
        {
            // The element may be null when a clone is made for a plot that is not a
            // DigitalPlotElement, because CreateClone uses an as-cast.
            m_digitalElement = element;
        }
        
        /// <summary>
        /// Creates the clone.
        /// </summary>
        /// <param name="plotClone">The plot clone.</param>
        /// <returns></returns>
        protected override XYDataManager CreateClone(CartesianPlotElement plotClone)
        {
            // Overriding CreateClone makes the base Clone produce a DigitalDataManager; the base
            // then copies all data fields into it.
            return new DigitalDataManager(plotClone as DigitalPlotElement);
        }

        /// <summary>
        /// Gets the digital element.
        /// </summary>
        /// <value>The digital element.</value>
        public DigitalPlotElement DigitalElement
        {
            get
            {
                return m_digitalElement;
            }
        }
    }
}
