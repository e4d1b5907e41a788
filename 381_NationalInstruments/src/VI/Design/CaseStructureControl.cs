using System;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    public class CaseStructureControl : StackedStructureControl
    {
        protected override void UpdatePattern()
        {
            if (Model.TransactionManager == null || SelectorText == null)
            {
                return; //Should only occur during simulation
            }
            if (this.InTextEdit)
            {
                //We are no longer selected and are actively editing, do not attempt to update the text field. 
                return;
            }
            SelectorText.Inlines.Clear();
            // InTextEdit is already false here because of the early return above, so this
            // assignment does not change the flag.
            this.InTextEdit = false;  // we don't want to update the model in this case.  That was causing
            // problems when one of the patterns was "Undefined" because it switches to Default => kill text box
            // before focus moves after the OnLostFocus event.
            bool isFirst = true;
            bool inValid = false;
            // Item1 is the pattern text and Item2 says whether it is valid; an empty sequence
            // leaves the selector blank and not flagged invalid.
            foreach (Tuple<string, bool> pattern in ((CaseDiagram)Model.SelectedDiagram).NormalizedPatterns())
            {
                // Separators go between values only, so "1, 2, 3" has no trailing comma.
                if (!isFirst)
                {
                    Run run = new Run { Text = ", " };   //NON-NLS
                    SelectorText.Inlines.Add(run);
                }
                var run2 = new Run { Text = pattern.Item1 };
                if (!pattern.Item2)
                {
                    run2.Foreground = Brushes.Red;
                    inValid = true;
                }
                isFirst = false;
                SelectorText.Inlines.Add(run2);
            }
            // The whole selector is flagged if any single pattern was invalid, and the flag is
            // cleared when none are.
            StackedStructureControl.SetIsInvalid(this.ComboBox, inValid);
        }
    }
}
