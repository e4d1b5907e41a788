using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This file contains code for managing the image list.
    /// </summary>
    public static class PictureDisplayImageManager
    {
        /// <summary>
        /// DependencyProperty used to track the ImageInfos of this instance.
        /// </summary>
        public static readonly DependencyProperty ImageInfosProperty =
            DependencyProperty.RegisterAttached(
                "ImageInfos",
                typeof(ImageInfoCollection),
                typeof(PictureDisplayImageManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the image infos for a given DependencyObject directly from the underlying DependencyProperty
        /// </summary>
        /// <param name="element">The element the property resides on.</param>
        /// <returns>The image info collection.</returns>
        public static ImageInfoCollection GetImageInfos(DependencyObject element)
        {
            // Returns null when nothing has been attached, which the image converter treats as
            // binding not ready.
            return (ImageInfoCollection)element.GetValue(ImageInfosProperty);
        }

        /// <summary>
        /// Sets the image info for a given dependency object directly from the underlying DependencyProperty
        /// </summary>
        /// <param name="element">The element the property resides on.</param>
        /// <param name="value">The image info collection.</param>
        public static void SetImageInfos(DependencyObject element, ImageInfoCollection value)
        {
            // The collection is stored by reference, so later changes to it are not raised as
            // property changes.
            element.SetValue(ImageInfosProperty, value);
        }

        /// <summary>
        /// DependencyProperty used to track the Value of this instance.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.RegisterAttached(
                "Value",
                typeof(int),
                typeof(PictureDisplayImageManager),
                new PropertyMetadata((int)0));
        /// <summary>
        /// Gets the value for a given DependencyObject directly from the underlying DependencyProperty
        /// </summary>
        /// <param name="element">The element the property resides on.</param>
        /// <returns>The value of the pointer.</returns>
        public static int GetValue(DependencyObject element)
        {
            // Defaults to 0 when not set, so an unset display selects the first image.
            return (int)element.GetValue(ValueProperty);
        }

        /// <summary>
        /// Sets the value for a given dependency object directly from the underlying DependencyProperty
        /// </summary>
        /// <param name="element">The element the property resides on.</param>
        /// <param name="value">The value of the pointer.</param>
        public static void SetValue(DependencyObject element, int value)
        {
            // No range check is made here; an out-of-range index is handled by the image
            // converter.
            element.SetValue(ValueProperty, value);
        }
    }
}
