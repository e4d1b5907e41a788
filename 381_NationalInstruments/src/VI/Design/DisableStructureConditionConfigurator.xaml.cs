using System.Windows;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for DisableStructureConditionConfigurator.xaml
    /// </summary>
    public partial class DisableStructureConditionConfigurator : BaseWindow
    {
        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        public DisableStructureConditionConfiguratorViewModel ViewModel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisableStructureConditionConfigurator"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public DisableStructureConditionConfigurator(DisableStructureConditionConfiguratorViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = viewModel;
        }

        /// <summary>
        /// Called when button in form of "-" is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void OnClickRemoveButton(object sender, RoutedEventArgs e)
        {
            // Buttons in an extra row carry a ConditionLiteral as DataContext; the base row's
            // buttons carry the view model, so the cast gives null there.
            var conditionLiteral = (sender as FrameworkElement).DataContext as ConditionLiteral;
            if (conditionLiteral != null)
            {
                ViewModel.ConfiguredCondition.ExtraConditionLiterals.Remove(conditionLiteral);
            }
            else
            {
                // Removing the base row promotes the first extra row into it; with no extra rows
                // nothing happens, so the base row always exists.
                var extraLiteral = ViewModel.ConfiguredCondition.ExtraConditionLiterals.FirstOrDefault();
                if (extraLiteral != null)
                {
                    // The promoted row's connector is dropped, because the base literal has no
                    // connector.
                    ViewModel.ConfiguredCondition.BaseConditionLiteral.OperatorIndex = extraLiteral.OperatorIndex;
                    ViewModel.ConfiguredCondition.BaseConditionLiteral.Symbol = extraLiteral.Symbol;
                    ViewModel.ConfiguredCondition.BaseConditionLiteral.Value = extraLiteral.Value;

                    ViewModel.ConfiguredCondition.ExtraConditionLiterals.Remove(extraLiteral);
                }
            }
        }

        /// <summary>
        /// Called when button in form of "+" is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void OnClickAddButton(object sender, RoutedEventArgs e)
        {
            var conditionLiteral = (sender as FrameworkElement).DataContext as ConditionLiteral;

            if (conditionLiteral != null)
            {
                var index = ViewModel.ConfiguredCondition.ExtraConditionLiterals.IndexOf(conditionLiteral);
                // A new row is inserted directly below the clicked row.
                ViewModel.ConfiguredCondition.ExtraConditionLiterals.Insert(index + 1, new ConditionLiteral());
            }
            else
            {
                // Clicking + on the base row inserts the new row at the top of the extras.
                ViewModel.ConfiguredCondition.ExtraConditionLiterals.Insert(0, new ConditionLiteral());
            }
        }

        /// <summary>
        /// Called when button "OK" is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void OnClickOkButton(object sender, RoutedEventArgs e)
        {
            // With Make default checked, the dialog closes even if the condition fails the sanity
            // check.
            if (ViewModel.IsMakeDefaultChecked || ViewModel.ValidateConditionInDiagram())
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Called when button "Cancel" is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void OnClickCancelButton(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
