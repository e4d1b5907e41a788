/*
 * Hosts the numeric data grid: it creates the XAML content, uses the view model as data context
 * and hands the same view model to the grid's Initialize.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Diagnostics;
using System.Windows.Markup;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    /// <summary>
    /// Interaction logic for NumericDataEditorControl.xaml
    /// </summary>
    [Localizable(false)]
    public partial class NumericDataEditorControl
    {
        #region Constructors and Destructor

        public NumericDataEditorControl(INumericDataEditorViewModel viewModel)
        {
            // Must run first, since it creates NumericDataGrid before Initialize is called on it.
            InitializeComponent();
            DataContext = viewModel;
            NumericDataGrid.Initialize(viewModel);
        }

        /// <summary>
        /// Leaves the control without content or view model, so outside code can only build it
        /// through the view model constructor.
        /// </summary>
        private NumericDataEditorControl()
        {
            // do not allow external construction
        }

        #endregion
    }
}
