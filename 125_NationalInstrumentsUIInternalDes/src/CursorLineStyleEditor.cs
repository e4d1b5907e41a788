/*
 * Line style preview editor that draws its sample lines in the color of the cursor found from the
 * edited instance. It falls back to the base line color when no Cursor is found.
 */
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class CursorLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Returns the cursor color.
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                Color result = base.LineColor;
                Cursor C = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(Cursor)) as Cursor;
                if (C != null)
                {
                    result = C.Color;
                }
                return result;
            }
        }
    }
}
