/*
 * A dropdown type editor for SwitchStyle. Each listed style is drawn in a 64-pixel preview using
 * the edited switch's current value, with its on or off color to match. When the edited instance
 * is not an ISwitch, the value falls back to true and the colors to ControlDark. The dropdown
 * shows five items in a 200-pixel-wide editor.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Defines a type editor for the <see cref="SwitchStyle"/> class.
    /// </summary>
    internal class SwitchStyleEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Fallback switch state when no ISwitch can be found; true makes Draw choose OnColor.
        /// </summary>
        private const bool DefaultValue = true;
        private const int DefaultNumberOfItemsToShowInEditor = 5;

        /// <summary>
        /// Both fallbacks are ControlDark, so without a switch instance on and off previews look
        /// alike.
        /// </summary>
        private static readonly Color DefaultOnColor = SystemColors.ControlDark;
        private static readonly Color DefaultOffColor = SystemColors.ControlDark;

        /// <inheritdoc />
        protected override int NumberOfItemsToShowInEditor
        {
            get { return DefaultNumberOfItemsToShowInEditor; }
        }

        private Color OnColor
        {
            get
            {
                Color color = DefaultOnColor;
                // The instance is looked up again on every read, so the color follows the switch's
                // current settings.
                var switchInstance = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchInstance != null)
                {
                    color = switchInstance.OnColor;
                }
                return color;
            }
        }

        private Color OffColor
        {
            get
            {
                Color color = DefaultOffColor;
                var switchInstance = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchInstance != null)
                {
                    color = switchInstance.OffColor;
                }
                return color;
            }
        }
        
        /// <summary>
        /// Decides both the drawn state and, in Draw, which of the two colors is used.
        /// </summary>
        private bool Value
        {
            get
            {
                bool value = DefaultValue;
                var switchInstance = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchInstance != null)
                {
                    value = switchInstance.Value;
                }
                return value;
            }
        }
        
        /// <inheritdoc />
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(SwitchStyle)); }
        }

        /// <inheritdoc />
        protected override int ItemHeight
        {
            // Together with PreviewWidth this gives each preview a 64×64 area.
            get { return 64; }
        }

        /// <inheritdoc />
        protected override int PreviewWidth
        {
            get { return 64; }
        }

        /// <inheritdoc />
        protected override int EditorWidth
        {
            get { return 200; }
        }

        /// <inheritdoc />
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            bool value = Value;
            // A switch that is on previews in its on color and one that is off in its off color.
            Color color = value ? OnColor : OffColor;
            SwitchStyle switchStyle = item as SwitchStyle;

            if (switchStyle != null)
            {
               // Items that are not SwitchStyle instances are left blank.
               switchStyle.Draw(Instance, new SwitchStyleDrawArgs(g, bounds, color, value));
            }
        }
    }
}
