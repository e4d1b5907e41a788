using System;
using System.Runtime.CompilerServices;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Class that aggregates the status of the TargetDfir and makes it easy to test for NULL, BROKEN, STALE, and
    /// NOT-STALE conditions.
    /// </summary>
    internal sealed class TargetDfirStatus
    {
        public bool IsBroken { get; }
        public bool IsNull { get; }
        public bool IsStale => Staleness.IsStale;
        public bool IsStaleOrBroken => IsStale || IsBroken;
        public bool IsStaleButNotBroken => IsStale && !IsBroken;
        public StalenessCheckResult Staleness { get; }
        /// <summary>
        /// This is taken from the staleness result and does not depend on whether the DFIR is
        /// broken.
        /// </summary>
        public bool ShouldNewCompileCacheEntryBeStale => Staleness.IsDfirStaleAndShouldBeRefreshed;

        private TargetDfirStatus(bool isNull, bool isBroken, StalenessCheckResult staleness)
        {
            IsNull = isNull;
            IsBroken = isBroken;
            Staleness = staleness;
        }

        /// <summary>
        /// Calculates the TargetDfirStatus from the specified targetDfir
        /// </summary>
        /// <param name="targetDfir">the DfirRoot to evaluate</param>
        /// <param name="stalenessChecker">The <see cref="TargetCompileStalenessChecker"/> to use
        ///     for evaluating staleness.</param>
        /// <param name="compileLoopState">The expected state of the compile loop logic from the last iteration.</param>
        public static TargetDfirStatus Calculate(DfirRoot targetDfir, TargetCompileStalenessChecker stalenessChecker,
            CompileLoopState compileLoopState)
        {
            if (targetDfir == null)
            {
                // With no DFIR, the staleness checker is not called, so the compile loop state
                // stays unchanged.
                return CreateNullStatus();
            }
            // Staleness is calculated before brokenness because this call also updates the compile
            // loop state.
            StalenessCheckResult staleness = stalenessChecker.CalculateIsStale(targetDfir, compileLoopState);
            var broken = targetDfir.CalculateIsBroken();
            return new TargetDfirStatus(false, broken, staleness);
        }

        private static TargetDfirStatus CreateNullStatus()
        {
            // A missing DFIR counts as broken but not stale, so IsStaleOrBroken is true and
            // IsStaleButNotBroken is false.
            return new TargetDfirStatus(true, true, StalenessCheckResult.NotStale);
        }

        public void VerifyArgumentIsStaleOrBroken(string argumentName, [CallerMemberName] string caller = "")
        {
            if (!IsStaleOrBroken)
            {
                // The exception reports the calling member's name, filled in by the compiler
                // through CallerMemberName.
                throw new ArgumentException($"{caller} expected Stale or Broken {nameof(TargetDfirStatus)} for argument {argumentName}");
            }
        }
    }
}
