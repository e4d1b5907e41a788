using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Automation peer indicating that the framework element in an automated recording
    /// should be disabled.
    /// </summary>
    public class DisabledAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">The element this peer is created for.</param>
        public DisabledAutomationPeer(FrameworkElement owner) : base(owner)
        {
        }

        ///<inheritdoc/>
        protected override string GetNameCore() => nameof(DisabledAutomationPeer);

        ///<inheritdoc/>
        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Window;

        ///<inheritdoc/>
        protected override List<AutomationPeer> GetChildrenCore() => new List<AutomationPeer>();

    }
}
