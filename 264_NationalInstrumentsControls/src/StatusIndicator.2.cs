/*
 * Holds two dependency properties for a status display: an unsigned Value that defaults to 0, and
 * a TextVisibility that defaults to Visible and passes through an enum validation callback. The
 * CLR properties only wrap GetValue and SetValue. The static constructor points the default style
 * key at this type, so the control's look comes from a theme style keyed by StatusIndicator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A UI element that indicates status
    /// </summary>
    [System.CLSCompliant(false)]
    public class StatusIndicator : Control
    {
        /// <summary>
        /// Dependency property for Value
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
          "Value",
          typeof(uint),
          typeof(StatusIndicator),
          new PropertyMetadata(0U));

        /// <summary>
        /// Dependency property for TextVisibility
        /// </summary>
        public static readonly DependencyProperty TextVisibilityProperty = DependencyProperty.Register(
          "TextVisibility",
          typeof(Visibility),
          typeof(StatusIndicator),
          new PropertyMetadata(Visibility.Visible),
          Internal.DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        static StatusIndicator()
        {
            // Without this override the control would use the default style for its base type
            // instead of one defined for StatusIndicator.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
              typeof(StatusIndicator),
              new FrameworkPropertyMetadata(typeof(StatusIndicator)));
        }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public uint Value
        {
            get
            {
                return (uint)this.GetValue(ValueProperty);
            }

            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text visibility
        /// </summary>
        public Visibility TextVisibility
        {
            get
            {
                // The registration's validation callback is IsValidEnum<Visibility>, so the stored
                // value is expected to be a Visibility and this cast relies on that.
                return (Visibility)this.GetValue(TextVisibilityProperty);
            }

            set
            {
                this.SetValue(TextVisibilityProperty, value);
            }
        }
    }
}
