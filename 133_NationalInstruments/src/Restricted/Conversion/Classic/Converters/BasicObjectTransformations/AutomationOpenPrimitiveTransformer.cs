/*
 * Handles only primitives whose id is AutomationOpen; it is exported as one shared transformer
 * instance. When the conversion settings allow ActiveX, a current-generation node is built for the
 * same primitive id and added in place of the old object. Otherwise the primitive is replaced by a
 * placeholder node, and a node-not-supported message names it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectTransformations
{
   /// <summary>
   /// A basic object conversion transformer that handles converting an <see cref="Primitive"/> of type <see cref="PrimitiveId.AutomationOpen" />.
   /// </summary>
   [Export(typeof(IBasicObjectConversionTransformer))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class AutomationOpenPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
   {
      /// <inheritdoc />
      protected override bool ShouldTransformOfT(Primitive obj)
      {
         return obj.PrimitiveId == PrimitiveId.AutomationOpen;
      }

      /// <inheritdoc />
      protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
      {
         if (context.Settings.ShouldConvertActiveX())
         {
            var newNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            ClassicConversionHelpers.AddNode(context, obj, newNode);
         }
         else
         {
            obj.ReplaceWithPlaceholderNode(context, ClassicNodeResources.AutomationOpenPrimitive,
               ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.AutomationOpenPrimitive));
         }

         // All work above runs synchronously, so an already-completed task is returned.
         return AsyncHelpers.CompletedTask;
      }
   }
}
