/*
 * Shows a modal window that centres on its owner and binds the given view model as its
 * DataContext. The window closes itself when the view model reports successful completion. The
 * model must be a VisaIdentifyGpibInstrumentViewModel, or the cast fails.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Interaction logic for VisaIdentifyGpibInstrumentDialog.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
         Justification = "InitializeComponent is a standard Windows method")]
    internal partial class VisaIdentifyGpibInstrumentDialog : BaseWindow
    {
        public VisaIdentifyGpibInstrumentDialog(object model)
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            DataContext = model;

            ((VisaIdentifyGpibInstrumentViewModel)model).OperationComplete +=
                (s, e) =>
                {
                    // Other event argument types, or a false Result, leave the dialog open.
                    var ec = e as OperationCompleteEventArgs;
                    if (ec != null && ec.Result)
                        Close();
                };
        }
    }
}
