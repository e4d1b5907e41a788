/*
 * A TextBox with an extra DefaultText string, empty by default, that its style can use. The static
 * constructor registers that property and points the default style key at this type, so the
 * theme's own WizardTextBox style applies.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ExcludeFromCodeCoverage]
    internal class WizardTextBox : TextBox
    {
        public static readonly DependencyProperty DefaultTextProperty;

        static WizardTextBox()
        {
            DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(WizardTextBox),
                new FrameworkPropertyMetadata(string.Empty));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(WizardTextBox), 
                new FrameworkPropertyMetadata(typeof(WizardTextBox)));
        }

        public string DefaultText
        {
            get => (string)GetValue(DefaultTextProperty);
            set => SetValue(DefaultTextProperty, value);
        }
    }
}
