using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// <para>Represents the caption that was drawn.</para>
    /// </summary>
    [DebuggerDisplay(@"\{Caption={Caption}}")]
    public class AfterDrawCaptionEventArgs : AfterDrawEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new AfterDrawCaptionEventArgs instance populated with the specified caption information.
        /// </summary>
        /// <param name="caption"><para>The annotation's caption.</para></param>
        /// <param name="backColor"><para>The background color used to draw the caption.</para></param>
        /// <param name="foreColor"><para>The foreground color used to draw the caption.</para></param>
        /// <param name="font"><para>The caption font.</para></param>
        /// <param name="position"><para>The annotation's <see cref="CaptionPosition"/>.</para></param>
        /// <param name="graphics"><para>The <see cref="Graphics"/> used to draw the caption.</para></param>
        /// <param name="bounds"><para>The area reserved for the drawing operation.</para></param>
        public AfterDrawCaptionEventArgs(string caption, Color backColor, Color foreColor, Font font,
            CaptionPosition position, Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
            // An undefined position is rejected before any field is set; caption, font and colors
            // are stored unchecked and caption or font may be null.
            if (!Enum.IsDefined(typeof(CaptionPosition), position))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("position", (int)position, typeof(CaptionPosition));
            }

            m_caption = caption;
            m_backColor = backColor;
            m_foreColor = foreColor;
            m_font = font;
            m_position = position;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a <see cref="string"/> representation of this event.
        /// </summary>
        /// <returns><see cref="string"/> containing a short description of this event.</returns>
        public override string ToString()
        {
            // TypeName
            return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// <para>The annotation's caption.</para>
        /// </summary>
        public string Caption
        {
            get
            {
                return m_caption;
            }
        }

        /// <summary>
        /// <para>The background color used to draw the caption.</para>
        /// </summary>
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
        }

        /// <summary>
        /// <para>The foreground color used to draw the caption.</para>
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
        }

        /// <summary>
        /// <para>The caption font.</para>
        /// </summary>
        public Font Font
        {
            get
            {
                return m_font;
            }
        }

        /// <summary>
        /// <para>The annotation's <see cref="CaptionPosition"/>.</para>
        /// </summary>
        public CaptionPosition Position
        {
            get
            {
                return m_position;
            }
        }
        #endregion

        #region Private members
        private string m_caption;
        private Color m_backColor;
        private Color m_foreColor;
        private Font m_font;
        private CaptionPosition m_position;

        #endregion
    }
}
