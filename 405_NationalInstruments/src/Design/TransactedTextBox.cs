using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the text box of the texts placed on a diagram (309's
    // comments, string and variant constants), whose text is bound to a view model property that writes it to the model
    // in a transaction.

    /// <summary>
    /// A text box on a diagram whose edit is written to the model as one change: its text binding writes the text back
    /// (in the bound property's transaction) when the edit ends, as the box loses the focus.
    /// </summary>
    public class TransactedTextBox : ThinTextBox
    {
        /// <summary>Begins an edit of the text: the box takes the focus with its text selected.</summary>
        public void BeginTransaction()
        {
            Focus();
            SelectAll();
        }
    }
}
