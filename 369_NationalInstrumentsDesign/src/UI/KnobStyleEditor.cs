using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Editor used to change what type of KnobStyle will be used.
    /// </summary>
    internal class KnobStyleEditor : NumericPointerStyleEditor
    {
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            // Style choices are taken from the KnobStyle converter rather than from the base
            // pointer style list.
            get { return TypeDescriptor.GetConverter(typeof(KnobStyle)); }
        }

        /// <summary>
        /// Draws a preview of the style if the style is a knob style and the pointer is a
        /// knob.  In this case, the preview can actually be drawn since the style provides
        /// no other unique attribute.
        /// </summary>
        /// <param name="style">The NumericPointerStyle that will be previewed</param>
        /// <param name="args">The parameters for drawing</param>
        protected override void DrawStylePreview(NationalInstruments.UI.NumericPointerStyle style, ComponentDrawArgs args)
        {
            // If the instance is not a knob or the style is not a KnobStyle, nothing is drawn.
            IKnob pointer = DesignUtility.GetInstanceOfType(Instance, typeof(IKnob)) as IKnob;
            KnobStyle knobStyle = style as KnobStyle;
            if (pointer != null && knobStyle != null)
            {
                KnobStyle previousStyle = pointer.KnobStyle;
                try
                {
                    // The live knob is drawn with the candidate style temporarily applied, because
                    // the style has no drawing of its own.
                    pointer.KnobStyle = knobStyle;
                    pointer.Draw(args);
                }
                finally
                {
                    // Restored in finally so a failed draw never leaves the preview style on the
                    // real control.
                    pointer.KnobStyle = previousStyle;
                }
            }
        }
    }
}
