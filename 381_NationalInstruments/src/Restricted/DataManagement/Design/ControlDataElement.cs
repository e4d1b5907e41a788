using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.SourceModel.Widgets;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// An <see cref="IDataElement"/> for data from a <see cref="DataControl"/>.
    /// </summary>
    internal class ControlDataElement : IDataElement, IControlMetadata, NationalInstruments.DataManagement.SourceModel.ISourceMetadata, ITimingMetadata
    {
        private readonly UIModel _control;
        private readonly MocCommon.SourceModel.DataItem _dataItem;
        private readonly Lazy<string> _controlSettingsLazy;

        /// <summary>
        /// Constructs a new instance of the <see cref="DataManagement.Design.ControlDataElement"/> class.
        /// </summary>
        public ControlDataElement(MocCommon.SourceModel.DataItem dataItem, UIModel control, string source, PrecisionDateTime timestamp)
        {
            _dataItem = dataItem;
            _control = control;
            Source = source;
            Timestamp = timestamp;

            // The settings are computed lazily, on first read, because the work clones the control
            // into a temporary document.
            _controlSettingsLazy = new Lazy<string>(ComputeControlSettings);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="DataManagement.Design.ControlDataElement"/> class.
        /// </summary>
        public ControlDataElement(MocCommon.SourceModel.DataItem dataItem, UIModel control, string source, BindingKeyword sourceType, PrecisionDateTime timestamp)
            : this(dataItem, control, source, timestamp)
        {
            // Here sourceType must not be null, because ToString is called on it.
            DocumentTypeIdentifier = sourceType.ToString();
        }

        /// <param name="dataItem">The array data.</param>
        /// <param name="document">The document of the source of the array.</param>
        /// <param name="control">The array model itself.</param>
        /// <param name="timestamp">The timestamp of the data.</param>
        public ControlDataElement(MocCommon.SourceModel.DataItem dataItem, UIModel control, Document document, PrecisionDateTime timestamp)
            : this(dataItem, control, document.DocumentName, document.Envoy.ModelDefinitionType, timestamp)
        {
        }

        private string ComputeControlSettings()
        {
            // With no control there is nothing to clone, so the recorded settings are an empty
            // string.
            if (_control == null)
            {
                // Not having control model data should be an unlikely scenario and is only handled here to avoid
                // crashing in a case where the control cloning code throws on some odd use case.
                return string.Empty;
            }

            // This is used to temporarily clear out the data so _only_ the data model properties are tracked and
            // split off.
            using (_dataItem.TransactionManager.BeginTransaction("Temporary DataItem clearing",
                TransactionPurpose.SystemInternal))
            {
                // Both the default and the current value are reset, so the serialized settings
                // hold no captured data.
                _dataItem.DefaultValue = _dataItem.DataType.CreateDefaultValue();
                _dataItem.ResetToDefault();

                // We don't want to cache things in the middle of this. The script created to capture the data returns
                // a portion of the source model from a different host and deserializes it. These cached dependencies
                // will never be valid after this code is executed (hence why we use MergeScriptBuilder for copying and
                // not the copy constructor).
                using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
                {
                    // The copy is pasted into a temporary VI on the same host, so the original
                    // front panel is never changed.
                    NationalInstruments.VI.SourceModel.VirtualInstrument dummyVI = NationalInstruments.DataManagement.Design.DataDepotVIHelpers.GenerateTemporaryVI(_control.Host);

                    NationalInstruments.SourceModel.UIModel newPanelControl;
                    using (var createNewPanelControl = dummyVI.TransactionManager.BeginTransaction(
                        "Copy/merge cloned control into dummy source file", TransactionPurpose.SystemInternal))
                    {
                        // We don't want to copy unmodified children (i.e. the terminals) from the original control
                        // model because some features will complain about it having a non-null parent.
                        var mergeScript = MergeScriptBuilder.Create(Enumerable.Repeat(_control, 1), _control.Host);
                        // Only the first UIModel from the paste is kept; the result is null if the
                        // paste returns none.
                        newPanelControl = dummyVI.FrontPanel.Paste(mergeScript.ToString(), _control.Host).OfType<NationalInstruments.SourceModel.UIModel>().FirstOrDefault();
                        createNewPanelControl.Commit();
                    }

                    // This clears us of most dependencies, however there is still a DataTypeHost/Destination
                    // pairing on the datatype. This is not a circular reference so we leave it for now.

                    if (newPanelControl != null)
                    {
                        using (var removeTypeDefDependencies = dummyVI.TransactionManager.BeginTransaction(
                            "Remove typedef dependencies from cloned control." ,TransactionPurpose.SystemInternal))
                        {
                            // Type definitions are removed from the copy and all its nested
                            // controls, so the stored settings do not depend on those definitions.
                            RemoveTypeDefinitionFromElementRecursively(newPanelControl);
                            removeTypeDefDependencies.Commit();
                        }
                    }

                    // A paste that gave no control yields empty settings.
                    return newPanelControl?.CopyElementToStringProhibitingCookies() ?? string.Empty;
                }
            }
        }

        private void RemoveTypeDefinitionFromElementRecursively(UIModel control)
        {
            // The type definition is disconnected only when it both should be removed and actually
            // is a typedef.
            var nid = control.GetControlTypeWithTypeDefinition();
            if (TypeDefinitionDataHelpers.ShouldRemoveNonEncapsulatedTypeDefinition(nid) && nid.IsTypedef())
            {
                control.DisconnectFromTypeDefinition();
            }

            foreach (var e in control.Components.OfType<NationalInstruments.SourceModel.UIModel>())
            {
                RemoveTypeDefinitionFromElementRecursively(e);
            }
        }

        /// <summary>
        /// The settings of the control when recorded.
        /// </summary>
        public string ControlSettings
        {
            get { return _controlSettingsLazy.Value; }
        }

        /// <summary>
        /// The name of the control when this data was captured.  This will be the same as <see cref="Name"/>.
        /// </summary>
        public string ControlName
        {
            get { return _dataItem.Name; }
        }

        // IDataElement implementation:

        /// <summary>
        /// The live type of the data element.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                // A buffered item reports the element type of its history buffer instead of the
                // buffer type.
                DataItemEditor editor = new DataItemEditor(_dataItem);

                // Unit data is wrapped in history buffers, but shouldn't report this as the
                // type to the rest of DataManagement. So let's unwrap it here and lie.
                if (_dataItem.IsBuffered)
                {
                    return BufferedDataHelpers.GetDataElementTypeFromHistoryBuffer(_dataItem.DataType, editor.CurrentValue);
                }
                else
                {
                    return _dataItem.DataType;
                }
            }
        }

        /// <summary>
        /// The name of the control.
        /// </summary>
        public string Name
        {
            get { return _dataItem.Name; }
        }

        /// <summary>
        /// The value of the control.
        /// </summary>
        public object Value
        {
            get
            {
                DataItemEditor editor = new DataItemEditor(_dataItem);

                object result = editor.CurrentValue;

                // UnitDataControls contain history buffers, but don't tell anyone that.
                // Here we verify that the data is one of the history buffers and then
                // transform it into a regular array for the rest of DM to use (DM doesn't know
                // to interpret the history buffer data).
                if (_dataItem.IsBuffered)
                {
                    // Buffered data is returned as a plain array, so readers never see the history
                    // buffer layout.
                    result = BufferedDataHelpers.HistoryBufferToArray(result, _dataItem.DataType);
                }

                // A missing array value becomes an allocated default array, so readers get an
                // empty array instead of null.
                if ((result == null) && DataType.IsArray())
                {
                    result = DataType.CreateAllocatedDefaultArrayValue();
                }

                return result;
            }
        }

        /// <summary>
        /// An async wrapper around <see cref="IDataElement.Value"/>.
        /// </summary>
        public Task<object> GetValueAsync()
        {
            // The value is read in the calling thread; the task has already finished when it is
            // returned.
            return Task.FromResult(Value);
        }

        /// <summary>
        /// Gets whether the <see cref="Value"/> is valid for this data type.
        /// </summary>
        public bool IsValidValue
        {
            get { return true; }
        }

        /// <summary>
        /// Selects the IPanel that <see cref="Value"/> is associated with.
        /// </summary>
        /// <remarks>In the future, this is most likely to enable indexing multiple VIs.</remarks>
        public string Source { get; }

        /// <summary>
        /// The type of document which created this data element.
        /// </summary>
        public string DocumentTypeIdentifier { get; }

        /// <summary>
        /// The time at which this data element was created
        /// </summary>
        public PrecisionDateTime Timestamp { get; }

        /// <summary>
        /// Queries the element for a service of type <c>T</c>.
        /// </summary>
        /// <typeparam name="T">The type of service desired, such as <see cref="ICaptureSettings"/>.</typeparam>
        /// <returns>The service, and possibly its priority; or <c>null</c> if the service isn't found.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            if (typeof(T) == typeof(ICaptureSettings))
            {
                // The control's own capture settings come first, and default settings are added
                // after them when the control is a VisualModel; with no control the default result is used.
                QueryResult<T> result = _control != null ? _control.QueryService<T>() : default(QueryResult<T>);

                if (_control is VisualModel control)
                {
                    ICaptureSettings captureSettings = new DefaultCaptureSettings(control);
                    result = result.AppendedWith(new QueryResult<T>((T)captureSettings));
                }

                return result;
            }

            // We implement this interface just so that other implementers can query for other metadata using the same service pattern.
            if (typeof(T) == typeof(IControlMetadata) || typeof(T) == typeof(NationalInstruments.DataManagement.SourceModel.ISourceMetadata) || typeof(T) == typeof(ITimingMetadata))
            {
                // Every metadata interface is served by this same object.
                return new QueryResult<T>(this as T);
            }

            // Any other service type gives an empty result.
            return default(QueryResult<T>);
        }

        /// <summary>
        /// The type of the control received.  Typically the name of a kind (e.g., "Numeric", "Boolean", "Table", "Waveform", etc.
        /// </summary>
        public string ControlType
        {
            get { return _control?.Documentation?.Name ?? string.Empty; }
        }

        /// <summary>
        /// Both <see cref="ControlType"/> and <see cref="ControlKind"/> are intended to give a reasonable impression of what the control is.
        /// The kind is more specific (e.g., Integer, Boolean, Waveform, etc), while the type is more general (e.g., Numeric, Boolean, Table, and Graph respectively.)
        /// Note that the list of valid kinds includes a few values that are not exchangeable.  ClusterDataValuePresenter and GraphDataValuePersenter fall in this category.
        /// </summary>
        public string ControlKind
        {
            get { return _control?.SpecificKind ?? string.Empty; }
        }

        /// <summary>
        /// Gets the buffered state of the element corresponding to this data element.
        /// </summary>
        public bool ControlIsBuffered { get { return _dataItem.IsBuffered; } }

        /// <summary>
        /// OnPrivateCapture set at the callers request, but this DataElement's
        /// esibility to consume the data outlives the type and newly captured data shouldn't
        /// effect this old data.
        /// </summary>
        private class DefaultCaptureSettings : ICaptureSettings
        {
            private readonly VisualModel _model;

            /// <summary>
            /// Creates a new instance of the <see cref="DataManagement.Design.DefaultCaptureSettings"/> class.
            /// </summary>
            public DefaultCaptureSettings(VisualModel model)
            {
                _model = model;
            }

            /// <copydoc cref="ICaptureSettings.CanBeCapturedAsSpecificItem"/>
            public bool CanBeCapturedAsSpecificItem { get { return true; } }

            /// <copydoc cref="ICaptureSettings.IncludeInCapture"/>
            public bool IncludeInCapture
            {
                get { return _model.IncludeInCapture; }
                set { _model.IncludeInCapture = value; }
            }
        }
    }
}
