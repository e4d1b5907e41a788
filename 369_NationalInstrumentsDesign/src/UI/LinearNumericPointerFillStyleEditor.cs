namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Specialized fill editor for Meters and Linear pointers.  This editor is just 
    /// like the standard FillStyleEditor, but uses the Pointer properites
    /// rather than the control properties.
    /// </summary>
    internal class LinearNumericPointerFillStyleEditor : FillStyleEditor
    {
        /// <summary>
        /// Preview colors come from the pointer's fill settings rather than the control's colors.
        /// </summary>
        protected override System.Drawing.Color BackColor
        {
            get
            {
                System.Drawing.Color backColor = base.BackColor;
                // Falls back to the base color when the instance is not an ILinearNumericPointer.
                NationalInstruments.UI.ILinearNumericPointer pointer = DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.ILinearNumericPointer)) as NationalInstruments.UI.ILinearNumericPointer;
                if (pointer != null)
                {
                    backColor = pointer.FillBackColor;
                }
                return backColor;
            }
        }

        protected override System.Drawing.Color ForeColor
        {
            get
            {
                System.Drawing.Color foreColor = base.ForeColor;
                NationalInstruments.UI.ILinearNumericPointer pointer = DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.ILinearNumericPointer)) as NationalInstruments.UI.ILinearNumericPointer;
                if (pointer != null)
                {
                    // FillColor becomes the foreground color and FillBackColor the background
                    // color.
                    foreColor = pointer.FillColor;
                }
                return foreColor;
            }
        }
    }
}
