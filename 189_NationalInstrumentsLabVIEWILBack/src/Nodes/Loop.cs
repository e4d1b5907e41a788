using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// The loop structure represented in the intermediate form.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Loop", Justification = "This is a good name in this case")]
    public class Loop : Structure
    {
        /// <summary>
        /// Initializes a new instace of <see cref="Loop"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The globally unique identifier of this element.</param>
        /// <param name="name">The name of this element.</param>
        public Loop(Element parent, int id, string name)
            : base(parent, id, name)
        {
            // Only the name is checked here; parent and id go to the base constructor as they are.
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
        }

        /// <summary>
        /// Gets the loop condition.
        /// </summary>
        public LoopCondition Condition { get; private set; }

        /// <summary>
        /// Gets the loop iteration.
        /// </summary>
        public LoopIteration Iteration { get; private set; }

        /// <summary>
        /// Gets the loop count.
        /// </summary>
        public LoopCount Count { get; private set; }

        /// <summary>
        /// Creates the creation stopping condition.
        /// </summary>
        /// <param name="id">The loop condition id.</param>
        /// <param name="isStopIfTrue">True if stop if true, false if continue if true.</param>
        public void CreateCondition(int id, bool isStopIfTrue)
        {
            // The condition node always lives on the first subdiagram, which is the one the loop
            // body compiles into.
            Condition = new LoopCondition(Diagrams[0], id, isStopIfTrue);
        }

        /// <summary>
        /// Creates the loop count.
        /// </summary>
        /// <param name="id">The loop count id.</param>
        /// <param name="isWired">True if the loop count terminal is wired.</param>
        public void CreateCount(int id, bool isWired)
        {
            // The count is owned by the loop itself rather than a subdiagram, because it is a
            // border node that carries the count in from outside.
            Count = new LoopCount(this, id, isWired);
        }

        /// <summary>
        /// Creates the loop iteration.
        /// </summary>
        /// <param name="id">The loop iteration id</param>
        public void CreateIteration(int id)
        {
            // Like the condition, the iteration node is placed on the first subdiagram.
            Iteration = new LoopIteration(Diagrams[0], id);
        }

        /// <summary>
        /// Finds the <see cref="Element"/> with the specified name.
        /// </summary>
        /// <param name="name">The name of the <see cref="Element"/> to find.</param>
        /// <returns>The element or null if one cannot be found.</returns>
        public override Element FindElementByName(string name)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            // Real children take priority over the three built-in loop terminals, so a child named
            // "LoopCount" hides the count node.
            if (Children.Count() != 0)
            {
                var matching = Children.Where(c => c.Name == name);
                if (matching.Count() != 0)
                {
                    return matching.First();
                }
            }

            // These names match the names the node constructors pass to their base, so lookups by
            // name find the built-in nodes. A built-in node that was never created returns null
            // here, and the search does not go on to the parent.
            switch (name)
            {
                case "LoopIteration":
                    return Iteration;
                case "LoopCount":
                    return Count;
                case "LoopCondition":
                    return Condition;
            }

            // Unmatched names fall through to the enclosing scopes up to the root.
            if (Parent == null)
            {
                return null;
            }

            return Parent.FindElementByName(name);
        }

        /// <summary>
        /// Compiles this element.
        /// </summary>
        /// <param name="generator">For loops cannot be a definite termination node because shift
        /// registers would not work correctly.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // The loop body is emitted into the subdiagram's own generator, so the passed
            // generator is only used for the call into it.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            CompileLoop();
            // When the body is its own method, that method needs its return, and the caller then
            // emits a call to it from the outer generator.
            if (Diagrams[0].ShouldGenerateMethod)
            {
                Diagrams[0].ILGenerator.Emit(OpCodes.Ret);
                GenerateCallToSubdiagramMethod(generator, Diagrams[0].MethodBuilder);
            }
            Compiled = true;
        }

        /// <summary>
        /// Finish defining all the builders required to compile this module
        /// </summary>
        /// <param name="typeBuilderInfo">The type builder info to use when defining the types</param>
        internal override void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            // The subdiagram method is defined before the base runs, so children compiled by the
            // base can find the builder already in place.
            Diagrams[0].DefineMethod(typeBuilderInfo, true, System.Reflection.MethodAttributes.Private);
            base.CompileTypes(typeBuilderInfo);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void CompileLoop()
        {
            var subdiagram = Diagrams[0];
            var gen = subdiagram.ILGenerator;

            // The condition of which to do the loop.
            var startLoop = gen.DefineLabel();
            // When a count exists, the first pass jumps straight to the condition test, so a count
            // of 0 runs no iterations.
            var jumpToBoolCheck = gen.DefineLabel();
            var loopConditionTrue = gen.DefineLabel();

            // The subdiagram stop cond.
            Terminal stopCond = null;

            // The delegate abort.
            LocalStackObject runContext = null;

            // A stop condition is used only when the condition node has exactly one terminal;
            // otherwise the loop is governed by the count alone.
            if (Condition != null && Condition.Terminals.Count() == 1)
            {
                stopCond = Condition.InputTerminals.ElementAt(0);
            }

            // The subdiagram iteration.
            Terminal subdiagramReturn = null;

            // Get the iteration count if it exists.
            var hasIndexingTunnels = BorderNodes.Any(borderNode =>
            {
                // Indexing tunnels read and write array slots by iteration number, so any of them
                // forces the iteration counter to be kept.
                var tunnel = borderNode as Tunnel;
                return tunnel != null && tunnel.Indexing;
            });
            if (Iteration != null)
            {
                // Loop counts (N) are zero based, so add an extra num to get count as well.
                // Add num to front of BufferedSubdiagram count if porting LV idx tunnels, etc.
                if (Iteration.ReturnTerminal.IsOutputWired || hasIndexingTunnels || Count != null)
                {
                    // The counter is also kept when a count exists, because the end-of-loop test
                    // compares it against the count.
                    subdiagramReturn = Iteration.ReturnTerminal;
                }
            }

            if (hasIndexingTunnels)
            {
                // Indexing tunnels cannot work without the counter, so a missing iteration node is
                // a logic error here.
                LogicException.Assert(subdiagramReturn != null);
            }

            // Input tunnels are initialized before the count is clamped, because input indexing
            // tunnels may overwrite the count with an array length.
            foreach (var node in BorderNodes.Where(node => node.Direction == BorderNodeDirection.Input))
            {
                // Do initialization of the node before starting the loop.
                node.Initialize(subdiagram);
            }

            // A negative wired count is clamped to 0. For example, -1 becomes 0, so the loop runs
            // no iterations unless indexing tunnels raise the count afterwards.
            if (Count != null && Count.IsWired)
            {
                // From the PPC you can wire -1 into the loop count, which means that we will do
                // an "infinite" loop, and indexing tunnels will adapt to fit the number of
                // elements fed in. Before the body of the subdiagram, check the count on the
                // stack and if its negative, make it 0.
                var skipReset = this.Diagrams[0].ILGenerator.DefineLabel();
                this.Count.LoadOnStack(gen);
                this.Diagrams[0].ILGenerator.Emit(OpCodes.Ldc_I4_0);
                this.Diagrams[0].ILGenerator.EmitTypedOp(OpCodes.Bge_S, skipReset, BuiltinDataType.Int32);
                this.Diagrams[0].ILGenerator.Emit(OpCodes.Ldc_I4_0);
                this.Count.StoreFromStack(gen);
                this.Diagrams[0].ILGenerator.MarkLabel(skipReset);
            }

            // Output tunnels are initialized after the count is final, because output indexing
            // tunnels size their arrays from it.
            foreach (var node in BorderNodes.Where(node => node.Direction == BorderNodeDirection.Output))
            {
                // Do initialization of the node before starting the loop.
                node.Initialize(subdiagram);
            }

            // The counter starts at 0 before the first pass.
            if (subdiagramReturn != null)
            {
                gen.Emit(OpCodes.Ldc_I4_0);
                subdiagramReturn.OutputWire.StoreFromStack(subdiagram.ILGenerator);
            }

            // Drop the delegate abort on top of the stack til end of loop.
            runContext = gen.EmitGetCurrentRunContext();
            // The jump skips the body and goes straight to the stop test, so the count is checked
            // before any iteration runs.
            if (Count != null)
            {
                // Skip first checks if count.
                gen.Emit(OpCodes.Br, jumpToBoolCheck);
            }

            // Do loop condition checks at beginning of loop, and do not do first iteration if needed.
            gen.MarkLabel(startLoop);

            // Do abort check at the beginning of loop.
            gen.EmitAbortCheck(runContext);

            // Do branching to output funcs at the beginning of subdiagram.
            foreach (var borderNode in BorderNodes)
            {
                // Input indexing tunnels load this iteration's element here, before the body reads
                // it.
                borderNode.CompileAtBeginningOfDiagram(subdiagram);
            }

            // Actual body of the subdiagram is compiled here.
            subdiagram.Compile();

            // Do branching to output funcs at end of subdiagram.
            foreach (var borderNode in BorderNodes)
            {
                // Output tunnels store the body's results here, after the body and before the
                // counter is incremented.
                borderNode.CompileAtEndOfDiagram(subdiagram);
            }

            // Increments loop iter value.
            if (subdiagramReturn != null)
            {
                // The counter is incremented before the stop test, so on exit it holds the number
                // of completed iterations.
                subdiagramReturn.OutputWire.LoadOnStack(gen);
                gen.Emit(OpCodes.Ldc_I4_1);
                gen.Emit(OpCodes.Add);
                subdiagramReturn.OutputWire.StoreFromStack(subdiagram.ILGenerator);

                // No need to clip at 0 if count wired - due to the pre-iteration code above.
                if (Count == null)
                {
                    // Clip loop iteration value as it goes < 0
                    var clippedLowLimit = gen.DefineLabel();
                    // If the counter is not greater than 0 after the increment, 1 is subtracted
                    // from it again.
                    subdiagramReturn.OutputWire.LoadOnStack(gen);
                    gen.Emit(OpCodes.Ldc_I4_0);
                    gen.EmitTypedOp(OpCodes.Bgt, clippedLowLimit, BuiltinDataType.Int32);
                    subdiagramReturn.OutputWire.LoadOnStack(gen);
                    gen.Emit(OpCodes.Ldc_I4_1);
                    gen.Emit(OpCodes.Sub);
                    subdiagramReturn.OutputWire.StoreFromStack(gen);
                    gen.MarkLabel(clippedLowLimit);
                }
            }

            // Test loop condition.
            gen.MarkLabel(jumpToBoolCheck);

            // With a count, a satisfied stop condition jumps past the count test and ends the
            // loop. Without a count, the stop condition alone decides whether to branch back to
            // the start.
            if (stopCond != null)
            {
                // Load the value on the stack.
                stopCond.LoadOnStack(gen);

                if (Count != null)
                {
                    if (Condition.IsStopIfTrue)
                    {
                        gen.Emit(OpCodes.Brtrue_S, loopConditionTrue);
                    }
                    else
                    {
                        gen.Emit(OpCodes.Brfalse_S, loopConditionTrue);
                    }
                }
                else
                {
                    // No count terminal wired
                    if (Condition.IsStopIfTrue)
                    {
                        gen.Emit(OpCodes.Brfalse, startLoop);
                    }
                    else
                    {
                        gen.Emit(OpCodes.Brtrue, startLoop);
                    }
                }
            }

            // Does the loop need to be quit when the iteration count is over.
            if (Count != null)
            {
                // Compares the completed iterations against the count and loops again while the
                // counter is lower. For example, a count of 3 stops after the counter reaches 3.
                LogicException.Assert(subdiagramReturn != null);
                // If the stop cond is true then we branch to the end without checking to see if the
                // iteration is less than the number.
                subdiagramReturn.OutputWire.LoadOnStack(gen);
                Count.LoadOnStack(gen);

                // Iteration might be a U64
                gen.EmitTypedOp(OpCodes.Blt, startLoop, Count.GetStackType());
            }

            // Finish runs once after the loop has exited, so output arrays are trimmed to the
            // final counter value.
            gen.MarkLabel(loopConditionTrue);

            // Do branching to Do finishes.
            foreach (var borderNode in BorderNodes)
            {
                borderNode.Finish(subdiagram);
            }
        }
    }
}
