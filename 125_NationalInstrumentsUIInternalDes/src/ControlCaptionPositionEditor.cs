/*
 * Caption position preview editor that fills each preview background with the back color of the
 * control being edited, read from Instance.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ControlCaptionPositionEditor : CaptionPositionEditor
    {
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromControl(Instance));
        }
    }
}
