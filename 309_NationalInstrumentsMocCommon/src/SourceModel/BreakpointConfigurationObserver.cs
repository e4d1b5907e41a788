/*
 * Raises ConfigurationChanged, with the affected breakpoint as sender, when a change reported to
 * this model observer alters a breakpoint's configuration. That means a breakpoint's Enabled or
 * Condition property, or any property of a condition that has an owning breakpoint. Component
 * additions and removals raise nothing.
 */
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Observer used to detect when the breakpoint configuration has changed.
    /// </summary>
    internal class BreakpointConfigurationObserver : IModelObserver
    {
        public event EventHandler ConfigurationChanged;

        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement is Breakpoint breakpoint)
            {
                // Breakpoint enlists a Condition change whenever its first condition that can be
                // enabled changes, so switching the active condition also raises the event.
                if (propertyName == nameof(Breakpoint.Enabled) || propertyName == nameof(Breakpoint.Condition))
                {
                    ConfigurationChanged?.Invoke(breakpoint, EventArgs.Empty);
                }
            }
            else if (modelElement is BreakpointCondition breakpointCondition && breakpointCondition.Breakpoint != null)
            {
                // Any condition property change counts; a condition with no owning breakpoint
                // does not raise the event.
                ConfigurationChanged?.Invoke(breakpointCondition.Breakpoint, EventArgs.Empty);
            }
        }
    }
}
