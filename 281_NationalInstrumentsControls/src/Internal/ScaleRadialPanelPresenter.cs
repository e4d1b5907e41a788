/*
 * Acts only as a container component. It swaps the host's child for a RelativeRadialScalePanel
 * that wraps a nested divisions panel. Both panels bind their Position to the host property
 * supplied at construction. It accepts only Scale instances and logs a warning for any other
 * scale. Its own desired visibility is always Collapsed, and uninitializing does nothing.
 */
#pragma warning disable 1591 // Missing XML comment

using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ScaleRadialPanelPresenter : ScaleComponentPresenter
    {
        /// <summary>
        /// This is the dependency property on the host that each created panel's Position is bound
        /// to.
        /// </summary>
        private readonly DependencyProperty _positionProperty;

        public ScaleRadialPanelPresenter(DependencyProperty positionProperty)
        {
            _positionProperty = positionProperty;
        }

        /// <summary>
        /// It is read only when InitializeCore builds the outer panel, so it must be set before
        /// then. The inner divisions panel always keeps the default of false.
        /// </summary>
        public bool ClipToBounds { get; set; }

        #region ScaleComponentPresenter Implementation

        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            // Scale shouldn't really matter here.
            var compatible = scale is Scale;
            if (!compatible)
            {
                Log.Warning(LogCategory, "Radial presenter is incompatible with non-{0}: {1}", typeof(Scale), scale);
            }

            return compatible;
        }

        /// <inheritdoc/>
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            // Never visible itself, just acts as a container.
            return Visibility.Collapsed;
        }

        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            // This presenter exists for one reason: to create a scale panel that can rotate
            // tick positions independently from the shared restrictions imposed on the host
            // UI element.
            var scalePanel = host.Child as RelativeRadialScalePanel;
            // An existing radial panel is kept as it is, so a later change to ClipToBounds does
            // not affect it. A child of any other type is replaced.
            if (scalePanel == null)
            {
                if (host.Child != null)
                {
                    Log.Verbose(LogCategory, "Replacing existing host child '{0}' with new {1}.", host.Child, typeof(RelativeRadialScalePanel));
                }

                var divisionsPanel = CreateScalePanel(host, _positionProperty);
                // The divisions panel is placed in the Divisions group of the outer panel, which
                // sits outside it.
                RelativeScalePanel.SetGroup(divisionsPanel, RelativeScalePanelGroup.Divisions);

                scalePanel = CreateScalePanel(host, _positionProperty, ClipToBounds);

                scalePanel.Children.Add(divisionsPanel);
                // The inner panel targets Child and the outer panel targets Parent for attached
                // layout information.
                divisionsPanel.AttachedLayoutInformationTarget = AttachedLayoutInformationTarget.Child;
                // Assigning the new panel drops whatever child the host had before.
                host.Child = scalePanel;
                scalePanel.AttachedLayoutInformationTarget = AttachedLayoutInformationTarget.Parent;
            }
        }

        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            // Nothing to do, has already be switched away from.
        }

        #endregion

        internal static RelativeRadialScalePanel CreateScalePanel(ScaleHost host, DependencyProperty positionProperty, bool clipToBounds = false)
        {
            var panel = new RelativeRadialScalePanel { ClipToBounds = clipToBounds };
            panel.SetBinding(RelativeRadialScalePanel.PositionProperty, Create.Binding(host, positionProperty));
            // Example: a host named "Gauge" gives the panel the name "GaugePanel". An unnamed host
            // leaves the name unset.
            if (!string.IsNullOrEmpty(host.Name))
            {
                panel.Name = host.Name + "Panel";
            }

            return panel;
        }
    }
}
