using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Lets one PictureControl display the image already rendered by another instead of decoding
    /// its own Data.
    /// </summary>
    public static class PictureImageSourceBehavior
    {
        public static readonly DependencyProperty PictureImageSourceProperty;

        public static void UpdatePictureControlImageSource(PictureControl target, PictureControl source)
        {
            // When either control is null, this method does nothing.
            if (source != null && target != null)
            {
                // Each control is searched for an Image visual child, so a control whose template
                // has not been applied yet is skipped.
                var sourceImage = NationalInstruments.Core.VisualTreeWalker.FindVisualChild<Image>(source);
                var targetImage = NationalInstruments.Core.VisualTreeWalker.FindVisualChild<Image>(target);

                if (sourceImage != null && targetImage != null)
                {
                    // Setting the attached property triggers PictureImageSourceChanged, which
                    // pushes the source into the target image at once.
                    targetImage.SetValue(PictureImageSourceProperty, sourceImage.Source);
                }
            }
        }

        private static void PictureImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = d as Image;
            var newSource = e.NewValue as ImageSource;

            // A null new value leaves the current Source in place, so clearing the property does
            // not blank the image.
            if (image != null && newSource != null)
            {
                image.Source = newSource;
            }
        }

        static PictureImageSourceBehavior()
        {
            // Registered as a plain attached property with no default, so an Image without it
            // returns null and the control falls back to drawing from Data.
            PictureImageSourceProperty = DependencyProperty.RegisterAttached(
                    "PictureImageSource", typeof(ImageSource), typeof(PictureImageSourceBehavior),
                    new PropertyMetadata(null, PictureImageSourceChanged));
        }

        /// <summary>
        /// Retrieves the value of the PictureImageSource attached property.
        /// This attached property allows Image.Source to be bound to the contents of a PictureControl. 
        /// </summary>
        /// <param name="element">The UIElement to get the attached property from.</param>
        public static ImageSource GetPictureImageSource(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return (ImageSource)element.GetValue(PictureImageSourceProperty);
        }

        /// <summary>
        /// Sets the value of the PictureImageSource attached property.
        /// This attached property allows Image.Source to be bound to the contents of a PictureControl.
        /// </summary>
        /// <param name="element">The UIElement to set the attached property on.</param>
        /// <param name="value">The property value to set.</param>
        public static void SetPictureImageSource(UIElement element, ImageSource value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(PictureImageSourceProperty, value);
        }
    }
}
