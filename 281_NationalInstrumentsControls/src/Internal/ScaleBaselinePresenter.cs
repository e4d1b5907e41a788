/*
 * Adds a Baseline element to the host's RelativeScalePanel for a Scale and binds its stroke and
 * stroke thickness to the scale's baseline properties. Uninitialize removes the element again.
 * Only Scale instances are accepted, and the baseline reports itself visible only when its stroke
 * thickness is not close to zero. The element is recorded in the panel's per-presenter lookup, so
 * a repeated Initialize reuses it instead of adding a second one.
 */
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>Presenter for initializing a scale with a baseline.</summary>
    internal sealed class ScaleBaselinePresenter : ScaleComponentPresenter
    {
        /// <inheritdoc />
        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            bool isCompatible = scale is Scale;

            if (!isCompatible)
            {
                Log.Warning(
                    LogCategory,
                    "Baseline presenter is incompatible with non-{0}: {1}",
                    typeof(Scale),
                    scale);
            }

            return isCompatible;
        }

        /// <inheritdoc />
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            // The AssertType here relies on IsCompatibleCore having accepted only a Scale.
            return BooleanToVisibility(!MathUtility.AreClose(scale.AssertType<Scale>().BaselineStrokeThickness, 0));
        }

        /// <inheritdoc />
        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            // An earlier component must already have installed a RelativeScalePanel as the host
            // child.
            RelativeScalePanel panel = host.Child.AssertType<RelativeScalePanel>("Host panel should have been initialized by earlier component.");
            Baseline baselineVisuals;
            if (!TryGetComponentVisuals(panel, out baselineVisuals, false))
            {
                baselineVisuals = new Baseline();
                RelativeScalePanel.SetGroup(baselineVisuals, RelativeScalePanelGroup.Baseline);
                baselineVisuals.SetBinding(Baseline.StrokeProperty, Create.Binding(scale, Scale.BaselineStrokeProperty));
                baselineVisuals.SetBinding(Baseline.StrokeThicknessProperty, Create.Binding(scale, Scale.BaselineStrokeThicknessProperty));

                panel.Children.Add(baselineVisuals);
                SetComponentVisuals(panel, baselineVisuals);
            }
        }

        /// <inheritdoc />
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            Baseline baselineVisuals;
            RelativePanel panel = host.Child as RelativePanel;
            // Passing true also drops the lookup entry, so a later Initialize builds a fresh
            // Baseline; a host child that is not a RelativePanel yields false.
            if (TryGetComponentVisuals(panel, out baselineVisuals, true))
            {
                panel.Children.Remove(baselineVisuals);
            }
        }
    }
}
