/*
 * Puts keyboard focus into the first WizardTextBox inside the first item of the items control that
 * forms the template body. This is done on Loaded, after the control has been laid out, because
 * items controls generate their item containers on demand and an earlier search could find
 * nothing.
 */
using NationalInstruments.LicenseManagement.UI.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    /// <summary>
    /// Interaction logic for SerialNumberActivationPage.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SerialNumberActivationPage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SerialNumberActivationPage()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        // This is a known way of finding a descendant of a type that has been generated on demand
        // when using ItemsControls.
        private static T FindVisualChild<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            // Searches depth-first and returns the first match, checking each child before that
            // child's descendants. A null start or a search with no match returns null.
            if (dependencyObject != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                    if (child is T)
                    {
                        return (T)child;
                    }

                    T childItem = FindVisualChild<T>(child);
                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }

            return null;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetFocusToFirstTextBoxInItemsControl();
        }

        private void SetFocusToFirstTextBoxInItemsControl()
        {
            // Body is cast directly, so it must be an ItemsControl or the cast throws.
            // ContainerFromIndex(0) returns null when no container exists at index 0, and the
            // search then yields null.
            WizardTextBox child = FindVisualChild<WizardTextBox>(((ItemsControl)ActivationPageTemplate.Body).ItemContainerGenerator.ContainerFromIndex(0));
            Keyboard.Focus(child);
        }
    }
}
