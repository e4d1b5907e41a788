using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Shared creation policy means every importer gets this one instance.
    /// </summary>
    [Export(typeof(IJsonTypeSerialization))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class NativeJsonTypeSerialization : JsonTypeSerialization, IDisposable
    {
        /// <summary>
        /// Provides the helpers used to convert data types to this family
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> ImportedRefnumHelpersForValriTorToNativeDataType { get; set; } = null!;

        /// <summary>
        /// Provides the helpers used to convert data types back to SolvaNia
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IRefnumNativeDataTypeToValriTorExecutionHelper>> ImportedRefnumHelpersForNativeDataTypeToValriTor { get; set; } = null!;

        /// <summary>
        /// Return a list of helpers that can convert SolvaNia to this family
        /// </summary>
        protected override IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> RefnumHelpers => ImportedRefnumHelpersForValriTorToNativeDataType;

        /// <summary>
        /// Implement the <see cref="System.IDisposable"/> interface.
        /// </summary>
        public void Dispose()
        {
            this.ImportedRefnumHelpersForNativeDataTypeToValriTor = Enumerable.Empty<Lazy<IRefnumNativeDataTypeToValriTorExecutionHelper>>();
            this.ImportedRefnumHelpersForValriTorToNativeDataType = Enumerable.Empty<Lazy<IRefnumNativeExecutionJsonSerializerHelper>>();
        }
    }
}
