/*
 * Draws the drop-down previews for choosing an LED style. For each candidate LedStyle, Draw asks
 * the style to paint itself in a 64 by 64 cell, using the edited LED's current Value and the
 * matching on or off color. The list therefore shows each style in the LED's present state. The
 * color and value helpers resolve the edited object to an ILed on every read. When it isn't one,
 * they fall back to a lit Value, Lime on-color and DarkGreen off-color.
 */
using NationalInstruments.Internal.Design;
using System.Drawing;
using PreviewDropDownEditor = NationalInstruments.Internal.Design.PreviewDropDownEditor;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LedStyleEditor : PreviewDropDownEditor
    {
        #region Constants

        /// <summary>
        /// Used when the edited object isn't an ILed, so previews then show the LED lit in Lime.
        /// </summary>
        const bool DefaultValue = true;
        static readonly Color DefaultOnColor = Color.Lime;
        static readonly Color DefaultOffColor = Color.DarkGreen;
        #endregion

        #region Helper Methods

        private Color OnColor
        {
            get
            {
                Color color = DefaultOnColor;
                ILed instance = DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) as ILed;
                if (instance != null)
                { color = instance.OnColor; }
                return color;
            }
        }

        private Color OffColor
        {
            get
            {
                Color color = DefaultOffColor;
                ILed instance = DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) as ILed;
                if (instance != null)
                { color = instance.OffColor; }
                return color;
            }
        }

        private bool Value
        {
            get
            {
                bool value = DefaultValue;
                ILed instance = DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) as ILed;
                if (instance != null)
                { value = instance.Value; }
                return value;
            }
        }

        #endregion

        #region Base Class Override

        protected override int ItemHeight
        {
            get { return 64; }
        }

        protected override int PreviewWidth
        {
            get { return 64; }
        }

        protected override int EditorWidth
        {
            get { return 150; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(LedStyle)); }
        }

        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            bool value = Value;
            // Example: an LED whose Value is false previews every style in its OffColor, with
            // false passed on to the style. Items that aren't LedStyle values draw nothing.
            Color color = value ? OnColor : OffColor;

            LedStyle style = item as LedStyle;
            if (style != null)
            { style.Draw(Instance, new LedStyleDrawArgs(g, bounds, color, value)); }
        }

        #endregion
    }
}
