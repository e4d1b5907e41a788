using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Image Based Button Base class.
    /// </summary>
    public class ImageButton : Button     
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
                "ImageSource", typeof(ImageSource), typeof(ImageButton), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourcePressed"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourcePressedProperty =
            DependencyProperty.Register(
                "ImageSourcePressed", typeof(ImageSource), typeof(ImageButton), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceMouseOver"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceMouseOverProperty =
            DependencyProperty.Register(
                "ImageSourceMouseOver", typeof(ImageSource), typeof(ImageButton), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceDisabled"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceDisabledProperty =
           DependencyProperty.Register(
               "ImageSourceDisabled", typeof(ImageSource), typeof(ImageButton), null);

        #endregion

        /// <summary>
        /// Construct the Image Button.
        /// </summary>
        public ImageButton()
            : base()
        {
            //Constructs this as a button style instead of the normal style.
            DefaultStyleKey = typeof(ImageButton);
        }

        /// <summary>
        /// Hook the Visual States
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template root must be a Grid; any other root throws InvalidCastException.
            Grid templateGrid = (Grid)VisualTreeHelper.GetChild(this, 0);
            IList<VisualStateGroup> visualStateGroups = (IList<VisualStateGroup>)VisualStateManager.GetVisualStateGroups(templateGrid);

            // A template without a CommonStates group leaves states null and the subscription
            // throws.
            VisualStateGroup states = ListHelper.Find(visualStateGroups, a => a.Name == "CommonStates");
            states.CurrentStateChanged += CommonStates_CurrentStateChanged;
        }

        /// <summary>
        /// Changes the ZIndex to allow for opaque images that would block mouseovers.
        /// This is useful when mouse over colors are darker than the images they surround.
        /// </summary>
        void CommonStates_CurrentStateChanged(object sender, VisualStateChangedEventArgs e)
        {
            // Only MouseOver and Pressed raise the button; every other state, Disabled included,
            // sets ZIndex back to 0.
            if (e.NewState.Name == "MouseOver" || e.NewState.Name == "Pressed")
            {
                //brings forward the current element.
                this.SetValue(Canvas.ZIndexProperty, 2);
            }
            else
            {
                // Resetting to 0 lets neighbouring buttons at the same level return above or
                // beside this one.
                this.SetValue(Canvas.ZIndexProperty, 0);
            }
        }

    }
}
