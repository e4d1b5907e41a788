using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// Connection point on a node. An input reads through InputWire, and an output reads and writes
    /// through OutputWire.
    /// </summary>
    public class Terminal : Element, IStackObject
    {
        internal Terminal(   // Work around for CADL issue.

            Nodes.Node node,
            string name,
            IEnumerable<Attribute> attributes,
            IDataType terminalType,
            TerminalDirection direction)
            : base(null, name, attributes)
        {
            Node = node;
            TerminalType = terminalType;
            Direction = direction;
        }

        /// <summary>
        /// Reserved name for the terminal carrying a method's return value.
        /// </summary>
        public const string ReturnTerminalName = "$$RETURN$$";

        /// <summary>
        /// Gets the IDataType of the terminal.
        /// </summary>
        public IDataType TerminalType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the node associated with this terminal.
        /// </summary>
        internal Nodes.Node Node
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the wire flowing into this terminal.
        /// </summary>
        internal Wire InputWire { get; set; }

        /// <summary>
        /// Gets the wire flowing out of this terminal.
        /// </summary>
        internal Wire OutputWire { get; set; }

        /// <summary>
        /// Gets the direction the terminal is flowing
        /// </summary>
        internal TerminalDirection Direction { get;  set; }

        /// <summary>
        /// Gets whether an input wire is connected.
        /// </summary>
        public bool IsInputWired
        {
            get
            {
                return InputWire != null;
            }
        }

        /// <summary>
        /// Whether the output wire is connected.
        /// </summary>
        public bool IsOutputWired
        {
            get
            {
                // A wire that exists but has no readers counts as unwired.
                return OutputWire != null && OutputWire.OutputTerminals.Count > 0;
            }
        }

        /// <summary>
        /// Makes a wire connection with the provided terminal. 
        /// </summary>
        /// <param name="connection">The wire to create a connection with.</param>
        public void ConnectTerminal(Terminal connection)
        {
            // Terminals of the same direction are rejected. When this is the output, its
            // OutputWire must already exist.
            if (Direction == connection.Direction)
            {
                throw new System.ArgumentException("Cannot connect terminals of the same direction");
            }
            else if (Direction == TerminalDirection.Input)
            {
                ConnectTerminalAsInput(connection);
            }
            else
            {
                // The input shares the output's wire and is appended as a reader. Repeated
                // connections append again.
                connection.InputWire = OutputWire;
                OutputWire.OutputTerminals.Add(connection);
            }
        }
        public void ConnectTerminalAsInput(Terminal connection)
        {
            if (Direction == TerminalDirection.Output)
            {
                throw new System.InvalidOperationException("Cannot treat an output terminal as input.");
            }
            // The connection must already own an OutputWire; its wire becomes this input's wire.
            InputWire = connection.OutputWire;
            connection.OutputWire.OutputTerminals.Add(this);
        }

        /// <summary>
        /// Emits instructions to load the terminal for which this represents onto the stack.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void LoadOnStack(ILGeneratorWrapper generator)
        {
            if (Direction == TerminalDirection.Input)
            {
                InputWire.LoadOnStack(generator);
                // After loading, the value is converted from the source terminal's type to this
                // terminal's type, so wires between different types are coerced here.
                generator.ConvertStackValue(InputWire.InputTerminal.TerminalType, TerminalType);
            }
            else
            {
                OutputWire.LoadOnStack(generator);
            }

        }

        public void LoadReferenceOnStack(ILGeneratorWrapper generator)
        {
            if (Direction == TerminalDirection.Input)
            {

                // An address cannot be converted, so by-reference loads need identical types on
                // both ends.
                LogicException.Assert(this.TerminalType.Equals(InputWire.InputTerminal.TerminalType),
                    "Types must match when loading by reference.");
                InputWire.LoadValueOrReference(generator, true);
            }
            else
            {
                OutputWire.LoadValueOrReference(generator, true);
            }
        }

        /// <summary>
        /// Emits instructions to store the value on the top of the stack in this terminal.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void StoreFromStack(ILGeneratorWrapper generator)
        {
            // Storing requires an output wire; a terminal without one throws.
            if (OutputWire != null)
            {
                OutputWire.StoreFromStack(generator);
            }
            else
            {
                throw new System.InvalidOperationException("Cannot store an input terminal.");
            }
        }

        /// <summary>
        /// Returns the DataType of the value on the Stack.
        /// </summary>
        /// <returns>The DataType of the value on the Stack.</returns>
        public IDataType GetStackType()
        {
            return TerminalType;
        }
    }
}
