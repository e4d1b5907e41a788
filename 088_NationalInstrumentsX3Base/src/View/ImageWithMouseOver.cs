using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Nearly identical to the button, but upon MouseOver, it displays a darker color.
    /// Ideally we could just use Buttons or Togglebuttons, but if the Button which exists on
    /// top has an ImageSource that is 'opaque' due to a simple video frame having a violet
    /// background, the 'MouseOver' control on the bottom will never get those events.
    /// </summary>
    public class ImageWithMouseOver : Control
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
        /// Image source to use when the element is in the 'MouseOver' state.
        /// </summary>
        public ImageSource ImageSourceMouseOver
        {
            get { return (ImageSource)GetValue(ImageSourceMouseOverProperty); }
            set { SetValue(ImageSourceMouseOverProperty, value); }
        }

        /// <summary>
        /// The Value of the <see cref="ImageSource"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(
                "ImageSource", typeof(ImageSource), typeof(ImageWithMouseOver), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceMouseOver"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceMouseOverProperty =
            DependencyProperty.Register(
                "ImageSourceMouseOver", typeof(ImageSource), typeof(ImageWithMouseOver), null);                 
        #endregion

        /// <summary>
        /// Construct an ImageWithMouseOver button.
        /// </summary>
        public ImageWithMouseOver()
            : base()
        {
            // The default style key selects the control template keyed to this type, which must
            // define the MouseOver and Normal states.
            DefaultStyleKey = typeof(ImageWithMouseOver);
            // The mouse states are driven from MouseEnter and MouseLeave by hand; this type
            // inherits from Control, so no built-in MouseOver handling exists.
            MouseEnter += new MouseEventHandler(ImageWithMouseOver_MouseEnter);
            MouseLeave += new MouseEventHandler(ImageWithMouseOver_MouseLeave);
        }

        #region MouseOver responses
        /// <summary>
        /// On MouseEnter, invoke the 'MouseOver' state
        /// </summary>
        private void ImageWithMouseOver_MouseEnter(object sender, MouseEventArgs e)
        {
            // If the template has no MouseOver state, GoToState returns false and the appearance
            // does not change.
            VisualStateManager.GoToState(this, "MouseOver", true);
        }
        /// <summary>
        /// On MouseLeave, invoke the 'Normal' state.
        /// </summary>
        private void ImageWithMouseOver_MouseLeave(object sender, MouseEventArgs e)
        {
            // Normal must be a state name in the template for the return to the up image to work.
            VisualStateManager.GoToState(this, "Normal", true);
        }
        #endregion

    }
}
