/*
 * Exposes a numeric text control to UI automation as a Value pattern provider, so automation
 * clients read and write the owner's text. The constructor asserts that the owner is also a
 * FrameworkElement. GetPattern returns the peer itself for the Value pattern and leaves every
 * other pattern to the base peer.
 */
using System.Windows;
using NationalInstruments.Restricted;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides <see cref="AutomationPeer"/> support for text containing controls inheriting from 
    /// <see cref="Primitives.NumericTextBase{TValue}"/>.
    /// </summary>
    internal class NumericTextBaseAutomationPeer : FrameworkElementAutomationPeer, IValueProvider
    {
        public NumericTextBaseAutomationPeer(IValueProviderTarget owner)
            : base(GuardExtensions.AssertType<FrameworkElement>(owner))
        {
        }

        /// <summary>
        /// The owner is cast again on each access; the constructor already asserted that it is a
        /// FrameworkElement, and this cast asserts the value-provider interface.
        /// </summary>
        private IValueProviderTarget Control => GuardExtensions.AssertType<IValueProviderTarget>(Owner);

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Custom;

        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Value)
            {
                return this;
            }

            return base.GetPattern(patternInterface);
        }

        #region IValueProvider Implementation

        /// <summary>
        /// The peer always reports itself as writable and does not consult the owner here.
        /// </summary>
        public bool IsReadOnly => false;

        public string Value => Control.Value;

        public void SetValue(string value)
        {
            Control.Value = value;
        }

        #endregion
    }
}
