/*
 * Gives the fill style drop-down the edited linear numeric pointer's colors, with FillBackColor as
 * the background and FillColor as the foreground. Each falls back to the FillStyleEditor default
 * when the edited object isn't an ILinearNumericPointer. Each read resolves the edited object
 * again.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LinearNumericPointerFillStyleEditor : FillStyleEditor
    {
        #region Properties

        protected override Color BackColor
        {
            get
            {
                Color backColor = base.BackColor;
                ILinearNumericPointer instance = DesignUtility.GetInstanceOfType(Instance, typeof(ILinearNumericPointer)) as ILinearNumericPointer;
                if (instance != null)
                { backColor = instance.FillBackColor; }
                return backColor;
            }
        }

        protected override Color ForeColor
        {
            get
            {
                Color foreColor = base.ForeColor;
                ILinearNumericPointer instance = DesignUtility.GetInstanceOfType(Instance, typeof(ILinearNumericPointer)) as ILinearNumericPointer;
                if (instance != null)
                { foreColor = instance.FillColor; }
                return foreColor;
            }
        }
        #endregion
    }
}
