using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
	/// Represents a boolean status control, which shows a different colored
	/// LED depending on whether it is true or false
	/// </summary>
    [CLSCompliant(false)]
    public class StatusIndicator : Control
    {
        /// <summary>
        /// This ties the control to the theme style keyed by its own type. Without it, WPF looks up
        /// the style of the base type instead.
        /// </summary>
        static StatusIndicator()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusIndicator), new FrameworkPropertyMetadata(typeof(StatusIndicator)));
        }

        /// <summary>
        /// The backing DependencyProperty for <see cref="Value"/>.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = 
        DependencyProperty.Register("Value", typeof(uint), typeof(StatusIndicator), new PropertyMetadata((uint)0));

        /// <summary>
        /// The <see cref="StatusIndicator"/>'s uint value.
        /// </summary>
        public uint Value
        {
            get
            {
                // The unboxing cannot fail: the property system rejects values of any other type,
                // including a plain int.
                return (uint)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// The backing DependencyProperty for <see cref="TextVisibility"/>.
        /// </summary>
        public static readonly DependencyProperty TextVisibilityProperty = 
            DependencyProperty.Register("TextVisibility", typeof(Visibility), typeof(StatusIndicator), new PropertyMetadata(Visibility.Visible), NationalInstruments.Controls.Internal.DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// The <see cref="StatusIndicator"/>'s text visibility.
        /// </summary>
        public Visibility TextVisibility
        {
            get
            {
                return (Visibility)GetValue(TextVisibilityProperty);
            }
            set
            {
                SetValue(TextVisibilityProperty, value);
            }
        }
    }
}
