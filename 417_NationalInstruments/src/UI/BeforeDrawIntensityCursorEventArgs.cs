using NationalInstruments.Restricted;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityCursorEventArgs.xml' path='BeforeDrawIntensityCursorEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Cursor={Cursor}}")]
    public class BeforeDrawIntensityCursorEventArgs : BeforeDrawEventArgs
    {
        private IntensityCursor cursor;
        private Rectangle pointBounds;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeDrawIntensityCursorEventArgs" />
        /// class.
        /// </summary>
        /// <param name="cursor">
        /// The <see cref="T:NationalInstruments.UI.IntensityCursor" /> this event is associated with.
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
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityCursorEventArgs.xml' path='BeforeDrawIntensityCursorEventArgs/Constructor/Overview/*'/>
        public BeforeDrawIntensityCursorEventArgs(
          IntensityCursor cursor,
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
            // The point bounds are stored apart from the base Bounds.
            this.pointBounds = pointBounds;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityCursorEventArgs.xml' path='BeforeDrawIntensityCursorEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}", (object)this.GetType().Name);

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityCursorEventArgs.xml' path='BeforeDrawIntensityCursorEventArgs/Cursor/Overview/*'/>
        public IntensityCursor Cursor => this.cursor;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawIntensityCursorEventArgs.xml' path='BeforeDrawIntensityCursorEventArgs/PointBounds/Overview/*'/>
        public Rectangle PointBounds => this.pointBounds;
    }
}
