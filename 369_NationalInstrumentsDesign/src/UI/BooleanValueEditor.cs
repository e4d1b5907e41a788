/*
 * Previews the true and false values in a drop-down editor by painting each with the edited
 * control's own style. Draw first looks for an ISwitch on the instance, then an ILed. It picks
 * that control's on or off color from the boolean item and hands the painting to the control's
 * style object. The fixed overrides below set the editor width, row height and preview width.
 */
namespace NationalInstruments.Design.UI
{
    using NationalInstruments.UI;
    using System.ComponentModel;
    using System.Drawing;

    internal class BooleanValueEditor : PreviewDropDownEditor
    {
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            // A switch takes precedence, so an instance that offers both ISwitch and ILed is drawn
            // as a switch. An instance that offers neither gets nothing drawn.
            if (DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) != null)
            {
                ISwitch switchControl = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchControl != null)
                {
                    // The item is expected to be a boxed bool. Any other type throws
                    // InvalidCastException at this unboxing.
                    bool isOn = (bool)item;
                    Color color = Color.Empty;
                    if (isOn)
                    {
                        color = switchControl.OnColor;
                    }
                    else
                    {
                        color = switchControl.OffColor;
                    }
                    // Painting is delegated to the switch's style, so the preview matches how the
                    // control itself renders that state.
                    switchControl.SwitchStyle.Draw(Instance, new SwitchStyleDrawArgs(g, bounds, color, isOn));
                }
            }
            else
            {
                if (DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) != null)
                {
                    ILed led = DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) as ILed;
                    if (led != null)
                    {
                        bool isOn = (bool)item;
                        Color color = Color.Empty;
                        if (isOn)
                        {
                            color = led.OnColor;
                        }
                        else
                        {
                            color = led.OffColor;
                        }
                        // Mirrors the switch path, but uses the LED's colors, its LedStyle and
                        // LedStyleDrawArgs.
                        led.LedStyle.Draw(Instance, new LedStyleDrawArgs(g, bounds, color, isOn));
                    }
                }
            }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                // Uses the boolean converter for both switch and LED instances.
                return TypeDescriptor.GetConverter(typeof(bool));
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 120;
            }
        }

        protected override int ItemHeight
        {
            get
            {
                // The row height uses the same value as PreviewWidth; if one of them changes, the
                // other must be changed separately to keep them equal.
                return 0x40;
            }
        }

        protected override int PreviewWidth
        {
            get
            {
                return 0x40;
            }
        }
    }
}
