using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Restricted.CCode.Modeling;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Keeps track of CBreakpoint objects and returns them upon creation.
    /// </summary>
    [Export(typeof(CBreakpointManager))]
    [ExportBreakpointManager("NationalInstruments.C.Implementation")]
    [PartMetadata("RootContainer", "")]
    public class CBreakpointManager : TextCodeBreakpointManager
    {
        /// <inheritdoc />
        public override TextCodeBreakpoint CreateBreakpoint(Content content, int offset)
        {
            // Snaps the breakpoint to the start of the non-whitespace range of the line holding
            // the offset, so a click anywhere on a line maps to the same offset.
            int lineOffset =
                content.GetTextCodeContent().GetNonWhiteSpaceLineRangeToOffset(offset).StartOffset;
            return CBreakpoint.CreateCBreakpoint(lineOffset, content);
        }

        /// <inheritdoc />
        protected override IEnumerable<TextCodeBreakpoint> GetBreakpointsForRange(Content content, DocumentRange range)
        {
            // Matches on display line only, so every CBreakpoint on the range's starting line is
            // returned, possibly more than one.
            return GetBreakpoints(content).OfType<CBreakpoint>()
                .Where(bp => bp.Line == range.StartPosition.DisplayLine);
        }

        /// <summary> Registers a breakpoint into the manager. </summary>
        /// <param name="breakpoint">Breakpoint to be inserted into the manager.</param>
        internal void RegisterBreakpoint(CBreakpoint breakpoint)
        {
            // Indexer assignment means registering an Id again replaces the earlier breakpoint
            // instead of throwing.
            _breakpoints[breakpoint.Id] = breakpoint;
        }

        /// <summary> Unregisters a breakpoint from the manager. </summary>
        /// <param name="breakpoint">Breakpoint to be removed from the manager.</param>
        internal void UnregisterBreakpoint(CBreakpoint breakpoint)
        {
            // Removing an Id that was never registered does nothing.
            _breakpoints.Remove(breakpoint.Id);
        }

        /// <summary>Gets the breakpoint with the given Id, or null if no such breakpoint exists.</summary>
        /// <param name="id">Id of breakpoint.</param>
        /// <returns>Breakpoint of interest, null if it doesn't exist.</returns>
        internal CBreakpoint GetBreakpointFromId(int id)
        {
            // When the Id is absent, TryGetValue leaves the out value at its default, so null is
            // returned.
            _breakpoints.TryGetValue(id, out var breakpoint);
            return breakpoint;
        }

        /// <summary>
        /// Handles updating the document range of a breakpoint when its associated node's
        /// line number is changed (e.g. when another node is moved above it) by modifying
        /// the document range to point to the new line.
        /// </summary>
        /// <param name="id">Id associated with breakpoint to be updated.</param>
        /// <param name="line">Line value associated with node's line number.</param>
        internal void HandleBreakpointLineChangedFromId(int id, int line)
        {
            CBreakpoint breakpoint = GetBreakpointFromId(id);
            // Ids with no registered breakpoint are ignored.
            if (breakpoint is null)
            {
                return;
            }

            var content = breakpoint.Content.GetTextCodeContent();
            int newOffset;
            try
            {
                newOffset = content.PositionToOffset(new TextPosition(line - 1, 0));
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }

            // Without a transaction manager, the range is never updated.
            if (breakpoint.TransactionManager != null)
            {
                using (var transaction = breakpoint.TransactionManager.BeginTransaction("Update breakpoint line",
                    TransactionPurpose.Preview))
                {
                    // Range is assigned only inside a transaction that is then committed.
                    breakpoint.Range = new DocumentRange(newOffset, content);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Casts TextCodeNode to CCodeNode
        /// </summary>
        /// <param name="tcn">TextCodeNode containing the script and variables to execute</param>
        /// <returns>TextCode Node as C Node</returns>
        private CCodeNode GetCCodeNodeFromTextCodeNode(TextCodeNode tcn)
        {
            var cn = tcn as CCodeNode;
            Log.Assert(3278971719, cn != null, "The TextCodeNode should be a CCodeNode.");
            return cn;
        }

        #region Private Fields

        /// <summary>
        /// Map of breakpoint Ids to available breakpoints
        /// </summary>
        private readonly Dictionary<int, CBreakpoint> _breakpoints = new Dictionary<int, CBreakpoint>();

        #endregion
    }
}
