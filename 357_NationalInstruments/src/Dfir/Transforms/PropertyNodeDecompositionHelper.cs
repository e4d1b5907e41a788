/*
 * Rewrites one property node on a dataflow diagram into several smaller property nodes that keep
 * the original's wiring. SplitPropertyNode groups the node's property items into chunks and builds
 * one node per chunk. The first node takes over the original's incoming wires, each later node
 * takes its instance (and, when needed, error) input from the one before, and the last one takes
 * over the outgoing wires. SplitSingleItemDottedPropertyNode instead cuts one item's member path
 * in two, so a prefix node's output feeds a node for the rest of the path. Both wrap the original
 * in a frame first and remove it with its wires last, using ReplaceConnection to attach new
 * terminals to whatever the old ones were wired to.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir.Transforms
{
   internal static class PropertyNodeDecompositionHelper
   {
      /// <summary>
      /// Chunk-boundary predicate handed to Split; PropertyNodeModeDecomposition passes one that
      /// returns true when the two items' terminals differ in direction.
      /// </summary>
      public delegate bool ShouldStartNewChunk(
         PropertyItemTerminalWrapper first,
         PropertyItemTerminalWrapper second);

      public static ICollection<PropertyNode> SplitPropertyNode(
         PropertyNode originalNode,
         ShouldStartNewChunk shouldStartNewChunk)
      {
         var propertyItemChunks = originalNode.PropertyItems
            .Split(shouldStartNewChunk.Invoke)
            .ToArray();

         // With fewer than two chunks the original is returned untouched: no frame, no rewiring,
         // no removal.
         if (propertyItemChunks.HasFewerThan(2))
         {
            return new[] { originalNode };
         }

         // To ensure that the sub-item terminal (if it exists) isn't orphaned when it gets disconnected,
         // eject it into its own Block Diagram.
         originalNode.WrapInFrame();

         // Counts every copied item so the assert after the loop can confirm that no item was
         // dropped.
         int originalNumberOfProperties = 0;
         // Set once any chunk beyond the first is handled; the assert below expects at least two
         // new nodes.
         bool didCreateAnotherNode = false;

         // Holds the node built on the previous pass; starting at the original lets the first pass
         // be told apart from the rest.
         PropertyNode currentNode = originalNode;
         var diagram = originalNode.ParentDiagram;

         var newNodes = new List<PropertyNode>(propertyItemChunks.Length);
         foreach (var chunk in propertyItemChunks)
         {
            // Each chunk gets a fresh node with the original's attributes but no items; the
            // chunk's items are copied in below.
            var newNode = originalNode.CopyOnlyNodeAttributes(diagram);

            foreach (var chunkElement in chunk)
            {
               var newItem = newNode.CopyPropertyItem(chunkElement);
               ReplaceConnection(chunkElement.Terminal, newItem.Terminal);
               originalNumberOfProperties++;
            }

            // Only the first new node inherits the original's instance, error and sub-item inputs.
            if (currentNode == originalNode)
            {
               ReplaceConnection(originalNode.InstanceInTerminal, newNode.InstanceInTerminal);

               if (originalNode.HasErrorTerminals)
               {
                  ReplaceConnection(originalNode.ErrorInTerminal, newNode.ErrorInTerminal);
               }

               if (originalNode.HasSubItemTerminal)
               {
                  ReplaceConnection(originalNode.SubItemTerminal, newNode.SubItemTerminal);
               }
            }
            else
            {
               didCreateAnotherNode = true;

               // Later nodes read the instance from the previous node's output, so the chunks act
               // on the instance one after another.
               WiringHelpers.WireTogether(currentNode.InstanceOutTerminal, newNode.InstanceInTerminal, originalNode.SourceModelIds);

               // The error chain is skipped when errors are ignored inside the node, or when the
               // previous node cannot raise one, for example a node with an unwired error input
               // whose items address only fields.
               if (originalNode.HasErrorTerminals && !originalNode.IgnoreErrorsInsideNode && MayOutputError(currentNode))
               {
                  WiringHelpers.WireTogether(currentNode.ErrorOutTerminal, newNode.ErrorInTerminal, originalNode.SourceModelIds);
               }

               // Every later node reads the same sub-item source as the node before it.
               BranchSubItemConnection(currentNode, newNode);
            }

            Log.Assert(3017458349u,
               newNode.PropertyItems.Count > 0,
               "Decompose created a property node with no items.");
            newNodes.Add(newNode);
            currentNode = newNode;
         }

         // The last node in the chain supplies the instance to the original's downstream
         // consumers.
         ReplaceConnection(originalNode.InstanceOutTerminal, currentNode.InstanceOutTerminal);

         if (originalNode.HasErrorTerminals)
         {
            // When errors are ignored inside the node, every new node gets the same incoming error
            // and their outputs are merged. For example, three chunks give a merge node with three
            // error inputs.
            if (originalNode.IgnoreErrorsInsideNode)
            {
               var errorSource = newNodes[0].ErrorInTerminal.GetImmediateSourceTerminal();
               if (errorSource != null)
               {
                  // One wire runs from the error source to every new node's error input; with no
                  // source nothing is wired.
                  Wire.Create(diagram, newNodes.Select(pn => pn.ErrorInTerminal).Prepend(errorSource).ToList());
               }

               var mergeErrorsNode = MergeErrorsNode.Create(diagram, newNodes.Count);

               foreach (var (nn, errorTunnel) in newNodes.Zip(mergeErrorsNode.ErrorInTerminals))
               {
                  Wire.Create(diagram, new[] { nn.ErrorOutTerminal, errorTunnel });
               }
               ReplaceConnection(originalNode.ErrorOutTerminal, mergeErrorsNode.ErrorOutTerminal);
            }
            else
            {
               // Otherwise the error leaves through the end of the chain, like the instance.
               ReplaceConnection(originalNode.ErrorOutTerminal, currentNode.ErrorOutTerminal);
            }
         }


         Log.Assert(1210873034u,
            originalNumberOfProperties == originalNode.PropertyItems.Count,
            "Did not copy all the property items to new property nodes.");

         Log.Assert(4288263026u, didCreateAnotherNode,
            "Decompose did not create at least two new property nodes.");

         // Every original terminal must now be unconnected, which proves its wires were carried
         // over before removal.
         Log.Assert(3071800740u,
            !originalNode.Terminals.Any(terminal => terminal.IsConnected),
            "Original node still has wired terminals, so we didn't copy all our terminals over to the decomposed ones.");

         originalNode.RemoveFromGraphWithUnwire();
         return newNodes;
      }

      /// <summary>
      /// Splits a one-item node at a point in its member path. For path A.B.C and splitAmount 1, a
      /// node reads A, and a second node addresses B.C on that result. Only nodes holding the
      /// original instance are returned: one for a read, two for a write.
      /// </summary>
      public static IEnumerable<PropertyNode> SplitSingleItemDottedPropertyNode(
         PropertyNode originalPropertyNode,
         int splitAmount)
      {
         VerifySplitSingleItemDottedPropertyNodePreConditions(originalPropertyNode, splitAmount);

         var propertyNodeSplitHelper = new PropertyNodeSplitHelper(originalPropertyNode, splitAmount);

         switch (propertyNodeSplitHelper.AccessMode)
         {
            case NIFieldAccessPolicies.Read:
               return ReplaceWithSplitReadAccess(originalPropertyNode, propertyNodeSplitHelper);
            
            case NIFieldAccessPolicies.Write:
               return ReplaceWithSplitValueTypeWriteAccess(originalPropertyNode, propertyNodeSplitHelper);

            default:
               throw new NotSupportedException("Can only split read or write property items.");

         }
      }

      /// <summary>
      /// Preconditions: no sub-item terminal, exactly one item, a split strictly inside the path (a
      /// 3-element path allows 1 or 2), and a value-type instance.
      /// </summary>
      private static void VerifySplitSingleItemDottedPropertyNodePreConditions(
         PropertyNode originalPropertyNode,
         int splitAmount)
      {
         Log.Assert(4009475360u,
            !originalPropertyNode.HasSubItemTerminal,
            "Splitting property items does not support sub item terminals.");

         int numberOfPropertyItems = originalPropertyNode.PropertyItems.Count;
         Log.Assert(200623900u,
            numberOfPropertyItems == 1,
            "Splitting property items is only supported for single-item property nodes.");

         int originalPathLength = originalPropertyNode.PropertyItems.Single().Property.Path.Count;
         Log.Assert(3307780457u,
            splitAmount > 0 && splitAmount < originalPathLength,
            $"Split amount ({splitAmount}) must be greater than 0 and less that path length ({originalPathLength}).");

         Log.Assert(2482194451u,
            originalPropertyNode.InstanceDataType.IsValueType(),
            "Splitting property items is only supported for value types.");
      }

      /// <summary>
      /// The prefix node takes over the original's instance and error inputs and outputs; its item
      /// terminal feeds the instance input of the suffix node, whose item terminal takes over the
      /// original item's wire.
      /// </summary>
      private static IEnumerable<PropertyNode> ReplaceWithSplitReadAccess(
         PropertyNode originalPropertyNode,
         PropertyNodeSplitHelper propertyNodeSplitHelper)
      {
         using (ReplaceOperation(originalPropertyNode))
         {
            var diagram = originalPropertyNode.ParentDiagram;

            var beforeSplitPropertyNode = propertyNodeSplitHelper
               .CreateBeforeSplitPropertyNode(diagram, NIFieldAccessPolicies.Read);
            ReplaceInstanceAndErrorInTerminals(originalPropertyNode, beforeSplitPropertyNode);
            ReplaceInstanceAndErrorOutTerminals(originalPropertyNode, beforeSplitPropertyNode);

            var afterSplitPropertyNode = propertyNodeSplitHelper
               .CreateAfterSplitPropertyNode(diagram, NIFieldAccessPolicies.Read);
            ReplacePropertyItemTerminal(originalPropertyNode, afterSplitPropertyNode);

            WireSubInstanceInWithOriginalSourceModelIds(beforeSplitPropertyNode, afterSplitPropertyNode, originalPropertyNode);

            return beforeSplitPropertyNode.ToEnumerable();
         }
      }

      /// <summary>
      /// Writes into a value type are done as read, modify, write back. A prefix node reads the
      /// sub-value, the suffix node writes into it, and a second prefix node writes the changed
      /// sub-value back into the instance.
      /// </summary>
      private static IEnumerable<PropertyNode> ReplaceWithSplitValueTypeWriteAccess(
         PropertyNode originalPropertyNode,
         PropertyNodeSplitHelper propertyNodeSplitHelper)
      {
         using (ReplaceOperation(originalPropertyNode))
         {
            var diagram = originalPropertyNode.ParentDiagram;

            var beforeSplitPropertyNode = propertyNodeSplitHelper
               .CreateBeforeSplitPropertyNode(diagram, NIFieldAccessPolicies.Read);
            // Only inputs come from the original here; its outputs move to the write-back node,
            // which runs last.
            ReplaceInstanceAndErrorInTerminals(originalPropertyNode, beforeSplitPropertyNode);

            var afterSplitPropertyNode = propertyNodeSplitHelper
               .CreateAfterSplitPropertyNode(diagram, NIFieldAccessPolicies.Write);
            ReplacePropertyItemTerminal(originalPropertyNode, afterSplitPropertyNode);

            WireSubInstanceInWithOriginalSourceModelIds(beforeSplitPropertyNode, afterSplitPropertyNode, originalPropertyNode);

            var beforeSplitWritePropertyNode = propertyNodeSplitHelper
               .CreateBeforeSplitPropertyNode(diagram, NIFieldAccessPolicies.Write);
            ReplaceInstanceAndErrorOutTerminals(originalPropertyNode, beforeSplitWritePropertyNode);

            // The suffix node's instance output, the changed sub-value, becomes the value written
            // back by the write-back node.
            WireSubInstanceOutWithOriginalSourceModelIds(afterSplitPropertyNode, beforeSplitWritePropertyNode, originalPropertyNode);
            // The read node passes the instance and error on to the write-back node, keeping them
            // in order.
            WireThroughInstanceAndErrorWithOriginalSourceModelIds(
               beforeSplitPropertyNode, beforeSplitWritePropertyNode, originalPropertyNode);

            return new[] { beforeSplitPropertyNode, beforeSplitWritePropertyNode };
         }
      }

      /// <summary>
      /// Disposing the result removes the original with its wires, so the using blocks remove it
      /// after rewiring, even when an exception escapes.
      /// </summary>
      private static IDisposable ReplaceOperation(PropertyNode nodeToReplace)
      {
         nodeToReplace.WrapInFrame();
         return new DisposeAction(nodeToReplace.RemoveFromGraphWithUnwire);
      }

      private static void ReplaceInstanceAndErrorInTerminals(PropertyNode originalPropertyNode, PropertyNode replacementPropertyNode)
      {
         ReplaceConnection(originalPropertyNode.InstanceInTerminal, replacementPropertyNode.InstanceInTerminal);

         // Error terminals are enabled on the replacement first so the error wire has a terminal
         // to attach to.
         replacementPropertyNode.HasErrorTerminals = originalPropertyNode.HasErrorTerminals;
         if (originalPropertyNode.HasErrorTerminals)
         {
            ReplaceConnection(originalPropertyNode.ErrorInTerminal, replacementPropertyNode.ErrorInTerminal);
         }
      }

      private static void ReplaceInstanceAndErrorOutTerminals(PropertyNode originalPropertyNode, PropertyNode replacementPropertyNode)
      {
         ReplaceConnection(originalPropertyNode.InstanceOutTerminal, replacementPropertyNode.InstanceOutTerminal);

         replacementPropertyNode.HasErrorTerminals = originalPropertyNode.HasErrorTerminals;
         if (originalPropertyNode.HasErrorTerminals)
         {
            ReplaceConnection(originalPropertyNode.ErrorOutTerminal, replacementPropertyNode.ErrorOutTerminal);
         }
      }

      private static void ReplacePropertyItemTerminal(PropertyNode originalPropertyNode, PropertyNode replacementPropertyNode)
      {
         var originalPropertyTerminal = GetSinglePropertyItemTerminal(originalPropertyNode);
         var replacementTerminal = GetSinglePropertyItemTerminal(replacementPropertyNode);
         ReplaceConnection(originalPropertyTerminal, replacementTerminal);
      }

      /// <summary>
      /// The prefix node's item output, the sub-value, becomes the suffix node's instance, tagged
      /// with the original item terminal's source model ids.
      /// </summary>
      private static void WireSubInstanceInWithOriginalSourceModelIds(PropertyNode sourceNode, PropertyNode sinkNode, PropertyNode originalPropertyNode)
      {
         WiringHelpers.WireTogether(GetSinglePropertyItemTerminal(sourceNode), sinkNode.InstanceInTerminal,
            GetSinglePropertyItemTerminal(originalPropertyNode).SourceModelIds);
      }

      private static void WireSubInstanceOutWithOriginalSourceModelIds(PropertyNode sourceNode, PropertyNode sinkNode, PropertyNode originalPropertyNode)
      {
         var afterSplitTerminal = GetSinglePropertyItemTerminal(sinkNode);
         WiringHelpers.WireTogether(sourceNode.InstanceOutTerminal, afterSplitTerminal, originalPropertyNode.InstanceOutTerminal.SourceModelIds);
      }

      private static void WireThroughInstanceAndErrorWithOriginalSourceModelIds(
         PropertyNode sourceNode,
         PropertyNode sinkNode,
         PropertyNode originalPropertyNode)
      {
         WiringHelpers.WireTogether(sourceNode.InstanceOutTerminal, sinkNode.InstanceInTerminal, originalPropertyNode.InstanceInTerminal.SourceModelIds);

         // The error pass-through is wired only when the source node has error terminals.
         if (sourceNode.HasErrorTerminals)
         {
            WiringHelpers.WireTogether(sourceNode.ErrorOutTerminal, sinkNode.ErrorInTerminal, originalPropertyNode.ErrorInTerminal.SourceModelIds);
         }
      }

      private static Terminal GetSinglePropertyItemTerminal(PropertyNode originalPropertyNode)
      {
         return originalPropertyNode.PropertyItems.Single().Terminal;
      }

      private static void ReplaceConnection(Terminal originalTerminal, Terminal newTerminal)
      {
         // An unconnected original leaves the new terminal unwired.
         if (originalTerminal.IsConnected)
         {
            newTerminal.ConnectTo(originalTerminal.ConnectedTerminal);
         }
      }

      private static void BranchSubItemConnection(PropertyNode currentNode, PropertyNode newNode)
      {
         if (!currentNode.HasSubItemTerminal) return;

         // With no immediate source on the current node's sub-item terminal, the new node's
         // sub-item terminal stays unwired.
         var subItemSrc = currentNode.SubItemTerminal.GetImmediateSourceTerminal();
         if (subItemSrc != null)
         {
            WiringHelpers.WireTogether(subItemSrc, newNode.SubItemTerminal, subItemSrc.SourceModelIds);
         }
      }

      private static bool MayOutputError(PropertyNode propertyNode)
      {
         // A node without error terminals never outputs an error; with them, it may when an error
         // is wired in or when any item reaches past plain fields.
         return propertyNode.HasErrorTerminals
                && (propertyNode.ErrorInTerminal.IsConnected || !AddressesOnlyFields(propertyNode));
      }

      private static bool AddressesOnlyFields(PropertyNode propertyNode)
      {
         return propertyNode.PropertyItems.All(item => AddressesOnlyFields(item.Property));
      }

      private static bool AddressesOnlyFields(PropertyItem propertyItem)
      {
         // A path element whose member kind is unknown counts as not a field, so such items are
         // treated as able to raise errors.
         return propertyItem.Path.All(pathItem => pathItem.IsMemberKindKnown &&
                                                  pathItem.MemberKind == ValriTorKind.Field);
      }

      /// <summary>
      /// Captures the split of the single item once so the prefix and suffix nodes are built from
      /// the same paths and types.
      /// </summary>
      private struct PropertyNodeSplitHelper
      {
         public PropertyNodeSplitHelper(
            PropertyNode originalPropertyNode,
            int splitAmount)
         {
            var propertyItemTerminalWrapper = originalPropertyNode.PropertyItems.Single();
            // For path A.B.C and splitAmount 2, the prefix is A.B and the suffix is C.
            BeforeSplitPath = new PropertyPath(propertyItemTerminalWrapper.Property.Path.Take(splitAmount));
            AfterSplitPath = new PropertyPath(propertyItemTerminalWrapper.Property.Path.Skip(splitAmount));
            OriginalInstanceType = originalPropertyNode.InstanceDataType;
            OriginalAccessedType = propertyItemTerminalWrapper.Terminal.DataType;
            AccessMode = propertyItemTerminalWrapper.Action;
            SourceModelIds = originalPropertyNode.SourceModelIds;
         }

         public NIFieldAccessPolicies AccessMode { get; }

         private PropertyPath BeforeSplitPath { get; }

         private PropertyPath AfterSplitPath { get; }

         private ValriTor OriginalInstanceType { get; }

         /// <summary>
         /// The declaring type of the first suffix element is the type the prefix yields; for A.B.C
         /// split at 1, that is the type declaring B.
         /// </summary>
         private ValriTor SubItemInstanceType => AfterSplitPath.First().DeclaringType;

         private ValriTor OriginalAccessedType { get; }

         private SourceModelIdCollection SourceModelIds { get; }

         public PropertyNode CreateBeforeSplitPropertyNode(
            Diagram diagram,
            NIFieldAccessPolicies action)
         {
            // Works on the original instance type and exposes the sub-value through one item along
            // the prefix path.
            var beforeSplitPropertyNode = PropertyNode.Create(
               diagram,
               OriginalInstanceType);
            beforeSplitPropertyNode.SetSourceModelIds(SourceModelIds);
            beforeSplitPropertyNode.AddPropertyItem(action, SubItemInstanceType, BeforeSplitPath);
            return beforeSplitPropertyNode;
         }

         public PropertyNode CreateAfterSplitPropertyNode(
            Diagram diagram,
            NIFieldAccessPolicies action)
         {
            // Works on the sub-value and exposes the originally accessed type through one item
            // along the suffix path.
            var afterSplitPropertyNode = PropertyNode.Create(
               diagram,
               SubItemInstanceType);
            afterSplitPropertyNode.SetSourceModelIds(SourceModelIds);
            afterSplitPropertyNode.AddPropertyItem(action, OriginalAccessedType, AfterSplitPath);
            return afterSplitPropertyNode;
         }
      }
   }
}
