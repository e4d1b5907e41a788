/*
 * Replaces the four network stream primitives (create reader endpoint, create writer endpoint,
 * flush and destroy) with DataComms nodes whose names come from a lazily built table. The new node
 * is handed to the context together with the old primitive.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    class NetworkStreamsPrimitiveConverter : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// The table is built on first use and then shared.
        /// </summary>
        private static readonly System.Lazy<Dictionary<PrimitiveId, string>> _primitiveIdToNameMap =
            new System.Lazy<Dictionary<PrimitiveId, string>>(CreatePrimitiveIdToStringMap);

        /// <summary>
        /// Only these four primitive IDs are converted, and each has an entry in the name table.
        /// </summary>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.CreateNetworkStreamReaderEndpoint
                || obj.PrimitiveId == PrimitiveId.CreateNetworkStreamWriterEndpoint
                || obj.PrimitiveId == PrimitiveId.FlushStream
                || obj.PrimitiveId == PrimitiveId.DestroyStreamEndpoint;
        }

        /// <summary>
        /// Looks up the node name, asserting that it is present, creates the node in the DataComms
        /// namespace and passes the old primitive and the new node to the context. Terminals are
        /// not mapped explicitly here.
        /// </summary>
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            string name;
            var found = _primitiveIdToNameMap.Value.TryGetValue(obj.PrimitiveId, out name);
            Log.Assert(2607022780u, found, "Primitive " + obj.PrimitiveId + " says it is supported, but is not in mapping");
            var nextVINode = context.VirtualInstrument.CreateNode<NationalInstruments.SourceModel.Node>(name, "http://www.ni.com/LabVIEW.DataComms");
            // The node is added only when the primitive passes the same filter used to select it.
            if (ShouldTransformOfT(obj))
            {
                context.AddNode(obj, nextVINode);
            }
            return AsyncHelpers.CompletedTask;
        }

        private static Dictionary<PrimitiveId, string> CreatePrimitiveIdToStringMap()
        {
            return new Dictionary<PrimitiveId, string>
            {
                { PrimitiveId.CreateNetworkStreamReaderEndpoint, "NWStreamCreateReader" },
                { PrimitiveId.CreateNetworkStreamWriterEndpoint, "NWStreamCreateWriter" },
                { PrimitiveId.FlushStream, "NWStreamFlush" },
                { PrimitiveId.DestroyStreamEndpoint, "NWStreamDestroy" },
            };
        }
    }
}
