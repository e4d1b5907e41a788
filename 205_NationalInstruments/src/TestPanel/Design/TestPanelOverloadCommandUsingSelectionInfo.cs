/*
 * Handles an overload picked from a test panel choice command: the chosen overload comes out of
 * the command parameter, its identifier becomes the provider's selected function, and the panel
 * document is renamed to match.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.TestPanel.Design
{
    internal class TestPanelOverloadCommandUsingSelectionInfo : ShellRelayCommand
    {
        ITestPanelProvider Provider
        {
            get;
        }

        TestPanelDocument PanelDocument
        {
            get;
        }

        public TestPanelOverloadCommandUsingSelectionInfo(ITestPanelProvider provider, TestPanelDocument document)
        {
            Provider = provider;
            PanelDocument = document;
        }

        public override bool CanExecute(object parameter, object target)
        {
            return true;
        }

        public override void Execute(object parameter, object target)
        {
            var chosenOverload = ChoiceCommandParameter.GetChosen(parameter as ICommandParameter) as TestPanelOverloadSelectionInfo;
            Provider.SelectedFunctionIdentifier = chosenOverload.OverloadIdentifier;
            // The title is read only after the identifier is set, so the document name reflects
            // the newly selected overload.
            PanelDocument.SetDocumentName(Provider.TestPanelTitle);
        }
    }
}
