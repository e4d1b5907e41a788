namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Base class for elements that are attached to the border of structure nodes,
    /// such as tunnels and the case selector.
    /// </summary>
    public abstract class BorderNode : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BorderNode"/> class.
        /// </summary>
        /// <param name="parentStructure">Structure node that contains this <see cref="BorderNode"/>.</param>
        protected BorderNode(Structure parentStructure)
            : base(parentStructure)
        {
            // The null check runs after the base constructor has already been given the parent, so
            // a null parent may fail there first.
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            this.Direction = Direction.Unknown;

            // Registration happens here, before a derived constructor runs, so the structure lists
            // this border node even while its terminals are still being created.
            parentStructure.AssociateBorderNode(this);
        }

        /// <summary>
        /// Initializes a new instance of the BorderNode class as a copy of the specified BorderNode in the new parent Structure.
        /// </summary>
        /// <param name="newParentStructure">The new parent Structure to contain the new BorderNode.</param>
        /// <param name="nodeToCopy">The BorderNode to make a copy of.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this BorderNode copy operation.</param>
        protected BorderNode(Structure newParentStructure, BorderNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // Terminals are not cloned here; the diagram copy rebuilds them, so only the direction
            // is copied in this constructor.
            this.Direction = nodeToCopy.Direction;

            // Do not attempt to clone Terminals here.
            // This functionality is done when cloning the diagram.

            newParentStructure.AssociateBorderNode(this);
        }

        /// <summary>
        /// Gets the direction of the data flowing through this border.
        /// </summary>
        public Direction Direction { get; protected set; }

        /// <summary>
        /// Gets the parent structure that contains this BorderNode instance.
        /// </summary>
        /// <value>The parent structure.</value>
        public Structure ParentStructure
        {
            get
            {
                return (Structure)this.ParentNode;
            }
        }

        /// <summary>
        /// Returns a value indicating whether or not the data flow is into the BorderNode's Structure.
        /// </summary>
        /// <param name="borderNode">The BorderNode instance to check data flow direction.</param>
        /// <returns>
        /// True if is input; otherwise, false.
        /// </returns>
        public static bool IsInput(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            return borderNode.Direction == Direction.Input;
        }

        /// <summary>
        /// Returns a value indicating whether or not the data flow is out of the BorderNode's Structure.
        /// </summary>
        /// <param name="borderNode">The BorderNode instance to check data flow direction.</param>
        /// <returns>
        /// True if is output; otherwise, false.
        /// </returns>
        public static bool IsOutput(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            return borderNode.Direction == Direction.Output;
        }

        /// <summary>
        /// Adds a diagram to the parent structure node of this border node.
        /// </summary>
        /// <param name="diagram">The diagram being added to the parent structure, which owned this run-time structure.</param>
        /// <remarks>
        /// This method adds internal objects required by the new diagram.  The border node should check for any other
        /// objects that should be a part of a diagram (other than a node).  When a border node is added to a structure node, it
        /// creates an associated node within every diagram form the structure node.  For the CaseSelector the desire behavior is to
        /// create an association in every diagram, even if it is a new Diagram.  Also, some border nodes will have terminals on both the
        /// inside and outside of the structure that it is attached to, which are required on the new diagram.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "This is a logical enforcement of the Diagram type.")]
        internal void AddDiagram(Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");

            // Creates an inner terminal on the new diagram for terminals of this embedded object (border node) that were also created on the parent node (unless
            // this border node is brand new)
            Diagram firstDiagram = ParentStructure.Diagrams[0];

            // Enumerate through a memcopy of the original list, because we'll be adding to the original each iteration.
            var legacyTerminals = new System.Collections.Generic.List<Terminal>(this.Terminals);

            // Iterating a snapshot matters because CreateTerminal adds to this.Terminals;
            // enumerating the live list would throw or loop over the new terminals.
            foreach (Terminal terminal in legacyTerminals)
            {
                // Only copy internal-facing terminals into the new diagram.
                if (Node.IsTerminalOn(terminal, firstDiagram))
                {
                    var newTerm = this.CreateTerminal(terminal.Direction, terminal.DataType);
                    diagram.AssociateTerminal(newTerm);
                }
            }
        }

        /// <summary>
        /// Creates the default set of terminals, internal and external to the parent structure node.
        /// </summary>
        /// <param name="direction">Direction to create <see cref="Terminal"/>s with.</param>
        /// <param name="numberOfOuterTerminals">Number of outer terminals to create.</param>
        /// <param name="numberOfInnerTerminals">Number of inner terminals to create.</param>
        /// <param name="dataType">Data type to set on the created <see cref="Terminal"/>s.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "BorderNode", Justification = "TODO")]
        protected void CreateStandardTerminals(
            Direction direction,
            int numberOfOuterTerminals,
            int numberOfInnerTerminals,
            IDataType dataType)
        {
            Verifier.Verify(numberOfOuterTerminals, numberOfOuterTerminals >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfOuterTerminals");
            Verifier.Verify(numberOfInnerTerminals, numberOfInnerTerminals >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInnerTerminals");
            Verifier.VerifyArgumentIsNotNull(dataType, "dataType");

            // Adding terminals on top of existing ones would break the inner and outer index
            // layout, so this may run only once on an empty node.
            if (Terminals.Count != 0)
            {
                throw new System.MemberAccessException("This method should only be called when the BorderNode does not yet have any terminals.");
            }

            // The direction is set before any terminals exist, so the loop inside
            // SetStandardDirection changes nothing here; it only records Direction.
            this.SetStandardDirection(direction);

            for (int i = 0; i < numberOfOuterTerminals; i++)
            {
                Terminal terminal = this.CreateTerminal(direction, dataType);
                this.ParentStructure.AssociateTerminal(terminal);
            }

            Direction innerDirection = Terminal.InvertDirection(direction);
            // Inner terminals point the opposite way from outer ones. Each inner index gets one
            // terminal on every diagram, so with 2 inner terminals and 3 diagrams, 6 terminals are
            // created.
            for (int i = 0; i < numberOfInnerTerminals; i++)
            {
                foreach (Diagram diagram in this.ParentStructure.Diagrams)
                {
                    Terminal terminal = this.CreateTerminal(innerDirection, dataType);
                    diagram.AssociateTerminal(terminal);
                }
            }
        }

        /// <summary>
        /// Causes the BorderNode to destroy itself along with any resources that it may introduce. This currently does not mean memory/handle releasing; only BD logic.
        /// </summary>
        public override void Destroy()
        {
            // For each terminal, remove association with the diagram or structure that it is on.
            foreach (Terminal terminal in this.Terminals)
            {
                // Each terminal may sit on the structure or on any one of its diagrams, so the
                // owner is looked up for each terminal before removal.
                Node structOrDiagram = GetAssociatedStructureOrDiagram(terminal);
                structOrDiagram.DisassociateTerminal(terminal);
            }

            // Notifies the parent structure node.
            this.ParentStructure.DisassociateBorderNode(this);
            // The base destroy runs last, after the parent has dropped this node.
            base.Destroy();
        }

        /// <summary>
        /// Gets the associated Structure or Diagram with which the supplied Terminal is associated.
        /// </summary>
        /// <param name="terminal">The terminal to retrieve the associated object for.</param>
        /// <returns>The associated Structure or Diagram object with which the supplied Terminal is associated.</returns>
        /// <remarks>
        /// This method is used in Destroy when a border node is being destroyed so the terminal gets removed from all of the
        /// associated diagram or structure nodes. 
        /// </remarks>
        public Node GetAssociatedStructureOrDiagram(Terminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "terminal");

            Structure structure = this.ParentStructure;
            // The structure is checked first; a terminal that is on neither the structure nor any
            // diagram throws ArgumentException.
            if (Node.IsTerminalOn(terminal, structure))
            {
                return structure;
            }
            else
            {
                foreach (Diagram diagram in structure.Diagrams)
                {
                    if (Node.IsTerminalOn(terminal, diagram))
                    {
                        return diagram;
                    }
                }
            }

            throw new System.ArgumentException("The supplied terminal was not found on this BorderNode.", "terminal");
        }

        /// <summary>
        /// Gets an inner terminal object at the supplied Diagram and inner terminal index.
        /// </summary>
        /// <param name="diagramIndex">Zero base diagram index to get the inner terminal from.</param>
        /// <param name="terminalIndex">Zero based index of the inner terminal.</param>
        /// <returns>The inner terminal object at the supplied Diagram and inner terminal index.</returns>
        public Terminal GetInnerTerminal(int diagramIndex, int terminalIndex)
        {
            // There is no upper bound check on terminalIndex here; an index past the end fails
            // inside ElementAt.
            Verifier.Verify(diagramIndex, diagramIndex < ParentStructure.Diagrams.Count && diagramIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "diagramIndex");
            Verifier.Verify(terminalIndex, terminalIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "terminalIndex");

            return this.GetTerminalOn(ParentStructure.Diagrams[diagramIndex], terminalIndex);
        }

        /// <summary>
        /// Gets the number of inner <see cref="Terminal"/> objects associated with <see cref="BorderNode"/>.
        /// </summary>
        /// <remarks>This method assumes that all diagrams within the structure have the same number of inner <see cref="Terminal"/>s</remarks>
        /// <returns>The number of inner <see cref="Terminal"/> objects associated with <see cref="BorderNode"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public int GetNumberOfInnerTerminalsPerDiagram()
        {
            // "This method assumes that all diagrams within the structure have the same number of inner terminals."
            return this.GetNumberOfTerminalsOn(ParentStructure.Diagrams[0]);
        }

        /// <summary>
        /// Gets the number of outer <see cref="Terminal"/> objects associated with <see cref="BorderNode"/>.
        /// </summary>
        /// <returns>The number of outer <see cref="Terminal"/> objects associated with <see cref="BorderNode"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public int GetNumberOfOuterTerminals()
        {
            return this.GetNumberOfTerminalsOn(ParentStructure);
        }

        /// <summary>
        /// Gets the number of <see cref="Terminal"/> objects associated with <see cref="BorderNode"/> on the given node.
        /// </summary>
        /// <param name="diagramOrStruct">The <see cref="Node"/> to check.</param>
        /// <returns>The number of <see cref="Terminal"/> objects associated with <see cref="BorderNode"/> on the given node.</returns>
        public int GetNumberOfTerminalsOn(Node diagramOrStruct)
        {
            Verifier.Verify(
                diagramOrStruct,
                diagramOrStruct is Diagram || diagramOrStruct is Structure,
                ExceptionGenerator.Argument,
                "diagramOrStruct");
            // Only terminals owned by this border node are counted, since the diagram or structure
            // also holds terminals of other nodes.
            return diagramOrStruct.Terminals.Count(t => t.ParentNode == this);
        }

        /// <summary>
        /// Gets the outer <see cref="Terminal"/> object at the supplied terminal index.
        /// </summary>
        /// <param name="terminalIndex">Zero based index of the outer terminal.</param>
        /// <returns> The outer <see cref="Terminal"/> object at the supplied terminal index.</returns>
        public Terminal GetOuterTerminal(int terminalIndex)
        {
            return this.GetTerminalOn(ParentStructure, terminalIndex);
        }

        /// <summary>
        /// Gets the <see cref="Terminal"/> object at the supplied terminal index on the supplied node.
        /// </summary>
        /// <param name="diagramOrStruct">The <see cref="Node"/> to check.</param>
        /// <param name="terminalIndex">Zero based index of the <see cref="Terminal"/> on the node.</param>
        /// <returns>The <see cref="Terminal"/> object at the supplied terminal index on the supplied node.</returns>
        public Terminal GetTerminalOn(Node diagramOrStruct, int terminalIndex)
        {
            Verifier.Verify(
                diagramOrStruct,
                diagramOrStruct is Diagram || diagramOrStruct is Structure,
                ExceptionGenerator.Argument,
                "diagramOrStruct");
            Verifier.Verify(terminalIndex, terminalIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "terminalIndex");
            // The index is the position among this node's terminals in the order the diagram or
            // structure stores them, not the terminal's own Index.
            return diagramOrStruct.Terminals.Where(t => t.ParentNode == this).ElementAt(terminalIndex);
        }

        /// <summary>
        /// Determines if the supplied <see cref="Terminal"/> belongs to an outer or inner <see cref="Node"/>.
        /// </summary>
        /// <remarks>This relationship is determined by whether <paramref name="terminal"/> is on the parent structure.</remarks>
        /// <returns>True if the supplied <see cref="Terminal"/> belongs to an outer <see cref="Node"/>; otherwise, false.</returns>
        public bool IsOuter(Terminal terminal)
        {
            // A terminal from another node throws instead of returning false.
            if (terminal.ParentNode != this)
            {
                throw new System.ArgumentException("Terminal must belong to BorderNode.", "terminal");
            }

            return IsTerminalOn(terminal, ParentStructure);
        }

        /// <summary>
        /// Sets the standard direction on the border node's associated terminals.
        /// </summary>
        /// <param name="direction">Direction for the outer Terminals. The direction for inner terminals is opposite of the this parameter.</param>
        /// <remarks>This method is currently used as a helper to CreateStandardTerminals.</remarks>
        protected void SetStandardDirection(Direction direction)
        {
            this.Direction = direction;
            Direction outerDirection = direction;
            Direction innerDirection = Terminal.InvertDirection(outerDirection);

            // Each terminal's direction comes from where it sits: terminals on the parent
            // structure are outer, all others are inner and get the inverted direction.
            foreach (Terminal terminal in this.Terminals)
            {
                if (this.IsOuter(terminal))
                {
                    terminal.Direction = outerDirection;
                }
                else
                {
                    terminal.Direction = innerDirection;
                }
            }
        }
    }
}
