using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// The ScrollShadow is a simple way to create a dynamically visible shadow behind
    /// UI elements by updating the ScrollOffset, which is compared to an OffsetThreshold
    /// to expose different visual states, one of which can be the presence or absence of
    /// the shadow.
    /// </summary>
    /// <example>
    /// <code>
    /// <![CDATA[
    /// <ScrollShadow ScrollOffset={Binding VerticalScrollOffset, ElementData={ElementName=ResultScrollViewerName}}
    ///               OffsetThreshold="5"
    ///               Grid.Column="1"
    ///               Height="NaN"/>
    ///
    /// <ScrollViewer Name="ResultScrollViewerName">
    ///     <Holder/>
    /// </ScrollViewer>
    /// ]]>
    /// </code>
    /// </example>
    [TemplateVisualState(GroupName = ShadowStatesGroupName, Name = HiddenVisualStateName)]
    [TemplateVisualState(GroupName = ShadowStatesGroupName, Name = VisibleVisualStateName)]
    public class ScrollShadow : Control
    {
        #region VisualStates

        /// <summary>
        /// The group name for ShadowStates. This should be used with the 
        /// <see cref="VisualStateManager"/> to transition between <see cref="VisualState"/>
        /// objects.
        /// </summary>
        public const string ShadowStatesGroupName = "ShadowStates";

        /// <summary>
        /// The Hidden VisualState hides the shadow. This happens when the scroll
        /// offset does not exceed the offset threshold.
        /// </summary>
        public const string HiddenVisualStateName = "Hidden";

        /// <summary>
        /// The Visible VisualState transitions shows the shadow.
        /// </summary>
        public const string VisibleVisualStateName = "Visible";

        #endregion VisualStates

        /// <summary>
        /// Initializes a new instance of the ScrollShadow class.
        /// </summary>
        public ScrollShadow()
        {
            // Ties the control to its default style, which is expected to define the Hidden and
            // Visible states.
            base.DefaultStyleKey = typeof(ScrollShadow);
        }

        /// <summary>
        /// Gets or sets the scroll offset that causes the shadow to become visible,
        /// greater is more off screen.
        /// </summary>
        public double ScrollOffset
        {
            get { return (double)GetValue(ScrollOffsetProperty); }
            set { SetValue(ScrollOffsetProperty, value); }
        }

        /// <summary>
        /// DependencyProperty for the ScrollOffsetProperty property.
        /// </summary>
        public static readonly DependencyProperty ScrollOffsetProperty =
            DependencyProperty.Register("ScrollOffset", typeof(double), typeof(ScrollShadow),
                new PropertyMetadata(0.0, new PropertyChangedCallback(OnOffsetPropertyChanged)));

        /// <summary>
        /// Gets or sets the offset that represents the minimum offset that causes the 
        /// visible state to become active.
        /// </summary>
        public double OffsetThreshold
        {
            get { return (double)GetValue(OffsetThresholdProperty); }
            set { SetValue(OffsetThresholdProperty, value); }
        }

        /// <summary>
        /// DependencyProperty for the OffsetThreshold property.
        /// </summary>
        public static readonly DependencyProperty OffsetThresholdProperty =
            DependencyProperty.Register("OffsetThreshold", typeof(double), typeof(ScrollShadow),
                new PropertyMetadata(0.0, new PropertyChangedCallback(OnOffsetPropertyChanged)));

        /// <summary>
        /// Registered for both ScrollOffset and OffsetThreshold, so changing either one
        /// re-evaluates the state.
        /// </summary>
        private static void OnOffsetPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((ScrollShadow)sender).UpdateVisualState();
        }

        /// <summary>
        /// Applies the current visual state once the template is available.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.UpdateVisualState();
        }

        // Updates the visual state to match the scroll offset against the threshold.
        private void UpdateVisualState()
        {

            // The comparison is strict. With a threshold of 5, an offset of exactly 5 stays Hidden
            // and an offset of 5.1 shows the shadow. With both at their default of 0, any positive
            // offset shows it.
            if (this.ScrollOffset > this.OffsetThreshold)
            {
                // Transitions are always used, so the shadow animates in and out if the style
                // defines transitions.
                VisualStateManager.GoToState(this, VisibleVisualStateName, true);
            }
            else
            {
                VisualStateManager.GoToState(this, HiddenVisualStateName, true);
            }
        }
    }
}
