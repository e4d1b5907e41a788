/*
 * Turns a linear numeric pointer between horizontal and vertical at design time. The "Invert
 * Orientation" verb swaps the control's width and height and moves its scale to the matching side,
 * all between one pair of change notifications. For example, a 20×100 pointer with its scale on
 * the Left becomes 100×20 with its scale on the Bottom.
 */
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Designer class for all numeric pointers.
    /// </summary>
    internal class LinearNumericPointerDesigner : NumericPointerDesigner, IOrientationProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearNumericPointerDesigner"/> class.
        /// </summary>
        public LinearNumericPointerDesigner()
        {
            // The base constructor has already inserted its two verbs at index 0, so inserting
            // here afterwards puts this verb first in the list.
            Verbs.Insert(0, new DesignerVerb("Invert Orientation", OnInvertOrientationClicked));
        }

        void IOrientationProvider.InvertOrientation()
        {
            ILinearNumericPointer place = Control as ILinearNumericPointer;

            if (place != null)
            {
                // Both sizes are read before either is written; otherwise the second assignment
                // would read back the value just set.
                int height = place.Height;
                int width = place.Width;
                // Null member means the notification covers the whole component, since three
                // properties change together.
                RaiseComponentChanging(null);
                place.Width = height;
                place.Height = width;
                place.ScalePosition = GetInvertedScalePosition(place.ScalePosition);
                RaiseComponentChanged(null, null, null);
            }
        }

        private void OnInvertOrientationClicked(object sender, EventArgs e)
        {
            ((IOrientationProvider)this).InvertOrientation();
        }

        /// <summary>
        /// Opposite sides pair up (Left↔Bottom, Top↔Right, TopBottom↔LeftRight), so inverting twice
        /// restores the original position.
        /// </summary>
        private NumericScalePosition GetInvertedScalePosition(NumericScalePosition position)
        {
            // Any value not matched below falls back to Bottom.
            NumericScalePosition result = NumericScalePosition.Bottom;

            switch (position)
            {
                case NumericScalePosition.Left:
                    result = NumericScalePosition.Bottom;
                    break;
                case NumericScalePosition.Bottom:
                    result = NumericScalePosition.Left;
                    break;
                case NumericScalePosition.TopBottom:
                    result = NumericScalePosition.LeftRight;
                    break;
                case NumericScalePosition.Top:
                    result = NumericScalePosition.Right;
                    break;
                case NumericScalePosition.Right:
                    result = NumericScalePosition.Top;
                    break;
                case NumericScalePosition.LeftRight:
                    result = NumericScalePosition.TopBottom;
                    break;
            }

            return result;
        }
    }
}
