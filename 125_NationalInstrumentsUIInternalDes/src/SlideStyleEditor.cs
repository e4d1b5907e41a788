/*
 * Gives a dropdown editor its preview of a slide style. It draws the edited slide instance with
 * the candidate style applied for a moment. The converter comes from the SlideStyle type
 * descriptor.
 */
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Defines a type editor for the <see cref="SlideStyle"/> class.
    /// </summary>
    internal class SlideStyleEditor : NumericPointerStyleEditor
    {
        /// <inheritdoc />
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(SlideStyle)); }
        }

        /// <inheritdoc/>
        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            // Nothing is drawn unless the edited instance is an ISlide and the candidate is a
            // SlideStyle.
            var slide = DesignUtility.GetInstanceOfType(Instance, typeof(ISlide)) as ISlide;
            var slideStyle = style as SlideStyle;

            if (slide != null && slideStyle != null)
            {
                SlideStyle originalStyle = slide.SlideStyle;
                try
                {
                    // The real control is restyled temporarily so its own Draw renders the
                    // candidate.
                    slide.SlideStyle = slideStyle;
                    slide.Draw(args);
                }
                finally
                {
                    // The finally block puts the original style back even if Draw throws.
                    slide.SlideStyle = originalStyle;
                }
            }
        }
    }
}
