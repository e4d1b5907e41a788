using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Loop count which handles iteration counts on structures.
    /// </summary>
    public class LoopCount : Tunnel, IStackObject
    {
        /// <summary>
        /// The real local which does all the work.
        /// </summary>
        private LocalStackObject _loopCountLocal;

        /// <summary>
        /// True if this loop count value has already been written to once. Because the loopCount is not just a simple tunnel,
        /// it can only be written to once, just like any normal local variable.
        /// </summary>
        private bool _hasBeenWritten;

        /// <summary>
        /// A temporary count local that's used for calculations which implement idx tunnel sizes.
        /// Won't be allocated unless needed.
        /// </summary>
        private LocalStackObject _arrayLengthTemp;

        /// <summary>
        /// Gets or sets a value indicating whether this loop count executes different logic
        /// depending on if it's wired or not.
        /// </summary>
        internal bool IsWired { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="Tunnel"/> class.
        /// </summary>
        /// <param name="parent">The loop this is part of</param>
        /// <param name="id">The id of the loop count tunnel</param>
        /// <param name="isWired">True if inner terminal in the diagram is wired</param>
        internal LoopCount(Structure parent, int id, bool isWired)
            : base(parent, id, BorderNodeDirection.Input, false)
        {
            // The count is always an input border node that does not index, whatever its wiring.
            IsWired = isWired;
        }

        /// <summary>
        /// Compiles this element.
        /// </summary>
        /// <param name="generator">Loop count element cannot be compiled.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(OutputTerminals.Count() <= 1);
            this.Compiled = true;
            // The count is emitted by the loop and its tunnels, so compiling it directly is an
            // error.
            throw new CompileException("This should never get called.");
        }

        /// <summary>
        /// Creates the inner terminals for this node.
        /// </summary>
        /// <param name="type">The data type for the terminals.</param>
        /// <param name="diagram">The diagram to add the terminal to.</param>
        /// <returns>The terminal that was created.</returns>
        internal override Terminal CreateInnerTerminal(IDataType type, Diagram diagram)
        {            
            // This will only allocate or create the indexing behavior for the case where it is wired
            // as the base will set things up to create the optimized storage
            _loopCountLocal = new LocalStackObject(type);
            // The local is always created, because the loop tests against it whether or not the
            // count terminal is wired.
            Terminal iterationTerminal;
            if (IsWired)
            {
                iterationTerminal = base.CreateInnerTerminal(type, diagram);
            }
            else
            {
                // An unwired count has no outer source, so the local itself serves as this
                // diagram's storage.
                AddStorageForDiagram(diagram, _loopCountLocal);
                iterationTerminal =
                    new Terminal(
                        this,
                        string.Concat("terminal", Terminals.Count),
                        null,
                        type,
                        TerminalDirection.Output);

                // Create the wire as we will actually be using this as a scratch
                // location for stores - really it will be like a buffered border
                // node
                iterationTerminal.OutputWire = new Wire(diagram, iterationTerminal);
            }

            return iterationTerminal;
        }

        /// <summary>
        /// Creates the outer terminals for this node.
        /// </summary>
        /// <param name="type">The data type for the terminals.</param>
        /// <returns>The terminal that was created.</returns>
        internal override Terminal CreateOuterTerminal(IDataType type)
        {
            // A non-wired loop count tunnel is inline
            if (IsWired)
            {
                return base.CreateOuterTerminal(type);
            }

            // The placeholder outer terminal only meets the border-node shape and is never read.
            return new Terminal(this, "unused", null, type, TerminalDirection.Input);
        }

        /// <summary>
        /// Initializes the tunnel for first use.
        /// </summary>
        /// <param name="diagram">The diagram to inialize the value for</param>
        internal override void Initialize(Diagram diagram)
        {
            // An unwired count holds no value until an input indexing tunnel writes an array
            // length into it.
            if (IsWired)
            {
                GetStorageForDiagram(diagram).LoadOnStack(diagram.ILGenerator);
                StoreFromStack(diagram.ILGenerator);
            }
        }

        /// <summary>
        /// Stores the length of the specified array into the loop count if it is greater
        /// than the current value of the loop count.
        /// </summary>
        /// <param name="ilGenerator">The IL Generator to use</param>
        /// <param name="array">The array from whose length to update the loop count</param>
        internal void UpdateLoopCountWithArrayLength(ILGeneratorWrapper ilGenerator, IStackObject array)
        {
            // This code just does the following:
            // if (array.Length > LoopCountLocal || hasNotBeenWritten)
            // {
            //     LoopCount = array.Length
            // }
            var gt = ilGenerator.DefineLabel();
            ilGenerator.EmitGetLength(array, 0, true);

            // The choice is made when the code is generated, not at run time. The first tunnel
            // stores its length unconditionally, and later tunnels store their length only if it
            // is smaller than the current count. For example, arrays of 5 and 3 give a count of 3.
            // The emitted branch skips the store whenever the length is greater than or equal to
            // the current count.
            if (_hasBeenWritten)
            {
                if (_arrayLengthTemp == null)
                {
                    // This only needs to be allocated if set to non-null prior, which means
                    // the value has been written to once before, which means we need to store a copy
                    // of the original size.
                    _arrayLengthTemp = new LocalStackObject(BuiltinDataType.Int32);
                }

                // The length is saved so it can be compared and then stored again, because the
                // compare consumes the stack value.
                _arrayLengthTemp.StoreFromStack(ilGenerator);
                _arrayLengthTemp.LoadOnStack(ilGenerator);
                LoadOnStack(ilGenerator);
                ilGenerator.EmitTypedOp(OpCodes.Bge, gt, GetStackType());
                _arrayLengthTemp.LoadOnStack(ilGenerator);
            }

            StoreFromStack(ilGenerator);
            ilGenerator.MarkLabel(gt);
        }

        /// <summary>
        /// Loads this local on the stack
        /// </summary>
        /// <param name="generator">The generator used to emit the local loading code</param>
        public void LoadOnStack(ILGeneratorWrapper generator)
        {
           _loopCountLocal.LoadOnStack(generator); 
        }

        /// <summary>
        /// Loads the reference to this on the stack
        /// </summary>
        /// <param name="generator">The generator used to emit the reference loading code</param>
        public void LoadReferenceOnStack(ILGeneratorWrapper generator)
        {
            _loopCountLocal.LoadReferenceOnStack(generator);
        }

        /// <summary>
        /// Stores the value on the top of the stack in this local.
        /// </summary>
        /// <param name="generator">The generator used to emit the store to local code</param>
        public void StoreFromStack(ILGeneratorWrapper generator)
        {
            // This flag is set during code generation, so the order of the emitted stores decides
            // which update path later tunnels take.
            _hasBeenWritten = true;

            // Store the current value
            _loopCountLocal.StoreFromStack(generator);

            // Store the value back into the terminal if it's wired
            var terminal = OutputTerminals.First();
            // Every store is mirrored into the inner terminal when it is wired, so the diagram
            // sees clamped and array-derived counts.
            if (terminal.IsOutputWired)
            {
                LoadOnStack(generator);
                terminal.StoreFromStack(generator);
            }
        }

        /// <summary>
        /// Gets the type of data that would be loaded onto the stack if LoadOnStack was called, if applicable.
        /// </summary>
        /// <returns>The type of data</returns>
        public IDataType GetStackType()
        {
            // The stack type comes from the local, which is only created in CreateInnerTerminal,
            // so that must run first.
            return _loopCountLocal.GetStackType();
        }
    }
}
