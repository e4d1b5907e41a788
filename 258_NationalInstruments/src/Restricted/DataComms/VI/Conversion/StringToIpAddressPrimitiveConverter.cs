/*
 * Replaces each StringToIP primitive with a new StringToIpAddress node; every other primitive is
 * skipped.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    internal class StringToIpAddressPrimitiveConverter : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            if (obj.PrimitiveId == PrimitiveId.StringToIP)
            {
                return true;
            }
            return false;
        }

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var node = context.VirtualInstrument.CreateNode<StringToIpAddress>("StringToIpAddress", "http://www.ni.com/LabVIEW.DataComms");
            // The new node is registered against the old primitive before its flag is set.
            context.AddNode(obj, node);
            // MultipleOutput copies whether the primitive carries the DidCall flag.
            node.MultipleOutput = obj.GetFlag(BasicObjectFlag.DidCall);
            return AsyncHelpers.CompletedTask;
        }
    }
}
