/*
 * Line style editor whose preview line takes the color of the edited cursor, found through
 * DesignUtility.GetInstanceOfType, and keeps the base line color when no Cursor is found.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    internal class CursorLineStyleEditor : LineStyleEditor
    {
        protected override Color LineColor
        {
            get
            {
                Color viewColor = base.LineColor;
                Cursor cursor = DesignUtility.GetInstanceOfType(Instance, typeof(Cursor)) as Cursor;
                if (cursor != null)
                {
                    viewColor = cursor.Color;
                }
                return viewColor;
            }
        }
    }
}
