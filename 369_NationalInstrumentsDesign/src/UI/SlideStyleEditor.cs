/*
 * Pointer-style editor that previews each SlideStyle by drawing the slide being edited with that
 * style. The slide's current style is swapped in only for the draw call and restored in a finally
 * block, so the control keeps its setting even if drawing throws.
 */
using NationalInstruments.UI;
using System.ComponentModel;

namespace NationalInstruments.Design.UI
{
	internal class SlideStyleEditor : NumericPointerStyleEditor
	{
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(SlideStyle)); }
        }

        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            ISlide slide = DesignUtility.GetInstanceOfType(Instance, typeof(ISlide)) as ISlide;
            SlideStyle slideStyle = style as SlideStyle;
            // Nothing is drawn when no slide is found or the style is not a SlideStyle.
            if (slide != null && slideStyle != null)
            {
                SlideStyle existingStyle = slide.SlideStyle;
                try
                {
                    slide.SlideStyle = slideStyle;
                    ((IControlBase)slide).Draw(args);
                }
                finally
                {
                    slide.SlideStyle = existingStyle;
                }
            }
        }
    }
}
