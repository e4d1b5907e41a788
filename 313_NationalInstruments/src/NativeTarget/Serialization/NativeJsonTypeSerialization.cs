/*
 * Supplies refnum serializer helpers to the base JSON type serialization as one shared MEF part,
 * exported under two interface types. `GetRefnumHelper` asks the stock diagram resources' type
 * service first. It then falls back to the imported helpers, tried in order until one reports it
 * handles the type. `Dispose` swaps both imported helper collections for empty sequences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// With a shared creation policy, both exports resolve to the same instance within a container.
    /// </summary>
    [Export(typeof(IJsonTypeSerialization))]
    [Export(typeof(NationalInstruments.NativeTarget.Runtime.IJsonTypeSerialization))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class NativeJsonTypeSerialization : JsonTypeSerialization, IDisposable
    {
        #region Composed Parts

        [ImportMany]
        public IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> ImportedRefnumHelpersForValriTorToNativeDataType { get; set; }

        [ImportMany]
        public IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> ImportedRefnumHelpersForNativeDataTypeToValriTor { get; set; }

        [Import(AllowDefault = true)]
        public StockDiagramUIResources? StockDiagramUIResources { get; set; }

        #endregion

        /// <summary>
        /// Each imported `Lazy` is created in order until one reports a match, so helpers after the
        /// match are never created. The result is null when neither source has a helper.
        /// </summary>
        protected override IRefnumNativeExecutionJsonSerializerHelper? GetRefnumHelper(ValriTor type) =>
            StockDiagramUIResources?.QueryTypeService<IRefnumNativeExecutionJsonSerializerHelper>(null, type).FirstOrDefault()
            ?? ImportedRefnumHelpersForValriTorToNativeDataType.FirstOrDefault(h => h.Value.HandlesRefnumType(type))?.Value;

        /// <summary>
        /// Cleans up ImportedRefnumHelpersForNativeDataTypeToValriTor and ImportedRefnumHelpersForValriTorToNativeDataType.
        /// </summary>
        public void Dispose()
        {
            // Empty sequences rather than null, so later enumeration and `FirstOrDefault` return
            // nothing instead of throwing.
            ImportedRefnumHelpersForNativeDataTypeToValriTor = Enumerable.Empty<IRefnumNativeDataTypeToValriTorExecutionHelper>();
            ImportedRefnumHelpersForValriTorToNativeDataType = Enumerable.Empty<Lazy<IRefnumNativeExecutionJsonSerializerHelper>>();
        }
    }
}
