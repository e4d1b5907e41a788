using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.SharedResourceCollections.Design;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// a stack panel that corresponds to the expander
    /// </summary>
    public partial class ExpanderStackPanel : StackPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpanderStackPanel"/> class.
        /// </summary>
        public ExpanderStackPanel()
        {
            InitializeComponent();
        }

        private void ExpanderStackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The panel may be bound to something other than a category, in which case clicks do
            // nothing.
            var categoryViewModel = DataContext as CategoryViewModel;
            if (categoryViewModel != null)
            {
                // Any left click anywhere on the panel toggles the expansion, not only a click on
                // a header.
                categoryViewModel.Expanded = !categoryViewModel.Expanded;
            }
        }
    }
}
