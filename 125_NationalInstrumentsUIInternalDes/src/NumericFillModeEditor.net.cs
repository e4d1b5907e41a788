/*
 * Drop-down editor that previews each NumericFillMode by drawing the edited linear pointer itself
 * with that mode. Draw saves the pointer's scale visibility, range, value, fill mode and fill base
 * value, puts in fixed demonstration values, draws into bounds adjusted for design-mode preview,
 * and then writes the saved values back. Items that are not NumericFillMode values, or an instance
 * that is not an ILinearNumericPointer, draw nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using ISupportUpdate = NationalInstruments.Restricted.ISupportUpdate;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class NumericFillModeEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Two preview items of 124 pixels are shown at a time, each preview 132 pixels wide inside
        /// a 235-pixel editor.
        /// </summary>
        private const int DefaultNumberOfItemsToShowInEditor = 2;

        #region Overrides

        protected override int ItemHeight
        {
            get { return 124; }
        }

        protected override int PreviewWidth
        {
            get { return 132; }
        }

        protected override int EditorWidth
        {
            get { return 235; }
        }

        protected override int NumberOfItemsToShowInEditor
        {
            get { return DefaultNumberOfItemsToShowInEditor; }
        }
        #endregion

        #region visual rep

        protected override TypeConverter ConverterFromTypeDescriptor 
        { 
            get
            {
                return TypeDescriptor.GetConverter(typeof(NumericFillMode));
            } 
        }

        /// <summary>
        /// Returning false stops the property grid from painting a small value swatch beside the
        /// property, so previews appear only in the drop-down.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        #endregion

        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            if (item is NumericFillMode)
            {
                NumericFillMode fillMode = (NumericFillMode)item;
                if (Instance is ILinearNumericPointer)
                {
                    ILinearNumericPointer linear = DesignUtility.GetInstanceOfType(Instance, typeof(ILinearNumericPointer)) as ILinearNumericPointer;

                    // used to restore
                    bool scaleVis = linear.ScaleVisible;
                    Range range = linear.Range;
                    double val = linear.Value;
                    NumericFillMode currentFillMode = linear.FillMode;
                    double currentFillBaseValue = linear.FillBaseValue;

                    // BeginUpdate is called only when the pointer implements ISupportUpdate, and
                    // the finally block ends the update under the same test, so every begin is
                    // paired with an end.
                    if (linear is ISupportUpdate)
                    {
                        ((ISupportUpdate)linear).BeginUpdate();
                    }
                    
                    try
                    {
                        linear.ScaleVisible = false;
                        // A range of 0 to 10 with value 5 and base 2 puts the value at the
                        // midpoint and the base at 20 percent, apart from both range ends.
                        linear.Range = new Range(0, 10);
                        linear.Value = 5;
                        linear.FillMode = fillMode;
                        linear.FillBaseValue = 2;

                        // Doing an adjust scale here to support digital numeric edits also
                        Rectangle adjustBounds = DesignUtility.GetDesignModePreviewBounds(linear, bounds);

                        linear.Draw(new ComponentDrawArgs(g, adjustBounds));

                        // The saved values are written back before EndUpdate runs in the finally
                        // block.
                        linear.ScaleVisible = scaleVis;
                        linear.Range = range;
                        linear.Value = val;
                        linear.FillMode = currentFillMode;
                        linear.FillBaseValue = currentFillBaseValue;
                    }
                    finally
                    {
                        if (linear is ISupportUpdate)
                        {
                            ((ISupportUpdate)linear).EndUpdate();
                        }
                    }
                }
            }
        }
    }
}
