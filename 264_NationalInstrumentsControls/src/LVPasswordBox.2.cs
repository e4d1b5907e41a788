/*
 * A templated control that holds a Password string as a dependency property defaulting to an empty
 * string. Its look comes from the default style keyed to LVPasswordBox, and it has no change
 * callback or other logic of its own.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
/// A control that displays a password editor.
/// </summary>
    [DefaultProperty("Password")]
	public class LVPasswordBox : Control
	{
        
        /// <summary>
/// Initializes a new instance of the LVPasswordBox class.
/// </summary>
        public LVPasswordBox()
        {
            // Setting DefaultStyleKey makes the control use the style defined for LVPasswordBox
            // instead of the style for the base Control.
            base.DefaultStyleKey = typeof(LVPasswordBox);
        }
        #region password
        [Category("Value")]
        public string Password
        {
            get
            {
                return (string)GetValue(PasswordProperty);
            }
            set
            {
                SetValue(PasswordProperty, value);
            }
        }
        public static readonly DependencyProperty PasswordProperty = DependencyProperty
           .Register(
               "Password",
               typeof(string),
               typeof(LVPasswordBox),
               new PropertyMetadata(string.Empty));
        #endregion
	}
}
