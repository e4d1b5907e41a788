using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Shows or hides the drop shadow based on the scroll position.
    /// </summary>
    [TemplateVisualState(GroupName = "ShadowStates", Name = "Hidden")]
    [TemplateVisualState(GroupName = "ShadowStates", Name = "Visible")]
    public class ScrollShadow : Control
    {
        /// <summary>
        /// Name of the state group.
        /// </summary>
        public const string ShadowStatesGroupName = "ShadowStates";

        /// <summary>
        /// Hidden visual state name.
        /// </summary>
        public const string HiddenVisualStateName = "Hidden";

        /// <summary>
        /// Visible visual state name.
        /// </summary>
        public const string VisibleVisualStateName = "Visible";

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollOffsetProperty = DependencyProperty.Register(
            "ScrollOffset",
            typeof(double),
            typeof(ScrollShadow),
            new PropertyMetadata(0.0, OnOffsetPropertyChanged));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty OffsetThresholdProperty = DependencyProperty.Register(
            "OffsetThreshold",
            typeof(double),
            typeof(ScrollShadow),
            new PropertyMetadata(0.0, OnOffsetPropertyChanged));

        /// <summary>
        /// Called to construct the ScrollShadow object.
        /// </summary>
        public ScrollShadow()
        {
            // Picks the style keyed by this type, which supplies the template holding the Hidden
            // and Visible states.
            this.DefaultStyleKey = typeof(ScrollShadow);
        }

        /// <summary>
        /// Gets or sets the amount the shadow is offset from the top.
        /// </summary>
        public double ScrollOffset
        {
            get { return (double)GetValue(ScrollOffsetProperty); }
            set { SetValue(ScrollOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value at which to show or hide the shadow.
        /// </summary>
        public double OffsetThreshold
        {
            get { return (double)GetValue(OffsetThresholdProperty); }
            set { SetValue(OffsetThresholdProperty, value); }
        }

        /// <summary>
        /// Called when the Offset property is changed to ensure the Visual State is up to date.
        /// </summary>
        /// <param name="sender">Sender to this event.</param>
        /// <param name="e">Dependency property changed event arguments.</param>
        private static void OnOffsetPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Both properties share this handler, so moving the threshold re-evaluates the state
            // just as scrolling does.
            ScrollShadow shadow = (ScrollShadow)sender;
            shadow.UpdateVisualState();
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
        /// Updates the visual state of this control.
        /// </summary>
        private void UpdateVisualState()
        {
            // Strictly greater: with a threshold of 0, an offset of 0 stays Hidden and 0.5 shows
            // the shadow; an offset equal to the threshold is Hidden.
            string stateName = this.ScrollOffset > this.OffsetThreshold
                ? VisibleVisualStateName : HiddenVisualStateName;
            // A state is set when one of the two properties changes and when the template is
            // applied, and always with transitions.
            VisualStateManager.GoToState(this, stateName, true);
        }
    }
}
