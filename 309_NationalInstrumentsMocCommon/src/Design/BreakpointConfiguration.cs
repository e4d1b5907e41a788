/*
 * Wraps one breakpoint and exposes three mutually exclusive states: disabled, always pause, and
 * pause on condition. Each state is read from two flags, the breakpoint's Enabled and its
 * condition's Enabled. Each setter returns early when its state already holds. Otherwise it
 * changes the flags inside one committed transaction and then logs a usage event.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using static NationalInstruments.MocCommon.Design.BreakpointUsageEvent;
using static NationalInstruments.SourceModel.TransactionManagerExtensions;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class BreakpointConfiguration : IBreakpointConfiguration
    {
        private readonly Breakpoint _breakpoint;

        public BreakpointConfiguration(Breakpoint breakpoint)
        {
            // A null breakpoint is rejected here, so every method below can dereference
            // _breakpoint.
            Verifier.VerifyArgumentIsNotNull(breakpoint, nameof(breakpoint));

            _breakpoint = breakpoint;
        }

        public bool IsSetToDisabled()
        {
            return !_breakpoint.Enabled;
        }

        public void SetToDisabled()
        {
            if (IsSetToDisabled())
            {
                return;
            }

            using (var transaction = _breakpoint.TransactionManager.BeginTransaction("Set _breakpoint to disabled"))
            {
                // Disabling leaves any condition and its Enabled flag untouched.
                _breakpoint.Enabled = false;
                transaction.Commit();
            }

            // The event is logged after the transaction is disposed, and only when the state
            // actually changed.
            LogSetBreakpointToDisabled(_breakpoint);
        }

        public bool IsSetToAlwaysPause()
        {
            // A missing condition counts as not enabled, so an enabled breakpoint with no
            // condition always pauses.
            return _breakpoint.Enabled && _breakpoint.Condition?.Enabled != true;
        }

        public void SetToAlwaysPause()
        {
            if (IsSetToAlwaysPause())
            {
                return;
            }

            using (var transaction = _breakpoint.TransactionManager.BeginTransaction("set _breakpoint to always pause"))
            {
                if (_breakpoint.Condition != null)
                {
                    // Disabling the condition keeps it attached to the breakpoint, so a later
                    // switch to pause on condition reuses it instead of creating a new one.
                    _breakpoint.Condition.Enabled = false;
                }

                _breakpoint.Enabled = true;
                transaction.Commit();
            }

            LogSetBreakpointToAlwaysPause(_breakpoint);
        }

        public bool IsSetToPauseOnCondition()
        {
            return _breakpoint.Enabled && _breakpoint.Condition?.Enabled == true;
        }

        public bool CanSetToPauseOnCondition()
        {
            return _breakpoint.CanHaveCondition;
        }

        public void SetToPauseOnCondition()
        {
            if (IsSetToPauseOnCondition())
            {
                return;
            }

            using (var transaction = _breakpoint.TransactionManager.BeginTransaction("Set breakpoint to pause condition"))
            {
                _breakpoint.Enabled = true;
                // The condition is created inside the same transaction, so enabling the breakpoint
                // and adding its condition are committed together.
                this.CreateAndEnableCondition();
                transaction.Commit();
            }

            LogSetBreakpointToPauseOnCondition(_breakpoint);
        }

        private void CreateAndEnableCondition()
        {
            if (_breakpoint.Condition == null)
            {
                _breakpoint.TryCreateAndSetCondition();
            }

            // This dereferences Condition, so it relies on TryCreateAndSetCondition having set one
            // when none existed.
            _breakpoint.Condition.Enabled = true;
        }
    }
}
