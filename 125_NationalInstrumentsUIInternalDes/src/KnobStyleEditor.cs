using System.ComponentModel;
using System.Drawing.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// KnobStyleEditor is used to edit the KnobStyle property.
    /// </summary>
    /// <include file='Help\UIDocumentation.xml' path='UIDocumentation/KnobEditors/Class[@name="KnobStyleEditor"]/docs/*'/>
    internal class KnobStyleEditor : NumericPointerStyleEditor
    {
        #region Protected Instance Properties

        /// <summary>
        /// Gets the <see cref="TypeConverter"/> for the <see cref="KnobStyle"/>.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(KnobStyle));
            }
        }

        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Draws the specified <see cref="NumericPointerStyle"/>.
        /// </summary>
        /// <param name="style">The <see cref="NumericPointerStyle"/> to draw.</param>
        /// <param name="args">The <see cref="ComponentDrawArgs"/> to be passed to the style's Draw method.</param>
        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            // When no knob is found behind the editor's Instance, or the style is not a KnobStyle,
            // nothing is drawn.
            IKnob proxy = DesignUtility.GetInstanceOfType(Instance, typeof(IKnob)) as IKnob;
            KnobStyle knobStyle = style as KnobStyle;
            if (proxy != null && knobStyle != null)
            {
                // The current style is saved so the preview leaves the knob being edited
                // unchanged.
                KnobStyle oldStyle = proxy.KnobStyle;
                try
                {
                    proxy.KnobStyle = knobStyle;
                    proxy.Draw(args);
                }
                finally
                {
                    // The original style is restored in finally, so it is put back even if Draw
                    // throws.
                    proxy.KnobStyle = oldStyle;
                }
            }
        }

        #endregion
    }
}
