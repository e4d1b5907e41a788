/*
 * Keeps per-conversion state for turning classic data display types and values into next-gen ones.
 * The constructor builds one DataDisplayRecord for each data display listed by the VI's
 * DataDisplayTypeManager, pairing it with its TypeMapper. Type conversion and value sanitizing
 * look up the record, by display or by mapper, and delegate to that mapper; each record caches its
 * converted type after the first conversion. The class also resolves resource names across the
 * entry's project targets, and reads error log, host and string encoding from the owning
 * converter's entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Encapsulates runtime state for the purposes of converting values.
    /// </summary>
    public class ValueConversionContext
    {
        /// <summary>
        /// Caches one display's type conversion. The status moves from NotConverted to
        /// FullyConverted once and never goes back; once FullyConverted, later calls return the
        /// stored result instead of calling the mapper again.
        /// </summary>
        private class DataDisplayRecord
        {
            private enum DataDisplayRecordState
            {
                NotConverted,
                FullyConverted,
            }

            private TypeConversionResult _currentConvertedTypeResult;
            private DataDisplayRecordState _status;

            public DataDisplayRecord(TypeMapper typeMapper)
            {
                TypeMapper = typeMapper;
                this._status = DataDisplayRecordState.NotConverted;
            }

            public TypeMapper TypeMapper { get; }

            /// <summary>
            /// Converts the current DataDisplay or returns a cached result.
            /// </summary>
            public async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
            {
                // Only the first call reaches the mapper, e.g. two calls for the same display run
                // TypeMapper.ConvertTypeAsync once and return the same result object. If the
                // mapper call throws, the status stays NotConverted, so the next call tries again.
                if (this._status < DataDisplayRecordState.FullyConverted)
                {
                    this._currentConvertedTypeResult = await TypeMapper.ConvertTypeAsync(context);
                    this._status = DataDisplayRecordState.FullyConverted;
                }
                return this._currentConvertedTypeResult;
            }

            /// <summary>
            /// Sanitizes the given initial value using this <see cref="DataDisplayRecord"/>.
            /// </summary>
            /// <remarks>
            /// This operation has an implicit dependency on having executed <see cref="ConvertTypeAsync"/> with
            /// the same <see cref="ValueConversionContext"/>. This is currently satisfied in the internal uses
            /// but is not documented outside this class.
            /// </remarks>
            public async Task<Object> SanitizeDataAsync(ValueConversionContext context, ClassicValue data, ValriTor convertedType)
            {
                if (this._status != DataDisplayRecordState.FullyConverted)
                {
                    // When sanitizing comes before any type conversion, a result is built from the
                    // caller's convertedType, and later ConvertTypeAsync calls return it without
                    // invoking the mapper. The stored result and the status are only set together,
                    // so the earlier result is null here and the error list is empty.
                    this._currentConvertedTypeResult = new TypeConversionResult(convertedType, this._currentConvertedTypeResult?.Errors ?? Enumerable.Empty<TypeConversionError>());
                    this._status = DataDisplayRecordState.FullyConverted;
                }
                // Sanitizing itself is not cached; every call goes to the mapper.
                return await TypeMapper.SanitizeDataAsync(context, convertedType, data);
            }

        }

        /// <summary>
        /// The error log, host, string encoding and conversion entry are all read through this
        /// converter's ConversionEntry on every access.
        /// </summary>
        private readonly DefinitionGeneratingConverter _converter;

        internal ConversionEntry ConversionEntry
        {
            get
            {
                return this._converter.ConversionEntry;
            }
        }

        public Reporting.BasicObjectConversionLog ErrorLog => this.ConversionEntry.ErrorLog;

        internal ICompositionHost Host => this._converter.ConversionEntry.Converter.Host;

        internal System.Text.Encoding StringEncoding => this._converter.ConversionEntry.ClassicFile.StringEncoding;

        /// <summary>
        /// Cached data display converters.
        /// </summary>
        internal DataDisplayTypeManager DataDisplayTypeManager { get; }

        /// <summary>
        /// Filled only by the constructor, so a display that was not listed when this context was
        /// built has no record, and looking it up throws ArgumentException.
        /// </summary>
        private Dictionary<DataDisplay, DataDisplayRecord> _dataDisplayRecords = new Dictionary<DataDisplay, DataDisplayRecord>();

        public ValueConversionContext(DefinitionGeneratingConverter converter, VirtualInstrumentBase virtualInstrument)
        {
            _converter = converter;

            this.DataDisplayTypeManager = virtualInstrument.DataDisplayTypeManager;
            foreach (var dataDisplay in this.DataDisplayTypeManager.DataDisplays)
            {
                var typeMapper = this.DataDisplayTypeManager.GetTypeMapper(dataDisplay);
                this._dataDisplayRecords[dataDisplay] = new DataDisplayRecord(typeMapper);
            }
        }

        private DataDisplayRecord GetDataDisplayRecord(DataDisplay dataDisplay)
        {
            if (!_dataDisplayRecords.TryGetValue(dataDisplay, out var dataDisplayRecord))
            {
                throw new ArgumentException("Failed to find a DataDisplayRecord for the given DataDisplay.");
            }
            return dataDisplayRecord;
        }

        private DataDisplayRecord GetDataDisplayRecord(TypeMapper typeMapper)
        {
            // Linear search by reference identity over all records; if several records shared one
            // mapper, the first in dictionary enumeration order would be used.
            DataDisplayRecord dataDisplayRecord = _dataDisplayRecords.Values.FirstOrDefault(r => ReferenceEquals(r.TypeMapper, typeMapper));
            if (dataDisplayRecord == null)
            {
                throw new ArgumentException("Failed to find a DataDisplayRecord for the given TypeMapper.");
            }
            return dataDisplayRecord;
        }

        /// <summary>
        /// Asks the project context for a converted name under each of the entry's project targets.
        /// With no project context, or no target giving a name, the original name comes back as
        /// Unresolved. With two or more names, all of them come back as Ambiguous. With exactly one
        /// name, it is prefixed with the relative dependency name of the converter that owns the
        /// resource's shared resource collection.
        /// </summary>
        public ResourceNameConversionResult GetConvertedResourceName(string resourceType, string originalResourceName)
        {
            var projectContext = this.ConversionEntry.ProjectContext;
            if (projectContext == null)
                return new ResourceNameConversionResult(ResourceNameResolutionResult.Unresolved, originalResourceName);

            var overloadResults = this._converter.ConversionEntry.ProjectTargets.Select(
                target => new Tuple<ProjectTarget, string>(target,
                                                           projectContext.TryGetConvertedResourceName(target, resourceType, originalResourceName))).Where((pair) => pair.Item2 != null);

            // overloadResults is a deferred LINQ query, so Count, the Ambiguous Select and First
            // each run TryGetConvertedResourceName over the targets again.
            var overloadCount = overloadResults.Count();
            if (overloadCount == 0)
            {
                return new ResourceNameConversionResult(ResourceNameResolutionResult.Unresolved, originalResourceName);
            }

            if (overloadCount > 1)
            {
                return new ResourceNameConversionResult(ResourceNameResolutionResult.Ambiguous, overloadResults.Select(x => x.Item2));
            }

            var resultTuple = overloadResults.First();
            LVPath srcPath = projectContext.TryGetSharedResourceCollectionPathForResource(resultTuple.Item1, resourceType, originalResourceName);
            QualifiedName relativeName = QualifiedName.Empty;
            if (srcPath != null)
            {
                // The converter of the entry for the collection's file supplies the prefix; a
                // converter that is not a DefinitionGeneratingConverter, or that has no relative
                // name, gives the empty prefix.
                var entry = this.ConversionEntry.ConversionEntryManager.FindEntry(srcPath);
                var converter = entry.Converter;
                relativeName = (converter as DefinitionGeneratingConverter)?.RelativeDependencyName ?? QualifiedName.Empty;
            }
            // Example: a relative name with parts A and B plus the converted name C gives the
            // qualified name A, B, C; with no collection path, the empty relative name leaves just
            // C.
            QualifiedName prefixedName = relativeName.Add(resultTuple.Item2);

            return new ResourceNameConversionResult(ResourceNameResolutionResult.Resolved, prefixedName.ToUserVisibleString());
        }

        internal Task<TypeConversionResult> ConvertTypeAsync(DataDisplay dataDisplay)
        {
            var record = this.GetDataDisplayRecord(dataDisplay);
            return record.ConvertTypeAsync(this);
        }

        /// <summary>
        /// This and the display overload reach the same record for a controller's display, so a
        /// conversion done through either is cached for the other.
        /// </summary>
        public Task<TypeConversionResult> ConvertTypeAsync(FrontPanelController frontPanelController)
        {
            var record = this.GetDataDisplayRecord(frontPanelController.DataDisplay);
            return record.ConvertTypeAsync(this);
        }

        /// <summary>
        /// Converts the given <see cref="BaseType"/> using this <see cref="ValueConversionContext"/>.
        /// </summary>
        /// <remarks>
        /// This should only be used in cases where converted data display records are either 1) bypassed by
        /// other DataDisplay converters, such as with special-purpose VI converters or 2) not available, such as
        /// with heapcase generation.
        /// 
        /// This method does not cache the result and thus should be avoided unless absolutely necessary.
        /// Page caching will typically perform well enough such that no additional caching should be necessary.
        /// </remarks>
        internal TypeConversionResult TryConvertType(BaseType originalType)
        {
            // Goes straight to the shared helper with this context's host and error log, without
            // reading or updating any record.
            return ClassicConversionHelpers.TryConvertType(originalType, this.Host, this.ErrorLog);
        }

        /// <summary>
        /// Finds the record by mapper identity, so this call shares its cached result with calls
        /// made by display for the same record.
        /// </summary>
        internal Task<TypeConversionResult> ConvertTypeAsync(TypeMapper typeMapper)
        {
            var dataDisplayRecord = this.GetDataDisplayRecord(typeMapper);
            return dataDisplayRecord.ConvertTypeAsync(this);
        }

        internal Task<object> SanitizeDataAsync(DataDisplay dataDisplay, ClassicValue data, ValriTor convertedType)
        {
            var record = this.GetDataDisplayRecord(dataDisplay);
            return record.SanitizeDataAsync(this, data, convertedType);
        }

        /// <summary>
        /// Sanitizes the default value of the given <see cref="FrontPanelController"/>.
        /// </summary>
        public async Task<Object> SanitizeDefaultValueAsync(FrontPanelController frontPanelController, ValriTor convertedType)
        {
            var record = this.GetDataDisplayRecord(frontPanelController.DataDisplay);
            // When the controller has no default value, GetValueOrDefault supplies the value
            // type's default, which is then sanitized.
            return await record.SanitizeDataAsync(this, frontPanelController.DefaultValue.GetValueOrDefault(), convertedType);
        }

        /// <summary>
        /// Sanitizes the default value of the given <see cref="BlockDiagramConstant"/>.
        /// </summary>
        public Task<object> SanitizeDefaultValueAsync(BlockDiagramConstant blockDiagramConstant, ValriTor convertedType)
        {
            var record = this.GetDataDisplayRecord(blockDiagramConstant.DataDisplay);
            // Sanitizes the constant's own value; as with the controller overload, the record's
            // cached type is fixed to convertedType if no type conversion has run yet.
            return record.SanitizeDataAsync(this, blockDiagramConstant.ConstantValue, convertedType);
        }
    }
}
