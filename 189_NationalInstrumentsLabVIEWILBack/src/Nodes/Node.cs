using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Represents a functional node on the block diagram.  Code within a Glob (the actual code we're interested
    /// in generating) is all modeled as Nodes.
    /// </summary>
    public abstract class Node : Element
    {
        #region Fields

        private Glob _parentGlob;

        #endregion

        #region Constructors

        protected Node(Element parent, int id, string name)
            : this(parent, id, name, null)
        {
        }

        protected Node(Element parent, int id, string name, IEnumerable<Attribute> attributes)
            : base(parent, name, attributes)
        {
            Terminals = new List<Terminal>();
            Id = id;

            // It's OK for _parentGlob to be null. Lazily init the field if the accessor is accessed.
            _parentGlob = parent as Glob;
        }

        #endregion

        #region Properties

        internal bool Compiled { get; set; }

        public IList<Terminal> Terminals { get; private set; }

        /// <summary>
        /// Defaults to true; subclasses override this to report that they do not use a return
        /// terminal.
        /// </summary>
        public virtual bool UsesReturnTerminal { get { return true; } }

        public Terminal ReturnTerminal
        {
            get
            {
                // The return terminal is identified by the reserved name "$$RETURN$$"; there can
                // be at most one.
                IEnumerable<Terminal> term = Terminals.Where(terminal => terminal.Name == "$$RETURN$$");

                LogicException.Assert(term.Count() <= 1);

                return (term.Count() != 0) ? term.First() : null;
            }
        }

        internal IEnumerable<Terminal> InputTerminals
        {
            get
            {
                // A terminal counts as an input when its direction says so or when it has an input
                // wire, so one terminal can show up as both input and output.
                return Terminals.Where(terminal => terminal.Direction == TerminalDirection.Input || terminal.InputWire != null);
            }
        }

        public IEnumerable<Terminal> OutputTerminals
        {
            get
            {
                return Terminals.Where(terminal => terminal.Direction == TerminalDirection.Output || terminal.OutputWire != null);
            }
        }

        /// <summary>
        /// The glob is taken from the direct parent when possible; otherwise it is found on first
        /// access by searching up the parent chain and then cached.
        /// </summary>
        internal Glob ParentGlob
        {
            get
            {
                if (_parentGlob == null)
                {
                    _parentGlob = this.FindParentOfType<Glob>();
                }

                return _parentGlob;
            }
        }

        /// <summary>
        /// Ready only once every wired input's source node is compiled, so nodes can be compiled in
        /// dependency order.
        /// </summary>
        internal bool ReadyToCompile
        {
            get
            {
                bool readyToCompile = true;

                foreach (Terminal terminal in InputTerminals)
                {
                    if (terminal.IsInputWired && !terminal.InputWire.InputTerminal.Node.Compiled)
                    {
                        readyToCompile = false;
                        break;
                    }
                }

                return readyToCompile;
            }
        }

        public int Id { get; private set; }

        #endregion

        /// <summary>
        /// Generates the IL for this node.
        /// </summary>
        /// <param name="generator"></param>
        internal abstract void Compile(ILGeneratorWrapper generator);

        /// <summary>
        /// Allows node to perform some type-related operations prior to performing IL generation.  A common example
        /// is defining a parameter type.
        /// </summary>
        /// <param name="typeBuilderInfo"></param>
        internal virtual void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            // Default behavior needs no impl
        }

        /// <summary>
        /// Create a properly connected terminal.
        /// </summary> 
        /// <param name="name">The name of the terminal.</param>
        /// <param name="type">The IDataType of the input terminal.</param>
        /// <param name="connectedTerminal">The connected terminal</param>
        /// <returns></returns>
        public Terminal CreateTerminal(string name, IDataType type, Terminal connectedTerminal)
        {
            return this.CreateTerminal(name, type, connectedTerminal, null);
        }

        /// <summary>
        /// Creates a properly connected unnamed terminal.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="connectedTerminal"></param>
        /// <returns></returns>
        public Terminal CreateTerminal(IDataType type, Terminal connectedTerminal)
        {
            return CreateTerminal(null, type, connectedTerminal, null);
        }

        /// <summary>
        /// Creates an input terminal with the specified name and type.
        /// </summary> 
        /// <param name="name">The name of the input terminal.</param>
        /// <param name="type">The IDataType of the input terminal.</param>
        /// <returns></returns>
        public virtual Terminal CreateTerminal(string name, IDataType type, Terminal connectedTerminal, IList<Attribute> attributes)
        {
            // Unnamed terminals are named "terminal" plus their index, e.g. the third terminal is
            // "terminal2".
            if (string.IsNullOrEmpty(name))
                name = "terminal" + Terminals.Count();

            Terminal terminal = new Terminal(this, name, attributes, type, TerminalDirection.Input);
            terminal.ConnectTerminal(connectedTerminal);
            Terminals.Add(terminal);
            return terminal;
        }

        /// <summary>
        /// Creates an input terminal with the specified type.
        /// This terminal is not connected to any other terminal and must be connected before use.
        /// This method is equivelent to calling CreateInputTerminal(type, false)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual Terminal CreateInputTerminal(IDataType type)
        {
            return CreateInputTerminal(type, false);
        }
        /// <summary>
        /// Creates an input terminal with the specified type.
        /// This terminal is not connected to any other terminal and must be connected before use.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual Terminal CreateInputTerminal(IDataType type, bool createOutputWire)
        {
            Terminal terminal = new Terminal(this, "terminal" + Terminals.Count, null, type, TerminalDirection.Input);
            if (createOutputWire)
                terminal.OutputWire = new Wire(this.Parent, terminal);
            Terminals.Add(terminal);
            return terminal;
        }

        /// <summary>
        /// Creates an return terminal with the specified type.
        /// This terminal is not connected to any other terminal and must be connected before use.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual Terminal CreateReturnTerminal(IDataType type)
        {
            // Only one return terminal is allowed per node; ReturnTerminal also asserts this.
            LogicException.Assert(ReturnTerminal == null);
            Terminal terminal = new Terminal(this, "$$RETURN$$", null, type, TerminalDirection.Output);
            // Every output and return terminal gets its own outgoing wire at creation.
            terminal.OutputWire = new Wire(this.Parent, terminal);
            Terminals.Add(terminal);
            return terminal;
        }

        /// <summary>
        /// Creates an output terminal with the specified type.
        /// This terminal is not connected to any other terminal and must be connected before use
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual Terminal CreateOutputTerminal(IDataType type)
        {
            Terminal terminal = new Terminal(this, "terminal" + Terminals.Count, null, type, TerminalDirection.Output);
            terminal.OutputWire = new Wire(this.Parent, terminal);
            Terminals.Add(terminal);
            return terminal;
        }

        public bool AnyOutputWired()
        {
            foreach (Terminal terminal in OutputTerminals)
            {
                if (terminal.IsOutputWired)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
