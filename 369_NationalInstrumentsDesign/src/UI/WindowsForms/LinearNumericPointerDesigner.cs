/*
 * Adds an Invert Orientation verb to linear numeric pointer controls. The verb swaps the control's
 * width and height and moves its scale to the matching side of the turned layout. The resize is
 * wrapped in component change notifications, and also in a BeginUpdate/EndUpdate pair when the
 * control offers ISupportUpdate. The finally block ends the update, raises the changed
 * notification and repaints the parent even if the resize throws.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// Adds InvertOrientation composite command as a DesignerShortcut and a DesignerVerb.
    /// </summary>
    internal class LinearNumericPointerDesigner :
        NumericPointerDesigner,
        IOrientationProvider
    {
        public LinearNumericPointerDesigner()
        {
            DesignerVerb invertOrientationVerb = new DesignerVerb(
                "Invert Orientation", new EventHandler(OnInvertOrientationClicked));
            // Index 0 puts this verb before the verbs already in the collection.
            Verbs.Insert(0, invertOrientationVerb);
        }

        void IOrientationProvider.InvertOrientation()
        {
            ILinearNumericPointer control = this.Control as ILinearNumericPointer;
            
            if (control != null)
            {
                ISupportUpdate updater =
                        control.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
                try
                {
                    // A null member reports the whole component as changing, matched by the null
                    // arguments to RaiseComponentChanged below.
                    RaiseComponentChanging(null);

                    if (updater != null)
                    {
                        updater.BeginUpdate();
                    }

                    // Both sizes are read before either is set; for example, a 40 x 200 control
                    // becomes 200 x 40.
                    int height = control.Height;
                    int width = control.Width;
                    control.Width = height;
                    control.Height = width;
                    control.ScalePosition = GetInvertedScalePosition(control.ScalePosition);
                }
                finally
                {
                    if (updater != null)
                    {
                        updater.EndUpdate();
                    }

                    RaiseComponentChanged(null, null, null);

                    Control cachedControl = control as Control;
                    if (cachedControl != null && cachedControl.Parent != null)
                    {
                        // Invalidating the parent with its children repaints the area that the old
                        // size covered.
                        cachedControl.Parent.Invalidate(true);
                    }
                }
            }
        }

        private void OnInvertOrientationClicked(object sender, EventArgs e)
        {
            ((IOrientationProvider)this).InvertOrientation();
        }

        /// <summary>
        /// Left and Top swap, Bottom and Right swap, and TopBottom and LeftRight swap, so inverting
        /// twice restores the original position. Any other value falls back to Top.
        /// </summary>
        private NumericScalePosition GetInvertedScalePosition(NumericScalePosition position)
        {
            NumericScalePosition newPosition = NumericScalePosition.Top;

            switch (position)
            {
                case NumericScalePosition.Left:
                    newPosition = NumericScalePosition.Top;
                    break;
                case NumericScalePosition.Top:
                    newPosition = NumericScalePosition.Left;
                    break;
                case NumericScalePosition.TopBottom:
                    newPosition = NumericScalePosition.LeftRight;
                    break;
                case NumericScalePosition.Bottom:
                    newPosition = NumericScalePosition.Right;
                    break;
                case NumericScalePosition.Right:
                    newPosition = NumericScalePosition.Bottom;
                    break;
                case NumericScalePosition.LeftRight:
                    newPosition = NumericScalePosition.TopBottom;
                    break;
            }

            return newPosition;
        }
    }
}
