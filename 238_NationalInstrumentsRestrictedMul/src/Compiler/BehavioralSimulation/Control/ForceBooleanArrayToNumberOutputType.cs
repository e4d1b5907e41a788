using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    /// <summary>
    /// This transform should only execute once for Integer in behavioral simulation
    /// </summary>
    public static class ForceBooleanArrayToNumberOutputType
    {
        /// <summary>
        /// Forces the type of boolean array to number output.
        /// For older Targets (LW2017 and earlier): Leaving as uncoerced allows us to attempt to derive upon diagram insertion
        /// which while ok the BAtoN can fail to NROD when the Display has a constant connected.
        /// see: DGTAR-1032. near line 323 of the primitive is where there is an expectation for a non-uninid of output.
        /// We force it here.
        /// We could also have done this in rewrite: RemoveUnmatchedModelObjectTransform.cs
        /// </summary>
        public static void ForceTypeBooleanArrayToNumber(this DfirRoot dfirRoot)
        {
            //(1) get all BAtoN nodes in the graph
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().OfType<BooleanArrayToNumberPrimitive>())
            {
                //(2) If the output type is not overridden, override it with its current type.
                if (!node.NumberTerminal.IsOverridden())
                {
                    // Pins the terminal to the type it already holds, so later type derivation
                    // cannot change it. Terminals that are already overridden keep the type chosen
                    // for them.
                    node.NumberTerminal.Override(node.NumberTerminal);
                }
            }
        }
    }
}
