/*
 * Converts calls to malleable VIs by using the outlining express-VI base conversion. An instance
 * VI qualifies when any of its VI link references has a path ending in ".vim", compared ordinally
 * and so case-sensitively. In a standalone file conversion the call is replaced with a placeholder
 * node and a not-supported message, because the base outlining step is not run there.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MalleableVITransform : OutliningExpressVITransformBase
    {
        public MalleableVITransform()
        {
        }

        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            // Only VI-type link references are searched.
            var vimLinkRefs = instanceVI.LinkRefs[LinkObjType.VILinkObj];

            return vimLinkRefs.Any(linkref => LVPathHelper.EndsWith(linkref.Path, ".vim", StringComparison.Ordinal));
        }

        protected override Task ConvertInstanceVIAsync(
            VirtualInstrumentBase instanceVI,
            InstrumentUse instanceVICall,
            BasicObjectConversionContext context)
        {
            // Standalone conversion stops here and returns a completed task without calling the
            // base conversion.
            if (context.IsStandaloneFileConversion)
            {
                instanceVICall.ReplaceWithPlaceholderNode(context, instanceVICall.FileName,
                    ConversionMessageFactory.MalleableVICallNotSupportedForStandaloneVI(instanceVICall.FileName));
                return AsyncHelpers.CompletedTask;
            }

            return base.ConvertInstanceVIAsync(instanceVI, instanceVICall, context);
        }
    }
}
