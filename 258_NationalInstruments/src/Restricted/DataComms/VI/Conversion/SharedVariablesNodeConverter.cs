/*
 * Replaces classic dynamic shared variable nodes (open, verify-open, background-open, read, read
 * with timeout, write) with DataComms nodes. ShouldTransformOfT accepts an object only when its
 * resource ID is one of six listed IDs. TransformOfTAsync then looks up the DataComms node name,
 * creates and adds the new node at the old bounds and label, and wires each old terminal to a new
 * terminal by index. Both lookups use lazily built static tables keyed by the node enum, so the
 * enum, the tables and the ID check must stay in step.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
   [Export(typeof(IBasicObjectConversionTransformer))]
   internal class SharedVariablesNodeConverter : SingleTypeConversionTransformer<SharedVariableDynamicBase>
   {
      protected override bool ShouldTransformOfT(SharedVariableDynamicBase obj)
      {
         // These six IDs match the six enum members and the keys of both tables; a new node needs
         // an entry in all of them.
         if (obj.ResourceId == (int)SharedVariableNode.SharedVariableDynamicOpenResID ||
             obj.ResourceId == (int)SharedVariableNode.SharedVariableDynamicSyncOpenResID ||
             obj.ResourceId == (int)SharedVariableNode.SharedVariableDynamicAsyncOpenResID ||
             obj.ResourceId == (int)SharedVariableNode.SharedVariableDynamicReadResID ||
             obj.ResourceId == (int)SharedVariableNode.SharedVariableDynamicReadBlockingResID ||
             obj.ResourceId == (int)SharedVariableNode.SharedVariableDynamicWriteResID)
         {
            return true;
         }

         return false;
      }

      protected override System.Threading.Tasks.Task TransformOfTAsync(SharedVariableDynamicBase obj, BasicObjectConversionContext context)
      {
         // The int resource ID is cast to the enum for the lookup. For any object that passed
         // ShouldTransformOfT the lookup finds a name, because both cover the same six IDs.
         var found = _nodeIdToString.Value.TryGetValue((SharedVariableNode) obj.ResourceId, out var name);
         Log.Assert(1421170467, found, "Unsupported Node " + obj.ResourceId);

         // The name is resolved within the DataComms namespace URI, so it must match a DataComms
         // node name exactly.
         var node = context.VirtualInstrument.CreateNode<NationalInstruments.SourceModel.Node>(name, "http://www.ni.com/LabVIEW.DataComms");
         var terminalCount = obj.Terminals.Count;
         // Reusing the classic bounds and label keeps the node's place and caption on the diagram.
         context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);

         for (var i = 0; i < terminalCount; i++)
         {
            // Each terminal's controller is cast to SharedVariableDynamicDCO, and its TerminalId
            // is read as an old terminal code. A controller of any other type throws
            // InvalidCastException.
            var oldNodeTermInfo = (SharedVariableOldTerminalId) ((SharedVariableDynamicDCO) obj.Terminals[i].Controller).TerminalId;
            // Two lookups, by node and then by old terminal, give the new terminal's zero-based
            // index; an unlisted terminal throws KeyNotFoundException. For example, a read node's
            // TimestampOut gives 6, so it is wired to the seventh terminal.
            var newNodeTermIndex = _oldToNewNode.Value[(SharedVariableNode)obj.ResourceId][oldNodeTermInfo];
            // ElementAt walks the new node's terminal sequence, so the index must be less than
            // that node's terminal count.
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[i], node.Terminals.ElementAt(newNodeTermIndex));
         }

         // All work is done synchronously, so an already completed task is returned.
         return NationalInstruments.Core.AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// Each value is a classic resource ID, compared directly with obj.ResourceId after a cast to
      /// int.
      /// </summary>
      private enum SharedVariableNode
      {
         SharedVariableDynamicOpenResID = 23779,
         SharedVariableDynamicSyncOpenResID = 23790,
         SharedVariableDynamicAsyncOpenResID = 23791,
         SharedVariableDynamicReadResID = 23781,
         SharedVariableDynamicReadBlockingResID = 23786,
         SharedVariableDynamicWriteResID = 23782
      }

      /// <summary>
      /// The values are the old terminal codes stored in the controller's TerminalId. Their numeric
      /// order has no bearing on the new terminal order.
      /// </summary>
      private enum SharedVariableOldTerminalId
      {
         RefIn = 0xB,
         RefOut = 0x3,
         ErrIn = 0x8,
         ErrOut = 0x0,
         DataIn = 0xA,
         DataOut = 0x2,
         TimeoutIn = 0x9,
         AccessIn = 0x6,
         BufferSizeIn = 0x7,
         TimedOutOut = 0x4,
         TimestampOut = 0x1
      }

      // Maps the simple node (enum identifier) to the DataComms node's name.
      private static Dictionary<SharedVariableNode, string> CreateNodeToStringMap()
      {
         // The keys must cover every ID that ShouldTransformOfT accepts; otherwise the name lookup
         // in TransformOfTAsync finds nothing.
         return new Dictionary<SharedVariableNode, string>
         {
            { SharedVariableNode.SharedVariableDynamicOpenResID , "SharedVariableDynamicOpen" },
            { SharedVariableNode.SharedVariableDynamicSyncOpenResID, "SharedVariableDynamicOpenVerify" },
            { SharedVariableNode.SharedVariableDynamicAsyncOpenResID, "SharedVariableDynamicOpenBackground" },
            { SharedVariableNode.SharedVariableDynamicReadResID, "SharedVariableDynamicRead" },
            { SharedVariableNode.SharedVariableDynamicReadBlockingResID, "SharedVariableDynamicReadTimeout" },
            { SharedVariableNode.SharedVariableDynamicWriteResID, "SharedVariableDynamicWrite" }
         };
      }

      // Maps old node enums to an index of the node's terminal, based on the order the new node terminals were created in the DataComms node class's static constructor.
      // For example, the Timestamp terminal of 'SharedVariableDynamicReadResID' (classic read) maps to index 6,
      // because six classic read terminals were created before it.
      // Indexing is zero-based.
      // Example index mapping for 'SharedVariableDynamicReadResID' (Classic Read):
      // 0 = Reference In
      // 1 = Reference Out
      // 2 = Error In
      // 3 = Error Out
      // 4 = Data In
      // 5 = Data Out
      // 6 = Timestamp Out
      private static Dictionary<SharedVariableNode, Dictionary<SharedVariableOldTerminalId, int>> CreateOldToNewNode()
      {
         // Each inner table lists only the terminals that node has, from five for write to nine
         // for read with timeout. For example, read with timeout maps DataOut to 7, because
         // TimeoutIn and TimedOutOut come before it.
         return new Dictionary<SharedVariableNode, Dictionary<SharedVariableOldTerminalId, int>>
            {
               {
                  SharedVariableNode.SharedVariableDynamicOpenResID, new Dictionary<SharedVariableOldTerminalId, int>
                     {
                        {SharedVariableOldTerminalId.RefIn, 0},
                        {SharedVariableOldTerminalId.RefOut, 1},
                        {SharedVariableOldTerminalId.ErrIn, 2},
                        {SharedVariableOldTerminalId.ErrOut, 3},
                        {SharedVariableOldTerminalId.DataIn, 4},
                        {SharedVariableOldTerminalId.AccessIn, 5}
                     }
               },
               {
                  SharedVariableNode.SharedVariableDynamicSyncOpenResID, new Dictionary<SharedVariableOldTerminalId, int>
                     {
                        {SharedVariableOldTerminalId.RefIn, 0},
                        {SharedVariableOldTerminalId.RefOut, 1},
                        {SharedVariableOldTerminalId.ErrIn, 2},
                        {SharedVariableOldTerminalId.ErrOut, 3},
                        {SharedVariableOldTerminalId.DataIn, 4},
                        {SharedVariableOldTerminalId.AccessIn, 5},
                        {SharedVariableOldTerminalId.TimeoutIn, 6},
                        {SharedVariableOldTerminalId.BufferSizeIn, 7},
                     }
               },
               {
                  SharedVariableNode.SharedVariableDynamicAsyncOpenResID, new Dictionary<SharedVariableOldTerminalId, int>
                     {
                        {SharedVariableOldTerminalId.RefIn, 0},
                        {SharedVariableOldTerminalId.RefOut, 1},
                        {SharedVariableOldTerminalId.ErrIn, 2},
                        {SharedVariableOldTerminalId.ErrOut, 3},
                        {SharedVariableOldTerminalId.DataIn, 4},
                        {SharedVariableOldTerminalId.AccessIn, 5},
                        {SharedVariableOldTerminalId.BufferSizeIn, 6}
                     }
               },
               {
                  SharedVariableNode.SharedVariableDynamicReadResID, new Dictionary<SharedVariableOldTerminalId, int>
                     {
                        {SharedVariableOldTerminalId.RefIn, 0},
                        {SharedVariableOldTerminalId.RefOut, 1},
                        {SharedVariableOldTerminalId.ErrIn, 2},
                        {SharedVariableOldTerminalId.ErrOut, 3},
                        {SharedVariableOldTerminalId.DataIn, 4},
                        {SharedVariableOldTerminalId.DataOut, 5},
                        {SharedVariableOldTerminalId.TimestampOut, 6}
                     }
               },
               {
                  SharedVariableNode.SharedVariableDynamicReadBlockingResID, new Dictionary<SharedVariableOldTerminalId, int>
                     {
                        {SharedVariableOldTerminalId.RefIn, 0},
                        {SharedVariableOldTerminalId.RefOut, 1},
                        {SharedVariableOldTerminalId.ErrIn, 2},
                        {SharedVariableOldTerminalId.ErrOut, 3},
                        {SharedVariableOldTerminalId.DataIn, 4},
                        {SharedVariableOldTerminalId.TimeoutIn, 5},
                        {SharedVariableOldTerminalId.TimedOutOut, 6},
                        {SharedVariableOldTerminalId.DataOut, 7},
                        {SharedVariableOldTerminalId.TimestampOut, 8}
                     }
               },
               {
                  SharedVariableNode.SharedVariableDynamicWriteResID, new Dictionary<SharedVariableOldTerminalId, int>
                     {
                        {SharedVariableOldTerminalId.RefIn, 0},
                        {SharedVariableOldTerminalId.RefOut, 1},
                        {SharedVariableOldTerminalId.ErrIn, 2},
                        {SharedVariableOldTerminalId.ErrOut, 3},
                        {SharedVariableOldTerminalId.DataIn, 4}
                     }
               }
            };
      }

      /// <summary>
      /// Lazy builds the name table once, on first use, and shares it across all instances. Its
      /// default mode lets only one thread run the factory.
      /// </summary>
      static readonly System.Lazy<Dictionary<SharedVariableNode, string>> _nodeIdToString = new System.Lazy<Dictionary<SharedVariableNode, string>>(CreateNodeToStringMap);
      /// <summary>
      /// The terminal index table is likewise built once, on first use, and shared across all
      /// instances.
      /// </summary>
      static readonly System.Lazy<Dictionary<SharedVariableNode, Dictionary<SharedVariableOldTerminalId, int>>> _oldToNewNode = new System.Lazy<Dictionary<SharedVariableNode, Dictionary<SharedVariableOldTerminalId, int>>>(CreateOldToNewNode);
   }
}
