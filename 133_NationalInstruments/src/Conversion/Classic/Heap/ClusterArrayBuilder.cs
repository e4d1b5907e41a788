/*
 * Converts a classic cluster array builder node into a new-model node, choosing between a build
 * cluster array node and an index-and-bundle cluster array node from a single flag. After the
 * growable node is converted and added, the type of the first output terminal's controller is
 * converted. When that succeeds, a coerce-to-type node is inserted on the output and a
 * cluster-naming message is logged. When it fails, an unsupported-type message names the primitive
 * that was chosen.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:ClusterArrayBuilderClass' class.
   /// </summary>
   [ClassID(ClassID.ClusterArrayBuilder)]
   public class ClusterArrayBuilder : GrowNode
   {
      /// <inheritdoc />
      internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
      {
         // A set GrpLockedMask flag selects BuildClusterArray and a clear flag selects
         // BuildIndexAndBundleClusterArray; the same boolean later picks the primitive name used
         // in the failure message.
         bool createBuildClusterArray = GetFlag(BasicObjectFlag.GrpLockedMask);
         VerticalGrowNode nextGenNode;
         if (createBuildClusterArray)
         {
            nextGenNode = context.VirtualInstrument.CreateNode<BuildClusterArray>();
         }
         else
         {
            nextGenNode = context.VirtualInstrument.CreateNode<BuildIndexAndBundleClusterArray>();
         }
         ClassicConversionHelpers.ConvertGrowableNode(context, this, nextGenNode);
         ClassicConversionHelpers.AddNode(context, this, nextGenNode);

         var bldNodeOutputTerminal = OutputTerminals.FirstOrDefault();
         var bldNodeInputTerminal = InputTerminals.FirstOrDefault();

         // The type step runs only when both first terminals exist and both are attached to a
         // signal; otherwise the node is converted and added with no coercion and nothing is
         // logged.
         if (bldNodeOutputTerminal != null &&
             bldNodeInputTerminal != null &&
             bldNodeOutputTerminal.OwnerSignal != null &&
             bldNodeInputTerminal.OwnerSignal != null)
         {
            // The type converted is that of the controller behind the classic output terminal, not
            // anything read from the new node.
            TypeConversionResult result = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, bldNodeOutputTerminal.Controller.Type);

            if (result.Success)
            {
               // The coercion sits between the classic output terminal and the new node's first
               // output terminal, placed at this node's bounds.
               await ClassicConversionHelpers.CreateAndInsertCoerceToTypeNodeAsync(context,
                                                                              result.ConvertedType,
                                                                              bldNodeOutputTerminal,
                                                                              nextGenNode.OutputTerminals.FirstOrDefault(),
                                                                              Bounds,
                                                                              true);
               context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
            }
            else
            {
               string primitiveName = createBuildClusterArray ? ClassicNodeResources.BuildClusterArrayPrimitive : ClassicNodeResources.IndexAndBuildClusterArrayPrimitive;
               context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.Cluster, primitiveName));
            }
         }
      }
   }
}
