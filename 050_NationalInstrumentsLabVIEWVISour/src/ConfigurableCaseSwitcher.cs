/*
 * Replaces a paired configurable method call and its case structure with a freshly built pair
 * whose structure kind a subclass chooses, keeping the case diagrams and the outside wiring.
 * DoSwitch runs a fixed sequence: it clears border nodes, clones the call and every case diagram,
 * sizes and places the new structure, reconnects each wired terminal, and deletes the old pair.
 * The Old* properties are captured in the constructor, and CreateNewStuff fills the New*
 * properties that every later step reads. Subclasses supply the structure type, the Shift width
 * adjustment and all vertical sizing and placement through the abstract hooks, and each hook runs
 * at a fixed point in that sequence.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public abstract class ConfigurableCaseSwitcher
    {
        /// <summary>
        /// Diagram that holds the old pair; the new structure and call are added to its children,
        /// and vertical placement is measured in its coordinates.
        /// </summary>
        protected Diagram ContainingDiagram { get; private set; }
        protected PairedConfigurableMethodCall OldPairedMethodCall { get; private set; }
        protected ConfigurableCaseStructure OldCaseStructure { get; private set; }
        /// <summary>
        /// Deferred cast over the old structure's live nested-diagram collection, so each
        /// enumeration reads that collection as it is at that moment.
        /// </summary>
        protected IEnumerable<ConfigurableCaseDiagram> OldDiagrams { get; private set; }

        protected PairedConfigurableMethodCall NewPairedMethodCall { get; private set; }
        protected ConfigurableCaseStructure NewCaseStructure { get; private set; }
        /// <summary>
        /// Clones in the same order as the old diagrams, which the positional Zip pairing in
        /// CreateNewStuff and SizeNewStuff depends on.
        /// </summary>
        protected IEnumerable<ConfigurableCaseDiagram> NewDiagrams { get; private set; }

        /// <summary>
        /// Width of the widest clone plus Shift, applied to every new diagram; for example, a
        /// widest diagram of 100 gives 108 when Shift is 8.
        /// </summary>
        protected double NewDiagramWidth { get; private set; }
        /// <summary>
        /// Subclasses must set this in ComputeVerticalSizingInformation, because SizeNewStuff then
        /// gives this height to every new diagram.
        /// </summary>
        protected double NewDiagramHeight { get; set; }
        
        
        protected abstract double Shift { get; }

        #region Abstract Methods

        protected abstract ConfigurableCaseStructure InstantiateNewCaseStructure();
        /// <summary>
        /// Runs after the clones and the new structure exist, and before any width or height is
        /// applied.
        /// </summary>
        protected abstract void ComputeVerticalSizingInformation();
        protected abstract double ComputeDesiredNewCaseStructureHeight();
        protected abstract void ShiftDiagramContentsVerticallyIfNecessary(ConfigurableCaseDiagram newDiagram);
        protected abstract void PositionNewCaseStructureVertically();

        #endregion

        /// <summary>
        /// Only captures the old call, its diagram, its structure and its nested diagrams; nothing
        /// is changed until DoSwitch runs.
        /// </summary>
        protected ConfigurableCaseSwitcher(PairedConfigurableMethodCall oldPairedMethodCall)
        {
        	OldPairedMethodCall = oldPairedMethodCall;
        	ContainingDiagram = OldPairedMethodCall.Diagram;

        	OldCaseStructure = OldPairedMethodCall.PairedStructure;
        	OldDiagrams = OldCaseStructure.NestedDiagrams.Cast<ConfigurableCaseDiagram>();
        }

        protected virtual void RemoveBorderNodesFromOldCaseStructure()
        {
            // The snapshot keeps deletions from altering the sequence being iterated.
            var borderNodes = OldCaseStructure.BorderNodes.ToList();
            foreach(var borderNode in borderNodes)
            {
                borderNode.Delete();
            }
        }

        private void CreateNewStuff()
        {
            var newDiagrams = new List<ConfigurableCaseDiagram>();
            foreach(var oldDiagram in OldCaseStructure.NestedDiagrams)
            {
                // Each nested diagram must be a ConfigurableCaseDiagram, or this cast throws
                // InvalidCastException.
                var clone = (ConfigurableCaseDiagram)(oldDiagram.Clone().Element);
                newDiagrams.Add(clone);
            }
            NewDiagrams = newDiagrams;

            NewPairedMethodCall = (OldPairedMethodCall.Clone().Element) as PairedConfigurableMethodCall;
            // Copies the position so the new call sits exactly where the old one was.
            NewPairedMethodCall.Top = OldPairedMethodCall.Top;
            NewPairedMethodCall.Left = OldPairedMethodCall.Left;

            NewCaseStructure = InstantiateNewCaseStructure();
            // The structure gets a 14 by 14 sequence output terminal with the identifier
            // "SequenceOut", and TransferWiresFromOldToNew later matches terminals by that
            // identifier.
            NewCaseStructure.SequenceOutTerminal =
                        new NodeTerminal(Direction.Output, X3SequenceWireDataType.DataType, "SequenceOut",
                                         new TerminalGeometry(new Rect(0, 0, 14, 14), new Point(1, 0.5)));
            NewCaseStructure.Terminals.Add(NewCaseStructure.SequenceOutTerminal);
            // Links the structure and the call to each other before snapping, so the snap step has
            // a paired node to use.
            NewCaseStructure.PairedConfigurableMethodCall = NewPairedMethodCall;
            NewPairedMethodCall.PairedStructure = NewCaseStructure;

            NewCaseStructure.SnapSideToPairedNode();

            NewCaseStructure.SelectorType = OldCaseStructure.SelectorType;

        	NewCaseStructure.NestedDiagrams.AddRange(NewDiagrams);
            // Pairs old and new diagrams by position to copy each case pattern and to carry over
            // the default case.
            foreach(var kvp in OldDiagrams.Zip(NewDiagrams))
            {
            	var oldDiagram = kvp.Key;
            	var newDiagram = kvp.Value;

                newDiagram.Pattern = oldDiagram.Pattern;
                if (oldDiagram.IsDefault)
                {
                    NewCaseStructure.DefaultCase = newDiagram;
                }
            }
            ContainingDiagram.Children.Add(NewCaseStructure);
            ContainingDiagram.Children.Add(NewPairedMethodCall);
        }

        private void ComputeSizingInformation()
        {
            ComputeVerticalSizingInformation();
            // Max throws InvalidOperationException when the structure has no cases.
            NewDiagramWidth = NewDiagrams.Select(t => t.Width).Max() + Shift;
        }

        private void SizeNewStuff()
        {
            // The structure never shrinks; for example, diagrams 108 wide with left and right
            // borders of 4 give at least 116.
            NewCaseStructure.Width = Math.Max(NewCaseStructure.Width, NewDiagramWidth + NewCaseStructure.OuterBorderThickness.Left + NewCaseStructure.OuterBorderThickness.Right);
            NewCaseStructure.Height = Math.Max(NewCaseStructure.Height, ComputeDesiredNewCaseStructureHeight());
            foreach (var kvp in OldDiagrams.Zip(NewDiagrams))
            {
                var oldDiagram = kvp.Key;
                var newDiagram = kvp.Value;

                newDiagram.Height = NewDiagramHeight;
                newDiagram.Width = NewDiagramWidth;
                ShiftDiagramContentsVerticallyIfNecessary(newDiagram);
            }
        }

        private void PositionNewStuffVertically()
        {
           PositionNewCaseStructureVertically();
           NewCaseStructure.KeepSequenceTerminalsInLineCore();
        }

        private void TransferWiresFromOldToNew()
        {
            // Only connected terminals of the old call and the old structure are moved across.
            var nodeTerminals = OldPairedMethodCall.Terminals.Concat(OldCaseStructure.Terminals).Where(t => t.Connected && t is NodeTerminal).Cast<NodeTerminal>();

            var nodeCorrespondence = new Dictionary<Node, Node>
                                         {
                                             {OldPairedMethodCall, NewPairedMethodCall},
                                             {OldPairedMethodCall.PairedStructure, NewCaseStructure}
                                         };
            foreach (var terminal in nodeTerminals)
            {
                // Throws KeyNotFoundException for a terminal that belongs to neither of the two
                // old nodes.
                var correspondingNode = nodeCorrespondence[terminal.Node];
                // Single throws unless the new node has exactly one terminal with the same
                // identifier.
                var correspondingTerminal = correspondingNode.Terminals.Where(t => t.Identifier == terminal.Identifier).Single();
                // Must run before DeleteOldStuff so that the old terminals still report their
                // connected wires.
                correspondingTerminal.ConnectedTerminal = terminal.ConnectedWireTerminal;
            }
        }

        private void DeleteOldStuff()
        {
            this.OldCaseStructure.Delete();
            this.OldPairedMethodCall.Delete();
        }

        /// <summary>
        /// The order matters: sizing needs the clones, placement needs the final heights, and the
        /// wires must be transferred before the old pair is deleted.
        /// </summary>
        public PairedConfigurableMethodCall DoSwitch()
        {
            RemoveBorderNodesFromOldCaseStructure();
            CreateNewStuff();
            ComputeSizingInformation();
            SizeNewStuff();
            PositionNewStuffVertically();
            TransferWiresFromOldToNew();
            DeleteOldStuff();
            return NewPairedMethodCall;
        }
    }
}
