/*
 * Converts the classic Lookup Channel Probe primitive by replacing it with the structure taken
 * from the LookupChannelProbe node resource, through the shared channel replacement helper. As a
 * shared MEF export it matches only that one primitive ID.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class LookupChannelProbePrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.LookupChannelProbe;
        }
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            return ChannelClassicConversionHelpers.ReplaceWithStructureAsync(obj, context, ClassicNodeResources.LookupChannelProbe);
        }
    }
}
