/*
 * Gives each for loop whose left shift register has no outer wire a data item to read from and
 * write back to. Execute checks cancellation, then HandleUnwiredShiftRegisters collects the
 * affected loops across nested structures and rewires each one, naming the new data items from one
 * counter shared by all loops.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Vireo.Compiler.Transforms
{
    /// <summary>
    /// This transform creates a new data item and wires it to unwired outer terminals of left shift registers
    /// in for loops. It also wires the inner right shift registers terminal to a write to the new data item.
    /// </summary>
    public class UnwiredShiftRegistersForLoopTransform : IDfirTransform
    {
        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            // Cancellation is checked only here, before any change; once rewiring starts it runs
            // to the end.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
            HandleUnwiredShiftRegisters(dfirRoot);
        }

        /// <summary>
        /// Recurses into each nested structure before testing the structure itself, so inner for
        /// loops are listed ahead of the loops that contain them. Loops are gathered first and
        /// changed later, so no node list is altered while it is enumerated.
        /// </summary>
        private static void FindAllForLoopsWithUnwiredShiftRegisters(Structure parentStructure, List<ForLoop> forLoopsToBeHandled)
        {
            foreach (var diagram in parentStructure.Diagrams)
            {
                foreach (var node in diagram.Nodes.OfType<Structure>())
                {
                    FindAllForLoopsWithUnwiredShiftRegisters(node, forLoopsToBeHandled);
                    if (node is ForLoop &&
                        IsAnyLeftShiftRegisterWithUnwiredOuterTerminal((ForLoop)node))
                    {
                        forLoopsToBeHandled.Add((ForLoop)node);
                    }
                }
            }
        }

        private static bool IsAnyLeftShiftRegisterWithUnwiredOuterTerminal(ForLoop forLoop)
        {
            var leftShiftRegisters = forLoop.LeftShiftRegisters;
            // True when at least one left shift register has an unconnected outer terminal, since
            // the helper below returns IsConnected.
            return leftShiftRegisters.Any(lsr => !(IsLeftShiftRegisterWithUnwiredOuterTerminal(lsr)));
        }

        private static bool IsLeftShiftRegisterWithUnwiredOuterTerminal(LeftShiftRegister lsr)
        {
            // Returns true when the outer terminal is connected; callers negate it to find the
            // unwired registers.
            return lsr.OuterTerminal.IsConnected;
        }

        private static void HandleLoopWithUnwiredShiftReg(ForLoop forLoop, ref int unwiredShiftRegisterIndexIndex)
        {
            Verifier.VerifyArgumentIsNotNull(forLoop, nameof(forLoop));

            var dfirRoot = forLoop.ParentDiagram.DfirRoot;
            var parentDiagram = forLoop.ParentDiagram;

            // Only left shift registers with an unconnected outer terminal get a data item; wired
            // ones keep their source.
            foreach (var lsr in forLoop.LeftShiftRegisters.Where(lsr => !IsLeftShiftRegisterWithUnwiredOuterTerminal(lsr)))
            {
                // The data item takes the outer terminal's type and a name from the shared
                // counter: a first loop with two such registers gets InternalLSR0 and
                // InternalLSR1, and the next loop starts at InternalLSR2.
                var newLsrControl = dfirRoot.CreateDataItem(string.Format("InternalLSR{0}", unwiredShiftRegisterIndexIndex), lsr.OuterTerminal.DataType);
                ++unwiredShiftRegisterIndexIndex;

                // A reading accessor on the loop's parent diagram now feeds the left shift
                // register from the data item.
                WiringHelpers.WireTogether(DataAccessor.Create(parentDiagram, newLsrControl, Direction.Output).Terminal,
                                           lsr.OuterTerminal, SourceModelIdCollection.Empty);

                DataAccessor writeAccess = DataAccessor.Create(parentDiagram, newLsrControl, Direction.Input);
                // The paired right shift register's outer value is written to the same data item
                // that the left shift register reads.
                WiringHelpers.WireTogether(lsr.AssociatedRightShiftRegister.OuterTerminal, writeAccess.Terminal, SourceModelIdCollection.Empty);
            }
        }

        private static void HandleUnwiredShiftRegisters(Structure structure)
        {
            List<ForLoop> forLoopsToBeHandled = new List<ForLoop>();
            FindAllForLoopsWithUnwiredShiftRegisters(structure, forLoopsToBeHandled);
            // Starting at zero on each call keeps names unique within one root; the ref parameter
            // carries the count from loop to loop.
            int unwiredShiftRegisterIndexIndex = 0;
            foreach (var forLoop in forLoopsToBeHandled)
            {
                HandleLoopWithUnwiredShiftReg(forLoop, ref unwiredShiftRegisterIndexIndex);
            }
        }
    }
}
