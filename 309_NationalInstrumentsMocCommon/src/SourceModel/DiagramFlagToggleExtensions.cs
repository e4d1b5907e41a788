using System;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (declared in no part of this generation): the toggle, set and clear commands of 381's diagram control
    // put a breakpoint or a probe on a selected connectable, or take it off, through these.

    /// <summary>
    /// Toggles a breakpoint or a probe on a connectable, in one user transaction of its project's flag manager.
    /// </summary>
    public static class DiagramFlagToggleExtensions
    {
        /// <summary>
        /// Takes the existing breakpoint off the connectable, or, when there is none, adds the one <paramref name="create"/>
        /// makes (nothing without it).
        /// </summary>
        /// <param name="connectable">The connectable.</param>
        /// <param name="existing">The connectable's breakpoint, or null.</param>
        /// <param name="create">Makes the new breakpoint, or null to only take one off.</param>
        /// <param name="site">The edit site the command came from.</param>
        /// <exception cref="InvalidOperationException">The connectable is not within a project.</exception>
        public static void ToggleBreakpoint(this Connectable connectable, Breakpoint existing, Func<Breakpoint> create, DocumentEditSite site)
        {
            var manager = BreakpointManager.GetBreakpointManager(connectable)
                ?? throw new InvalidOperationException("Cannot toggle a breakpoint on an object not within a project.");
            using (var transaction = manager.TransactionManager.BeginTransaction(existing != null ? "Clearing breakpoint" : "Adding breakpoint", TransactionPurpose.User))
            {
                if (existing != null)
                {
                    manager.ClearBreakpoint(existing);
                }
                else if (create != null)
                {
                    manager.AddBreakpoint(create());
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Takes the existing probe off the connectable, or, when there is none, adds the one <paramref name="create"/> makes
        /// (nothing without it).
        /// </summary>
        /// <param name="connectable">The connectable.</param>
        /// <param name="existing">The connectable's probe, or null.</param>
        /// <param name="create">Makes the new probe, or null to only take one off.</param>
        /// <param name="site">The edit site the command came from.</param>
        /// <exception cref="InvalidOperationException">The connectable is not within a project.</exception>
        public static void ToggleProbe(this Connectable connectable, Probe existing, Func<Probe> create, DocumentEditSite site)
        {
            var manager = ProbeManager.GetProbeManager(connectable)
                ?? throw new InvalidOperationException("Cannot toggle a probe on an object not within a project.");
            using (var transaction = manager.TransactionManager.BeginTransaction(existing != null ? "Clearing probe" : "Adding probe", TransactionPurpose.User))
            {
                if (existing != null)
                {
                    manager.DeleteProbe(existing);
                }
                else if (create != null)
                {
                    manager.AddProbe(create());
                }
                transaction.Commit();
            }
        }
    }
}
