using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// The CaptionPosition Editor for ComplexXAxis.
    /// </summary>
    internal class ComplexXAxisCaptionPositionEditor : XAxisCaptionPositionEditor
    {
        /// <summary>
        /// Gets the caption back color for the ComplexXAxis component
        /// </summary>
        protected override Color AmbientCaptionBackColor
        {
            get
            {
                // The cast is not null-checked; the instance is assumed to resolve to a
                // ComplexXAxis.
                ComplexXAxis axisBase = (DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis))) as ComplexXAxis;
                Color parentColor = axisBase.CaptionBackColor;
                // When the caption color equals the owner's back color, the owner's caption color
                // is used instead so the preview is not drawn as blank.
                if (axisBase.Owner != null && axisBase.Owner.BackColor == parentColor)
                {
                    parentColor = axisBase.Owner.CaptionBackColor;
                }
                return parentColor;
            }
        }

        /// <summary>
        /// Gets the caption foreground color for the ComplexXAxis component.
        /// </summary>
        protected override Color CaptionForeColor
        {
            get
            {
                ComplexXAxis axisBase = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
                return axisBase.CaptionForeColor;
            }
        }

        /// <summary>
        /// Gets the caption background color for the ComplexXAxis component.
        /// </summary>
        protected override Color CaptionBackColor
        {
            get
            {
                ComplexXAxis axisBase = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
                return axisBase.CaptionBackColor;
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // The background is drawn in the axis's back color so previews match how the caption
            // would look on it.
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromComplexAxis(Instance));
        }
    }
}
