using NationalInstruments.AutoLayout;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using Direction = NationalInstruments.SourceModel.Direction;
using Wire = NationalInstruments.SourceModel.Wire;
using Structure = NationalInstruments.SourceModel.Structure;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Visitor to handle customizations of VI Source Model elements for AutoLayout & DiagramTidying
   /// </summary>
   public class VIModelVisitor : VIModelBaseVisitorForAutoLayout
   {
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="layoutVisitor">Layout visitor which is constructing the AutoLayout from the source model</param>
      public VIModelVisitor(ISourceModelAutoLayoutBaseVisitor layoutVisitor)
         : base(layoutVisitor)
      {
      }

      /// <inheritdoc/>
      public override void VisitDataAccessor(DataAccessor dataAccessor)
      {
         // The base mapping must run first so that a layout node exists; the lookup below
         // dereferences it without a null check.
         VisitNode(dataAccessor);

         // Input accessors go to the left and all other directions to the right, which matches the
         // left-to-right flow of the diagram.
         GetLayoutNode(dataAccessor).DiagramPosition = dataAccessor.Direction == Direction.Input
            ? DiagramPosition.Left
            : DiagramPosition.Right;
      }

      /// <inheritdoc/>
      public override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
      {
         VisitBorderNode(rightShiftRegister);

         // Each side of the pair is visited separately and calls the pairing, so the assertion
         // inside checks that pairing does not happen twice on a pair that is already linked.
         TryConnectingLeftAndRightPairedTunnels(rightShiftRegister.LeftShiftRegister, rightShiftRegister);
      }

      /// <inheritdoc/>
      public override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
      {
         VisitBorderNode(leftShiftRegister);

         TryConnectingLeftAndRightPairedTunnels(leftShiftRegister, leftShiftRegister.RightShiftRegister);
      }

      /// <inheritdoc/>
      public override void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
      {
         VisitBorderNode(dataValueReferenceReadPoser);

         TryConnectingLeftAndRightPairedTunnels(dataValueReferenceReadPoser, dataValueReferenceReadPoser.WritePoser);
      }

      /// <inheritdoc/>
      public override void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
      {
         VisitBorderNode(dataValueReferenceWritePoser);

         TryConnectingLeftAndRightPairedTunnels(dataValueReferenceWritePoser.ReadPoser, dataValueReferenceWritePoser);
      }

      /// <inheritdoc/>
      public override void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
      {
         VisitBorderNode(arrayIndexReplaceReadPoser);

         TryConnectingLeftAndRightPairedTunnels(arrayIndexReplaceReadPoser, arrayIndexReplaceReadPoser.WritePoser);
      }

      /// <inheritdoc/>
      public override void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
      {
         VisitBorderNode(arrayIndexReplaceWritePoser);

         TryConnectingLeftAndRightPairedTunnels(arrayIndexReplaceWritePoser.ReadPoser, arrayIndexReplaceWritePoser);
      }

      /// <inheritdoc/>
      public override void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode)
      {
         VisitTunnel(leftTimingSourceBorderNode);
         // Timing border nodes are paired only when they are owned by a timed loop; under any
         // other owner only the tunnel mapping is done.
         var timedLoop = leftTimingSourceBorderNode.Owner as TimedLoop;
         if (timedLoop != null)
         {
            // Both arguments come from the loop rather than from the visited node, so the pair is
            // always ordered left then right no matter which side is visited.
            TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingSourceBorderNode, timedLoop.RightTimingSourceBorderNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode)
      {
         VisitTunnel(rightTimingSourceBorderNode);
         var timedLoop = rightTimingSourceBorderNode.Owner as TimedLoop;
         if (timedLoop != null)
         {
            TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingSourceBorderNode, timedLoop.RightTimingSourceBorderNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
      {
         VisitTunnel(leftExecutionSystemBorderNode);
         var timedLoop = leftExecutionSystemBorderNode.Owner as TimedLoop;
         if (timedLoop != null)
         {
            TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftExecutionSystemBorderNode, timedLoop.RightExecutionSystemBorderNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
      {
         VisitTunnel(rightExecutionSystemBorderNode);
         var timedLoop = rightExecutionSystemBorderNode.Owner as TimedLoop;
         if (timedLoop != null)
         {
            TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftExecutionSystemBorderNode, timedLoop.RightExecutionSystemBorderNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode)
      {
         VisitTunnel(leftTimingErrorBorderNode);
         var timedLoop = leftTimingErrorBorderNode.Owner as TimedLoop;
         if (timedLoop != null)
         {
            TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingErrorBorderNode, timedLoop.RightTimingErrorBorderNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode)
      {
         VisitTunnel(rightTimingErrorBorderNode);
         var timedLoop = rightTimingErrorBorderNode.Owner as TimedLoop;
         if (timedLoop != null)
         {
            TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingErrorBorderNode, timedLoop.RightTimingErrorBorderNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistration leftDynamicEventRegistration)
      {
         VisitTunnel(leftDynamicEventRegistration);

         // Only an event structure owns the opposite registration node; under other owners the
         // tunnel is mapped but left unpaired.
         var eventStructure = leftDynamicEventRegistration.Owner as EventStructure;
         if (eventStructure != null)
         {
            TryConnectingLeftAndRightPairedTunnels(leftDynamicEventRegistration, eventStructure.RightDynamicEventRegistration);
         }
      }

      /// <inheritdoc/>
      public override void VisitRightDynamicEventRegistration(RightDynamicEventRegistration rightDynamicEventRegistration)
      {
         VisitTunnel(rightDynamicEventRegistration);

         var eventStructure = rightDynamicEventRegistration.Owner as EventStructure;
         if (eventStructure != null)
         {
            TryConnectingLeftAndRightPairedTunnels(eventStructure.LeftDynamicEventRegistration, rightDynamicEventRegistration);
         }
      }

      /// <inheritdoc/>
      public override void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode)
      {
         VisitTunnel(eventTimeoutNode);

         // Affinity 
         var layoutNode = GetLayoutNode(eventTimeoutNode);
         // Pins the timeout terminal to the middle of the left border; GetLayoutNode is not
         // null-checked here, so the tunnel must already be mapped.
         layoutNode.Affinity = BorderAffinity.Left;
         layoutNode.AffinityLocationHorizontalBorder = AffinityLocation.Middle;
         layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Middle;
      }

      /// <inheritdoc/>
      public override void VisitEventDataNode(EventDataNode eventDataNode)
      {
         VisitNode(eventDataNode);

         // the layout node model does not have the right type. that is why this one is used for left and right border nodes
         var layoutNode = GetLayoutNode(eventDataNode);
         if (layoutNode != null)
         {
            layoutNode.Affinity = BorderAffinity.TopLeft;
            // Both border locations are set to Start, which puts the node at the top-left corner
            // of the frame.
            layoutNode.AffinityLocationHorizontalBorder = layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
            // Must run after the affinity is set; it moves the terminal offsets to the inner edge
            // of the node's current bounds.
            AdjustTerminalsToAlignInsideBorder(layoutNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitEventFilterNode(EventFilterNode eventFilterNode)
      {
         VisitNode(eventFilterNode);

         // the layout node model does not have the right type. that is why this one is used for left and right border nodes
         var layoutNode = GetLayoutNode(eventFilterNode);
         if (layoutNode != null)
         {
            // Filter nodes sit at the bottom-left corner, opposite the data node at the top-left.
            layoutNode.Affinity = BorderAffinity.BottomLeft;
            layoutNode.AffinityLocationHorizontalBorder = AffinityLocation.Start;
            layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
            AdjustTerminalsToAlignInsideBorder(layoutNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
      {
         // Setup is done while doing VisitUnbundleBundleReadPoser so that the positions of the inner node can be optimized
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
      {
         // Setup is done while doing VisitUnbundleBundleWritePoser so that the positions of the inner node can be optimized
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
      {
         VisitNode(unbundleBundleReadPoser);

         // the layout node model does not have the right type. that is why this one is used for left and right border nodes
         var layoutNode = GetLayoutNode(unbundleBundleReadPoser);
         var outerTunnel = unbundleBundleReadPoser.PairedReadPoserOuterTunnel;
         // When there is no paired outer tunnel the node keeps its default layout mapping and none
         // of the border setup is done.
         if (layoutNode != null && outerTunnel != null)
         {
            layoutNode.Affinity = BorderAffinity.TopLeft;
            layoutNode.AffinityLocationHorizontalBorder = layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
            // The inset has to be widened before terminals are added so that the container leaves
            // room for the outer tunnel that is not itself a layout node.
            AdjustContainerNodeInsetsForPairedTunnel(outerTunnel, isOutput: false);
            // The outer tunnel's terminals are placed on the inner node's layout node so that
            // wires to the outer tunnel are routed to this node.
            AddTerminalsFromPairedTunnel(outerTunnel, layoutNode, isOutput: false);
            AdjustTerminalsToAlignInsideBorder(layoutNode);
         }
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
      {
         VisitNode(unbundleBundleWritePoser);

         // the layout node model does not have the right type. that is why this one is used for left and right border nodes
         var layoutNode = GetLayoutNode(unbundleBundleWritePoser);
         var outerTunnel = unbundleBundleWritePoser.PairedWritePoserOuterTunnel;
         if (layoutNode != null && outerTunnel != null)
         {
            layoutNode.Affinity = BorderAffinity.BottomLeft;
            layoutNode.AffinityLocationHorizontalBorder = layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
            AdjustContainerNodeInsetsForPairedTunnel(outerTunnel, isOutput: true);
            AddTerminalsFromPairedTunnel(outerTunnel, layoutNode, isOutput: true);
            AdjustTerminalsToAlignInsideBorder(layoutNode);

            // The indexer throws if the read poser was never mapped, unlike GetLayoutNode; the
            // null check only covers a mapping to null.
            var readPoserLayoutNode = LayoutVisitor.AutoLayoutContext.NodeMapping[unbundleBundleWritePoser.ReadPoser];
            if (readPoserLayoutNode != null)
            {
               // A weak pairing keeps the read and write posers aligned without the assertion used
               // for tunnel pairs.
               NodePairingInfo.PairNodes(readPoserLayoutNode, layoutNode, PairingMethod.Weak);
            }
         }
      }

      /// <inheritdoc/>
      public override void VisitLoopCondition(LoopCondition loopCondition)
      {
         VisitNode(loopCondition);

         var layoutNode = GetLayoutNode(loopCondition);
         layoutNode.Affinity = BorderAffinity.Right;
         layoutNode.AffinityLocationHorizontalBorder = AffinityLocation.Start;
         layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
         var inputTerminal = loopCondition.InputTerminal;
         if (inputTerminal != null && inputTerminal.Connected)
         {
            var connectedWireTerminal = inputTerminal.ConnectedWireTerminal;
            if (connectedWireTerminal != null)
            {
               var wire = connectedWireTerminal.Wire;
               // More than two wire terminals means the wire forks; Center is then added to the
               // Start flag, which lets the terminal move off the corner.
               if (wire != null && wire.WireTerminals.HasMoreThan(2)) //> 2 means we have fork points.
               {
                  layoutNode.AffinityLocationHorizontalBorder |= AffinityLocation.Center;
                  layoutNode.AffinityLocationVerticalBorder |= AffinityLocation.Center;
               }
            }
         }
      }

      /// <inheritdoc/>
      public override void VisitLiteral(Literal literal)
      {
         Wire literalWire = null;

         // A docked constant does not get a layout node of its own; it is recorded so that it can
         // be placed next to the terminal it feeds.
         if (literal.Facade == "DockedConstantFacade")
         {
            // A docked constant is taken to be wired; the chain has no null checks until the cast
            // of the other terminal.
            WireTerminal literalWireTerminal = literal.OutputTerminal.ConnectedWireTerminal;

            literalWire = literalWireTerminal.Wire;

            // First throws when the wire has no terminal other than the literal's, and the cast
            // yields null when that terminal is not a WireTerminal.
            WireTerminal constantDockConnectableWireTerminal = literalWire.Terminals.First(t => t != literalWireTerminal) as WireTerminal;
            if (constantDockConnectableWireTerminal != null)
            {
               Wireable constantDockConnectable = constantDockConnectableWireTerminal.ConnectedWireableTerminal.Wireable;

               // Fill up the Node docking Information whenever the Literal connects directly with a Wireable - Terminal
               LayoutVisitor.AutoLayoutContext.NodeDockingInformation.Add(new NodeDockingInformation(constantDockConnectable, literal, literalWire, literalWireTerminal, constantDockConnectableWireTerminal));
            }
         }
         else
         {
            VisitNode(literal);
         }
      }

      /// <inheritdoc/>
      public override void VisitLoopMax(LoopMax loopMax)
      {
         VisitBorderNode(loopMax);

         var layoutNode = GetLayoutNode(loopMax);
         // The loop count terminal is fixed at the start of the left border.
         layoutNode.Affinity = BorderAffinity.Left;
         layoutNode.AffinityLocationHorizontalBorder = AffinityLocation.Start;
         layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
      }

      /// <inheritdoc/>
      public override void VisitLoopIteration(LoopIteration loopIteration)
      {
         VisitNode(loopIteration);

         var layoutNode = GetLayoutNode(loopIteration);
         layoutNode.Affinity = BorderAffinity.Top;
         layoutNode.AffinityLocationHorizontalBorder = AffinityLocation.Start;
         layoutNode.AffinityLocationVerticalBorder = AffinityLocation.Start;
         var outputTerminal = loopIteration.OutputTerminal;
         // A wired iteration terminal is allowed to center, so it can line up with its wire and is
         // not pinned at the corner.
         if (outputTerminal != null && outputTerminal.Connected)
         {
            layoutNode.AffinityLocationHorizontalBorder |= AffinityLocation.Center;
            layoutNode.AffinityLocationVerticalBorder |= AffinityLocation.Center;
         }
      }


      #region Helper Methods

      /// <summary>
      /// Helper method to combine paired tunnels.
      /// This method takes care of the case where one or both of the given tunnels were removed.
      /// </summary>
      /// <param name="leftTunnel">Corresponding Left Tunnel</param>
      /// <param name="rightTunnel">Corresponding Right Tunnel</param>
      private void TryConnectingLeftAndRightPairedTunnels(NationalInstruments.SourceModel.Tunnel leftTunnel, NationalInstruments.SourceModel.Tunnel rightTunnel)
      {
         // do not try to combine the automatically added tunnel.
         if (leftTunnel == null || rightTunnel == null)
         {
            // Returns when one side has been removed, so only full pairs get linked.
            return;
         }

         TerminalNode leftLayoutNode = GetLayoutNode(leftTunnel);
         TerminalNode rightLayoutNode = GetLayoutNode(rightTunnel);

         if (leftLayoutNode != null && rightLayoutNode != null)
         {
            // Host Layout Node should have no paired tunnels
            Log.Assert(3990468455u, rightLayoutNode.PairingInfo.Count() == 0 && leftLayoutNode.PairingInfo.Count() == 0, "VIModelAutoLayoutVisitor assertion failure");
            NodePairingInfo.PairNodes(leftLayoutNode, rightLayoutNode, PairingMethod.Weak);
         }
      }

      /// <summary>
      /// Helper method to adjust the node inset to account for paired tunnels when they are at the output.
      /// This is done for loops and select structures since these structures can grow with the tunnels.
      /// </summary>
      /// <param name="pairedTunnel">Associated Right Unquote Poser Tunnel/write poser tunnel</param>
      /// <param name="isOutput">Whether we need to increment the inset for output poser tunnel</param>
      private void AdjustContainerNodeInsetsForPairedTunnel(NationalInstruments.SourceModel.Tunnel pairedTunnel, bool isOutput)
      {
         Structure structure = pairedTunnel.Structure;
         // The cast yields null when the structure is not a container in the layout, and the
         // Bounds access then throws.
         ContainerNode layoutNode = GetLayoutNode(structure) as ContainerNode;
         SMRect layoutNodeBounds = layoutNode.Bounds;
         Inset layoutNodeInset = layoutNode.Inset;

         // in layout the paired tunnels look a little different from those on the diagram, that is why, while the diagram and this have the same y-coordinates and heights,
         // the widths and x-coordinates are different and have to be modified according to the layout.
         var widthDifference = (float)Math.Abs(layoutNodeInset.Right - pairedTunnel.Width);
         if (isOutput)
         {
            // For an output the node grows to the right, so X stays where it is.
            layoutNodeInset.Right += (int)widthDifference;
            layoutNode.Bounds = new SMRect(layoutNodeBounds.X, layoutNodeBounds.Y, layoutNodeBounds.Width + widthDifference, layoutNodeBounds.Height);
         }
         else
         {
            layoutNodeInset.Left += (int)widthDifference;
            // For an input the node grows to the left; X moves back by the same amount the width
            // grows, so the right edge does not move.
            layoutNode.Bounds = new SMRect(layoutNodeBounds.X - widthDifference, layoutNodeBounds.Y, layoutNodeBounds.Width + widthDifference, layoutNodeBounds.Height);
         }
      }

      /// <summary>
      /// Helper method to add terminals for paired tunnel to given layout node
      /// </summary>
      /// <param name="pairedTunnel">Paired Tunnel</param>
      /// <param name="layoutNode">Layout node</param>
      /// <param name="isOutput">Whether we need to set the terminals to output</param>
      private void AddTerminalsFromPairedTunnel(NationalInstruments.SourceModel.Tunnel pairedTunnel, TerminalNode layoutNode, bool isOutput)
      {
         // Add Terminals for the paired tunnel to the host layout node
         foreach (WireableTerminal terminal in pairedTunnel.Terminals)
         {
            var parentGraph = LayoutVisitor.AutoLayoutContext.DiagramMapping[terminal.Diagram];

            SMPoint hotSpot = new SMPoint(terminal.Hotspot.X, terminal.Hotspot.Y);
            TerminalSense sense = isOutput
               ? TerminalSense.Output
               : TerminalSense.Input;
            // VI is left to right so output terminals are on the left side and input terminals are on the right side.
            TerminalSide side = isOutput
               ? TerminalSide.Left
               : TerminalSide.Right;

            var layoutTerminal = layoutNode.AddTerminal(hotSpot, side.ToLayoutTerminalDirection(), sense, parentGraph);
            // given that layout terminals do not have the same names(identifiers) as the model terminals we need to make sure 
            // they have the same name otherwise mapping breaks from debug layout to model. 
            // this name is only used for mapping from layout to model, it has no effect on the UI.
            string name = terminal.Identifier.IdToString();
            layoutTerminal.Name = name;
            // Both maps are filled so that positions can be resolved in either direction when
            // results are written back.
            LayoutVisitor.AutoLayoutContext.ModelToLayoutTerminalMapping[terminal] = layoutTerminal;
            LayoutVisitor.AutoLayoutContext.LayoutToModelTerminalMapping[layoutTerminal] = terminal;
         }
      }

      /// <summary>
      /// Adjust the position of terminals on the node to be aligned in the border
      /// </summary>
      /// <param name="layoutNode">Terminal node to adjust</param>
      private static void AdjustTerminalsToAlignInsideBorder(TerminalNode layoutNode)
      {
         // align terminals on node inside border
         foreach (var terminal in layoutNode.Terminals)
         {
            switch (terminal.Direction)
            {
               // Right-side terminals move to x = 0 and left-side terminals to x = Width; the
               // sides are swapped so each terminal sits on the inner edge.
               case TerminalDirection.Right:
                  terminal.Offset = new SMPoint(0, terminal.Offset.Y);
                  break;
               case TerminalDirection.Left:
                  terminal.Offset = new SMPoint(layoutNode.Bounds.Width, terminal.Offset.Y);
                  break;
               // Same swap for the vertical sides: bottom terminals go to y = 0 and top terminals
               // to y = Height.
               case TerminalDirection.Bottom:
                  terminal.Offset = new SMPoint(terminal.Offset.X, 0);
                  break;
               case TerminalDirection.Top:
                  terminal.Offset = new SMPoint(terminal.Offset.X, layoutNode.Bounds.Height);
                  break;
            }
         }
      }
      #endregion
   }
}
