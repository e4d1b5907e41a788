using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods for working with breakpoints.
    /// </summary>
    public static class BreakpointExtensions
    {
        /// <summary>
        /// Returns the breakpoints for the specified content of type Breakpoint.
        /// </summary>
        /// <typeparam name="T">A subclass of a breakpoint.</typeparam>
        /// <param name="content">The content whose breakpoints should be returned.</param>
        public static IEnumerable<T> GetBreakpoints<T>(this Content content)
            where T : Breakpoint
        {
            // Content outside a project has no manager and simply reports no breakpoints.
            var breakpointManager = BreakpointManager.GetBreakpointManager(content);
            return breakpointManager != null
                ? breakpointManager.GetBreakpointsForObject(content).OfType<T>()
                : Enumerable.Empty<T>();
        }

        /// <summary>
        /// Adds a breakpoint to the specified content.
        /// </summary>
        /// <param name="content">The content to which to add the breakpoint.</param>
        /// <param name="breakpoint">The breakpoint to be added.</param>
        /// <exception cref="InvalidOperationException">
        /// Thrown if calling this method on a ClientModel that is not used for storage.
        /// </exception>
        public static void AddBreakpoint(this Content content, Breakpoint breakpoint)
        {
            var breakpointManager = BreakpointManager.GetBreakpointManager(content);
            if (breakpointManager == null)
            {
                // Adding, unlike reading, is an error without a manager, as there is nowhere to
                // store the breakpoint.
                throw new InvalidOperationException("Cannot add breakpoint to object not within a project.");
            }

            // Each add is its own user-visible, undoable transaction.
            using (var transaction = breakpointManager.TransactionManager.BeginTransaction("Adding breakpoint", TransactionPurpose.User))
            {
                breakpointManager.AddBreakpoint(breakpoint);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Clears breakpoints from the specified ClientModel.
        /// </summary>
        /// <param name="content">The content from which to clear breakpoints.</param>
        public static bool ClearBreakpoints(this Content content)
        {
            var breakpointManager = BreakpointManager.GetBreakpointManager(content);
            bool removedBreakpoint = false;
            if (breakpointManager != null)
            {
                // Clearing is one user-visible transaction whether or not anything gets removed.
                using (var transaction = breakpointManager.TransactionManager.BeginTransaction("Clearing breakpoints", TransactionPurpose.User))
                {
                    removedBreakpoint = breakpointManager.ClearBreakpoints(content);
                    transaction.Commit();
                }
            }
            // False when there is no manager or nothing was removed.
            return removedBreakpoint;
        }

        /// <summary>
        /// Returns true if the specified Content has breakpoints. Returns false if the content has no owner or is not owned by a VI.
        /// </summary>
        /// <typeparam name="T">A subclass of a breakpoint.</typeparam>
        /// <param name="content">The Content.</param>
        /// <returns>
        /// True if there are breakpoints owned by this content.
        /// </returns>
        public static bool HasBreakpoint<T>(this Content content)
            where T : Breakpoint
        {
            // Also false when the content has no breakpoint manager.
            return content.GetBreakpoints<T>().Any();
        }

        /// <summary>
        /// Returns the breakpoints for the specified Connectable.
        /// </summary>
        /// <typeparam name="T">A subclass of a breakpoint.</typeparam>
        /// <param name="connectable">The Connectable.</param>
        public static IEnumerable<T> GetBreakpoints<T>(this Connectable connectable)
            where T : Breakpoint
        {
            // The casts choose the Content overloads; without them the call would resolve to this
            // method again and recurse.
            return GetBreakpoints<T>((Content)connectable);
        }

        /// <summary>
        /// Adds a breakpoint to the specified Connectable.
        /// </summary>
        /// <param name="connectable">The Connectable.</param>
        /// <param name="breakpoint">The breakpoint to add.</param>
        public static void AddBreakpoint(this Connectable connectable, Breakpoint breakpoint)
        {
            AddBreakpoint((Content)connectable, breakpoint);
        }

        /// <summary>
        /// Clears all breakpoints from the specified Connectable and its children.
        /// </summary>
        /// <param name="connectable">The Connectable.</param>
        public static bool ClearBreakpoints(this Connectable connectable)
        {
            return ClearBreakpoints((Content)connectable);
        }

        /// <summary>
        /// Returns true if the specified Connectable has breakpoints.
        /// </summary>
        /// <typeparam name="T">A subclass of a breakpoint.</typeparam>
        /// <param name="connectable">The Connectable.</param>
        /// <returns>
        /// True if there are breakpoints owned by this Connectable.
        /// </returns>
        public static bool HasBreakpoint<T>(this Connectable connectable)
            where T : Breakpoint
        {
            return HasBreakpoint<T>((Content)connectable);
        }
    }
}
