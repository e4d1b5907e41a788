using NationalInstruments.Restricted;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityPlotEventArgs.xml' path='BeforeDrawIntensityPlotEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Plot={Plot}}")]
    public class BeforeDrawIntensityPlotEventArgs : BeforeDrawEventArgs
    {
        private IntensityPlot plot;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeDrawIntensityPlotEventArgs" />
        /// class.
        /// </summary>
        /// <param name="plot">
        /// The <see cref="T:NationalInstruments.UI.IntensityPlot" /> this event is associated with.
        /// </param>
        /// <param name="graphics">
        /// The graphics object used to draw.
        /// </param>
        /// <param name="bounds">
        /// The bounds of the entity.
        /// </param>
        /// <param name="cancel">
        /// Determines whether to cancel the event. This has no effect on the state of the control.
        /// </param>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityPlotEventArgs.xml' path='BeforeDrawIntensityPlotEventArgs/Constructor/Overview/*'/>
        public BeforeDrawIntensityPlotEventArgs(
          IntensityPlot plot,
          Graphics graphics,
          Rectangle bounds,
          bool cancel)
          : base(graphics, bounds, cancel)
        {
            // The plot is required; the base constructor has already checked Graphics.
            if (plot == null)
                throw ExceptionBuilderBase.ArgumentNull(nameof(plot));
            this.plot = plot;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityPlotEventArgs.xml' path='BeforeDrawIntensityPlotEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}", (object)this.GetType().Name);

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityPlotEventArgs.xml' path='BeforeDrawIntensityPlotEventArgs/Plot/Overview/*'/>
        public IntensityPlot Plot => this.plot;
    }
}
