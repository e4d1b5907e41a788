/*
 * Supplies the wiring behavior for system management diagrams. The factory creates it through the
 * host, and it lays out cable wires that touch system hardware. Cleanup deletes such a wire if it
 * is disconnected. Otherwise it strips non-terminal joints and branches, then rebuilds branches
 * from the first connected terminal to the others. When the input is a connected movable cabling
 * terminal, the outputs hang off one vertical trunk. Otherwise the base cable layout applies.
 * Segment branching and inter-diagram wiring are turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// Provides the service factory for <see cref="LiveSystemCableWiringBehavior"/>.
   /// </summary>
   [ExportEnvoyServiceFactory(typeof(IWiringBehavior))]
   [BindsToModelDefinitionType("SystemManagementDefinition")]
   internal sealed class LiveSystemCableWiringBehaviorFactory : EnvoyServiceFactory
   {
      protected override EnvoyService CreateService() => Host.CreateInstance<LiveSystemCableWiringBehavior>();
   }

   /// <summary>
   /// Handles wire layout when cable wires are created or changed.
   /// </summary>
   internal sealed class LiveSystemCableWiringBehavior : CableWiringBehavior
   {
      public override bool SupportsSegmentBranching => false;

      public override bool AllowsInterDiagramWiring => false;

      public override void CleanUpWire(Wire wire)
      {
         // Only cable wires with at least one terminal on system hardware get this cleanup; all
         // other wires use the base behavior.
         if (wire is CableWire && GetConnectedTerminals(wire).Any())
         {
            if (ManhattanWiringBehavior.DeleteWireIfDisconnected(wire))
            {
               return;
            }

            ManhattanWiringBehavior.DeleteNonTerminalJointsAndRemoveBranches(wire);

            // Terminals are read again after joint removal; the first hardware terminal becomes
            // the input and the rest become outputs.
            var terminals = GetConnectedTerminals(wire).ToList();
            var inputTerminal = terminals[0];
            terminals.RemoveAt(0);
            LayoutBranches(wire, inputTerminal, terminals);
         }
         else
         {
            base.CleanUpWire(wire);
         }
      }

      protected override void LayoutBranches(Wire wire, WireTerminal inputTerminal, IReadOnlyList<WireTerminal> outputTerminals)
      {
         if (inputTerminal.ConnectedWireableTerminal is MoveableCablingTerminal && inputTerminal.Connected)
         {
            LayoutBranchesForStackedTree(wire, inputTerminal, outputTerminals);
         }
         else
         {
            base.LayoutBranches(wire, inputTerminal, outputTerminals);
         }
      }

      private static void LayoutBranchesForStackedTree(Wire wire, WireTerminal inputTerminal, IReadOnlyList<WireTerminal> outputTerminals)
      {
         var inputHotspot = inputTerminal.Hotspot;
         // The seed rectangle starts 8 units left of the input hotspot and reaches far to the
         // right, so the union spans the input and every output hotspot.
         var outputsRect = new Rect(inputHotspot.X - 0x8, inputHotspot.Y, 1e9, 0);
         var totalRect = outputTerminals.Aggregate(outputsRect, (r, t) => Rect.Union(r, t.Hotspot));
         // The trunk goes 8 units left of the leftmost joint among cable wires lying wholly inside
         // that range.
         float horizontalPosition = FindLowerLevelWireHorizontalPosition(wire, totalRect) - 0x8;
         var branchingJoint = AddJointForTerminal(wire, horizontalPosition, inputTerminal, inputTerminal.Joint);
         // Outputs are taken top to bottom, each new joint chained from the previous one, so the
         // trunk forms a single vertical line.
         foreach (WireTerminal outputTerminal in outputTerminals.OrderBy(t => t.Hotspot.Y))
         {
            branchingJoint = AddJointForTerminal(wire, horizontalPosition, outputTerminal, branchingJoint);
            branchingJoint.Connect(outputTerminal.Joint);
         }
      }

      private static IEnumerable<WireTerminal> GetConnectedTerminals(Wire wire) => wire.WireTerminals.Where(t => t.ConnectedWireableTerminal?.Wireable is SystemHardware);

      private static float FindLowerLevelWireHorizontalPosition(Wire wire, Rect range) => wire.OwningDiagram.Connectables.OfType<CableWire>().Where(w => w.WireTerminals.All(t => range.Contains(t.Hotspot))).SelectMany(w => w.Joints).Min(j => j.X);

      private static WireJoint AddJointForTerminal(Wire wire, float xPosition, WireTerminal terminal, WireJoint activeJoint)
      {
         var newJointPosition = new NationalInstruments.Core.SMPoint(xPosition, terminal.Hotspot.Y);
         return wire.AddNew(newJointPosition, activeJoint);
      }
   }
}
