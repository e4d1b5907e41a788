using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// A 'Toggle' button with an added states and properties for image display - to allow use of
    /// Form Feedback-based images in toggle buttons.
    /// </summary>
    public class ImageToggleButton2 : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// The last state name seen in each group is kept, since a change in one group alone cannot
        /// decide the ZIndex.
        /// </summary>
        string _commonState;
        string _checkState;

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
        /// Image source to use when the element is in a 'Toggled' state.
        /// </summary>
        public ImageSource ImageSourceToggled
        {
            get { return (ImageSource)GetValue(ImageSourceToggledProperty); }
            set { SetValue(ImageSourceToggledProperty, value); }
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
        /// Image source to use when the element is clicked while toggled.
        /// </summary>
        public ImageSource ImageSourceToggledPressed
        {
            get { return (ImageSource)GetValue(ImageSourceToggledPressedProperty); }
            set { SetValue(ImageSourceToggledPressedProperty, value); }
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
        /// Image source to use when the element is toggled and in the 'MouseOver' state.
        /// </summary>
        public ImageSource ImageSourceToggledMouseOver
        {
            get { return (ImageSource)GetValue(ImageSourceToggledMouseOverProperty); }
            set { SetValue(ImageSourceToggledMouseOverProperty, value); }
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
        /// Image source to use when the element is toggled and in a 'Disabled' state.
        /// </summary>
        public ImageSource ImageSourceToggledDisabled
        {
            get { return (ImageSource)GetValue(ImageSourceToggledDisabledProperty); }
            set { SetValue(ImageSourceToggledDisabledProperty, value); }
        }

        /// <summary>
        /// The Value of the <see cref="ImageSource"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(
                "ImageSource", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourceToggled"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceToggledProperty =
            DependencyProperty.Register(
                "ImageSourceToggled", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourcePressed"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourcePressedProperty =
            DependencyProperty.Register(
                "ImageSourcePressed", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourceToggledPressed"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceToggledPressedProperty =
            DependencyProperty.Register(
                "ImageSourceToggledPressed", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceMouseOver"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceMouseOverProperty =
            DependencyProperty.Register(
                "ImageSourceMouseOver", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceToggledMouseOver"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceToggledMouseOverProperty =
            DependencyProperty.Register(
                "ImageSourceToggledMouseOver", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceDisabled"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceDisabledProperty =
            DependencyProperty.Register(
                "ImageSourceDisabled", typeof(ImageSource), typeof(ImageToggleButton2), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceToggledDisabled"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceToggledDisabledProperty =
            DependencyProperty.Register(
                "ImageSourceToggledDisabled", typeof(ImageSource), typeof(ImageToggleButton2), null);
        #endregion

        /// <summary>
        /// Construct a Image Toggle Button.
        /// </summary>
        public ImageToggleButton2()
            : base()
        {
            // The default style key picks this type's template, which must carry the toggled image
            // states and have a Grid as its root.
            DefaultStyleKey = typeof(ImageToggleButton2);
        }

        /// <summary>
        /// Hook the Visual States
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The cast expects the first visual child to be a Grid and throws otherwise.
            Grid templateGrid = (Grid)VisualTreeHelper.GetChild(this, 0);
            IList<VisualStateGroup> visualStateGroups = (IList<VisualStateGroup>)VisualStateManager.GetVisualStateGroups(templateGrid);

            // CommonStates must be present in the Grid's state groups, or the subscription throws
            // NullReferenceException.
            VisualStateGroup commonStateGroup = ListHelper.Find(visualStateGroups, a => a.Name == "CommonStates");
            commonStateGroup.CurrentStateChanged += CommonStates_CurrentStateChanged;

            // The CheckStates group is needed too, since the checked state is part of the ZIndex
            // decision.
            VisualStateGroup checkStateGroup = ListHelper.Find(visualStateGroups, a => a.Name == "CheckStates");
            checkStateGroup.CurrentStateChanged += CheckedStates_CurrentStateChanged;
            // Both names are seeded from the current states so the first change in either group is
            // combined with a known value for the other.
            _commonState = commonStateGroup.CurrentState.Name;
            _checkState = checkStateGroup.CurrentState.Name;
        }

        /// <summary>
        /// Changes the ZIndex so the element doesn't get overwritten in 'z' space when in a moused over state.
        /// </summary>
        void CommonStates_CurrentStateChanged(object sender, VisualStateChangedEventArgs e)
        {
            _commonState = e.NewState.Name;
            UpdateZIndex();
        }

        /// <summary>
        /// Changes the ZIndex so the element doesn't get overwritten in 'z' space when in a checked state.
        /// </summary>
        void CheckedStates_CurrentStateChanged(object sender, VisualStateChangedEventArgs e)
        {
            _checkState = e.NewState.Name;
            UpdateZIndex();
        }

        /// <summary>
        /// Simple helper function for updating the z index value.
        /// </summary>
        private void UpdateZIndex()
        {
            // A checked button stays raised at ZIndex 2 even after the mouse leaves.
            if (_checkState == "Checked")
            {
                this.SetValue(Canvas.ZIndexProperty, 2);
                return;
            }
            else if (_commonState == "MouseOver" || _commonState == "Pressed")
            {
                // An unchecked button is raised only while hovered or pressed, so its mouse-over
                // image is not covered by siblings.
                this.SetValue(Canvas.ZIndexProperty, 2);
                return;
            }

            // Only an unchecked button in neither MouseOver nor Pressed drops back to ZIndex 0.
            this.SetValue(Canvas.ZIndexProperty, 0);
        }
    }
}
