using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Abstract base class for border nodes in the back end model.
    /// </summary>
    public abstract class BorderNode : Node
    {
        /// <summary>
        /// Gets the direction of the node
        /// </summary>
        public BorderNodeDirection Direction { get; private set; }

        /// <summary>
        /// Stores information about what stack objected is associated with a diagram.
        /// </summary>
        private Dictionary<Diagram, IStackObject> _storageForDiagram = new Dictionary<Diagram, IStackObject>();

        /// <summary>
        /// Stores the inner terminals on for each diagram.
        /// </summary>
        private Dictionary<Diagram, Terminal> _innerTerminalMap = new Dictionary<Diagram, Terminal>();

        /// <summary>
        /// Initializes a new instance of the BorderNode class
        /// </summary>
        /// <param name="parent">The structure that owns this border node</param>
        /// <param name="id">The id that the node should have within the structure</param>
        /// <param name="name">The name of the node.</param>
        /// <param name="direction">The direction of the border node.</param>
        protected BorderNode(Structure parent, int id, string name, BorderNodeDirection direction)
            : base(parent, id, name)
        {
            // Direction is set before registering with the parent, so the structure never holds a
            // border node whose direction is still unset.
            Direction = direction;
            parent.AddBorderNode(this);
        }

        #region Element Overrides

        /// <summary>
        /// Returns a new terminal so that it can be attached to other elements in the model.
        /// </summary>
        /// <param name="name">The name of the new terminal.</param>
        /// <param name="type">The data type of the terminal.</param>
        /// <param name="connectedTerminal">The terminal that connects to it.</param>
        /// <param name="attributes">The list of custom attributes associated with the terminal.</param>
        /// <returns>A new terminal.</returns>
        public override Terminal CreateTerminal(string name, IDataType type, Terminal connectedTerminal, IList<Attribute> attributes)
        {
            throw new NotImplementedException("This should not be called anymore");
        }

        /// <summary>
        /// Creates an input terminal for the node.
        /// </summary>
        /// <param name="type">The data type of the terminal.</param>
        /// <returns>A new terminal.</returns>
        public override Terminal CreateInputTerminal(IDataType type)
        {
            // A border node takes one outer input plus one inner input per diagram, so the count
            // may reach the diagram count plus one; the check runs before the new terminal is
            // added.
            if (InputTerminals.Count() > ((Structure)Parent).Diagrams.Count)
            {
                throw new LogicException("Border nodes should have only one input");
            }

            Terminal terminal;
            // For an input node the input side is the outer terminal; for an output node the
            // inputs are the inner terminals, one for each diagram.
            if (Direction == BorderNodeDirection.Input)
            {
                terminal = CreateOuterTerminal(type);
                Terminals.Add(terminal);
            }
            else
            {
                terminal = CreateAndMapInnerTerminal(type);
            }

            return terminal;
        }

        /// <summary>
        /// Gets an inner terminal that corresponds to an outer terminal.
        /// </summary>
        /// <param name="diagram">The diagram who's inner terminal is being requested.</param>
        /// <returns>The inner terminal.</returns>
        public Terminal GetInnerTerminal(Diagram diagram)
        {
            // Throws KeyNotFoundException if no inner terminal has been mapped for this diagram
            // yet.
            return _innerTerminalMap[diagram];
        }

        /// <summary>
        /// Gets an outer terminal that corresponds to an inner terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOuterTerminal()
        {
            // The outer terminal is always the first terminal created on its side, so the outer
            // terminal must exist before any inner terminal is mapped.
            if (Direction == BorderNodeDirection.Input)
            {
                return InputTerminals.ElementAt(0);
            }
            else
            {
                return OutputTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Creates an output terminal for the border node
        /// </summary>
        public override Terminal CreateReturnTerminal(IDataType type)
        {
            return CreateOutputTerminal(type);
        }

        /// <summary>
        /// Creates an output terminal for the border node
        /// </summary>
        /// <param name="type">The data type of the terminal.</param>
        /// <returns>The new output terminal.</returns>
        public override Terminal CreateOutputTerminal(IDataType type)
        {
            // Mirror of CreateInputTerminal: an input node's outputs are inner terminals and an
            // output node's output is its single outer terminal.
            if (Direction == BorderNodeDirection.Input)
            {
                return CreateAndMapInnerTerminal(type);
            }
            else
            {
                Terminal terminal = CreateOuterTerminal(type);
                Terminals.Add(terminal);
                return terminal;
            }
        }

        /// <summary>
        /// Creates and maps an inner terminal.
        /// </summary>
        /// <param name="type">The data type of the terminal.</param>
        /// <returns>The new inner terminal.</returns>
        protected Terminal CreateAndMapInnerTerminal(IDataType type)
        {
            // Inner terminals map to diagrams in creation order, so the Nth call takes diagram N;
            // a call after every diagram is mapped throws ArgumentOutOfRangeException.
            Diagram diagram = ((Structure)Parent).Diagrams[_innerTerminalMap.Count];
            Terminal terminal = CreateInnerTerminal(type, diagram);
            Terminals.Add(terminal);
            // The terminal is added to Terminals before it is mapped, so the name
            // CreateInnerTerminal built from Terminals.Count stays unique on the node.
            _innerTerminalMap[diagram] = terminal;
            return terminal;
        }

        /// <summary>
        /// Creates an inner terminal.
        /// </summary>
        /// <param name="type">The data type of the terminal.</param>
        /// <param name="diagram">The diagram that this terminal belongs to.</param>
        /// <returns>The new inner terminal.</returns>
        internal virtual Terminal CreateInnerTerminal(IDataType type, Diagram diagram)
        {
            IStackObject storage;
            // GetOuterTerminal reads the first terminal on the outer side, so this throws if the
            // outer terminal has not been created yet.
            Terminal outerTerminal = GetOuterTerminal();
            // A diagram that becomes its own method gets a parameter carrying the outer terminal's
            // name; otherwise the outer terminal itself serves as storage.
            if (diagram.ShouldGenerateMethod)
            {
                // For output nodes the parameter is created with both boolean flags set, while
                // input nodes pass both as false.
                bool isOutputParam = Direction == BorderNodeDirection.Output;
                storage = new Parameter(diagram, outerTerminal.Name, null, type, isOutputParam, isOutputParam);
            }
            else
            {
                storage = outerTerminal;
            }

            // Throws through LogicException if this diagram already has storage, so each diagram
            // takes exactly one inner terminal.
            AddStorageForDiagram(diagram, storage);

            if (Direction == BorderNodeDirection.Input)
            {
                // An inner terminal of an input node is a source inside the diagram, so it gets
                // its own output wire on that diagram.
                Terminal terminal = new Terminal(this, "terminal" + Terminals.Count, null, type, TerminalDirection.Output);
                terminal.OutputWire = new Wire(diagram, terminal);
                return terminal;
            }
            else
            {
                return new Terminal(this, "terminal" + Terminals.Count, null, type, TerminalDirection.Input);
            }
        }

        /// <summary>
        /// Creates an outer terminal.
        /// </summary>
        /// <param name="type">The data type of the terminal.</param>
        /// <returns>The new outer terminal.</returns>
        internal virtual Terminal CreateOuterTerminal(IDataType type)
        {
            if (Direction == BorderNodeDirection.Input)
            {
                // The outer terminal is created on the parent structure, so the data enters or
                // leaves through the structure's own terminals.
                return ((Structure)Parent).CreateInputTerminal(type);
            }
            else
            {
                return ((Structure)Parent).CreateOutputTerminal(type);
            }
        }

        /// <summary>
        /// Initializes the border node for the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram</param>
        internal virtual void Initialize(Diagram diagram)
        {
        }

        /// <summary>
        /// Finishes the border node for the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram</param>
        internal virtual void Finish(Diagram diagram)
        {
        }

        /// <summary>
        /// Compiles the code of this node that belongs at the beginning of the diagram.
        /// </summary>
        /// <param name="diagram">The diagram</param>
        internal virtual void CompileAtBeginningOfDiagram(Diagram diagram)
        {
        }

        /// <summary>
        /// Compiles the code of this node that belongs at the end of the diagram.
        /// </summary>
        /// <param name="diagram">The diagram</param>
        internal virtual void CompileAtEndOfDiagram(Diagram diagram)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// Compile this node to CIL code.
        /// </summary>
        /// <param name="generator">The ILGenerator to use</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Compiled = true;
            // Compiled is set before the throw; border nodes emit their code through
            // CompileAtBeginningOfDiagram and CompileAtEndOfDiagram instead.
            throw new CompileException("This should never get called."); // BorderNode will generate its own code
        }

        /// <summary>
        /// Gets a boolean for whether or not we use return terminals.  Generally, we do.
        /// However, inner class constructors and border nodes do not
        /// </summary>
        public override bool UsesReturnTerminal
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Gets the stack object that represents this border node within the specified diagram.  All inputs to
        /// the node will be stores there.
        /// </summary>
        /// <param name="diagram">The diagram who's storage is requested.</param>
        /// <returns>The stack object that represents the border node.</returns>
        internal IStackObject GetStorageForDiagram(Diagram diagram)
        {
            // Throws KeyNotFoundException if no inner terminal was created for this diagram.
            return _storageForDiagram[diagram];
        }

        /// <summary>
        /// Adds an association between diagram and storage.
        /// </summary>
        /// <param name="diagram">The diagram to associate</param>
        /// <param name="storage">The storage to associate</param>
        protected void AddStorageForDiagram(Diagram diagram, IStackObject storage)
        {
            LogicException.Assert(!_storageForDiagram.ContainsKey(diagram), "Can't have multiple allocations for a single diagram");
            _storageForDiagram[diagram] = storage;
        }
    }
}
