// Written new: declared nowhere in the tree; IONameControl creates it as its automation peer (as PathSelector and
// LVSelector create theirs).
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Exposes an <see cref="IONameControl"/> to UI automation as a value: its selected text.
    /// </summary>
    internal class IONameControlAutomationPeer : FrameworkElementAutomationPeer, IValueProvider
    {
        public IONameControlAutomationPeer(IONameControl owner)
            : base(owner)
        {
        }

        private IONameControl Control
        {
            get { return Owner.AssertType<IONameControl>(); }
        }

        public bool IsReadOnly
        {
            get { return Control.IsReadOnly; }
        }

        public string Value
        {
            get { return Control.SelectedText; }
        }

        public void SetValue(string value)
        {
            Control.SelectedText = value;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.ComboBox;
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            return patternInterface == PatternInterface.Value ? this : base.GetPattern(patternInterface);
        }
    }
}
