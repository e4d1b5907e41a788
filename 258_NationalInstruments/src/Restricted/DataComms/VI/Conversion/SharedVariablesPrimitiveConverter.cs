/*
 * Converts two classic primitives, close variable connection and search variable container, into
 * DataComms nodes. ShouldTransformOfT accepts a primitive only when its ID is a key of a lazily
 * built name table. TransformOfTAsync then creates a node with that name in the DataComms
 * namespace and passes it, with the primitive and context, to ClassicConversionHelpers.AddNode.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
   [Export(typeof(IBasicObjectConversionTransformer))]
   internal class SharedVariablesPrimitiveConverter : SingleTypeConversionTransformer<Primitive>
   {
      protected override bool ShouldTransformOfT(Primitive obj)
      {
         return _primitiveIdToNameMap.Value.ContainsKey((PrimitiveId) obj.PrimitiveId);
      }

      protected override System.Threading.Tasks.Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
      {
         // Any primitive accepted by ShouldTransformOfT finds a name here, since both methods read
         // the same table.
         var found = _primitiveIdToNameMap.Value.TryGetValue((PrimitiveId) obj.PrimitiveId, out var name);
         Log.Assert(731667453, found, "Unsupported primitive " + obj.PrimitiveId);

         var node = context.VirtualInstrument.CreateNode<NationalInstruments.SourceModel.Node>(name, "http://www.ni.com/LabVIEW.DataComms");
         ClassicConversionHelpers.AddNode(context, obj, node);
         // Nothing is awaited, so an already completed task is returned.
         return NationalInstruments.Core.AsyncHelpers.CompletedTask;
      }

      // Converts the primitive's ResourceID (obj.PrimitiveId) to a name relative
      // to the DataComms namespace
      private static Dictionary<PrimitiveId, string> CreatePrimitiveIDToStringMap()
      {
         return new Dictionary<PrimitiveId, string>
         {
            { PrimitiveId.CloseVariableConnection, "SharedVariableDynamicClose" },
            {PrimitiveId.SearchVariableContainer, "SharedVariableDynamicSearchVariableContainer"}
         };
      }

      /// <summary>
      /// The table is built once, on first use, and shared across all instances; a new primitive
      /// needs only a new entry in CreatePrimitiveIDToStringMap.
      /// </summary>
      static readonly System.Lazy<Dictionary<PrimitiveId, string>> _primitiveIdToNameMap = new System.Lazy<Dictionary<PrimitiveId, string>>(CreatePrimitiveIDToStringMap);
   }
}
