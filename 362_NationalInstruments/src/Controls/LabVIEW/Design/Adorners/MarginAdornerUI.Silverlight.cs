using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// A visual representation of MarginElement's drag handles (in design mode).
    /// </summary>
    [TemplateVisualStateAttribute(GroupName = ActiveStatesGroupName, Name = ActiveStateName)]
    [TemplateVisualStateAttribute(GroupName = ActiveStatesGroupName, Name = InactiveStateName)]
    public class MarginAdornerUI : Control
    {
        // The VisualStateGroup for IsActive.
        private const string ActiveStatesGroupName = "ActiveStates";

        // VisualStates for Active/Inactive
        private const string ActiveStateName = "Active";
        private const string InactiveStateName = "Inactive";

        // Start Inactive
        public MarginAdornerUI()
        {
        }

        /// <summary>
        /// Run when templated is applied to this Control
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Visual states exist only once the template is applied, so the current Active value
            // is shown here without transitions.
            base.OnApplyTemplate();

            GoToState(false);
        }

        /// <summary>
        /// Changing Active runs the animated transition to the matching visual state.
        /// </summary>
        public bool Active
        {
            get { return (bool)GetValue(ActiveProperty); }
            set { SetValue(ActiveProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Active.
        public static readonly DependencyProperty ActiveProperty = DependencyProperty.Register("Active",
            typeof(bool),
            typeof(MarginAdornerUI),
            new PropertyMetadata(false, (sender, e) =>
            {
                // A change made before the template is applied has no states to go to;
                // OnApplyTemplate reapplies the value later.
                var ctl = sender as MarginAdornerUI;

                if (ctl != null)
                {
                    ctl.GoToState(true);
                }
            }));

        private void GoToState(bool useTransitions)
        {
            if (Active)
            {
                VisualStateManager.GoToState(this, ActiveStateName, useTransitions);
            }
            else
            {
                VisualStateManager.GoToState(this, InactiveStateName, useTransitions);
            }
        }

        /// <summary>
        /// Provides a size for rendering, <see cref="P:System.Windows.Controls.ContentControl.ActualWidth"/>.
        /// </summary>
        /// <param name="availableSize">Available size.</param>
        /// <returns>Element size.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Passes through the base Control measure and arrange unchanged.
            Size measureSize = base.MeasureOverride(availableSize);
            return measureSize;
        }

        /// <summary>
        /// Requests a size for rendering, <see cref="P:System.Windows.Controls.ContentControl.ActualWidth"/>.
        /// </summary>
        /// <param name="finalSize">Final size.</param>
        /// <returns>Element size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size arrangeSize = base.ArrangeOverride(finalSize);
            return arrangeSize;
        }
    }
}
