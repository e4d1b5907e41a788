using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Globalization;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.RealTime.Conversion
{
    /// <summary>
    /// Converts real-time primitives to their source model counterparts.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class RealTimePrimitiveConverter : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc cref="SingleTypeConversionTransformer.ShouldTransformOfT" />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Only primitives whose ids appear in the map are claimed. Every other primitive is
            // left to other transformers.
            return _primitiveIdToNameMap.Value.ContainsKey(obj.PrimitiveId);
        }

        /// <inheritdoc cref="SingleTypeConversionTransformer.TransformOfTAsync" />
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            string primitiveName;
            // ShouldTransformOfT checked the same map, so this lookup is expected to succeed.
            bool found = _primitiveIdToNameMap.Value.TryGetValue(obj.PrimitiveId, out primitiveName);
            Log.Assert(3457376523, found, string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Primitive {0}  says it is supported, but is not in mapping"), obj.PrimitiveId));
            // The mapped name and the RealTime namespace together select the node that is created.
            // Map values must match the RealTime node names.
            var node = context.VirtualInstrument.CreateNode<Node>(primitiveName, "http://www.ni.com/LabVIEW.RealTime");
            // Records in the context that this node stands for obj.
            context.AddNode(obj, node);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc cref="SingleTypeConversionTransformer.SkippedOfT" />
        protected override void SkippedOfT(Primitive obj, BasicObjectConversionContext context, TransformSkipReason reason)
        {
            // A skip means another transformer also claimed this primitive, and that is treated as
            // an invalid state.
            throw new InvalidStateException("A RealTime primitive is implemented in multiple transform plugins which should never happen");
        }

        #region Primitive Name Data

        /// <summary>
        /// This dictionary uses the primitive id as a key and the primitive name as the value when saving and opening
        /// the source model. Note that any RT Primitive which needs a restricted id needs to be added here
        /// </summary>
        private static Dictionary<PrimitiveId, string> CreatePrimitiveIDToStringMap()
        {
            // Every RT primitive that needs a restricted id needs an entry here. A duplicate id
            // makes this initializer throw on first use of the map.
            return new Dictionary<PrimitiveId, string>
            {
                { (PrimitiveId)24000, "RTFIFOCreate" },
                { (PrimitiveId)24001, "RTFIFORead" },
                { (PrimitiveId)24002, "RTFIFOWrite" },
                { (PrimitiveId)24003, "RTFIFODelete" }
            };
        }
        /// <summary>
        /// The map is built once, on first access. The default Lazy mode is thread-safe, and it
        /// caches an exception if construction throws.
        /// </summary>
        private static readonly Lazy<Dictionary<PrimitiveId, string>> _primitiveIdToNameMap =
            new Lazy<Dictionary<PrimitiveId, string>>(CreatePrimitiveIDToStringMap);
        #endregion
    }
}
