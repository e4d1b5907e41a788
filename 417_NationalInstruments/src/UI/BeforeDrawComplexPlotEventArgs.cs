using NationalInstruments.Restricted;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains the member data for the <see cref="E:NationalInstruments.UI.ComplexPlot.BeforeDrawPlot2" /> event.
    /// </summary>
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPlotEventArgs.xml' path='BeforeDrawComplexPlotEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Plot={Plot}}")]
    public class BeforeDrawComplexPlotEventArgs : BeforeDrawEventArgs
    {
        private ComplexPlot plot;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeDrawComplexPlotEventArgs" /> class.
        /// </summary>
        /// <param name="plot">
        /// the <see cref="T:NationalInstruments.UI.ComplexPlot" /> this event is associated with.
        /// </param>
        /// <param name="graphics">
        /// the graphics object used to draw.
        /// </param>
        /// <param name="bounds">
        /// The bounds of the entity.
        /// </param>
        /// <param name="cancel">
        /// Determines whether to cancel the event. This has no effect on the state of the control.
        /// </param>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPlotEventArgs.xml' path='BeforeDrawComplexPlotEventArgs/Constructor/Overview/*'/>
        public BeforeDrawComplexPlotEventArgs(
          ComplexPlot plot,
          Graphics graphics,
          Rectangle bounds,
          bool cancel)
          : base(graphics, bounds, cancel)
        {
            // The plot is required; the base constructor has already refused a null Graphics.
            if (plot == null)
                throw ExceptionBuilderBase.ArgumentNull(nameof(plot));
            this.plot = plot;
        }

        /// <summary>Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.</summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPlotEventArgs.xml' path='BeforeDrawComplexPlotEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}: ", (object)this.GetType().Name);

        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.UI.ComplexPlot" /> associated with this event.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPlotEventArgs.xml' path='BeforeDrawComplexPlotEventArgs/Plot/Overview/*'/>
        public ComplexPlot Plot => this.plot;
    }
}
