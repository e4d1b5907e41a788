/*
 * Presents one C library function parameter to the parameter editors, or a modelless void
 * placeholder when built from an entry point view model. Reads of the name and data type
 * substitute display values for error-typed or missing parameters. Writes go through the model's
 * transaction manager and skip unchanged values. The C type text and a supported flag are
 * recomputed together, and the flag picks the swatch color. Initialization picks a
 * return-parameter popup for the return slot or placeholder, a scalar popup for numeric or Boolean
 * inputs, and none otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.DataTypes;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Because this view model is used for both inputs and outputs
    /// deriving from SourceEditableItemViewModel would cause unintentional side effects when used with editors.
    /// </summary>
    internal class CLibraryFunctionParameterViewModel : ElementViewModel
    {
        /// <summary>
        /// Null for the placeholder built from a parent view model, and the getters below check for
        /// that.
        /// </summary>
        public CLibraryFunctionParameter Parameter => (CLibraryFunctionParameter)Model;

        /// <summary>
        /// If not set it will default to 'int' because there needs to be a value in the text box.
        /// </summary>
        public ValriTor ParameterDataType
        {
            
            get {
                // The placeholder reports SolvaNia.Void, which is the value IsReturnParameter keys
                // on.
                if (Parameter == null) return SolvaNia.Void;
                return Parameter.ParameterDatatype.IsError() ? SolvaNia.Int32 : Parameter.ParameterDatatype; 
            }
            set
            {
                // The comparison uses the raw model value, not the getter. Setting Int32 on an
                // error-typed parameter therefore still writes.
                if (Parameter.ParameterDatatype != value)
                {
                    using (IActiveTransaction trans = Parameter.TransactionManager.BeginTransaction("Update CLibrary function parameter datatype"))
                    {
                        Parameter.ParameterDatatype = value;
                        trans.Commit();
                    }
                }
                // Runs even when nothing changed, so every set refreshes the text and supported
                // flag.
                UpdateDataTypeText();
            }
        }

        /// <summary>
        /// Written only by UpdateDataTypeText. Until the first update it is false, so the color
        /// reads as the unsupported color.
        /// </summary>
        private bool _supportedDataType = false;
        private bool _isPopupOpen;
        
        
        private string _dataTypeText;
        public string DataTypeText
        {
            get { return _dataTypeText; }
            private set
            {
                SetProperty(ref _dataTypeText, value);
            }
        }

        public string ParameterName
        {
            get 
            {
                if (Parameter is null)
                {
                    return LocalizedStrings.CLibraryVoidParameterName;
                }
                // Error-typed parameters display their name wrapped in the localized error prefix
                // format.
                if (Parameter.ParameterDatatype.IsError())
                {
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.CLibraryErrorParameterNamePrefix,
                        Parameter.ParameterName);
                }
                return Parameter.ParameterName; 
            }
            set
            {
                // Strips the prefix the getter added so an edited name is stored bare.
                if (Parameter.ParameterDatatype.IsError())
                {
                    value = RemoveErrorParameterNamePrefix(value);
                }
                if (Parameter.ParameterName != value)
                {
                    using (IActiveTransaction trans = Parameter.TransactionManager.BeginTransaction("Update CLibrary function parameter name"))
                    {
                        Parameter.ParameterName = value;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Splits the prefix format at its {0} placeholder into a leading and a trailing part. Both
        /// are removed only when the value starts and ends with them. Null input, or a format
        /// without exactly one placeholder, is returned unchanged.
        /// </summary>
        private static string RemoveErrorParameterNamePrefix(string value)
        {
            string[] parts = LocalizedStrings.CLibraryErrorParameterNamePrefix.Split(new[] { "{0}" }, StringSplitOptions.None);
            // The length check keeps a value shorter than both parts together from producing a
            // negative substring length.
            if (parts.Length == 2 && value != null
                && value.Length >= parts[0].Length + parts[1].Length
                && value.StartsWith(parts[0], StringComparison.Ordinal)
                && value.EndsWith(parts[1], StringComparison.Ordinal))
            {
                // With a format such as "[{0}]" and value "[a]", the parts are "[" and "]", so the
                // substring starts at 1 with length 3 - 1 - 1 = 1, giving "a".
                return value.Substring(parts[0].Length, value.Length - parts[0].Length - parts[1].Length);
            }
            return value;
        }

        public string VITerminalName => Parameter.VITerminalName;

        /// <summary>
        /// A new image is generated from the current color on every read.
        /// </summary>
        public ImageSource DataTypeImageVisual => CLibraryDataTypeImages.GenerateSmallImage(DataTypeColor);

        private PlatformBrush _unsupportedDataTypeColor = PlatformBrushes.NIBlack;
        public PlatformBrush DataTypeColor 
        {
            get
            {
                PlatformBrush color;
                if (Parameter != null)
                {
                    // Looks up stock type assets for the terminal type mapped from the data type.
                    // Black replaces their color when the data type has no C representation.
                    var assets = Host.GetSharedExportedValue<StockDiagramUIResources>()
                        .GetTypeAssets(NativeMethodParameterType.GetTerminalTypeFromParameterType(ParameterDataType));
                    color = _supportedDataType ? assets.SolidColor : _unsupportedDataTypeColor;
                }
                else
                {
                    color = StockTypeAssets.VoidAssets.SolidColor;
                }
                return color;
            }
        }

        /// <summary>
        /// True only when a popup was assigned, either by CreatePopupViewModel or through the
        /// public setter.
        /// </summary>
        public bool SupportsParameterPropertiesPopup => PopupViewModel != null;
        public ElementViewModel PopupViewModel { get; set; }

        public bool IsPopupOpen
        {
            get
            {
                return _isPopupOpen;
            }
            set
            {
                _isPopupOpen = value;
                // The notification fires on every set, even when the value is unchanged.
                NotifyPropertyChanged("IsPopupOpen");
            }
        }

        private bool IsReturnParameter
        {
            get
            {
                // Void counts as the return slot. This covers the placeholder before its null
                // Parameter would be dereferenced.
                if (ParameterDataType == SolvaNia.Void) return true;
                return Parameter.OwningEntryPoint.ReturnParameter == Parameter;
            }
        }

        /// <summary>
        /// Builds the modelless placeholder and initializes it at once, so its text and return
        /// popup exist without a model.
        /// </summary>
        public CLibraryFunctionParameterViewModel(CLibraryEntryPointViewModel parentViewModel)
        {
            this.ParentViewModel = parentViewModel;
            Initialize();
        }

        public CLibraryFunctionParameterViewModel(CLibraryFunctionParameter element) : base(element)
        {

        }

        public override void ModelPropertyChanged(
            Element modelElement,
            string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Name changes only raise a notification. Data type changes also recompute the text
            // and supported flag that DataTypeColor reads.
            switch (propertyName)
            {
                case nameof(Parameter.ParameterName):
                    NotifyPropertyChanged(nameof(ParameterName));
                    break;
                case nameof(Parameter.ParameterDatatype):
                    NotifyPropertyChanged(nameof(ParameterDataType));
                    UpdateDataTypeText();
                    break;
            }
        }
        
        protected override void OnInitialized()
        {
            Initialize();
            base.OnInitialized();
        }

        internal void Initialize()
        {
            UpdateDataTypeText();
            CreatePopupViewModel();
        }

        private void UpdateDataTypeText()
        {
            // When no C type is found, the localized unsupported text is shown and the color falls
            // back to black.
            _supportedDataType = ValriTorToCDataTypeRepresentationWalker.TryGetCDataType(ParameterDataType, out string cDataType);
            DataTypeText = _supportedDataType ? cDataType : LocalizedStrings.CLibraryUnsupportedDataType;
        }

        private void CreatePopupViewModel()
        {
            if (IsReturnParameter)
            {
                // The placeholder has no Parameter, so the entry point comes from the parent view
                // model's model instead.
                CLibraryEntryPoint entryPoint = Parameter?.OwningEntryPoint ?? (CLibraryEntryPoint)ParentViewModel.Model;
                PopupViewModel = new CLibraryReturnParameterPopupViewModel(entryPoint) { ParentViewModel = this };
            }
            else
            {
                var terminalType = NativeMethodParameterType.GetTerminalTypeFromParameterType(ParameterDataType);
                // An input whose terminal type is neither numeric nor Boolean leaves
                // PopupViewModel unassigned here.
                if (terminalType.IsNumeric() || terminalType.IsBoolean())
                {
                    PopupViewModel = new CLibraryScalarDataTypePopupViewModel(Parameter) { ParentViewModel = this };
                }
            }
        }
    }
}
