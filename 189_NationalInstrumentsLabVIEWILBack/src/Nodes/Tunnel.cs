using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// A border node for structures.
    /// </summary>
    public class Tunnel : BorderNode
    {
        /// <summary>
        /// Initializes a new instance of <see cref="Tunnel"/> class.
        /// </summary>
        /// <param name="parent">The element this belongs to</param>
        /// <param name="id">The id to use for the border node.</param>
        /// <param name="direction">Whether this is in or out node</param>
        /// <param name="isIndexing">True if this tunnel is an indexing tunnel</param>
        public Tunnel(Structure parent, int id, BorderNodeDirection direction, bool isIndexing)
            : base(parent, id, "Tunnel", direction)
        {
            // Indexing changes which terminal types are made, so it must be set before any
            // terminals are created.
            Indexing = isIndexing;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this tunnel is indexing.
        /// </summary>
        public bool Indexing { get;  set; }
        
        /// <summary>
        /// Gets the local array that is generated as storage for this tunnel.
        /// </summary>
        internal LocalStackObject LocalArray { get; private set; }

        /// <summary>
        /// Creates the inner terminals for this node.
        /// </summary>
        /// <param name="type">The data type for the terminals.</param>
        /// <param name="diagram">The diagram to add the terminal too.</param>
        /// <returns>The terminal that was created.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "sturctures", Justification = "TODO")]
        internal override Terminal CreateInnerTerminal(IDataType type, Diagram diagram)
        {
            // An indexing tunnel's outer side is one rank higher than its inner side. For example,
            // an inner int becomes an outer 1D int array, and an inner 1D array becomes a 2D array
            // of the same element type.
            if (Indexing)
            {
                IDataType arrayType = null;
                if (type.IsArray)
                {
                    // Indexing on multi-dix
                    arrayType = type.GetElementType().MakeArrayDataType(type.GetArrayRank() + 1);
                }
                else
                {
                    arrayType = type.MakeArrayDataType();
                }

                base.CreateInnerTerminal(arrayType, diagram);

                // All we store on the local stack is the array of data - we don't need to account for the terminal that might
                // get wired but won't be in a code path.
                if (Direction == BorderNodeDirection.Output)
                {
                    // Output tunnels collect into one 1D array of the inner type, holding one slot
                    // per iteration, so a tunnel may only create this array once.
                    LogicException.Assert(LocalArray == null, "Can indexing tunnels be on multi-diagram sturctures?");
                    arrayType = type.MakeArrayDataType();
                    LocalArray = new LocalStackObject(arrayType);

                    // We just need a place to store the result - nothing about them is true...
                    var returnTerminal = 
                        new Terminal(this, 
                            string.Concat("terminal", Terminals.Count),
                            null,
                            type,
                            TerminalDirection.Input);
                    // The inner terminal for an output carries one scalar per iteration, and that
                    // value is copied into LocalArray at the end of each pass.
                    return returnTerminal;
                }

                // Get a storage location for the scalar.
                var term = new Terminal(this, 
                    string.Concat("terminal", Terminals.Count),
                    null,
                    type,
                    TerminalDirection.Output);

                // Create the wire as we will actually be using this as a scratch
                // location for loads and stores
                term.OutputWire = new Wire(diagram, term);
                // For an input, the wire is used as the per-iteration slot that
                // CompileAtBeginningOfDiagram fills from the array.
                return term;
            }

            // Non-indexing tunnels pass the value through unchanged.
            return base.CreateInnerTerminal(type, diagram);
        }

        /// <summary>
        /// Initializes the tunnel for first use.
        /// </summary>
        /// <param name="diagram">The non-inlined diagram of the loop/case structure.</param>
        internal override void Initialize(Diagram diagram)
        {
            if (Indexing)
            {
                var parentLoop = Parent as Loop;
                Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");

                // Allocate local arrays for output indexing tunnels.
                if (Direction == BorderNodeDirection.Output)
                {
                    var localTerm = LocalArray.GetStackType();
                    Verifier.VerifyArgumentIsNotNull(LocalArray, "localArray");

                    // A counted loop knows its size up front, so the array is allocated at the
                    // count and is not resized per iteration.
                    if (parentLoop.Count != null)
                    {
                        // Sets var above for array loop count size.
                        parentLoop.Count.LoadOnStack(diagram.ILGenerator);
                    }
                    else
                    {
                        // Default size if no array size from count tunnel.
                        // LV default output indexing tunnel size now is 16.
                        diagram.ILGenerator.LoadConstantOnTheStack(16);
                    }
                    
                    // Only support one rank output tunnel arrays (nothing with multiple wires to a list).
                    LogicException.Assert(localTerm.GetArrayRank() == 1);

                    // Allocate the array.
                    diagram.ILGenerator.Emit(OpCodes.Newarr, localTerm.CompiledType.GetElementType());
                    // Without a count, the array starts at 16 slots and is grown during the loop.
                    LocalArray.StoreFromStack(diagram.ILGenerator);
                }
                else if (parentLoop.Count != null)
                {
                    // Set the loop count based on the array input length if wired to an input indexing tunnel.
                    IStackObject arrayTerminal = GetStorageForDiagram(diagram);
                    // Each input indexing tunnel may raise or set the count from its array's
                    // length, which is why inputs are initialized before the count clamp in
                    // CompileLoop.
                    parentLoop.Count.UpdateLoopCountWithArrayLength(diagram.ILGenerator, arrayTerminal);
                }
            }
            else if (Direction == BorderNodeDirection.Input)
            {
                // Copy value into non disabled storage location.
                var subdiagramTerminal = GetInnerTerminal(diagram);
                // Non-indexing inputs are copied once before the loop, not on every iteration.
                var terminal = GetStorageForDiagram(diagram);
                terminal.LoadOnStack(diagram.ILGenerator);
                subdiagramTerminal.StoreFromStack(diagram.ILGenerator);
            }
        }

        /// <summary>
        /// Does something at the beginning of the diagram.
        /// </summary>
        /// <param name="diagram">The diagram that will be having code inserted.</param>
        internal override void CompileAtBeginningOfDiagram(Diagram diagram)
        {
            if (Indexing && Direction == BorderNodeDirection.Input)
            {
                // Get variables.
                var wire = GetInnerTerminal(diagram);
                // The array's rank decides how many index terminals are needed. The first index is
                // the iteration counter, and the rest are new unconnected terminals.
                var array = GetStorageForDiagram(diagram);
                var parentLoop = Parent as Loop;
                var parentLoopIterTerminal = parentLoop.Iteration.OutputTerminals.First();

                int rank = array.GetStackType().GetArrayRank();
                var terminals = new System.Collections.Generic.List<Terminal>(rank);
                var indexTerminal = new Terminal(
                    this,
                    string.Concat("terminal", Terminals.Count()),
                    null,
                    parentLoopIterTerminal.TerminalType,
                    TerminalDirection.Input);

                // Connect the iteration to this terminal first and put it on terminals.
                indexTerminal.ConnectTerminal(parentLoopIterTerminal);
                terminals.Add(indexTerminal);

                for (int i = 1; i < rank; i++)
                {
                    terminals.Add(
                        new Terminal(
                            this,
                            string.Concat("terminal", Terminals.Count()),
                            null,
                            parentLoopIterTerminal.TerminalType,
                            TerminalDirection.Input));
                }

                var destinationTerminals = new System.Collections.Generic.List<Terminal>(1);
                destinationTerminals.Add(wire);
                // Extracts one element or subarray for this iteration into the inner terminal.
                ArrayIndex.CompileIndexArray(diagram.ILGenerator, array, terminals, destinationTerminals, 1);
            }
        }

        /// <summary>
        /// Does something at the end of the diagram.
        /// </summary>
        /// <param name="diagram">The diagram that will be having code inserted.</param>
        internal override void CompileAtEndOfDiagram(Diagram diagram)
        {
            if (Direction == BorderNodeDirection.Output)
            {
                if (Indexing)
                {
                    DoOutputIndexing(diagram);
                }
                else
                {
                    // Non-indexing outputs are overwritten on every pass, so the last iteration's
                    // value is the one that remains.
                    var subdiagramTerminal = GetInnerTerminal(diagram);
                    var terminal = GetStorageForDiagram(diagram);
                    subdiagramTerminal.LoadOnStack(diagram.ILGenerator);
                    terminal.StoreFromStack(diagram.ILGenerator);
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "Multi", Justification = "TODO")]
        private void DoOutputIndexing(Diagram diagram)
        {
            // LocalArray contains the &arrays to put data into between loops. Store scalars from
            // wire into correct index of array for reconstruction when done.
            var gen = diagram.ILGenerator;
            // Output indexing tunnels are only made on a Loop, so this cast assumes that parent.
            var parentLoop = (Loop)Parent;

            // Sets variables.
            var localArray = LocalArray;
            var parentLoopIterTerminal = parentLoop.Iteration.ReturnTerminal;
            var subdiagramTerminal = GetInnerTerminal(diagram);
            var localTerm = localArray.GetStackType();

            // If has count term, increase array size if needed.
            if (parentLoop.Count == null)
            {
                // Else resize array for each iteration if loop is not counted.
                var newArrayLength = gen.DeclareLocal(typeof(int));
                var skipResize = gen.DefineLabel();
                // Doubles the array when the counter would fall outside it. For example, a length
                // of 16 at counter 16 grows to 32.
                gen.EmitGetLength(localArray, 0, false);
                gen.StoreLocal(newArrayLength);
                gen.LoadLocal(newArrayLength, false);
                parentLoopIterTerminal.LoadOnStack(gen);
                // The array keeps its size while its length is greater than the counter.
                gen.EmitTypedOp(OpCodes.Bgt_S, skipResize, parentLoopIterTerminal.GetStackType());
                gen.LoadLocal(newArrayLength, false);
                gen.Emit(OpCodes.Ldc_I4_1);
                gen.Emit(OpCodes.Shl);
                gen.StoreLocal(newArrayLength);
                // Array.Resize is only used for 1D arrays, so other ranks throw.
                if (localTerm.GetArrayRank() == 1)
                {
                    // Resize supports 1D array only.
                    var method = typeof(System.Array).GetMethod("Resize");
                    // Resize takes the array by reference, so the address of the local is loaded
                    // and the local is replaced with the new array.
                    var resize = method.MakeGenericMethod(localTerm.CompiledType.GetElementType());
                    localArray.LoadReferenceOnStack(gen);
                    gen.LoadLocal(newArrayLength, false);
                    gen.EmitCall(resize);
                }
                else
                {
                    throw new NotImplementedException("Multi dimensional arrays not supported");
                }

                gen.MarkLabel(skipResize);
            }

            // Store element into array.
            if (localTerm.GetArrayRank() == 1)
            {
                // Just add element.
                localArray.LoadOnStack(gen);
                // The counter has not yet been incremented at this point, so the element is stored
                // at index 0 on the first pass.
                parentLoopIterTerminal.LoadOnStack(gen);
                subdiagramTerminal.LoadOnStack(gen);
                gen.Emit(OpCodes.Stelem, subdiagramTerminal.TerminalType.CompiledType);
            }
            else
            {
                // Replace the element at iteration in next element (which is array)
                // of array and continue on.
                throw new NotImplementedException("Multi-dimensional arrays not yet supported");
            }
        }

        /// <summary>
        /// Does something at the end of the function.
        /// </summary>
        /// <param name="diagram">The diagram that will be having code inserted.</param>
        internal override void Finish(Diagram diagram)
        {
            if (Indexing && Direction == BorderNodeDirection.Output)
            {
                // Do finish at end of function, after array generated from loop and while counted maybe.
                var type = GetOuterTerminal().TerminalType;
                var parentLoop = Parent as Loop;
                Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");
                Verifier.VerifyArgumentIsNotNull(LocalArray, "localArray");
                var parentLoopIterTerminal = parentLoop.Iteration.OutputTerminals.First();

                var storage = GetStorageForDiagram(diagram);
                // For a 1D result the collected array is the result, so it is copied over
                // directly.
                if (storage.GetStackType() == LocalArray.GetStackType())
                {
                    LocalArray.LoadOnStack(diagram.ILGenerator);
                    storage.StoreFromStack(diagram.ILGenerator);
                }

                // If we have a condition terminal and a 1D array we need to resize the array to the actual size
                if (parentLoop.Condition != null && type.GetArrayRank() == 1)
                {
                    var method = typeof(System.Array).GetMethod("Resize");
                    var resize = method.MakeGenericMethod(type.CompiledType.GetElementType());
                    storage.LoadReferenceOnStack(diagram.ILGenerator);
                    parentLoopIterTerminal.OutputWire.LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.EmitCall(resize);
                }

                // Higher ranks are rebuilt: first the largest size in each inner dimension is
                // found across all collected elements, then a rectangular array is allocated and
                // each element is copied into its row.
                if (type.GetArrayRank() > 1)
                {
                    // Get dimension sizes.
                    var localTerm = LocalArray.GetStackType();
                    var sizes = diagram.ILGenerator.DeclareLocal(typeof(int[]));
                    var resizeToDim = diagram.ILGenerator.DeclareLocal(typeof(int));
                    var retTemp = new LocalStackObject(type);
                    int dim = 0;

                    // Zero the resizeToDim on top of the stack.
                    diagram.ILGenerator.Emit(OpCodes.Ldc_I4_0);
                    // resizeToDim and the sizes array both start at 0, so any dimension that no
                    // element sets keeps a size of 0.
                    diagram.ILGenerator.StoreLocal(resizeToDim);

                    // Create local array of size of array rank and set first elem to 0.
                    diagram.ILGenerator.LoadConstantOnTheStack(type.GetArrayRank());
                    diagram.ILGenerator.Emit(OpCodes.Newarr, typeof(int));
                    diagram.ILGenerator.StoreLocal(sizes);

                    // Use for loop to get size of max subarray element.
                    var startOfIterLoop = diagram.ILGenerator.DefineLabel();
                    var endOfIterLoop = diagram.ILGenerator.DefineLabel();
                    var loopIterTerm = new LocalStackObject(typeof(int), diagram.ILGenerator);

                    // Start iteration count at 0 and jump to branch.
                    diagram.ILGenerator.Emit(OpCodes.Ldc_I4_0);
                    loopIterTerm.StoreFromStack(diagram.ILGenerator);
                    diagram.ILGenerator.Emit(OpCodes.Br, endOfIterLoop);

                    diagram.ILGenerator.MarkLabel(startOfIterLoop);

                    // Ldfld localArray to get element into temp.
                    var elemAtIter = new LocalStackObject(localTerm.GetElementType());
                    LocalArray.LoadOnStack(diagram.ILGenerator);
                    loopIterTerm.LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.Emit(OpCodes.Ldelem, localTerm.GetElementType().CompiledType);
                    elemAtIter.StoreFromStack(diagram.ILGenerator);
                    BuildArray.GetMaxArrayDimSize(diagram.ILGenerator, elemAtIter, sizes, resizeToDim, ref dim, type);

                    // Increment loop count and jump back to top of iterLoop.
                    loopIterTerm.LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.Emit(OpCodes.Ldc_I4_1);
                    diagram.ILGenerator.Emit(OpCodes.Add);
                    loopIterTerm.StoreFromStack(diagram.ILGenerator);
                    diagram.ILGenerator.MarkLabel(endOfIterLoop);
                    loopIterTerm.LoadOnStack(diagram.ILGenerator);
                    // Both helper loops run up to the loop's iteration terminal, which is the
                    // number of collected elements.
                    parentLoop.Iteration.OutputTerminals.First().LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.EmitTypedOp(OpCodes.Blt, startOfIterLoop, loopIterTerm.GetStackType());
                    
                    // Create result tunnel.
                    var ctor = diagram.ILGenerator.GetArrayConstructor(type.CompiledType);

                    // First load size of the first dimension.
                    parentLoop.Iteration.OutputTerminals.First().LoadOnStack(diagram.ILGenerator);

                    // Load rest.
                    for (int i = 1; i < type.GetArrayRank(); i++)
                    {
                        diagram.ILGenerator.LoadLocal(sizes, false);
                        diagram.ILGenerator.LoadConstantOnTheStack(i);
                        diagram.ILGenerator.Emit(OpCodes.Ldelem_I4);
                    }

                    // Now call new array operator.
                    diagram.ILGenerator.Emit(OpCodes.Newobj, ctor);
                    retTemp.StoreFromStack(diagram.ILGenerator);

                    // Make loops with Memcpy for saving elements into array in list form.
                    var startOfCopyLoop = diagram.ILGenerator.DefineLabel();
                    var endOfCopyLoop = diagram.ILGenerator.DefineLabel();
                    var loopCopyTerm = new LocalStackObject(typeof(int), diagram.ILGenerator);

                    // Start iteration count at 0 and jump to branch.
                    diagram.ILGenerator.Emit(OpCodes.Ldc_I4_0);
                    loopCopyTerm.StoreFromStack(diagram.ILGenerator);
                    diagram.ILGenerator.Emit(OpCodes.Br, endOfCopyLoop);

                    diagram.ILGenerator.MarkLabel(startOfCopyLoop);

                    // Ldfld localArray to get element into temp.
                    var elemAtCopy = new LocalStackObject(localTerm.GetElementType());
                    LocalArray.LoadOnStack(diagram.ILGenerator);
                    loopCopyTerm.LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.Emit(OpCodes.Ldelem, localTerm.GetElementType().CompiledType);
                    elemAtCopy.StoreFromStack(diagram.ILGenerator);
                    
                    // If element is null pointer, we don't want to copy as it would cause an exception.
                    var skip = diagram.ILGenerator.DefineLabel();
                    elemAtCopy.LoadOnStack(diagram.ILGenerator);
                    // Slots the loop never wrote hold null, and those rows keep their zero-filled
                    // defaults.
                    diagram.ILGenerator.Emit(OpCodes.Brfalse, skip);

                    BuildArray.EmitArrayCopy(
                        diagram.ILGenerator,
                        elemAtCopy,
                        new ConstantStackObject(0),
                        retTemp,
                        loopCopyTerm);

                    // We don't want to copy anything for any of the NULL array elements
                    diagram.ILGenerator.MarkLabel(skip);

                    // Increment loop count and jump back to top of iterLoop.
                    loopCopyTerm.LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.Emit(OpCodes.Ldc_I4_1);
                    diagram.ILGenerator.Emit(OpCodes.Add);
                    loopCopyTerm.StoreFromStack(diagram.ILGenerator);
                    diagram.ILGenerator.MarkLabel(endOfCopyLoop);
                    loopCopyTerm.LoadOnStack(diagram.ILGenerator);
                    parentLoop.Iteration.OutputTerminals.First().LoadOnStack(diagram.ILGenerator);
                    diagram.ILGenerator.EmitTypedOp(OpCodes.Blt, startOfCopyLoop, loopCopyTerm.GetStackType());

                    // Store the return tunnel.
                    retTemp.LoadOnStack(diagram.ILGenerator);
                    storage.StoreFromStack(diagram.ILGenerator);
                }
            }
        }
    }
}
