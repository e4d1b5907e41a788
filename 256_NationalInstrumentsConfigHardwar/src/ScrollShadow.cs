using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// A scroll shadow to be displayed below a ListBoxItem/TreeViewItem when it is scrolled past a specified offset.
    /// </summary>
    [TemplateVisualState(Name = HiddenVisualStateName, GroupName = ShadowStatesGroupName)]
    [TemplateVisualState(Name = VisibleVisualStateName, GroupName = ShadowStatesGroupName)]
    public class ScrollShadow : Control
    {
        /// <summary>
        /// The ShadowStates VisualStateGroup name.
        /// </summary>
        public const string ShadowStatesGroupName = "ShadowStates";

        /// <summary>
        /// The Hidden VisualState name.
        /// </summary>
        public const string HiddenVisualStateName = "Hidden";

        /// <summary>
        /// The Visible VisualState name.
        /// </summary>
        public const string VisibleVisualStateName = "Visible";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrollShadow"/> class.
        /// </summary>
        public ScrollShadow()
        {
            // The default style key points WPF at the theme style for this type; without it the
            // control uses the Control base template and has no ShadowStates visual states to
            // switch between.
            this.DefaultStyleKey = typeof(ScrollShadow);
        }

        /// <summary>
        /// Gets or sets the distance between the top of the containing ListBoxItem/TreeViewItem and
        /// the visible top edge of the containing ItemsControl.
        /// </summary>
        public double ScrollOffset
        {
            get { return (double)this.GetValue(ScrollOffsetProperty); }
            set { this.SetValue(ScrollOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimum value scroll value at which to show the shadow.
        /// </summary>
        public double OffsetThreshold
        {
            get { return (double)this.GetValue(OffsetThresholdProperty); }
            set { this.SetValue(OffsetThresholdProperty, value); }
        }

        /// <summary>
        /// Called when the ScrollOffset or OffsetThreshold DependencyProperties are changed.
        /// </summary>
        /// <param name="sender">The object that sent the OffsetPropertyChanged event.</param>
        /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> containing information about the event.</param>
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

        /// <summary>
        /// Updates the visual state of the ScrollShadow based on the ScrollOffset and OffsetThreshold.
        /// </summary>
        private void UpdateVisualState()
        {
            // The shadow shows only when the offset is strictly greater than the threshold. With
            // both at their default of 0.0 it stays hidden, and an offset equal to the threshold
            // is also hidden.
            var stateName = this.ScrollOffset > this.OffsetThreshold ? VisibleVisualStateName : HiddenVisualStateName;
            // Changes made before a template is applied find no states; OnApplyTemplate sets the
            // state again once the template is there.
            VisualStateManager.GoToState(this, stateName, true);
        }

        /// <summary>
        /// Identifies the ScrollOffset dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollOffsetProperty = DependencyProperty.Register(
            "ScrollOffset", typeof(double), typeof(ScrollShadow), new PropertyMetadata(0.0d, OnOffsetPropertyChanged));

        /// <summary>
        /// Identifies the OffsetThreshold dependency property.
        /// </summary>
        public static readonly DependencyProperty OffsetThresholdProperty = DependencyProperty.Register(
            "OffsetThreshold", typeof(double), typeof(ScrollShadow), new PropertyMetadata(0.0d, OnOffsetPropertyChanged));
    }
}
