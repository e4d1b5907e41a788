/*
 * Scale preview editor for numeric pointer controls. For a gauge it paints the background in the
 * gauge's dial color, and for any other control it uses the control's back color. The color
 * overrides read label and tick colors from the pointer's major and minor divisions, so the
 * preview matches the control being edited.
 */
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class NumericPointerScaleTypeEditor : ScaleTypeEditor
    {
        /// <summary>
        /// IGauge is checked first, so a gauge always gets a solid fill in DialColor, and every
        /// other instance falls back to the control's back color.
        /// </summary>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            if (Instance is IGauge)
            {
                using (Brush dialBrush = new SolidBrush(((IGauge)Instance).DialColor))
                {
                    graphics.FillRectangle(dialBrush, bounds);
                }
            }
            else
            {
                GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromControl(Instance));
            }
        }

        /// <summary>
        /// Like the other color getters below, this returns Color.Empty when the instance is not an
        /// INumericPointer, including when it is null.
        /// </summary>
        protected override Color GetLabelForeColor(object instance)
        {
            INumericPointer numericPointer = instance as INumericPointer;
            Color color = Color.Empty;
            if (numericPointer != null)
            {
                color = numericPointer.MajorDivisions.LabelForeColor;
            }
            return color;
        }

        protected override Color GetLabelBackColor(object instance)
        {
            INumericPointer numericPointer = instance as INumericPointer;
            Color color = Color.Empty;
            if (numericPointer != null)
            {
                color = numericPointer.MajorDivisions.LabelBackColor;
            }
            return color;
        }

        /// <summary>
        /// The major tick color comes from MajorDivisions, and the minor tick color below comes
        /// from MinorDivisions.
        /// </summary>
        protected override Color GetAxisMajorTickColor(object instance)
        {
            INumericPointer numericPointer = instance as INumericPointer;
            Color color = Color.Empty;
            if (numericPointer != null)
            {
                color = numericPointer.MajorDivisions.TickColor;
            }
            return color;
        }

        protected override Color GetAxisMinorTickColor(object instance)
        {
            INumericPointer numericPointer = instance as INumericPointer;
            Color color = Color.Empty;
            if (numericPointer != null)
            {
                color = numericPointer.MinorDivisions.TickColor;
            }
            return color;
        }
    }
}
