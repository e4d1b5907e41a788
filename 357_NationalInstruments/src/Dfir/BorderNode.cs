using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Allows nodes to associate data and control together on its outer terminals and Diagrams (so that the values
    /// go to each diagram or have links to each diagram).
    /// </summary>
    public abstract class BorderNode : Node
    {
        /// <summary>
        /// BorderNodes must have a ParentStructure.
        /// This constructor asserts the parameter is Non-Null.
        /// </summary>
        /// <param name="parentStructure">new ParentDiagram to attach to.</param>
        protected BorderNode(Structure parentStructure)
            : base(parentStructure)
        {
            // The outer terminals take their direction only once a derived class calls
            // SetStandardDirection through CreateStandardTerminals; until then the node has no
            // direction.
            Direction = Direction.None;
            
            // A null parent leaves the node as a fragment with no structure to register with; it
            // must later use the CreateStandardTerminals overload that takes an explicit diagram
            // count.
            if (parentStructure != null)
            {
                parentStructure.AssociateBorderNode(this);
            }
        }

        /// <summary>
        /// BorderNodes must have a ParentStructure.
        /// This constructor asserts the parameter is Non-Null.
        /// </summary>
        /// <param name="newParentStructure">The new parent structure to attach to.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="copyInfo">The object used to track objects during the copy.</param>
        /// <remarks>When providing an implementation for this method it is important to make sure that all properties
        /// of nodes are reset even if they would be equal to the defaults for that node type. This is due to the from
        /// type of the node to create being unknown. If you need to cast to a concrete type do it using an 'as' cast
        /// and just handle the default of that node otherwise.</remarks>
        protected BorderNode(Structure newParentStructure, BorderNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // The counts must be copied before the terminal loop, because associating a terminal
            // resolves its owner from its index and these counts.
            Direction = nodeToCopy.Direction;
            OuterTerminalsCount = nodeToCopy.OuterTerminalsCount;
            InnerTerminalsPerDiagramCount = nodeToCopy.InnerTerminalsPerDiagramCount;
            // The base constructor has already copied the terminals, so each one is associated
            // here with its structure or diagram in the new parent.
            foreach (var terminal in Terminals)
            {
                TryAssociateBorderNodeTerminals(terminal);
            }

            // Registration comes last so the structure sees a node whose counts and terminals are
            // already set.
            if (newParentStructure != null)
            {
                newParentStructure.AssociateBorderNode(this);
            }
        }

        /// <summary>
        /// Gets the direction of data for the outer terminals.
        /// The inner terminals will be data going the opposite direction.
        /// </summary>
        public Direction Direction { get; protected set; }

        /// <summary>
        /// The Number of terminals found on the outside of the Structure (outside of a diagram).
        /// </summary>
        public int OuterTerminalsCount { get; protected set; }

        /// <summary>
        /// The Number of terminals found on the inside of each diagram of the Structure in the Diagrams list(of the ParentStructure.Diagrams).
        /// </summary>
        /// <remarks>
        /// This is not a total terminal count. To obtain this number use :
        /// OuterTerminalsCount + InnerTerminalsPerDiagramCount * ParentStructure.Diagrams.Count
        /// </remarks>
        public int InnerTerminalsPerDiagramCount { get; protected set; }

        /// <summary>
        /// Returns the Parent of the Border Node.
        /// The property does an implicit cast to get the structure.
        /// </summary>
        public Structure ParentStructure
        {
            get
            {
                // The cast throws if the parent is not a Structure; it yields null while the node
                // is a fragment.
                return (Structure)ParentNode;
            }
        }
        
        /// <summary>
        /// Returns whether or not the BorderNode direction is Input.
        /// </summary>
        /// <param name="borderNode">The BorderNode whose direction we will check</param>
        /// <exception cref="ArgumentNullException">When borderNode is null</exception>
        /// <returns>If the input terminals are the outer terminals</returns>
        public static bool IsInput(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            return borderNode.Direction == Direction.Input;
        }

        /// <summary>
        /// Returns whether or not the BorderNode direction is Output.
        /// </summary>
        /// <param name="borderNode">The BorderNode whose direction we will check</param>
        /// <exception cref="ArgumentNullException">When borderNode is null</exception>
        /// <returns>If the output terminals are the outer terminals</returns>
        public static bool IsOutput(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            return borderNode.Direction == Direction.Output;
        }

        /// <summary>
        /// Creates inner terminals when Structure.CreateDiagram() is called.
        /// </summary>
        internal void DiagramAdded()
        {
            // We always want to add an inner terminal at the end of our terminal list.
            // This is because other terminals average their constraints to ours based on their index in the
            // terminal list and not our index in the terminal list. Therefore we need to always add our terminals
            // at the end to prevent us from wacking and flipping.
            for (var terminalIndex = 0; terminalIndex < InnerTerminalsPerDiagramCount; terminalIndex++)
            {
                // Diagram 0's terminals serve as the template for the new diagram. With two inner
                // terminals per diagram, this appends two terminals matching diagram 0's direction
                // and type.
                Terminal baseTerminal = GetInnerTerminal(0, terminalIndex);
                CreateTerminal(baseTerminal.Direction, baseTerminal.DataType);
            }
        }

        /// <summary>
        /// Removes the inner terminals associated with the given diagram.
        /// </summary>
        /// <param name="diagramIndex">The diagram to remove</param>
        internal void DiagramRemoved(int diagramIndex)
        {
            for (var terminalIndex = InnerTerminalsPerDiagramCount - 1; terminalIndex >= 0; terminalIndex--)
            {
                // The diagram is removed by terminal index, so the inner terminals of later
                // diagrams shift down by InnerTerminalsPerDiagramCount and the layout stays
                // contiguous.
                GetInnerTerminal(diagramIndex, terminalIndex).RemoveFromNode();
            }
        }
        
        private void VerifyArgumentsAndCreateStandardTerminals(Direction direction, uint numberOfOuterTerminals, uint numberOfInnerTerminalsPerDiagram, ValriTor dataType, int numberOfDiagrams)
        {
            // Both counts are unsigned, so these checks always pass; the real limit is the cast to
            // int below, which goes negative above int.MaxValue.
            Verifier.Verify(numberOfOuterTerminals, numberOfOuterTerminals >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfOuterTerminals");
            Verifier.Verify(numberOfInnerTerminalsPerDiagram, numberOfInnerTerminalsPerDiagram >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInnerTerminalsPerDiagram");
            // An unset type is reported as a null argument, because every terminal created here
            // shares this one type.
            if (dataType.IsUnset())
            {
                throw new ArgumentNullException("dataType");
            }

            // Each entry carries a null name, so none of these terminals is named.
            var outerTerminals = Enumerable.Repeat((dataType, (string)null), (int)numberOfOuterTerminals).ToList();
            var innerTerminals = Enumerable.Repeat((dataType, (string)null), (int)numberOfInnerTerminalsPerDiagram).ToList();
            CreateStandardTerminals(direction, outerTerminals, innerTerminals, numberOfDiagrams);
        }
        
        private void VerifyArgumentsAndCreateStandardTerminals(Direction direction, IEnumerable<ValriTor> outerTerminalTypes, IEnumerable<string> outerTerminalNames, IEnumerable<ValriTor> innerTerminalTypes, IEnumerable<string> innerTerminalNames)
        {
            // Every type is checked before any terminal is created, so a bad list leaves the node
            // with no terminals.
            if (outerTerminalTypes.Any(outerTerminal => outerTerminal.IsUnset()))
            {
                throw new ArgumentNullException(nameof(outerTerminalTypes));
            }

            if (innerTerminalTypes.Any(innerTerminal => innerTerminal.IsUnset()))
            {
                throw new ArgumentNullException(nameof(innerTerminalTypes));
            }
            
            // The diagram count comes from the parent, so this path needs a node already attached
            // to a structure.
            CreateStandardTerminals(direction, TypesPlusNames(outerTerminalTypes, outerTerminalNames), TypesPlusNames(innerTerminalTypes, innerTerminalNames), ParentStructure.NumberOfDiagrams);
        }

        private static IEnumerable<(ValriTor, string)> TypesPlusNames(IEnumerable<ValriTor> outerTerminalTypes, IEnumerable<string> outerTerminalNames)
        {
            // Types and names are paired by position. Pass the same number of each, or the inner
            // terminal count will not be what the caller expects.
            return EnumerableHelper.Zip(outerTerminalTypes, outerTerminalNames).Select(t => (t.Key, t.Value));
        }
        
        /// <summary>
        /// Creates the necessary number of input and outputs on the BorderNode object.
        /// This method is useful for in class extenders to create their data and control terminals.
        /// Input and output direction is relative to the border node.
        /// When Input functional direction (anti-standard) is made, outer terminals become Outputs while inner are Inputs.
        /// When Output in terminals become Inputs, and inner come out.
        /// </summary>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="outerTerminals">A list of outer terminals and their types</param>
        /// <param name="innerTerminals">A list of innner terminals and their types</param>
        /// <param name="numberOfDiagrams">The number of diagrams in the BorderNode's parent Structure. Setting this variable greater than or less than the number of diagrams will create/remove
        /// too many/few terminals on the inside and outside of each diagram therefore resulting in undefined behavior.</param>
        private void CreateStandardTerminals(Direction direction, IEnumerable<(ValriTor type, string name)> outerTerminals, IEnumerable<(ValriTor type, string name)> innerTerminals, int numberOfDiagrams)
        {
            // The index layout (outer first, then each diagram's inner block) only holds if
            // creation starts from an empty list.
            if (Terminals.Any())
            {
                throw new InvalidOperationException("This method should only be called when the BorderNode does not yet have any terminals.");
            }

            // The counts are set before SetStandardDirection, which uses OuterTerminalsCount to
            // split the list. Here the list is still empty, so it only records the direction.
            OuterTerminalsCount = outerTerminals.Count();
            InnerTerminalsPerDiagramCount = innerTerminals.Count();

            SetStandardDirection(direction);

            foreach (var (type, name) in outerTerminals)
            {
                CreateTerminal(direction, type, name);
            }
            
            // Because each outer terminal in_out goes to each diagram, this must have our requested direction.
            var oppositeDirection = direction.GetOppositeDirection();

            // Because a In_Out goes into EACH diagram, we must create that many pairs of nodes.
            for (var diagramIndex = 0; diagramIndex < numberOfDiagrams; diagramIndex++)
            {
                // The same inner signature is repeated once per diagram. With one outer terminal,
                // two inner per diagram and three diagrams, the node ends with 1 + 2 * 3 = 7
                // terminals.
                foreach (var (type, name) in innerTerminals)
                {
                    CreateTerminal(oppositeDirection, type, name);
                }
            }
        }
        
        /// <summary>
        /// Creates the necessary number of input and outputs on the BorderNode object.
        /// This method is useful for in class extenders to create their data and control terminals.
        /// Input and output direction is relative to the border node.
        /// When Input functional direction (anti-standard) is made, outer terminals become Outputs while inner are Inputs.
        /// When Output in terminals become Inputs, and inner come out.
        /// This assumes that the in_out terminal will have the same type on the outer and inner diagram nodes.
        /// </summary>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="numberOfOuterTerminals">The number of outer terminals to create.</param>
        /// <param name="numberOfInnerTerminalsPerDiagram">The number of inner terminals to create per diagram. Should equal... Diagrams.Count * numberOfInnerTerminalsPerDiagram = total inner terminals.</param>
        /// <param name="dataType">The datatype of both the in_out terminals.</param>
        /// <param name="numberOfDiagrams">The number of diagrams. Setting this variable greater than or less than the number of diagrams will create/remove
        /// too many/few terminals on the inside and outside of each diagram therefore resulting in undefined behavior.</param>
        /// <exception cref="InvalidOperationException">If the border node is not a fragment and has a ParentStructure.</exception>
        protected void CreateStandardTerminals(Direction direction, uint numberOfOuterTerminals, uint numberOfInnerTerminalsPerDiagram, ValriTor dataType, int numberOfDiagrams)
        {
            // A fragment has no ParentStructure to supply the diagram count, so the caller gives
            // it; an attached node must use the overloads without a count.
            if (ParentNode != null)
            {
                throw new InvalidOperationException("This method should only be called when the border node is a fragment.");
            }

            VerifyArgumentsAndCreateStandardTerminals(direction, numberOfOuterTerminals, numberOfInnerTerminalsPerDiagram, dataType, numberOfDiagrams);
        }

        /// <summary>
        /// Creates the necessary number of input and outputs on the BorderNode object.
        /// This method is useful for in class extenders to create their data and control terminals.
        /// Input and output direction is relative to the border node.
        /// When Input functional direction (anti-standard) is made, outer terminals become Outputs while inner are Inputs.
        /// When Output in terminals become Inputs, and inner come out.
        /// This assumes that the in_out terminal will have the same type on the outer and inner diagram nodes.
        /// </summary>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="numberOfOuterTerminals">The number of outer terminals to create.</param>
        /// <param name="numberOfInnerTerminalsPerDiagram">The number of inner terminals to create per diagram. Should equal... Diagrams.Count * numberOfInnerTerminalsPerDiagram = total inner terminals.</param>
        /// <param name="dataType">The datatype of both the in_out terminals.</param>
        /// <exception cref="InvalidOperationException">If the border node is not a fragment and does not have a ParentStructure.</exception>
        protected void CreateStandardTerminals(Direction direction, uint numberOfOuterTerminals, uint numberOfInnerTerminalsPerDiagram, ValriTor dataType)
        {
            // The attached overloads read ParentStructure.NumberOfDiagrams, which requires a
            // parent.
            if (ParentNode == null)
            {
                throw new InvalidOperationException("This method should only be called when the border node is not a fragment.");
            }
            
            VerifyArgumentsAndCreateStandardTerminals(direction, numberOfOuterTerminals, numberOfInnerTerminalsPerDiagram, dataType, ParentStructure.NumberOfDiagrams);
        }

        /// <summary>
        /// Creates the necessary number of input and outputs on the BorderNode object.
        /// This method is useful for in class extenders to create their data and control terminals.
        /// Input and output direction is relative to the border node.
        /// When Input functional direction (anti-standard) is made, outer terminals become Outputs while inner are Inputs.
        /// When Output in terminals become Inputs, and inner come out.
        /// This assumes that the in_out terminal will have the same type on the outer and inner diagram nodes.
        /// </summary>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="outerTerminals">A list of datatypes for the outer terminals</param>
        /// <param name="innerTerminals">A list of datatypes for the inner terminals. Outer and inner terminal datatypes should be 1:1.
        /// Should equal numberOfInnerTerminalsPerDiagram * Diagrams.Count = innerTerminals.Count.</param>
        protected void CreateStandardTerminals(Direction direction, IList<ValriTor> outerTerminals, IList<ValriTor> innerTerminals)
        {
            if (ParentNode == null)
            {
                throw new InvalidOperationException("This method should only be called when the border node is not a fragment.");
            }
            
            // Null names are padded to match each type list, so pairing by position keeps every
            // type.
            VerifyArgumentsAndCreateStandardTerminals(direction, outerTerminals, Enumerable.Repeat((string)null, outerTerminals.Count), innerTerminals, Enumerable.Repeat((string)null, innerTerminals.Count));
        }

        /// <summary>
        /// Creates the necessary number of input and outputs on the BorderNode object.
        /// This method is useful for in class extenders to create their data and control terminals.
        /// Input and output direction is relative to the border node.
        /// When Input functional direction (anti-standard) is made, outer terminals become Outputs while inner are Inputs.
        /// When Output in terminals become Inputs, and inner come out.
        /// This assumes that the in_out terminal will have the same type on the outer and inner diagram nodes.
        /// </summary>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="outerTerminalTypes">A list of outer terminal data types</param>
        /// <param name="outerTerminalNames">A list of outer terminal names</param>
        /// <param name="innerTerminalTypes">A list of inner terminal data types</param>
        /// <param name="innerTerminalNames">A list of inner terminal names</param>
        protected void CreateStandardTerminals(Direction direction, IEnumerable<ValriTor> outerTerminalTypes, IEnumerable<string> outerTerminalNames, IEnumerable<ValriTor> innerTerminalTypes, IEnumerable<string> innerTerminalNames)
        {
            if (ParentNode == null)
            {
                throw new InvalidOperationException("This method should only be called when the border node is not a fragment.");
            }
            
            VerifyArgumentsAndCreateStandardTerminals(direction, outerTerminalTypes, outerTerminalNames, innerTerminalTypes, innerTerminalNames);
        }

        /// <summary>
        /// Allows classes to specify special handling of additional relations besides PrimaryParentRelation.
        /// </summary>
        protected override void DisconnectAdditionalReferencesFromParent()
        {
            // Each terminal is detached from its structure or diagram before the base class drops
            // the parent relation; afterwards the owner could no longer be found.
            foreach (var terminal in Terminals)
            {
                GetAssociatedStructureOrDiagram(terminal).DisassociateTerminal(terminal);
            }

            base.DisconnectAdditionalReferencesFromParent();
        }

        // Code to assist in destroying this BorderNode.
        private void Disassociate()
        {
            foreach (var terminal in Terminals)
            {
                // Terminal associations are cleared before the child is removed, for the same
                // reason as in DisconnectAdditionalReferencesFromParent.
                GetAssociatedStructureOrDiagram(terminal).DisassociateTerminal(terminal);
            }

            ParentStructure.RemoveChildNode(this);
        }

        /// <summary>
        /// Lists <paramref name="terminal"/> among the terminals of the structure (an outer terminal) or diagram (an
        /// inner terminal) it is on, once the border node is on a structure that has that diagram; a border node that
        /// stands for part of a decomposed border node (see <see cref="BorderNodeDecompositionHelpers"/>) associates nothing.
        /// </summary>
        /// <param name="terminal">A terminal of this border node.</param>
        protected internal void TryAssociateBorderNodeTerminals(Terminal terminal)
        {
            if (ParentStructure == null || (OuterTerminalsCount == 0 && InnerTerminalsPerDiagramCount == 0)
                || (DfirRoot != null && BorderNodeDecompositionHelpers.IsPartOfDecomposedBorderNode(this)))
            {
                return;
            }
            Node owner;
            if (IsOuter(terminal))
            {
                owner = ParentStructure;
            }
            else
            {
                if (InnerTerminalsPerDiagramCount == 0
                    || (terminal.Index - OuterTerminalsCount) / InnerTerminalsPerDiagramCount >= ParentStructure.Diagrams.Count)
                {
                    return;
                }
                owner = GetParentFromTerminal(terminal);
            }
            if (owner != null && !owner.Terminals.Contains(terminal))
            {
                owner.AssociateTerminal(terminal);
            }
        }

        /// <summary>
        /// Get the structure or diagram that a given terminal is associated with on this border node.
        /// If this border node does not have associated structure or diagram and the terminal is on this border node, null will be returned.
        /// If the a diagram on this border node's structure does not exist, null may be returned.
        /// Use IsOuter on this border node to determine which node on the structure the terminal is associated with.
        /// </summary>
        /// <param name="terminal">The terminal to find the structure for.</param>
        /// <returns>Null or the diagram or structure associated with the terminal..</returns>
        /// <exception cref="Argument">When terminal is null.</exception>
        /// <exception cref="ArgumentMessage">terminal is not in this border node (either the index into the border nodes terminals is wrong or the item pointed to is not the same object as Terminals[index]. format = "The terminal, {0}, was not found on this border node."</exception>
        /// <exception cref="Argument">Terminal is not a terminal on this border node.</exception>
        ///<remarks>
        /// Terminal will only be in Terminals[]... when it is a separate terminal on the border node. Inner terminals (which go inside the structure) 
        /// and an outer terminal (which stays out of the structure) on a border node are representational of a single terminal. because of this relationship,
        /// IsInner is '==' to someBorderNode.GetAssociatedStructure(someTerminalFromThatBorderNode) where the node returned corresponds to a node within the structure.
        ///</remarks>
        public Node GetAssociatedStructureOrDiagram(Terminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "terminal");
            Verifier.Verify(terminal, terminal.ParentNode == this, ExceptionGenerator.Argument, "The terminals parent must be this BorderNode.");

            // Errors can present themselves finding diagrams even when none exist or we're given 0 terminals so terminals should return null.
            if (OuterTerminalsCount == 0 && InnerTerminalsPerDiagramCount == 0)
            {
                return null;
            }

            var index = terminal.Index;
            // Ownership was checked first, so this only catches an index that no longer matches
            // the Terminals list.
            Verifier.Verify(index, index >= 0 && index < Terminals.Count, ExceptionGenerator.ArgumentMessage, "terminal", "The supplied terminal was not found on this BorderNode.");
            return GetParentFromTerminal(terminal);
        }

        /// <summary>
        /// Returns the inner terminal at (DiagramIndex, TerminalIndex).
        /// 
        /// This may be used to get outer terminals too.
        /// </summary>
        /// <param name="diagramIndex">The index of the Diagram to get the terminal from.</param>
        /// <param name="terminalIndex">The index of the terminal.</param>
        /// <returns>The inner terminal.</returns>
        /// <exception cref="ArgumentOutOfRangeException">DiagramIndex is out of range or TerminalIndex is out of range.</exception>
        public Terminal GetInnerTerminal(int diagramIndex = 0, int terminalIndex = 0)
        {
            // Terminal indices stay within the caller's diagram block, so one diagram's index
            // cannot reach another diagram's terminals.
            Verifier.Verify(diagramIndex, diagramIndex < ParentStructure.Diagrams.Count && diagramIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "diagramIndex");
            Verifier.Verify(terminalIndex, terminalIndex < InnerTerminalsPerDiagramCount && terminalIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "terminalIndex");
            return GetInnerTerminalInternal(diagramIndex, terminalIndex);
        }

        /// <summary>
        /// Derived type hook to get Input inner terminals at (DiagramIndex, TerminalIndex).  
        /// 
        /// This may be used to get outer terminals too.
        /// </summary>
        /// <param name="diagramIndex">The index of the Diagram to get the terminal from.</param>
        /// <param name="terminalIndex">The index of the terminal.</param>
        /// <returns>The inner terminal.</returns>
        protected virtual Terminal GetInnerTerminalInternal(int diagramIndex, int terminalIndex)
        {
            // The layout is all outer terminals, then each diagram's block in turn. With 2 outer
            // and 3 per diagram, diagram 1 terminal 2 is Terminals[2 + 1 * 3 + 2] = Terminals[7].
            return Terminals[OuterTerminalsCount + diagramIndex * InnerTerminalsPerDiagramCount + terminalIndex];
        }

        /// <summary>
        /// Returns the outer terminal at TerminalIndex.
        /// </summary>
        /// <param name="terminalIndex">The index of the terminal.</param>
        /// <returns>The outer terminal.</returns>
        /// <exception cref="ArgumentOutOfRangeException">TerminalIndex is out of range.</exception>
        public Terminal GetOuterTerminal(int terminalIndex)
        {
            Verifier.Verify(terminalIndex, terminalIndex < OuterTerminalsCount && terminalIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "terminalIndex");
            return GetOuterTerminalInternal(terminalIndex);
        }

        /// <summary>
        /// Derived type hook to get outer terminals at TerminalIndex.  
        /// </summary>
        /// <param name="terminalIndex">The index of the terminal.</param>
        /// <returns>The outer terminal.</returns>
        protected virtual Terminal GetOuterTerminalInternal(int terminalIndex)
        {
            return Terminals[terminalIndex];
        }

        /// <summary>
        /// Finds what the terminal is associated with on this border node.
        /// 
        /// Found on the border node the Terminal exists on. This method is virtual to enable classes that throw away some terminals or change terminal
        /// relationships.
        /// </summary>
        /// <param name="terminal">The terminal to find the structure for.</param>
        /// <returns>Outer terminals return Structures. Inner terminals return Diagrams.</returns>
        protected virtual Node GetParentFromTerminal(Terminal terminal)
        {
            if (IsOuter(terminal))
            {
                return ParentStructure;
            }

            // This inverts the layout formula. With 2 outer and 3 per diagram, index 7 gives inner
            // index 5, and 5 / 3 is diagram 1.
            var innerIndex = terminal.Index - OuterTerminalsCount;
            return ParentStructure.Diagrams[innerIndex / InnerTerminalsPerDiagramCount];
        }

        /// <summary>
        /// Returns whether or not a terminal is on the inside (False) or outside (True) of the structure.
        /// 
        /// This method is virtual so classes hiding some terminals can remove them.
        /// </summary>
        /// <param name="terminal">The terminal to ensure belongs to us and is located on us.</param>
        /// <returns>True if the terminal is an outer terminal. False if it is an inner terminal.</returns>
        /// <exception cref="ArgumentMessage">
        /// If the given Terminal does not have this BorderNode as its parent or the given Terminal is not located on the BorderNode at the given Index.
        /// </exception>
        public bool IsOuter(Terminal terminal)
        {
            // Both the parent and the index are checked, so a terminal removed from the list or
            // whose index is stale is rejected, not misclassified.
            Verifier.Verify(terminal, terminal.ParentNode == this && terminal == Terminals[terminal.Index], ExceptionGenerator.ArgumentMessage, "terminal", "Terminal must belong to BorderNode and Index should be the same as it's index in the Terminal's List.");
            return IsOuterInternal(terminal);
        }

        /// <summary>
        /// Hook for derived types to return whether the terminal is an outer terminal or an inner terminal.
        /// 
        /// This method is virtual so classes hiding some terminals can remove them.
        /// </summary>
        /// <param name="terminal">The terminal to inspect.</param>
        /// <returns>True if the terminal is an outer terminal. False if it is an inner terminal.</returns>
        protected virtual bool IsOuterInternal(Terminal terminal)
        {
            return terminal.Index < OuterTerminalsCount;
        }

        /// <summary>
        /// Sets the BorderNode functionality direction.
        /// Standard direction is where outer terminals are inputs and inner terminals are outputs.
        /// </summary>
        /// <param name="direction">The direction of the outer terminals.</param>
        protected void SetStandardDirection(Direction direction)
        {
            // The assert only logs, so an undefined direction value is still stored.
            Log.Assert(1405728633, Enum.IsDefined(typeof(Direction), direction), "Unexpected enum member");
            Direction = direction;

            // With no terminals there is nothing to flip; the direction is still recorded for the
            // terminals created afterwards.
            if (Terminals.Count == 0)
            {
                return;
            }

            // Because we put the outer terminals on the left side, our signature direction must match the input direction.
            var outerTerminalDirection = direction;
            var innerTerminalDirection = outerTerminalDirection.GetOppositeDirection();

            // Nothing is taken out of the collection.
            EnumerableHelper.Split(Terminals, OuterTerminalsCount, out var outerTerminals, out var innerTerminals);

            foreach (var terminal in outerTerminals)
            {
                terminal.Direction = outerTerminalDirection;
            }

            foreach (var terminal in innerTerminals)
            {
                terminal.Direction = innerTerminalDirection;
            }
        }

        /// <summary>
        /// Compares the functional behaviour of this BorderNode to a given Node.
        /// </summary>
        /// <param name="compareAgainst">
        /// The Node to perform comparison against.
        /// </param>
        /// <returns>
        /// True if all functional properties of compareAgainst match this node and are also BorderNodes.
        /// </returns>        
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // Only the direction is compared here; terminal counts and types are left to the base
            // comparison.
            var node = compareAgainst as BorderNode;
            if (node == null || this.Direction != node.Direction)
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Overrides the default reparent logic so that BorderNodes can reparent across Structures and associate/disassociate terminals.
        /// Reparenting needs to do the following:
        ///  1. Disassociate terminals from structures, if a parent that has been reparented from has been removed.
        ///  2. Reparent to newParent .
        ///  2. Associate with new structure.
        /// </summary>
        /// <param name="newParent">The new parent node to put this node into.</param>
        public override void ReparentNodeInto(Node newParent)
        {
            Verifier.VerifyArgumentIsNotNull(newParent, nameof(newParent));
            
            if (newParent == ParentNode)
            {
                return;
            }
            
            var oldParent = ParentNode;

            var newParentAsStructure = newParent as Structure;
            if (newParentAsStructure == null)
            {
                ExceptionGenerator.ArgumentMessage("newParent", "Border nodes can only reparent into structures.");
            }

            // A fragment has no old associations to clear. The diagram count must match because
            // the inner terminal blocks are laid out per diagram.
            if (ParentNode is Structure)
            {
                if (ParentStructure.Diagrams.Count != newParentAsStructure.Diagrams.Count)
                {
                   throw new NotSupportedException("Border nodes can only reparent into structures that have the same number of diagrams.");
                }

                Disassociate();
            }

            // The base reparent runs before the check below, so a second reparent throws after the
            // node has already been moved.
            base.ReparentNodeInto(newParent);

            // Asserting here prevents infinite recursion of the Adopt adding this node to the old parentStructure when that structure's Disassociate is called.
            // The call would leave the BorderNode in an invalid state.
            if (oldParent != null)
            {
                throw new NotSupportedException("We do not support reparenting twice!");
            }

            ParentStructure.AssociateBorderNode(this);
        }

        /// <summary>
        /// Visits the node by calling the appropriate method on the visitor.
        /// </summary>
        /// <param name="visitor">Visitor to use</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBorderNode(this);
        }
    }
}
