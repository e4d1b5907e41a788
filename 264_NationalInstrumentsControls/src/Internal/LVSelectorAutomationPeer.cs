/*
 * Exposes the selector to UI Automation as a custom control with a writable Value pattern: reading
 * Value returns the control's DisplayValue as text, and setting it passes the string to
 * CommitValue.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal class LVSelectorAutomationPeer : FrameworkElementAutomationPeer, IValueProvider
    {
        public LVSelectorAutomationPeer(LVSelector owner) : base(owner) { }

        private LVSelector Control
        {
            get { return Owner.AssertType<LVSelector>(); }
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// This peer itself answers the Value pattern, and other patterns fall back to the base
        /// peer.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Value)
            {
                return this;
            }

            return base.GetPattern(patternInterface);
        }

        /// <summary>
        /// Reported as writable in every state, so automation clients may set values at any time.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public string Value
        {
            get
            {
                return Control.DisplayValue.ToString();
            }
        }


        public void SetValue(string value)
        {
            Control.CommitValue(value);
        }
    }
}
