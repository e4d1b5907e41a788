using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// A 'Toggle' button with an added states and properties for image display - to allow use of
    /// Form Feedback-based images in toggle buttons.    ***Use ImageToggleButton2 ***
    /// This has not been moved to the new style button due to control template scoping issues.
    /// </summary>
    public class ImageToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// These hold the last known state names from each group, so UpdateZIndex can combine them
        /// when either group changes.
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
                "ImageSource", typeof(ImageSource), typeof(ImageToggleButton), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourceToggled"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceToggledProperty =
            DependencyProperty.Register(
                "ImageSourceToggled", typeof(ImageSource), typeof(ImageToggleButton), null);

        /// <summary>
        /// The Value of the <see cref="ImageSourcePressed"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourcePressedProperty =
            DependencyProperty.Register(
                "ImageSourcePressed", typeof(ImageSource), typeof(ImageToggleButton), null);

        /// <summary>
        /// The value of the <see cref="ImageSourceMouseOver"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceMouseOverProperty =
            DependencyProperty.Register(
                "ImageSourceMouseOver", typeof(ImageSource), typeof(ImageToggleButton), null);

        #endregion

        /// <summary>
        /// Construct a Image Toggle Button.
        /// </summary>
        public ImageToggleButton()
            : base()
        {
            // The default style key selects this type's template, whose root must be a Grid
            // holding the visual state groups.
            DefaultStyleKey = typeof(ImageToggleButton);
        }

        /// <summary>
        /// Hook the Visual States
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The cast assumes the template's first child is a Grid; any other root throws
            // InvalidCastException.
            Grid templateGrid = (Grid)VisualTreeHelper.GetChild(this, 0);
            IList<VisualStateGroup> visualStateGroups = (IList<VisualStateGroup>)VisualStateManager.GetVisualStateGroups(templateGrid);
            
            // The template must define a group named CommonStates; without it the next line throws
            // NullReferenceException.
            VisualStateGroup commonStateGroup = ListHelper.Find(visualStateGroups, a => a.Name == "CommonStates");
            commonStateGroup.CurrentStateChanged += CommonStates_CurrentStateChanged;

            // A group named CheckStates must exist as well, or the subscription below fails.
            VisualStateGroup checkStateGroup = ListHelper.Find(visualStateGroups, a => a.Name == "CheckStates");
            checkStateGroup.CurrentStateChanged += CheckedStates_CurrentStateChanged;
            // The starting state names are read once so the first UpdateZIndex call has values for
            // both groups, not just the one that changed. This assumes both groups already have a
            // current state here.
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
            // Checked takes priority: a checked button stays at ZIndex 2 whatever its mouse state.
            if (_checkState == "Checked")
            {
                this.SetValue(Canvas.ZIndexProperty, 2);
                return;
            }
            else if (_commonState == "MouseOver" || _commonState == "Pressed")
            {
                // Hovered or pressed unchecked buttons are raised over siblings so an opaque
                // neighbouring image cannot cover them.
                this.SetValue(Canvas.ZIndexProperty, 2);
                return;
            }

            // ZIndex 0 applies only when the button is unchecked and in neither MouseOver nor
            // Pressed.
            this.SetValue(Canvas.ZIndexProperty, 0);
        }
    }
}
