using System;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// An implementation of <see cref="IDataElement"/> for LabVIEW controls.
    /// This provides a basic type and value interpretation for element types based on settings of the control.
    /// </summary>
    internal class ControlDataElement : IDataElement, IControlMetadata, ITimingMetadata
    {
        private readonly UIModel _control;
        private readonly DataItem _dataItem;
        private readonly Lazy<string> _controlSettingsLazy;

        /// <summary>
        /// Creates an instance of ControlDataElement from a <see cref="DataElementInfo"/> object
        /// </summary>
        /// <param name="dataItem">The DataItem to copy from</param>
        /// <param name="control">The control the DataItem belongs to</param>
        /// <param name="source">The source of the control</param>
        /// <param name="sourceType">The definition type of the source.</param>
        /// <param name="timestamp">When the control entered the data pool in UTC.</param>
        public ControlDataElement(DataItem dataItem, UIModel control, string source, BindingKeyword sourceType, PrecisionDateTime timestamp)
            : this(dataItem, control, source, timestamp)
        {
            // Runs after the chained constructor, which leaves DocumentTypeIdentifier unset.
            DocumentTypeIdentifier = sourceType.ToString();
        }

        /// <summary>
        /// Creates an instance of ControlDataElement from a <see cref="DataElementInfo"/> object
        /// </summary>
        /// <param name="dataItem">The DataItem to copy from</param>
        /// <param name="control">The control the DataItem belongs to</param>
        /// <param name="document">The source that contains the control.</param>
        /// <param name="timestamp">When the control entered the data pool in UTC.</param>
        public ControlDataElement(DataItem dataItem, UIModel control, Shell.Document document, PrecisionDateTime timestamp)
            : this(dataItem, control, document.DocumentName, document.Envoy.ModelDefinitionType, timestamp)
        {
        }

        /// <summary>
        /// Creates an instance of ControlDataElement from a <see cref="DataElementInfo"/> object
        /// </summary>
        /// <param name="dataItem">The DataItem to copy from</param>
        /// <param name="control">The control the DataItem belongs to</param>
        /// <param name="source">The source of the control</param>
        /// <param name="timestamp">When the control entered the data pool in UTC.</param>
        public ControlDataElement(DataItem dataItem, UIModel control, string source, PrecisionDateTime timestamp)
        {
            _dataItem = dataItem;
            _control = control;
            Source = source;
            Timestamp = timestamp;

            // Settings are computed lazily, once, on first read of ControlSettings; later reads
            // return the cached string.
            _controlSettingsLazy = new Lazy<string>(ComputeControlSettings);
        }

        /// <summary>
        /// Compute the element's control settings
        /// </summary>
        private string ComputeControlSettings()
        {
            // With no control there are no settings to capture, so the result is an empty string.
            if (_control == null)
            {
                return string.Empty;
            }

            // The transaction is never committed, so resetting the value to default applies only
            // while the copy is made and is dropped on dispose. The settings string therefore
            // holds the default value, not the current data.
            using (_dataItem.TransactionManager.BeginTransaction("Temporary DataItem clearing", TransactionPurpose.NonObservable))
            {
                _dataItem.DefaultValue = _dataItem.DataType.CreateDefaultValue();
                _dataItem.ResetToDefault();

                try
                {
                    var controlToCopyToStringFrom = RemoveTypeDefinitionFromElementIfNecessary(_control);
                    // The copy is taken from a clone with no typedef links when the control or its
                    // direct components depend on a typedef.
                    return CopyElementToStringProhibitingCookies(controlToCopyToStringFrom);
                }
                catch (NullReferenceException ex)
                {
                    // A null reference during the copy is logged and yields empty settings; other
                    // exceptions reach the caller of ControlSettings.
                    Log.ReportErrorInternal(473151295, ex);
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Copies a source model element to a string.
        /// An exception is thrown if any cookies are present in the copied element.
        /// </summary>
        /// <param name="element">The element to copy to a string</param>
        private string CopyElementToStringProhibitingCookies(Element element)
        {
            var selection = new ElementSelection();
            {
                selection.SelectedElements.AddRange(element.ToEnumerable());
            }
            // Cookies are checked after the copy script is built, and any cookie makes the copy
            // fail.
            string copyElement = selection.CopyMergeScript(element.Host, true);

            if (selection.Cookies.Any())
            {
                // we don't expect the UIModel copied to produce cookies
                throw new InvalidOperationException("how did we get cookies when they are prohibited?");
            }

            return copyElement;
        }

        /// <summary>
        /// If necessary, makes a clone of the given UIModel and removes 
        /// type definition dependencies from it. If no dependency issue
        /// can be detected or fixed, the exact given UIModel will be 
        /// returned instead.
        /// 
        /// This method copies the UIModel argument into a temporary VI,
        /// preferring this over other alternatives (e.g. cloning 
        /// in-place) due a greater likelihood of success. Other alternatives run into all 
        /// sorts of odd issues with typedef'd parents, parent signals, 
        /// faults, copy rules, cookies, etc. LabVIEW VIs are complex creatures;
        /// this method simply tries to handle any issues that may 
        /// arise in the specific circumstances of this class of objects.
        /// </summary>
        private UIModel RemoveTypeDefinitionFromElementIfNecessary(UIModel control)
        {
            // Checks the stored control and not the argument; this class only passes _control
            // here.
            if (!HasTypeDefinitionDependencyInHierarchy(_control))
            {
                return control;
            }

            // The scratch identifier dictionary keeps the clone's identifiers out of the real one.
            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                var dummyVI = ScratchVIHelper.CreateScratchVI(_control.Host);

                UIModel clonedControl;
                using (var trans = dummyVI.TransactionManager.BeginTransaction("Copy/merge cloned control into dummy source file", TransactionPurpose.NonObservable))
                {
                    var mergeScriptBuilder = MergeScriptBuilder.Create(Enumerable.Repeat(_control, 1), _control.Host);
                    // If the paste yields no UIModel, clonedControl is null and the removal step
                    // below throws.
                    clonedControl = dummyVI.FrontPanel.Paste(mergeScriptBuilder.ToString(), _control.Host).OfType<UIModel>().FirstOrDefault();
                    trans.Commit();
                }

                using (var trans = dummyVI.TransactionManager.BeginTransaction("Remove typedef dependencies from cloned control.", TransactionPurpose.NonObservable))
                {
                    RemoveTypeDefinitionFromElementRecursively(clonedControl);
                    trans.Commit();
                }

                return clonedControl;
            }
        }

        /// <summary>
        /// Looks only at the control and its direct UIModel components, not at deeper levels, while
        /// removal recurses through all of them.
        /// </summary>
        private bool HasTypeDefinitionDependencyInHierarchy(UIModel control)
        {
            if (TypeDefinitionSupport.HasTypeDefinitionDependency(control))
            {
                return true;
            }

            foreach (var controlComponent in control.Components.OfType<UIModel>())
            {
                if (TypeDefinitionSupport.HasTypeDefinitionDependency(controlComponent))
                {
                    return true;
                }
            }

            return false;
        }

        private void RemoveTypeDefinitionFromElementRecursively(UIModel control)
        {
            var controlType = control.GetControlTypeWithTypeDefinition();
            // A link is removed only when the type is a typedef and the helper says its
            // non-encapsulated typedef should go.
            if (TypeDefinitionDataHelpers.ShouldRemoveNonEncapsulatedTypeDefinition(controlType) && controlType.IsTypedef())
            {
                TypeDefinitionHelpers.DisconnectFromTypeDefinition(control);
            }

            foreach (var controlComponent in control.Components.OfType<UIModel>())
            {
                RemoveTypeDefinitionFromElementRecursively(controlComponent);
            }
        }

        /// <summary>
        /// Control settings of the data element
        /// </summary>
        public string ControlSettings
        {
            get
            {
                return _controlSettingsLazy.Value;
            }
        }

        /// <summary>
        /// The name of the control for which this dataElement was created
        /// </summary>
        public string ControlName
        {
            get
            {
                return _dataItem.Name;
            }
        }

        /// <summary>
        /// The NI Type of the data.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                DataItemEditor editor = new DataItemEditor(_dataItem);
                if (_dataItem.IsBuffered)
                {
                    // For buffered items the element type comes from the current history buffer,
                    // so it can change as the buffer changes.
                    return BufferedDataHelpers.GetDataElementTypeFromHistoryBuffer(_dataItem.DataType, editor.CurrentValue);
                }
                return _dataItem.DataType;
            }
        }

        /// <summary>
        /// The name of this data element.
        /// </summary>
        public string Name
        {
            get { return _dataItem.Name; }
        }

        /// <summary>
        /// Gets the current value of the data element.
        /// </summary>
        public object Value
        {
            get
            {
                DataItemEditor editor = new DataItemEditor(_dataItem);
                object result = editor.CurrentValue;
                if (_dataItem.IsBuffered)
                {
                    result = BufferedDataHelpers.HistoryBufferToArray(result, _dataItem.DataType);
                }

                // A null array value becomes an allocated default array, so callers of an array
                // type never get null.
                if (result == null && DataType.IsArray())
                {
                    result = DataType.CreateAllocatedDefaultArrayValueForEditTime();
                }

                return result;
            }
        }

        public Task<object> GetValueAsync()
        {
            // This never throws exceptions.
            return Task.FromResult(Value);
        }

        /// <summary>
        /// This data element is always valid.
        /// </summary>
        public bool IsValidValue
        {
            get { return true; }
        }

        /// <summary>
        /// The source of this data element.
        /// </summary>
        public string Source { get; private set; }

        /// <see cref="ISourceMetadata.DocumentTypeIdentifier"/>
        public string DocumentTypeIdentifier { get; private set; }

        public PrecisionDateTime Timestamp { get; private set; }

        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // Capture settings from the control come first, then a default wrapper over the
            // control's IncludeInCapture flag.
            if (typeof(T) == typeof(ICaptureSettings))
            {
                // With no control there is nothing to query, so the default result is used.
                var result = _control != null ? _control.QueryService<T>() : default(QueryResult<T>);

                var visualControl = _control as VisualModel;
                if (visualControl != null)
                {
                    ICaptureSettings settings = new DefaultCaptureSettings(visualControl);
                    result = result.AppendedWith(new QueryResult<T>((T)settings));
                }
                return result;
            }
            if (typeof(T) == typeof(IControlMetadata)
            || typeof(T) == typeof(ISourceMetadata)
            || typeof(T) == typeof(ITimingMetadata))
            {
                return new QueryResult<T>(this as T);
            }
            else
            {
                // Any other service gives the default QueryResult, not a result holding this
                // object.
                return default(QueryResult<T>);
            }
        }

        /// <summary>
        /// The control type of this data element.
        /// </summary>
        public string ControlType => _control?.Documentation?.Name ?? string.Empty;

        /// <summary>
        /// The control kind of this data element.
        /// </summary>
        public string ControlKind => _control?.SpecificKind ?? string.Empty;

        /// <summary>
        /// The control buffered state of this data element.
        /// </summary>
        public bool ControlIsBuffered => _dataItem.IsBuffered;

        /// <summary>
        /// Capture settings that always allow capture as a specific item and read and write the
        /// model's IncludeInCapture directly.
        /// </summary>
        private class DefaultCaptureSettings : ICaptureSettings
        {
            private readonly VisualModel _model;

            public DefaultCaptureSettings(VisualModel model)
            {
                _model = model;
            }

            public bool CanBeCapturedAsSpecificItem
            {
                get { return true; }
            }

            public bool IncludeInCapture
            {
                get
                {
                    return _model.IncludeInCapture;
                }
                set
                {
                    _model.IncludeInCapture = value;
                }
            }
        }
    }
}
