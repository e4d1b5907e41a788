using NationalInstruments.Restricted;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawCaptionEventArgs.xml' path='BeforeDrawCaptionEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Caption={Caption} CaptionPosition={Position}}")]
    public class BeforeDrawCaptionEventArgs : BeforeDrawEventArgs
    {
        private string caption;
        private Color backColor;
        private Color foreColor;
        private Font font;
        private CaptionPosition position;

        //
        // Summary:
        //     Initializes a new instance of the BeforeDrawCaptionEventArgs class.
        //
        //
        // Parameters:
        //   Caption:
        //     The current caption.
        //
        //   BackColor:
        //     The current backcolor of the caption region.
        //
        //   ForeColor:
        //     The current forecolor of the caption text.
        //
        //   Font:
        //     The current font of the caption text.
        //
        //   Position:
        //     The current Position of the caption.
        //
        //   Graphics:
        //     The current Graphics object.
        //
        //   Bounds:
        //     The current Bounds of the caption region.
        //
        //   Cancel:
        //     Determines whether to cancel the event. This has no effect on the state of the
        //     control.
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawCaptionEventArgs.xml' path='BeforeDrawCaptionEventArgs/Constructor/Overview/*'/>
        public BeforeDrawCaptionEventArgs(
          string caption,
          Color backColor,
          Color foreColor,
          Font font,
          CaptionPosition position,
          Graphics graphics,
          Rectangle bounds,
          bool cancel)
          : base(graphics, bounds, cancel)
        {
            // Enum.IsDefined rejects any number cast to CaptionPosition that has no named member,
            // so handlers only ever see a defined position.
            if (!Enum.IsDefined(typeof(CaptionPosition), (object)position))
                throw ExceptionBuilderBase.InvalidEnumArgument(nameof(position), (int)position, typeof(CaptionPosition));
            // Caption and font are stored without a null check, so either can reach handlers as
            // null.
            this.caption = caption;
            this.backColor = backColor;
            this.foreColor = foreColor;
            this.font = font;
            this.position = position;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawCaptionEventArgs.xml' path='BeforeDrawCaptionEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}", (object)this.GetType().Name);

        public string Caption => this.caption;

        public Color BackColor => this.backColor;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawCaptionEventArgs.xml' path='BeforeDrawCaptionEventArgs/ForeColor/Overview/*'/>
        public Color ForeColor => this.foreColor;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawCaptionEventArgs.xml' path='BeforeDrawCaptionEventArgs/Font/Overview/*'/>
        public Font Font => this.font;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawCaptionEventArgs.xml' path='BeforeDrawCaptionEventArgs/Position/Overview/*'/>
        public CaptionPosition Position => this.position;
    }
}
