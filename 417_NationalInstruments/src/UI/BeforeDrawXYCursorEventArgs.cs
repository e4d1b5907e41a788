using NationalInstruments.Restricted;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains 
    /// the member data for the <see cref="E:NationalInstruments.UI.XYPlot.BeforeDrawCursor" /> event.
    /// </summary>
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYCursorEventArgs.xml' path='BeforeDrawXYCursorEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Cursor={Cursor}}")]
    public class BeforeDrawXYCursorEventArgs : BeforeDrawEventArgs
    {
        private XYCursor cursor;
        private Rectangle pointBounds;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeDrawXYCursorEventArgs" /> class.
        /// </summary>
        /// <param name="cursor">
        /// The <see cref="T:NationalInstruments.UI.XYCursor" /> this event is associated with.
        /// </param>
        /// <param name="pointBounds">
        /// The bounds of the point.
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
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYCursorEventArgs.xml' path='BeforeDrawXYCursorEventArgs/Constructor/Overview/*'/>
        public BeforeDrawXYCursorEventArgs(
          XYCursor cursor,
          Rectangle pointBounds,
          Graphics graphics,
          Rectangle bounds,
          bool cancel)
          : base(graphics, bounds, cancel)
        {
            // The cursor is required; the base constructor has already checked Graphics.
            if (cursor == null)
                throw ExceptionBuilderBase.ArgumentNull(nameof(cursor));
            this.cursor = cursor;
            // The point bounds are kept apart from the base Bounds for marker drawing.
            this.pointBounds = pointBounds;
        }

        /// <summary>Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.</summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYCursorEventArgs.xml' path='BeforeDrawXYCursorEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}", (object)this.GetType().Name);

        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.UI.XYCursor" /> this event is associated with.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYCursorEventArgs.xml' path='BeforeDrawXYCursorEventArgs/Cursor/Overview/*'/>
        public XYCursor Cursor => this.cursor;

        /// <summary>Gets the bounds of the point.</summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYCursorEventArgs.xml' path='BeforeDrawXYCursorEventArgs/PointBounds/Overview/*'/>
        public Rectangle PointBounds => this.pointBounds;
    }
}
