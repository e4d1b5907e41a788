/*
 * Modal-style window for identifying GPIB instruments, centered on its owner and bound to the view
 * model it receives. It closes itself when the model reports that its operation completed
 * successfully.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Interaction logic for VisaIdentifyGpibInstrumentDialog.xaml
    /// </summary>
    internal partial class VisaIdentifyGpibInstrumentDialog : BaseWindow
    {
        /// <summary>
        /// The model must be a VisaIdentifyGpibInstrumentViewModel, or the cast below throws.
        /// </summary>
        public VisaIdentifyGpibInstrumentDialog(object model)
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DataContext = model;

            ((VisaIdentifyGpibInstrumentViewModel)model).OperationComplete += (s, e) =>
            {
                // A false result or other event args leave the window open.
                var operationCompleteArgs = e as VisaOperationCompleteEventArgs;
                if (operationCompleteArgs is not null && operationCompleteArgs.Result)
                    this.Close();
            };
        }
    }
}
