/*
 * Adds a label to a scale by placing a horizontally centered ContentPresenter in the host's
 * RelativeScalePanel and removing it again on uninitialize. It accepts any host and scale. The
 * label's content, visibility, template and orientation are bound to the matching Scale
 * properties, and an empty string label is shown as null content. InitializeCore needs an earlier
 * component to have already set up the host panel. It reuses a presenter that was already recorded
 * for that panel, so repeated initialization does not add a second label.
 */
#pragma warning disable 1591 // Missing XML comment

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Shared <see cref="ScaleComponentPresenter"/> that adds a label for a <see cref="Scale"/>, including axes.
    /// </summary>
    internal sealed class ScaleLabelPresenter : ScaleComponentPresenter
    {
        /// <inheritdoc/>
        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            return true;
        }

        /// <inheritdoc/>
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            var label = scale.Label as string;
            // A string label counts as present only when it is non-empty, so "" gives false. Any
            // other label object, such as a visual element, counts as present whenever it is
            // non-null.
            return BooleanToVisibility(label != null ? label.Length > 0 : scale.Label != null);
        }

        /// <inheritdoc/>
        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            // AssertType enforces the precondition that the host child is already a
            // RelativeScalePanel.
            var relativePanel = host.Child.AssertType<RelativeScalePanel>("Host panel should have been initialized by earlier component.");
            ContentPresenter labelPresenter;
            // Builds and adds a presenter only when none is recorded for this panel.
            if (!TryGetComponentVisuals(relativePanel, out labelPresenter))
            {
                labelPresenter = new ContentPresenter();
                RelativeScalePanel.SetGroup(labelPresenter, RelativeScalePanelGroup.Label);
                // A relative position of 0.5 combined with Center alignment puts the label's
                // middle at the panel's horizontal midpoint.
                RelativePanel.SetRelativeHorizontalPosition(labelPresenter, 0.5);
                RelativePanel.SetRelativeHorizontalAlignment(labelPresenter, RelativeAlignment.Center);
                // The converter turns an empty label into null content, which matches the
                // visibility rule above.
                labelPresenter.SetBinding(ContentPresenter.ContentProperty, Create.Binding(scale, Scale.LabelProperty, EmptyStringToNullConverter.Instance));
                labelPresenter.SetBinding(UIElement.VisibilityProperty, Create.Binding(scale, Scale.LabelVisibilityProperty));
                labelPresenter.SetBinding(ContentPresenter.ContentTemplateProperty, Create.Binding(scale, Scale.LabelTemplateProperty));
                labelPresenter.SetBinding(RelativePanel.RelativeOrientationProperty, Create.Binding(scale, Scale.LabelOrientationProperty));
                relativePanel.Children.Add(labelPresenter);
                // Records the presenter so that a later InitializeCore reuses it and
                // UninitializeCore can find it.
                SetComponentVisuals(relativePanel, labelPresenter);
            }
        }

        /// <inheritdoc/>
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            ContentPresenter labelPresenter;
            var relativePanel = host.Child as RelativePanel;
            // Looks up the presenter recorded by InitializeCore, passing remove: true, and
            // detaches it from the panel only when one was found.
            if (TryGetComponentVisuals(relativePanel, out labelPresenter, remove: true))
            {
                relativePanel.Children.Remove(labelPresenter);
            }
        }

        /// <summary>
        /// Converts the empty string to null.
        /// </summary>
        private sealed class EmptyStringToNullConverter : IValueConverter
        {
            /// <summary>
            /// The constructor is private, so this shared instance is the only one.
            /// </summary>
            public static readonly EmptyStringToNullConverter Instance = new EmptyStringToNullConverter();

            private EmptyStringToNullConverter()
            {
            }

            /// <inheritdoc/>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Only a zero-length string matches string.Empty here, so null and every other
                // value pass through unchanged.
                return string.Empty.Equals(value) ? null : value;
            }

            /// <inheritdoc/>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Values are returned as they are, so null content is not turned back into an
                // empty string.
                return value;
            }
        }
    }
}
