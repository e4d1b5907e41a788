using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Class that holds all the metadata for a DataDepot item in an AddressableXNode.
    /// </summary>
    public class DataDepotMetadata : IControlMetadata, ISourceMetadata, ITimingMetadata, IIndexableDataMetadata, IDocumentMetadata, IQueryService
    {
        /// <summary>
        /// Each flag gates one interface in QueryService, so a facet stays invisible until its
        /// setter has run, even if the matching property holds a default value.
        /// </summary>
        private bool _sourceMetadataExists = false;
        private bool _timingMetadataExists = false;
        private bool _controlMetadataExists = false;
        private bool _indexableDataMetadataExists = false;
        private bool _documentMetadataExists = false;

        /// <summary>
        /// Creates an instance with no metadata.
        /// 
        /// Sources and controls are virtually identical in terms of what metadata they can 
        /// provide and how it is edited in the GUI. Source can only have one item, whereas 
        /// control doesn't have this restriction.
        /// </summary>
        public DataDepotMetadata()
        {
        }

        /// <summary>
        /// Creates an instance with source and timing metadata.
        /// </summary>
        /// <param name="source">Uniquely identifies source of the data (e.g. CDAQ1Mod1/0:15).</param>
        /// <param name="time">The timestamp on the data.  Usually the first value time.</param>
        public DataDepotMetadata(String source, PrecisionDateTime time)
        {
            // Both setters run here, so an instance built this way always answers QueryService for
            // ISourceMetadata and ITimingMetadata, even when source is null.
            SetSourceMetadata(source);
            SetTimingMetadata(time);
        }

        /// <summary>
        /// Creates an instance with source, timing, and document metadata.
        /// </summary>
        /// <param name="source">Uniquely identifies source of the data (e.g. CDAQ1Mod1/0:15).</param>
        /// <param name="time">The timestamp on the data.  Usually the first value time.</param>
        /// <param name="sourceDocumentTypeIdentifier">The type of source that generated the data.  If MDF or TDMS then we may support dragging the document to compare,other sources may follow</param>
        public DataDepotMetadata(String source, PrecisionDateTime time, String sourceDocumentTypeIdentifier)
            : this(source, time)
        {
            // Runs after the chained constructor, so this instance exposes source, timing and
            // document metadata together.
            SetDocumentSourceMetadata(sourceDocumentTypeIdentifier);
        }

        #region Control Metadata

        /// <summary>
        /// A serialized string containing all the persistence state of the control
        /// </summary>
        public string ControlSettings { get; private set; }

        /// <summary>
        /// The name of the control.
        /// </summary>
        public string ControlName { get; private set; }

        /// <summary>
        /// The data type of the control.
        /// </summary>
        public string ControlType { get; private set; }

        /// <summary>
        /// The kind of control type this control was created as (Control or Indicator)
        /// </summary>
        public string ControlKind { get; private set; }

        /// <summary>
        /// Gets a boolean value indicating if the data being written is buffered.
        /// </summary>
        public bool ControlIsBuffered { get; private set; }

        #endregion

        #region Document Metadata

        /// <summary>
        /// Gets the type of source that created the data.
        /// </summary>
        public string DocumentTypeIdentifier { get; private set; }

        #endregion

        #region Source Metadata

        /// <summary>
        /// Gets the unique source id of where the data came from.
        /// </summary>
        public string Source { get; private set; }

        #endregion

        #region Timing Metadata

        /// <summary>
        /// Gets the acquisition timestamp of the first data value.
        /// </summary>
        public PrecisionDateTime Timestamp { get; private set; }

        #endregion

        #region IndexableData Metadata

        /// <summary>
        /// Gets the length of the data associated with this node
        /// </summary>
        public int Length { get; private set; }

        #endregion

        /// <summary>
        /// Sets control-specific metadata.
        /// </summary>
        /// <param name="controlName">The name of the control.</param>
        /// <param name="controlSettings">The serialized string of the control</param>
        /// <param name="controlType">The data type of the control.</param>
        /// <param name="controlKind">The kind of control type this control was created as (Control or Indicator)</param>
        /// <param name="controlIsBuffered">A boolean value indicating if the data is buffered.</param>
        public void SetControlMetadata(string controlName, string controlSettings, string controlType, string controlKind, bool controlIsBuffered)
        {
            // All five control values are replaced together, and the facet counts as present after
            // any call, including one with null strings.
            ControlSettings = controlSettings;
            ControlName = controlName;
            ControlType = controlType;
            ControlKind = controlKind;
            ControlIsBuffered = controlIsBuffered;
            _controlMetadataExists = true;
        }

        /// <summary>
        /// Sets source-specific metadata.
        /// </summary>
        /// <param name="source">The unique source id of where the data came from.</param>
        public void SetSourceMetadata(string source)
        {
            // Setting a null source still marks the facet present, since the flag ignores the
            // value.
            Source = source;
            _sourceMetadataExists = true;
        }

        /// <summary>
        /// Sets the type of document that created the metadata
        /// </summary>
        /// <param name="docType"></param>
        public void SetDocumentSourceMetadata(string docType)
        {
            DocumentTypeIdentifier = docType;
            _documentMetadataExists = true;
        }

        /// <summary>
        /// Sets timing-specific metadata.
        /// </summary>
        /// <param name="timestamp">The acquisition timestamp of the first data value.</param>
        public void SetTimingMetadata(PrecisionDateTime timestamp)
        {
            Timestamp = timestamp;
            _timingMetadataExists = true;
        }

        /// <summary>
        /// Sets length-specific metadata.
        /// </summary>
        /// <param name="length">The length of the data.</param>
        public void SetIndexableDataMetadata(int length)
        {
            // A negative length leaves the facet hidden from QueryService but still stores the
            // value, so Length may read negative. A later call with a negative value hides a facet
            // an earlier call had exposed. Zero counts as present.
            _indexableDataMetadataExists = length >= 0;
            Length = length;
        }

        #region IServiceProvider Members

        /// <summary>
        /// Returns an instance of type T with the provided service data.
        /// </summary>
        /// <typeparam name="T">The type of object that should be returned.</typeparam>
        /// <returns>an instance of type T or null.</returns>
        public T QueryService<T>() where T : class
        {
            // Matching uses exact type equality, so asking for a base or derived interface of
            // these five returns null. Asking for a type this class does not implement also
            // returns null.
            if (typeof(T) == typeof(IControlMetadata) && _controlMetadataExists)
            {
                return this as T;
            }
            else if (typeof(T) == typeof(ISourceMetadata) && _sourceMetadataExists)
            {
                return this as T;
            }
            else if (typeof(T) == typeof(ITimingMetadata) && _timingMetadataExists)
            {
                return this as T;
            }
            else if (typeof(T) == typeof(IIndexableDataMetadata) && _indexableDataMetadataExists)
            {
                return this as T;
            }
            else if (typeof(T) == typeof(IDocumentMetadata) && _documentMetadataExists)
            {
                return this as T;
            }
            // Reached for any unknown T, or when the matching facet's setter has never run.
            return null;
        }

        /// <summary>
        /// The facet of type T, as the data elements ask their metadata for it.
        /// </summary>
        QueryResult<T> IQueryService.QueryService<T>() => new QueryResult<T>(QueryService<T>());

        #endregion

        #region Helper Methods

        /// <summary>
        /// To be used if the source supports configuring aliases for signals.
        /// </summary>
        public string AliasTag { get; private set; }

        /// <summary>
        /// Convinenece method to help static CreatePanel call the correct document type method
        /// </summary>
        /// <param name="document">the envoy that is being asked about.</param>
        /// <returns>the binding keyword used to describe the type.</returns>
        public static BindingKeyword GetDocumentType(Document document) => document.DocumentManager.FileTypeManager.GetFileTypeInfo(document.Envoy).ModelDefinitionType;

        #endregion
    }
}
