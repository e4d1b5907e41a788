using NationalInstruments.Restricted;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawEventArgs.xml' path='BeforeDrawEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Bounds={Bounds}}")]
    public class BeforeDrawEventArgs : CancelEventArgs
    {
        private System.Drawing.Graphics graphics;
        private Rectangle bounds;

        //
        // Summary:
        //     Initializes a new instance of the BeforeDrawEventArgs class.
        //
        //
        // Parameters:
        //   Graphics:
        //     The graphics object used to draw.
        //
        //   Bounds:
        //     The bounds of the entity to be drawn.
        //
        //   Cancel:
        //     Determines whether to cancel the event. This has no effect on the state of the
        //     control.
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawEventArgs.xml' path='BeforeDrawEventArgs/Constructor/Overview/*'/>
        public BeforeDrawEventArgs(System.Drawing.Graphics graphics, Rectangle bounds, bool cancel)
          : base(cancel)
        {
            // Every drawing event derived from this class depends on this check, so Graphics is
            // never null in a handler.
            if (graphics == null)
                throw ExceptionBuilderBase.ArgumentNull("graphics");
            this.graphics = graphics;
            // Bounds is a value type and is copied; an empty rectangle is accepted.
            this.bounds = bounds;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawEventArgs.xml' path='BeforeDrawEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}", (object)this.GetType().Name);

        /// <summary>
        /// Gets the <see cref="T:System.Drawing.Graphics" /> object to draw with.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawEventArgs.xml' path='BeforeDrawEventArgs/Graphics/Overview/*'/>
        public System.Drawing.Graphics Graphics => this.graphics;

        /// <summary>Gets the bounds of the entity.</summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawEventArgs.xml' path='BeforeDrawEventArgs/Bounds/Overview/*'/>
        public Rectangle Bounds => this.bounds;
    }
}
