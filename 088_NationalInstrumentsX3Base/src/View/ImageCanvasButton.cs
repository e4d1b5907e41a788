using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel.Designer;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Image based canvas button to use for placing.
    /// </summary>
    public class ImageCanvasButton : CanvasButton
    {
        #region Public Properties

        /// <summary>
        /// Image source to use when the element is in an 'Up' state.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }
        /// <summary>
        /// Image source to use when the element is clicked.
        /// </summary>
        public ImageSource ImageSourcePressed
        {
            get { return (ImageSource)GetValue(ImageSourcePressedProperty); }
            set { SetValue(ImageSourcePressedProperty, value); }
        }
        /// <summary>
        /// Image source to use when the element is in the 'MouseOver' state.
        /// </summary>
        public ImageSource ImageSourceMouseOver
        {
            get { return (ImageSource)GetValue(ImageSourceMouseOverProperty); }
            set { SetValue(ImageSourceMouseOverProperty, value); }
        }
        /// <summary>
        /// Image source to use when the element is in a 'Disabled' state.
        /// </summary>
        public ImageSource ImageSourceDisabled
        {
            get { return (ImageSource)GetValue(ImageSourceDisabledProperty); }
            set { SetValue(ImageSourceDisabledProperty, value); }
        }

        /// <summary>
        /// The Value of the <see cref="ImageSource"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(
                "ImageSource", typeof(ImageSource), typeof(ImageCanvasButton), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourcePressed"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourcePressedProperty =
            DependencyProperty.Register(
                "ImageSourcePressed", typeof(ImageSource), typeof(ImageCanvasButton), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceMouseOver"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceMouseOverProperty =
            DependencyProperty.Register(
                "ImageSourceMouseOver", typeof(ImageSource), typeof(ImageCanvasButton), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceDisabled"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceDisabledProperty =
            DependencyProperty.Register(
                "ImageSourceDisabled", typeof(ImageSource), typeof(ImageCanvasButton), null);
                
        #endregion

        /// <summary>
        /// Construct the CanvasButton.
        /// </summary>
        public ImageCanvasButton()
        {
            // The default style key picks the template defined for this type, which is expected to
            // bind the four image properties to its visual states.
            DefaultStyleKey = typeof(ImageCanvasButton);
        }
    }
}
