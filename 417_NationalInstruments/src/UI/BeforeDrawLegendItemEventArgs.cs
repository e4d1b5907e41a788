using NationalInstruments.Restricted;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawLegendItemEventArgs.xml' path='BeforeDrawLegendItemEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Item={Item}}")]
    public class BeforeDrawLegendItemEventArgs : BeforeDrawEventArgs
    {
        private LegendItem item;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeDrawLegendItemEventArgs" /> class.
        /// </summary>
        /// <param name="item">
        /// The associated LegendItem.
        /// </param>
        /// <param name="graphics">
        /// The graphics object used to draw.
        /// </param>
        /// <param name="bounds">
        /// the bounds of the entity to be drawn.
        /// </param>
        /// <param name="cancel">
        /// determines whether to cancel the event. This has no effect on the state of the control.
        /// </param>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawLegendItemEventArgs.xml' path='BeforeDrawLegendItemEventArgs/Constructor/Overview/*'/>
        public BeforeDrawLegendItemEventArgs(
          LegendItem item,
          Graphics graphics,
          Rectangle bounds,
          bool cancel)
          : base(graphics, bounds, cancel)
        {
            // The item is required, because ItemBounds calls into it.
            if (item == null)
                throw ExceptionBuilderBase.ArgumentNull(nameof(item));
            this.item = item;
        }

        /// <summary>Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.</summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawLegendItemEventArgs.xml' path='BeforeDrawLegendItemEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}", (object)this.GetType().Name);

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawLegendItemEventArgs.xml' path='BeforeDrawLegendItemEventArgs/Item/Overview/*'/>
        public LegendItem Item => this.item;

        /// <summary>
        /// Gets the bounds of the legend item.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawLegendItemEventArgs.xml' path='BeforeDrawLegendItemEventArgs/ItemBounds/Overview/*'/>
        public Rectangle ItemBounds => this.item.GetItemBounds();
    }
}
