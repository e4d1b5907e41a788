using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// DFIR transform to handle scenario when the loop count is zero.
    /// </summary>
    /// <remarks>
    /// In order to handle N == 0 case the loop body is enclosed in a Case Structure with a case clause <= 0.
    /// And all outputs and shift registers are wired to have their initial value (either compile-time
    /// constant or the corresponding left shift register input) when N <= 0.
    /// </remarks>    
    public class ForLoopHandleZeroNTransform : IDfirTransform
    {
        /// <summary>
        /// The attribute descriptor for the DFIR attribute that represents the state of this transform.
        /// </summary>
        public static readonly AttributeDescriptor TokenName = new AttributeDescriptor("DfirTransformForLoopHandleZeroN", false);
        
        /// <summary>
        /// Token used to store information regarding whether a ForLoop has already been rewired.
        /// </summary>
        /// <remarks>
        /// This is used to prevent infinite loops when a transform fails to resolve an error because missing
        /// implementations.
        /// </remarks>
        internal SparseAttributeToken<bool> ZeroNHandledForLoopsAttributeToken { get; set; }

        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Since transforms can be used in a standalone manner, validate the args.
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");

            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // The token is fetched per run so that the handled flag set in HandleZeroN shares one
            // attribute name, TokenName, with any earlier pass over the same root.
            ZeroNHandledForLoopsAttributeToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(TokenName);

            // Loops are collected first and wrapped afterwards, because wrapping moves each loop
            // into a new case structure and would change the node lists while they were being
            // walked.
            HandleZeroNForAllForLoops(dfirRoot);
        }

        /// <summary>
        /// Finds all ForLoops to be transformed.  This method is called recursively.
        /// </summary>
        /// <param name="parentStructure">The structure whose children will be searched for
        /// forloops/shift registers/alias-references/etc.</param>
        /// <param name="forLoopsToBeWrapped">List containing all forloops that need to be rewired.  This list will
        /// be populated by this method.</param>
        private static void FindAllForLoopsToBeWrapped(Structure parentStructure, List<ForLoop> forLoopsToBeWrapped)
        {
            foreach (var diagram in parentStructure.Diagrams)
            {
                foreach (var structure in diagram.Nodes.OfType<Structure>())
                {
                    // Recursion runs before the loop itself is added, so inner loops land in the
                    // list ahead of the loops that contain them and are wrapped first.
                    FindAllForLoopsToBeWrapped(structure, forLoopsToBeWrapped);

                    var forLoop = structure as ForLoop;

                    // A loop is added only when all of its left shift registers are connected from
                    // outside, since only then does each one have an initial value for the zero
                    // case to pass on.
                    if (forLoop != null && IsWrappingInCaseStructureNeeded(forLoop))
                    {
                        forLoopsToBeWrapped.Add(forLoop);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the actual transform for a single for loop.  Marked public to provide for the possibility that
        /// some other component wants to call this transform directly.
        /// </summary>
        public void HandleZeroN(ForLoop forLoop)
        {
            Verifier.VerifyArgumentIsNotNull(forLoop, "forLoop");

            ZeroNHandledForLoopsAttributeToken = forLoop.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(TokenName);

            // The handled flag makes this method idempotent; without it a second call would nest
            // the loop in another case structure.
            if (IsForLoopAlreadyDecomposed(forLoop))
            {
                return;
            }

            Dictionary<Terminal, Tunnel> loopToCaseStructureMap;
            // Diagram 0 holds the loop and runs by default; diagram 1 is chosen for N <= 0.
            // HandleOutputTunnels below must use the same zero case index, 1.
            CaseStructure caseStructure = ForLoopHandleZeroNTransform.CreateGuardingCaseStructure(forLoop, 0, 1, out loopToCaseStructureMap);

            HandleOutputTunnels(forLoop, 1, caseStructure, loopToCaseStructureMap);

            // The flag is set only after wiring is done, so a call that throws part way leaves the
            // loop unmarked.
            forLoop.SetAttribute(this.ZeroNHandledForLoopsAttributeToken, true);
        }

        /// <summary>
        /// Wire left shift registers to right shift registers and the case structure tunnels in O-case, so
        /// they have initial values.
        /// </summary>
        private static void HandleShiftRegisters(ForLoop forLoop, int zeroCaseIndex, Dictionary<Terminal, Tunnel> loopToCaseStructureMap)
        {
            foreach (var leftShiftRegister in forLoop.LeftShiftRegisters)
            {
                // Right shifts registers are optional for left shift registers.
                var rightShiftRegister = leftShiftRegister.AssociatedRightShiftRegister;

                // Only shift registers that have a right register whose value leaves the loop get
                // a zero-case value; other outputs are left for the tunnel handling.
                if (rightShiftRegister != null && rightShiftRegister.OuterTerminal.IsConnected)
                {                    
                    Terminal source = WiringHelpers.GetImmediateSourceTerminal(rightShiftRegister.AssociatedLeftShiftRegister.OuterTerminal);
                    if (source != null)
                    {
                        // The source of the left register's outer terminal is taken to be a tunnel
                        // of the new case structure, which holds after the loop has been moved
                        // inside it.
                        Tunnel tunnelInLoop = (Tunnel)source.ParentNode;
                        Tunnel caseStructureTunnel = loopToCaseStructureMap[rightShiftRegister.OuterTerminal];

                        // In the zero case the left register's initial value passes straight to
                        // the output, so the result matches a loop that ran zero times.
                        WiringHelpers.WireTogether(tunnelInLoop.GetInnerTerminal(zeroCaseIndex, 0), caseStructureTunnel.GetInnerTerminal(zeroCaseIndex, 0));
                    }
                }                
            }
        }
        
        /// <summary>
        /// Wire output tunnels in O-case, so they have initial values.
        /// </summary>
        private static void HandleOutputTunnels(ForLoop forLoop, int zeroCaseIndex, CaseStructure caseStructure, Dictionary<Terminal, Tunnel> loopToCaseStructureMap)
        {
            foreach (var tunnel in forLoop.Tunnels)
            {
                // Only connected output tunnels get a default; unconnected ones need no value in
                // the zero case.
                if (BorderNode.IsOutput(tunnel) && tunnel.GetOuterTerminal(0).IsConnected)
                {
                    var type = tunnel.GetOuterTerminal(0).DataType;                    
                    // The zero case yields the type's default value, or null for a type with none,
                    // matching an output of a loop that never ran.
                    Constant constant = Constant.Create(caseStructure.Diagrams[zeroCaseIndex], type.CreateDefaultValueOrNullIfNone(), type);

                    var caseStructureTunnel = loopToCaseStructureMap[tunnel.GetOuterTerminal(0)];

                    WiringHelpers.WireTogether(constant.OutputTerminal, caseStructureTunnel.GetInnerTerminal(zeroCaseIndex, 0));
                }
            }
        }

        /// <summary>
        /// Wrap up for loop in Case Structure with a case clause <= 0.
        /// </summary>
        /// <returns>The introduced Case Structure.</returns>
        public static CaseStructure CreateGuardingCaseStructure(ForLoop forLoop, int normalCaseIndex, int zeroCaseIndex, out Dictionary<Terminal, Tunnel> loopToCaseStructureMap)
        {   
            var wrapper = CaseStructure.Create(forLoop.ParentDiagram);
            wrapper.CreateDiagram();
            // Any selector value outside the range below goes to the normal case, so every N > 0
            // runs the loop.
            wrapper.Selector.DefaultDiagramIndex = normalCaseIndex;
            // The range has no lower bound and ends at 0, so negative counts are treated like
            // zero.
            wrapper.Selector.CreateRange(zeroCaseIndex, DataRange.CreateNegativelyUnboundedRange(0));

            Terminal loopSelectorSource = WiringHelpers.GetImmediateSourceTerminal(forLoop.LoopMax.OuterTerminal);
            Terminal caseStructureTerminal = wrapper.Selector.OuterTerminal;

            // N must be wired before this pass, which means ForLoopWireNTransform or an equal step
            // has to run first.
            Log.Assert(2641414922u, loopSelectorSource != null, "Before ForLoopHandleZeroNTransform, N must be wired");

            // Wire For Loop "N" terminal to the Case structure "N" wires.
            WiringHelpers.WireTogether(loopSelectorSource, caseStructureTerminal);

            // Shift registers are wired after the move, because the map from loop terminals to
            // case tunnels only exists once the loop is inside.
            ErrorHelpers.MoveInsideGuardingCaseStructure(forLoop, wrapper, normalCaseIndex, out loopToCaseStructureMap);

            HandleShiftRegisters(forLoop, zeroCaseIndex, loopToCaseStructureMap);

            return wrapper;
        }

        /// <summary>
        /// Wrap up for loop in Case Structure with a case clause <= 0.
        /// </summary>
        /// <param name="structure">Container structure (will be DfirRoot, initially) containing this loop's structure.</param>
        private void HandleZeroNForAllForLoops(Structure structure)
        {
            var forLoopsToBeWrapped = new List<ForLoop>();
            ForLoopHandleZeroNTransform.FindAllForLoopsToBeWrapped(structure, forLoopsToBeWrapped);
            foreach (var forLoop in forLoopsToBeWrapped)
            {
                this.HandleZeroN(forLoop);
            }
        }        

        /// <summary>
        /// Gets a value indicating whether the specified forLoop has already been handled for the N == 0
        /// case.
        /// </summary>
        private bool IsForLoopAlreadyDecomposed(ForLoop forLoop)
        {
            return forLoop.HasAttributeStorage(this.ZeroNHandledForLoopsAttributeToken) && forLoop.GetAttribute(this.ZeroNHandledForLoopsAttributeToken);
        }

        /// <summary>
        /// Gets a value indicating whether wrapping the specified For Loop in a Case Structure is required 
        /// in order to handle for N == 0 case.
        /// </summary>        
        private static bool IsWrappingInCaseStructureNeeded(ForLoop forLoop)
        {
            var leftShiftRegisters = forLoop.LeftShiftRegisters;

            // If any shift register is not connected we don't wrap in Case Structure.
            if (leftShiftRegisters.Any(lsr => !lsr.OuterTerminal.IsConnected))
            {
                // An unconnected shift register has no initial value to pass through in the zero
                // case, so the loop is left unwrapped.
                return false;
            }

            return true;
        }
    }
}
