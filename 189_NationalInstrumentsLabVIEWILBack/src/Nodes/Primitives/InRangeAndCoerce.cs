/*
 * Emits IL that puts two limits in order, tests a value X against them, and writes X clamped to
 * the range plus an in-range output. Compile compares the two limit inputs so the smaller goes
 * into a lower local and the larger into an upper local, and leaves a 0 or 1 flag on the
 * evaluation stack. TestInRange then branches on X against each limit, writes the coerced value on
 * whichever path runs, and finally stores or discards that flag. An unwired output is passed as
 * null so no store is emitted for it, and nothing is emitted when neither output is wired.
 */
using System;
using System.Linq;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{ 
public class InRangeAndCoerce : Primitive
    {
        #region Private Members
        /// <summary>
        /// When set, Compile throws NotImplementedException before emitting anything.
        /// </summary>
        private bool _compareAggregates;
        /// <summary>
        /// Selects Blt_S instead of Ble_S in TestInRange, so X equal to the upper limit counts as
        /// inside rather than being coerced to it.
        /// </summary>
        private bool _includeHigh;
        /// <summary>
        /// Selects Bgt_S instead of Bge_S in TestInRange, so X equal to the lower limit counts as
        /// inside rather than being coerced to it.
        /// </summary>
        private bool _includeLow;
        #endregion

        #region Constructors
        /// <summary>
        /// InRangeAndCoerce constructor
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element's id.</param>
        /// <param name="compareAggregates">Whether or not to compare members of aggregates individually.</param>
        /// <param name="includeHigh">Compare inclusive on high side.</param>
        /// <param name="includeLow">Compare inclusive on low side.</param>
        public InRangeAndCoerce(Element parent, int id, bool compareAggregates, bool includeHigh, bool includeLow)
            : base(parent, id, "InRangeAndCoerce")
        {
            _compareAggregates = compareAggregates;
            _includeHigh = includeHigh;
            _includeLow = includeLow;
        }
        #endregion

        #region Internal Members
        /// <summary>
        /// Compilation method
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "InRangeAndCoerce", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            if (_compareAggregates)
            {
                throw new NotImplementedException("InRangeAndCoerce compare aggregates mode not implemented.");
            }

            // The node must have three inputs in the order limit, X, limit and two outputs in the
            // order coerced, in range; the ElementAt picks below depend on that order.
            LogicException.Assert(this.InputTerminals.Count() == 3);
            LogicException.Assert(this.OutputTerminals.Count() == 2);

            Terminal limit1 = this.InputTerminals.ElementAt(0);
            Terminal inputX = this.InputTerminals.ElementAt(1);
            Terminal limit2 = this.InputTerminals.ElementAt(2);

            Terminal coercedTerminal = this.OutputTerminals.ElementAt(0);
            Terminal inRangeTerminal = this.OutputTerminals.ElementAt(1);

            // Nulling an unwired output tells TestInRange to emit no store for it.
            if (!coercedTerminal.IsOutputWired)
            {
                coercedTerminal = null;
            }

            if (!inRangeTerminal.IsOutputWired)
            {
                inRangeTerminal = null;
            }

            // With neither output wired no IL is emitted, but the node is still marked compiled.
            if (inRangeTerminal != null || coercedTerminal != null)
            {
                Label stackSwap = generator.DefineLabel();
                Label stackSwapExitLabel = generator.DefineLabel();
                IStackObject lowerTerminal = new LocalStackObject(limit2.GetStackType());
                IStackObject upperTerminal = new LocalStackObject(limit1.GetStackType());

                // Compares the limits using X's stack type and jumps to stackSwap when input 2 is
                // greater than input 0. Each path pushes the limits so the smaller one is on top,
                // so the two stores at the exit label give lower = min and upper = max; for
                // example, limits 10 and 3 give lower 3 and upper 10. Under them sits a 1 on the
                // fall-through path or a 0 on the swap path.
                limit2.LoadOnStack(generator);
                limit1.LoadOnStack(generator);
                generator.EmitTypedOp(OpCodes.Bgt_S, stackSwap, inputX.GetStackType());
                generator.Emit(OpCodes.Ldc_I4_1);
                limit1.LoadOnStack(generator);
                limit2.LoadOnStack(generator);
                generator.Emit(OpCodes.Br_S, stackSwapExitLabel);
                generator.MarkLabel(stackSwap);
                generator.Emit(OpCodes.Ldc_I4_0);
                limit2.LoadOnStack(generator);
                limit1.LoadOnStack(generator);

                generator.MarkLabel(stackSwapExitLabel);
                // Each store pops the top value first, so the lower local is filled before the
                // upper one, and the 0/1 flag stays on the stack for TestInRange.
                lowerTerminal.StoreFromStack(generator);
                upperTerminal.StoreFromStack(generator);

                if (_compareAggregates && (coercedTerminal != null))
                {
                    inputX.LoadOnStack(generator);
                    coercedTerminal.StoreFromStack(generator);
                    coercedTerminal = null;
                }

                TestInRange(generator, inputX, lowerTerminal, upperTerminal, inRangeTerminal, coercedTerminal);
            }

            this.Compiled = true;
        }

        /// <summary>
        /// Emit range testing
        /// </summary>
        /// <param name="generator">IL generator helper.</param>
        /// <param name="inputX">X terminal.</param>
        /// <param name="lowerLimit">Lower terminal.</param>
        /// <param name="upperLimit">Upper terminal.</param>
        /// <param name="inRange">In range output.</param>
        /// <param name="coercedX">Coerced output.</param>
        internal void TestInRange(ILGeneratorWrapper generator, IStackObject inputX, IStackObject lowerLimit, IStackObject upperLimit, IStackObject inRange, IStackObject coercedX)
        {
            // Expects the flag from Compile on the stack. Every path leaves exactly one value
            // there, so the stack height matches at eLabel1. That is why the out-of-range paths
            // pop and push instead of only pushing.
            Label lowerMaxLabel = generator.DefineLabel();

            lowerLimit.LoadOnStack(generator);
            inputX.LoadOnStack(generator);
            // With _includeLow the jump fires only when lower > X, so X equal to lower stays in
            // range; without it, lower >= X jumps. The short-form branch needs its target within a
            // signed one-byte offset.
            generator.EmitTypedOp(_includeLow ? OpCodes.Bgt_S : OpCodes.Bge_S, lowerMaxLabel, inputX.GetStackType());

            Label upperMinLabel = generator.DefineLabel();

            upperLimit.LoadOnStack(generator);
            inputX.LoadOnStack(generator);
            // Mirrors the low test: Blt_S jumps when upper < X, while Ble_S also jumps on
            // equality. For example, with upper 5 and X 5, inclusive mode falls through to the
            // in-range path and exclusive mode jumps to upperMinLabel.
            generator.EmitTypedOp(_includeHigh ? OpCodes.Blt_S : OpCodes.Ble_S, upperMinLabel, inputX.GetStackType());

            Label eLabel1 = generator.DefineLabel();

            // Set Coerced output to X input
            if (coercedX != null)
            {
                inputX.LoadOnStack(generator); // X branch
                coercedX.StoreFromStack(generator);
            }

            // Branch End
            generator.Emit(OpCodes.Br_S, eLabel1);

            // Lower Max
            generator.MarkLabel(lowerMaxLabel);
            if (inRange != null)
            {
                // Replaces the flag from Compile with 0 because X fell below the lower limit.
                generator.Emit(OpCodes.Pop);
                generator.Emit(OpCodes.Ldc_I4_0);
            }

            if (coercedX != null)
            {
                // Set Coerced output to Lower
                lowerLimit.LoadOnStack(generator);
                coercedX.StoreFromStack(generator);
            }

            // Branch Exit
            generator.Emit(OpCodes.Br_S, eLabel1);

            // Upper Min
            generator.MarkLabel(upperMinLabel);
            if (inRange != null)
            {
                // Replaces the flag with 0 because X rose above the upper limit.
                generator.Emit(OpCodes.Pop);
                generator.Emit(OpCodes.Ldc_I4_0);
            }

            if (coercedX != null)
            {
                // Set Coerced output to Upper
                upperLimit.LoadOnStack(generator);
                coercedX.StoreFromStack(generator);
            }

            // All three paths meet here with the flag on top of the stack. It is stored to the
            // in-range output when that is wired and popped otherwise, so the stack stays
            // balanced.
            generator.MarkLabel(eLabel1);

            if (inRange != null)
            {
                inRange.StoreFromStack(generator);
            }
            else
            {
                generator.Emit(OpCodes.Pop);
            }            
        }
        #endregion
    }
}
