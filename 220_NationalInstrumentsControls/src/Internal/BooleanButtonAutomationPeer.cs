/*
 * Exposes a BooleanButton to UI Automation as a custom control with the Invoke pattern for every
 * button and the Toggle pattern only when the button is not momentary. Toggle and Invoke share one
 * path that checks that the control is enabled and then queues the button's automation click on
 * its dispatcher.
 */
using System;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Threading;
using NationalInstruments;

namespace NationalInstruments.Controls.Internal
{
    class BooleanButtonAutomationPeer : FrameworkElementAutomationPeer, IToggleProvider, IInvokeProvider
    {
        public BooleanButtonAutomationPeer(BooleanButton owner) : base(owner)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// Returns this peer for Invoke unconditionally, and for Toggle only when CanToggle holds;
        /// any other pattern, or Toggle on a momentary button, falls through to the base peer.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Invoke)
            {
                return this;
            }
            else if (patternInterface == PatternInterface.Toggle && CanToggle)
            {
                return this;
            }
            return base.GetPattern(patternInterface);
        }

        #region IToggleProvider Members

        public System.Windows.Automation.ToggleState ToggleState
        {
            // Maps Value to On when true and Off when false, so the Indeterminate state is never
            // reported.
            get { return Control.Value ? System.Windows.Automation.ToggleState.On : System.Windows.Automation.ToggleState.Off; }
        }
        public void Toggle()
        {
            InvokeCore();
        }
        #endregion

        #region IInvokeProvider Members

        public void Invoke()
        {
            InvokeCore();
        }

        #endregion

        private BooleanButton Control
        {
            // AssertType is applied to Owner, which the constructor accepts only as a
            // BooleanButton.
            get { return Owner.AssertType<BooleanButton>(); }
        }

        private bool CanToggle
        {
            get { return !Control.IsMomentary; }
        }

        /// <summary>
        /// A disabled target throws instead of being ignored. Otherwise AutomationClick is queued
        /// with BeginInvoke at Input priority, so it runs later on the dispatcher thread rather
        /// than inside the automation call.
        /// </summary>
        void InvokeCore()
        {
            if (!IsEnabled())
            {
                throw ExceptionBuilder.AutomationPeerTargetNotEnabled();
            }

            Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(Control.AutomationClick));
        }
    }
}
