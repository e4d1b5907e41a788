namespace NationalInstruments.Design
{
    using NationalInstruments.Composition;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.DataTypeGallery.Models;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.PlatformFramework.Resources;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// View model class for visualizing fixed points
    /// </summary>
    public class RulerViewModel : ViewModelBase, IFixedPointConfigurationMessageProvider, IDataErrorInfo, IFixedPointConfiguration
    {
        /// <summary>
        /// The default pixels per bit
        /// </summary>
        public const uint PixelsPerBitDefault = 10;

        /// <summary>
        /// The preview field width.
        /// </summary>
        public static readonly GridLength PreviewFieldWidth = new GridLength(140);

        /// <summary>
        /// The histogram field width.
        /// </summary>
        public static readonly GridLength HistogramFieldWidth = new GridLength(100);

        private uint _pixelsPerBit = 10;
        private RulerScrollingSpeed _leftSpeed;
        private RulerScrollingSpeed _rightSpeed;
        private double _visibleWidth;
        private IFixedPointViewModel _fixedPointViewModel;
        private IFixedPointConfiguratorAnalysisData _analysisData;
        private bool _isSignedChecked;
        private int _yAxixMax;
        private int _yAxixMaxIntegral;
        private string _yAxisMaxLabel;
        private string _yAxisMinLabel;
        private int _analysisProgress;
        private bool _isAnalysisRunning;
        private bool _isWaitingForSuggestedType;
        private string _configurationText;
        private bool _allowLeftAdjustment;
        private bool _allowRightAdjustment;
        private bool _allowMovement;
        private bool _shouldShowSelection;
        private readonly bool _isScalarView;
        private bool _isFixedPointPrecisionLocked;
        private FixedPointConfigurationMessage _configurationMessage = null;

        /// <summary>
        /// Constructor for RulerViewModel
        /// </summary>
        /// <param name="fixedPointViewModel">The fixedpoint view model to use</param>
        public RulerViewModel(IFixedPointViewModel fixedPointViewModel)
        {
            this.Host = fixedPointViewModel.Host;
            _shouldShowSelection = true;
            _isScalarView = fixedPointViewModel.IsScalarView;

            this.FixedPointViewModel = fixedPointViewModel;

            _isSignedChecked = this.FixedPointViewModel.IsSigned;
            
            var adaptableFixedPointConfigurationEditor = fixedPointViewModel as IAdaptableFixedPointConfigurationEditor;
            // A view model that cannot adapt starts locked. An adaptable one starts unlocked only
            // when AdaptToEnteredData is set.
            _isFixedPointPrecisionLocked = adaptableFixedPointConfigurationEditor == null || !adaptableFixedPointConfigurationEditor.AdaptToEnteredData;

            _configurationText = FixedPointViewModelHelpers.GetTypeDescription(this.FixedPointViewModel);
            // These limits are enforced by ValidateProperty. CanSaveChanges states the range as 1
            // to 64, but checks it separately.
            this.MaximumWordLength = 64;
            this.MinimumWordLength = 1;
            this.DataTypeBars = Enumerable.Empty<DataTypeBarViewModelBase>();
            _allowLeftAdjustment = true;
            _allowRightAdjustment = true;
            _allowMovement = true;
            this.ApplyDataTypeChange = true;

            this.SaveChangesCommand = new ShellRelayCommand(OnSaveChanges, OnUpdateSaveChanges)
            {
                UniqueId = "NI.RulerViewModel:SaveEditingTypeConfiguration",
                LabelTitle = LocalizedStrings.RulerViewModel_Apply
            };

            this.CancelChangesCommand = new ShellRelayCommand(OnCancelChanges, OnUpdateCancelChanges)
            {
                UniqueId = "NI.RulerViewModel:CancelEditingTypeConfiguration",
                LabelTitle = LocalizedStrings.RulerViewModel_Cancel
            };

            this.SwitchFixedPointPrecisionLock = new ShellRelayCommand(OnSwitchFixedPointPrecisionLock)
            {
                UniqueId = "NI.RulerViewModel:SwitchFixedPointPrecisionLock"
            };
        }

        /// <summary>
        /// Gets a reference to the edit when one is present.
        /// </summary>
        public IDataTypeGalleryEditor GalleryEditor { get; private set; }

        /// <summary>
        /// The fixed point view model
        /// </summary>
        public IFixedPointViewModel FixedPointViewModel
        {
            get
            {
                return _fixedPointViewModel;
            }

            private set
            {
                // The handler moves from the old view model to the new one, so a replaced instance
                // stops driving this one.
                if (_fixedPointViewModel != value)
                {
                    if (_fixedPointViewModel != null)
                    {
                        _fixedPointViewModel.PropertyChanged -= OnFixedPointViewModelPropertyChanged;
                    }

                    _fixedPointViewModel = value;

                    if (_fixedPointViewModel != null)
                    {
                        _fixedPointViewModel.PropertyChanged += OnFixedPointViewModelPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// A boolean value that indicates if adaptation is in effect. A value of [false] indicates adapt to suggested,
        /// while a value of [true] indicates fixed selected data type.
        /// </summary>
        public virtual bool? IsFixedPointPrecisionLocked
        {
            get
            {
                return _isFixedPointPrecisionLocked;
            }

            set
            {
                // Null values are dropped and the lock keeps its state.
                if (_isFixedPointPrecisionLocked != value && value.HasValue)
                {
                    _isFixedPointPrecisionLocked = value.Value;
                    this.NotifyPropertyChanged(nameof(IsFixedPointPrecisionLocked));
                }
            }
        }

        /// <summary>
        /// Gets whether the lock control is enabled.
        /// </summary>
        public virtual bool IsLockEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Gets whether the type configuration text is enabled.
        /// </summary>
        public virtual bool IsConfigurationTextEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// The analysis data used to create the histogram graph
        /// </summary>
        public IFixedPointConfiguratorAnalysisData AnalysisData
        {
            get
            {
                return _analysisData;
            }

            private set
            {
                // The handler moves from the old analysis data to the new one. Setting the same
                // instance again does not subscribe twice.
                if (_analysisData != value)
                {
                    if (_analysisData != null)
                    {
                        _analysisData.PropertyChanged -= OnAnalysisDataPropertyChanged;
                    }

                    _analysisData = value;

                    if (_analysisData != null)
                    {
                        _analysisData.PropertyChanged += OnAnalysisDataPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value that indicates whether or not the current analysis data is an estimate. 
        /// </summary>
        public bool IsAnalysisDataEstimated
        {
            // The figures count as measured only when measured data exists and the type still
            // matches the initial type, ignoring modifiers. Any other type shows estimated
            // figures. AnalysisData must not be null here.
            get
            {
                var originalType = FixedPointViewModel.InitialFixedPointType;
                var currentType = FixedPointViewModel.FixedPointType;

                // if we don't have measured data, we have estimated data
                if (!AnalysisData.IsMeasuredDataAvailable)
                {
                    return true;
                }

                // if our types are equivalent (ignoring modifiers), then we have measured data and not estimated data
                return !currentType.EqualsWithoutModifiers(originalType);
            }
        }

        /// <summary>
        /// Gets the signal to noise ratio of the current analysis data.
        /// </summary>
        /// <returns>The signal to noise ratio of the current analysis data.</returns>
        public string AnalysisDataSignalToNoiseRatio
        {
            get
            {
                // The estimated and measured figures come from different properties on
                // AnalysisData. Which one is used follows IsAnalysisDataEstimated.
                var analysis = IsAnalysisDataEstimated ? AnalysisData.SignalToQuantizationNoiseRatio : AnalysisData.MeasuredSignalToQuantizationNoiseRatio;
                return FloatToString(analysis, "G4", false, IsAnalysisDataEstimated);
            }
        }

        /// <summary>
        /// Gets the maximum value of the current analysis data.
        /// </summary>
        /// <returns>The maximum value of the current analysis data.</returns>
        public string AnalysisDataMaximum
        {
            get { return FloatToString(AnalysisData.Maximum, "G8", false, false); }
        }

        /// <summary>
        /// Gets the minimum value of the current analysis data.
        /// </summary>
        /// <returns>The minimum value of the current analysis data.</returns>
        public string AnalysisDataMinimum
        {
            get { return FloatToString(AnalysisData.Minimum, "G8", false, false); }
        }

        /// <summary>
        /// Gets the overflow percentage of the current analysis data.
        /// </summary>
        /// <returns>The overflow percentage of the current analysis data.</returns>
        public string AnalysisDataOverflowPercentage
        {
            get
            {
                var analysis = IsAnalysisDataEstimated ? AnalysisData.OverflowPercentage : AnalysisData.MeasuredOverflowPercentage;
                return FloatToString(analysis, "G4", true, IsAnalysisDataEstimated);
            }
        }

        /// <summary>
        /// Gets the underflow percentage of the current analysis data.
        /// </summary>
        /// <returns>The underflow percentage of the current analysis data.</returns>
        public string AnalysisDataUnderflowPercentage
        {
            get
            {
                var analysis = IsAnalysisDataEstimated ? AnalysisData.UnderflowPercentage : AnalysisData.MeasuredUnderflowPercentage;
                return FloatToString(analysis, "G4", true, IsAnalysisDataEstimated);
            }
        }

        /// <summary>
        /// Gets the rounding percentage of the current analysis data.
        /// </summary>
        /// <returns>The rounding percentage of the current analysis data.</returns>
        public string AnalysisDataRoundingPercentage
        {
            // Rounding always uses RoundingPercentage, even when measured data applies. Only the
            // estimate marker follows IsAnalysisDataEstimated.
            get { return FloatToString(AnalysisData.RoundingPercentage, "G4", true, IsAnalysisDataEstimated); }
        }

        /// <summary>
        /// Percent and estimate wrappers are applied in that order, so an estimated percentage is
        /// the percent text wrapped in the estimate format. NaN and infinity are returned
        /// unwrapped.
        /// </summary>
        private string FloatToString(double value, string format, bool isPercentage, bool isEstimated)
        {
            var result = value.ToString(format, System.Globalization.CultureInfo.CurrentCulture);

            if (value.IsNanOrInfinity())
            {
                return result;
            }

            if (isPercentage)
            {
                result = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_NumberAsPercentFormat,result);
            }

            if (isEstimated)
            {
                result = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_NumberAsEstimateFormat,result);
            }

            return result;
        }

        /// <summary>
        /// The progress of the current analysis
        /// </summary>
        public int AnalysisProgress
        {
            get
            {
                return _analysisProgress;
            }

            private set
            {
                if (_analysisProgress != value)
                {
                    _analysisProgress = value;
                    this.NotifyPropertyChanged("AnalysisProgress");
                }
            }
        }

        /// <summary>
        /// Whether or not an analysis is running
        /// </summary>
        public bool IsAnalysisRunning
        {
            get
            {
                return _isAnalysisRunning;
            }

            private set
            {
                if (_isAnalysisRunning != value)
                {
                    _isAnalysisRunning = value;
                    this.NotifyPropertyChanged("IsAnalysisRunning");
                }
            }
        }

        /// <summary>
        /// States whether the type picker is still waiting for a suggested type to be available
        /// </summary>
        public bool IsWaitingForSuggestedType
        {
            get
            {
                return _isWaitingForSuggestedType;
            }

            protected set
            {
                if (_isWaitingForSuggestedType != value)
                {
                    _isWaitingForSuggestedType = value;
                    this.NotifyPropertyChanged("IsWaitingForSuggestedType");
                }
            }
        }

        /// <summary>
        /// The maximum word length of available data types
        /// </summary>
        public int MaximumWordLength { get; protected set; }

        /// <summary>
        /// The minimum word length of available data types
        /// </summary>
        public int MinimumWordLength { get; protected set; }

        /// <summary>
        /// The data type bars displayed in the editor
        /// </summary>
        public IEnumerable<DataTypeBarViewModelBase> DataTypeBars { get; protected set; }

        /// <summary>
        /// The height of the data type bar section, to show or hide the section based on data type bar count.
        /// </summary>
        public double DataTypeBarSectionHeight
        {
            get
            {
                // One extra 20-pixel row is added for the input warning. Example: 3 bars plus the
                // warning gives 80.
                return (this.ShowInputDataTypeBarWarning ? DataTypeBars.Count() + 1 : DataTypeBars.Count()) * 20;
            }
        }

        /// <summary>
        /// Whether a warning next to the input data type per the binary point alignment limit should be shown.
        /// </summary>
        public bool ShowInputDataTypeBarWarning { get; protected set; }

        /// <summary>
        /// Indicates what size the histogram should be at.
        /// </summary>
        public GridLength HistogramPreviewFieldWidth
        {
            get
            {
                if (!this.ShowHistogram)
                {
                    return new GridLength(0);
                }

                return HistogramFieldWidth;
            }
        }

        /// <summary>
        /// The speed that the left thumb is moving at
        /// </summary>
        public RulerScrollingSpeed LeftSpeed
        {
            get
            {
                return _leftSpeed;
            }

            set
            {
                if (_leftSpeed != value)
                {
                    _leftSpeed = value;
                    this.NotifyPropertyChanged("LeftSpeed");
                }
            }
        }

        /// <summary>
        /// The speed that the right thumb is moving at
        /// </summary>
        public RulerScrollingSpeed RightSpeed
        {
            get
            {
                return _rightSpeed;
            }

            set
            {
                if (_rightSpeed != value)
                {
                    _rightSpeed = value;
                    this.NotifyPropertyChanged("RightSpeed");
                }
            }
        }

        /// <summary>
        /// The visible width of the ruler
        /// </summary>
        public double VisibleWidth
        {
            get
            {
                return _visibleWidth;
            }

            set
            {
                if (_visibleWidth != value)
                {
                    _visibleWidth = value;
                    // Pixels per bit follows the width directly, so the ruler rescales each time
                    // the visible width changes.
                    PixelsPerBit = CalculatePixelsPerBit(_visibleWidth);
                    this.NotifyPropertyChanged(nameof(VisibleWidth));
                }
            }
        }

        /// <summary>
        /// The number of pixels per bit of the current type
        /// </summary>
        public uint PixelsPerBit
        {
            get
            {
                return _pixelsPerBit;
            }

            set
            {
                if (_pixelsPerBit != value)
                {
                    _pixelsPerBit = value;
                    this.NotifyPropertyChanged("PixelsPerBit");
                }
            }
        }

        /// <summary>
        /// Whether or not the histogram should be shown
        /// </summary>
        public bool ShowHistogram
        {
            get
            {
                return AnalysisData != null && AnalysisData.HasAnalysis;
            }
        }

        /// <summary>
        /// Whether or not the first row is visible
        /// </summary>
        public bool IsFirstRowVisible
        {
            get
            {
                // The first row shows only in scalar view and only while there is no histogram.
                return _isScalarView && !ShowHistogram;
            }
        }

        /// <summary>
        /// Whether or not the second row is visible
        /// </summary>
        public bool IsSecondRowVisible
        {
            get
            {
                return ShowHistogram;
            }
        }

        /// <summary>
        /// Determines whether or not the selection should be shown
        /// </summary>
        public bool ShouldShowSelection
        {
            get
            {
                return _shouldShowSelection;
            }

            set
            {
                if (_shouldShowSelection != value)
                {
                    // The thumbs depend on selection visibility, so their notifications are raised
                    // as well.
                    _shouldShowSelection = value;
                    this.NotifyPropertyChanged(nameof(ShouldShowSelection));
                    this.NotifyPropertyChanged(nameof(ShouldShowLeftThumb));
                    this.NotifyPropertyChanged(nameof(ShouldShowRightThumb));
                }
            }
        }

        /// <summary>
        /// Whether or not signed types are supported
        /// </summary>
        public virtual bool SupportsSign
        {
            get { return !this.FixedPointViewModel.IsComplex; }
        }

        /// <summary>
        /// The maximum y-axis value
        /// </summary>
        public int YAxisMax
        {
            get
            {
                return _yAxixMax;
            }

            set
            {
                if (_yAxixMax != value)
                {
                    _yAxixMax = value;
                    this.NotifyPropertyChanged(nameof(YAxisMax));
                }
            }
        }

        /// <summary>
        /// The maximum y-axis assuming an intergral value to scale by
        /// </summary>
        public int YAxisMaxIntegral
        {
            get
            {
                return _yAxixMaxIntegral;
            }

            set
            {
                if (_yAxixMaxIntegral != value)
                {
                    _yAxixMaxIntegral = value;
                    this.NotifyPropertyChanged(nameof(YAxisMaxIntegral));
                }
            }
        }

        /// <summary>
        /// The string representing the maximum y-axis label
        /// </summary>
        public string YAxisMaxLabel
        {
            get
            {
                return _yAxisMaxLabel;
            }

            set
            {
                if (_yAxisMaxLabel != value)
                {
                    _yAxisMaxLabel = value;
                    this.NotifyPropertyChanged(nameof(YAxisMaxLabel));
                }
            }
        }

        /// <summary>
        /// The string representing the minimum y-axis label
        /// </summary>
        public string YAxisMinLabel
        {
            get
            {
                return _yAxisMinLabel;
            }

            set
            {
                if (_yAxisMinLabel != value)
                {
                    _yAxisMinLabel = value;
                    this.NotifyPropertyChanged(nameof(YAxisMinLabel));
                }
            }
        }

        /// <summary>
        /// Whether or not the signed checked should be checked
        /// </summary>
        public bool IsSignedChecked
        {
            get
            {
                return _isSignedChecked;
            }

            // A check-box change counts as a user edit, so OnUserChangedType runs before the
            // notification.
            set
            {
                if (_isSignedChecked != value)
                {
                    _isSignedChecked = value;
                    this.FixedPointViewModel.IsSigned = value;

                    this.OnUserChangedType();
                    this.NotifyPropertyChanged(nameof(IsSignedChecked));
                }
            }
        }

        /// <summary>
        /// Allows the user to edit the type in the form "_W__I__F__"
        /// </summary>
        public string ConfigurationText
        {
            get
            {
                return _configurationText;
            }

            // Only text that passes validation is pushed into the fixed-point view model. Invalid
            // text is still stored and raised, so the binding can show the validation error beside
            // what the user typed.
            set
            {
                if (_configurationText != value)
                {
                    _configurationText = value;

                    if (ValidateProperty(nameof(ConfigurationText)) == null)
                    {
                        bool isComplex;
                        bool isSigned;
                        uint wordLength;
                        int integerBits;
                        int fractionalBits;

                        // This parses the stored text again even though validation has already
                        // parsed it. The values are used only if parsing succeeds.
                        if (TryParseTypeDescription(_configurationText, out isComplex, out isSigned, out wordLength, out integerBits, out fractionalBits))
                        {
                            // Setting these values raises PropertyChanged on the view model, which
                            // reaches OnFixedPointViewModelPropertyChanged. While
                            // IsEditingConfigurationText is set, that handler leaves the typed
                            // text alone instead of replacing it with the canonical description.
                            this.FixedPointViewModel.IsSigned = isSigned;
                            this.FixedPointViewModel.WordLength = wordLength;
                            this.FixedPointViewModel.IntegerBits = integerBits;
                            this.FixedPointViewModel.FractionalBits = fractionalBits;
                        }
                    }

                    // This first notify property changed has to take place so that input validation is written back to the text box.
                    this.NotifyPropertyChanged(nameof(ConfigurationText));

                    // The last notify has to take place so that the options or the edit view model are immediately notified that a user
                    // changed the type with respect to the text box. This ensures that all relevant validation and adaptation logic is fired.
                    // This should always happen last, because it is a final step after all relevant info has been updated.
                    this.NotifyUserChangedType();
                }
            }
        }

        /// <summary>
        /// Gets or sets the current fixed point type of the view model.
        /// </summary>
        public ValriTor FixedPointType
        {
            get
            {
                return this.FixedPointViewModel.FixedPointType;
            }

            set
            {
                if (this.FixedPointViewModel.FixedPointType != value)
                {
                    // OnTypeChanged marks a change that did not come from the user. The user path
                    // is NotifyUserChangedType.
                    this.FixedPointViewModel.FixedPointType = value;

                    // Notify Changed on FixedPointType will also notify Changed on notifications such as the ConfigurationText
                    // or anything else that listens to the fixed point type.
                    this.NotifyPropertyChanged("FixedPointType");
                    this.OnTypeChanged();
                }
            }
        }
                
        /// <summary>
        /// Denotes whether or not the user is currently editing the type in the text box.
        /// Set to internal for unit tests.
        /// </summary>
        public bool IsEditingConfigurationText { get; internal set; }

        /// <summary>
        /// The bool that represents whether you are using the speed step text boxes
        /// </summary>
        public bool IsUsingSpeedStep { get; internal set; }

        /// <summary>
        /// The bool property used to determine whether the left thumb can be moved
        /// </summary>
        public bool AllowLeftAdjustment
        {
            get
            {
                return _allowLeftAdjustment;
            }

            set
            {
                if (_allowLeftAdjustment != value)
                {
                    // The left thumb depends on this value, so it is notified as well.
                    _allowLeftAdjustment = value;
                    this.NotifyPropertyChanged(nameof(AllowLeftAdjustment));
                    this.NotifyPropertyChanged(nameof(ShouldShowLeftThumb));
                }
            }
        }

        /// <summary>
        /// Whether the left thumb should be shown.
        /// </summary>
        public bool ShouldShowLeftThumb
        {
            get
            {
                return ShouldShowSelection && AllowLeftAdjustment;
            }
        }

        /// <summary>
        /// The bool property used to determine whether the right thumb can moved
        /// </summary>
        public bool AllowRightAdjustment
        {
            get
            {
                return _allowRightAdjustment;
            }

            set
            {
                if (_allowRightAdjustment != value)
                {
                    // The right thumb depends on this value, so it is notified as well.
                    _allowRightAdjustment = value;
                    this.NotifyPropertyChanged(nameof(AllowRightAdjustment));
                    this.NotifyPropertyChanged(nameof(ShouldShowRightThumb));
                }
            }
        }

        /// <summary>
        /// States whether the right thumb should be shown.
        /// </summary>
        public bool ShouldShowRightThumb
        {
            get
            {
                return ShouldShowSelection && AllowRightAdjustment;
            }
        }

        /// <summary>
        /// The bool property that determines whether the thumb selection is allowed to move
        /// </summary>
        public bool AllowMovement
        {
            get { return _allowMovement; }
            set
            {
                if (_allowMovement != value)
                {
                    _allowMovement = value;
                    this.NotifyPropertyChanged(nameof(AllowMovement));
                }
            }
        }

        /// <summary>
        /// Determines when the RulerView is saving changes, it also saves the configurator options if any whether or not
        /// the user changed the type if the configurator is the one changing the type.
        /// </summary>
        public bool ApplyDataTypeChange { get; private set; }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Called by the view (user action) when the type is changed.
        /// </summary>
        protected virtual void OnUserChangedType()
        {
        }

        /// <summary>
        /// Called by the view model (intermediary) when the type is change by a non-user action.
        /// </summary>
        protected virtual void OnTypeChanged()
        {
        }

        internal void NotifyUserChangedType()
        {
            this.OnUserChangedType();
        }

        /// <summary>
        /// Initialize the view model with the values required to display the ruler
        /// </summary>
        /// <param name="galleryEditor">A <see cref="IDataTypeGalleryEditor"/> used to set a data type.</param>
        /// <param name="analysis">An analysis to use, if one exists</param>
        /// <param name="applyDataTypeChange">Whether or not to apply the data type to the terminal.</param>
        public virtual void Initialize(IDataTypeGalleryEditor galleryEditor, IFixedPointConfiguratorAnalysis analysis, bool applyDataTypeChange)
        {
            // The order matters. Analysis data must exist before the histogram and bars read it,
            // the gallery editor must be stored before saving uses it, and the bars must be last
            // because they set InitialFixedPointType.
            this.AnalysisData = this.CreateAnalysisData(galleryEditor, analysis);
            this.GalleryEditor = galleryEditor;
            this.InitializeOptions(galleryEditor, analysis);
            this.InitializeHistogram();
            this.InitializeDataTypeBars(galleryEditor);
            this.ApplyDataTypeChange = applyDataTypeChange;
        }

        /// <summary>
        /// Initializes the options, if there are any, before initializing anything else on the configurator.
        /// </summary>
        /// <param name="galleryEditor">A <see cref="IDataTypeGalleryEditor"/> used to set a data type.</param>
        /// <param name="analysis">An analysis to use, if one exists</param>
        protected virtual void InitializeOptions(IDataTypeGalleryEditor galleryEditor, IFixedPointConfiguratorAnalysis analysis)
        {
        }

        /// <summary>
        /// Query to create the analysis data, based on whether or not the configurator or the dialog client made the request
        /// </summary>
        /// <param name="galleryEditor">A <see cref="IDataTypeGalleryEditor"/> used to set a data type.</param>
        /// <param name="analysis">An analysis to use, if one exists</param>
        /// <returns>The created or returned <see cref="IFixedPointConfiguratorAnalysisData"/></returns>
        protected virtual IFixedPointConfiguratorAnalysisData CreateAnalysisData(IDataTypeGalleryEditor galleryEditor, IFixedPointConfiguratorAnalysis analysis)
        {
            if (analysis != null)
            {
                return analysis.GetFixedPointAnalysisData(galleryEditor.TerminalToConfigure, this.FixedPointViewModel, false);
            }

            return null;
        }

        /// <summary>
        /// An analysis still running subscribes to progress and completion events. One already
        /// finished draws the histogram at once, as if at 100% progress. With no analysis, nothing
        /// is shown.
        /// </summary>
        private void InitializeHistogram()
        {
            if (AnalysisData != null && AnalysisData.HasAnalysis)
            {
                if (!AnalysisData.AnalysisIsComplete)
                {
                    this.IsAnalysisRunning = true;
                    AnalysisData.AnalysisProgressChanged += OnAnalysisProgressChanged;
                    AnalysisData.AnalysisCompleted += OnAnalysisCompleted;
                }
                else
                {
                    this.UpdateHistogramProperties(100);
                    this.NotifyPropertyChanged("AnalysisReady");
                }
            }
        }

        private void UpdateHistogramProperties(int progress)
        {
            // Takes the current Y-range maximum as a count; the cast truncates toward zero, so a
            // maximum of 0.9 yields 0 and falls through to the zero-height branch below.
            var max = (int)AnalysisData.YRange.Maximum;

            // extrapolate out the max based on our progress percentage
            if (progress < 100)
            {
                var percentage = progress / 100.0;
                max = (int)(max / percentage);
            }

            // Rounds the axis maximum up to one significant digit. Example: max 1234 gives power 3
            // and integral 1; 1234 is not 1000, so integral becomes 2 and the axis tops out at
            // 2000.
            var power = max > 0 ? ((int)Math.Log10(max)) : 0;
            var integral = max > 0 ? (int)(max / Math.Pow(10, power)) : 1;
            // Exact values such as 3000 are kept as they are; only values with a remainder are
            // rounded up to the next leading digit.
            if (max > 0 && max != integral * (int)Math.Pow(10, power))
            {
                // A leading digit of 9 cannot be raised to 10, so the step moves to the next power
                // instead. Example: 9500 becomes 1 × 10^4 = 10000.
                if (integral == 9)
                {
                    power++;
                    integral = 1;
                }
                else
                {
                    integral++;
                }
            }

            // With max of zero or below, power stays 0 and integral stays 1, so an empty histogram
            // still gets a unit-high axis of 1 rather than 0.
            this.YAxisMax = integral * (int)Math.Pow(10, power);
            this.YAxisMaxIntegral = integral;
            this.YAxisMaxLabel = GetLabel(integral, power);
            this.YAxisMinLabel = "0";
        }

        /// <summary>
        /// The handlers are removed on the calling thread before the UI work is queued, so a late
        /// progress event cannot run after completion.
        /// </summary>
        private void OnAnalysisCompleted(object sender, EventArgs eventArgs)
        {
            this.AnalysisData.AnalysisProgressChanged -= OnAnalysisProgressChanged;
            this.AnalysisData.AnalysisCompleted -= OnAnalysisCompleted;

            PlatformDispatcher.UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, ()
                =>
                {
                    this.HandleAnalysisCompleted();
                }, "OnAnalysisCompleted");
        }

        /// <summary>
        /// Holds onto the operation necessary for analysis completed
        /// </summary>
        protected virtual void HandleAnalysisCompleted()
        {
            // This runs again after completion. AnalysisIsComplete is now true, so it takes the
            // finished branch and sets the final axis with progress 100.
            this.InitializeHistogram();

            // Only the first bar pending analysis takes the suggested type.
            var pendingInput = DataTypeBars.FirstOrDefault(info => info.IsPendingAnalysis);
            if (pendingInput != null)
            {
                pendingInput.UpdateType(this.AnalysisData.SuggestedType);
            }

            this.IsAnalysisRunning = false;
        }

        /// <summary>
        /// Progress is reported off the UI thread, so the axis update is queued on the UI
        /// dispatcher.
        /// </summary>
        private void OnAnalysisProgressChanged(object sender, ProgressChangedEventArgs eventArgs)
        {
            PlatformDispatcher.UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, ()
                =>
                {
                    this.HandleAnalysisProgressChanged(eventArgs.ProgressPercentage);
                }, "OnAnalysisProgressChanged");
        }

        private void HandleAnalysisProgressChanged(int progressPercentage)
        {
            this.AnalysisProgress = progressPercentage;

            this.UpdateHistogramProperties(progressPercentage);

            this.NotifyPropertyChanged("AnalysisChanged");
        }

        /// <summary>
        /// Performs configuration for the data type bars image.
        /// </summary>
        /// <param name="galleryEditor">A <see cref="IDataTypeGalleryEditor"/> used to set a data type.</param>
        protected virtual void InitializeDataTypeBars(IDataTypeGalleryEditor galleryEditor)
        {
            // A multi-selection containing any non-floating-point type gets one input bar per such
            // type. Floating-point types are filtered out, so First cannot throw. The first bar is
            // built with true.
            var multipleSelectionEditService = galleryEditor as IMultipleSelectionDataTypeGalleryEditor;
            if (multipleSelectionEditService != null && !multipleSelectionEditService.SelectedDataTypes.All(t => t.IsFloatingPoint()))
            {
                var dataTypeBars = new List<DataTypeBarViewModelBase>();
                var selectedDataTypes = multipleSelectionEditService.SelectedDataTypes.Where(t => !t.IsFloatingPoint()).ToArray();
                var firstType = selectedDataTypes.First();
                dataTypeBars.Add(new InputDataTypeBarViewModel(firstType, true));
                foreach (var type in selectedDataTypes.Skip(1))
                {
                    dataTypeBars.Add(new InputDataTypeBarViewModel(type));
                }

                DataTypeBars = dataTypeBars;
            }
            else if (this.AnalysisData != null && this.AnalysisData.HasAnalysis)
            {
                var dataTypeBars = new List<DataTypeBarViewModelBase>();
                var suggestedType = this.AnalysisData.SuggestedType;
                dataTypeBars.Add(new SuggestedDataTypeBarViewModel(suggestedType));
                DataTypeBars = dataTypeBars;

                var originalType = galleryEditor.TerminalToConfigure.DataType;
                // The suggested type replaces the current type only if the terminal already has a
                // set type that is neither fixed point nor an array of fixed point. Unset or
                // fixed-point terminals keep their type.
                if (!originalType.IsUnset() && 
                    !(originalType.IsAnyFixedPoint() || 
                      (originalType.IsArray() && originalType.GetElementType().IsAnyFixedPoint())))
                {
                    this.FixedPointViewModel.FixedPointType = suggestedType;
                }
            }

            // This runs on every path, so the type left by the branches above becomes the baseline
            // that IsAnalysisDataEstimated compares against.
            this.FixedPointViewModel.InitialFixedPointType = this.FixedPointViewModel.FixedPointType;
        }

        /// <summary>
        /// Performs configuration for display as a dialog.
        /// </summary>
        public virtual void InitializeForDialog()
        {
        }

        /// <summary>
        /// The command that saves changes already made
        /// </summary>
        public ICommandEx SaveChangesCommand { get; private set; }

        /// <summary>
        /// The command that switches the fixed point precision lock
        /// </summary>
        public ICommandEx SwitchFixedPointPrecisionLock { get; private set; }

        /// <summary>
        /// The command that cancels changes and closes the display
        /// </summary>
        public ICommandEx CancelChangesCommand { get; private set; }

        /// <summary>
        /// The message is cleared before each query, so only the first failing check leaves a
        /// message.
        /// </summary>
        private bool OnUpdateSaveChanges(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            this.ConfigurationMessage = null;

            return this.CanSaveChanges();
        }

        /// <summary>
        /// The checks run in a fixed order, and each failure sets ConfigurationMessage and stops
        /// the chain. Waiting for a suggested type is Information, not Error.
        /// </summary>
        internal virtual bool CanSaveChanges()
        {
            // Saving is blocked until a suggested type has arrived.
            if (this.IsWaitingForSuggestedType)
            {
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Information, LocalizedStrings.RulerViewModel_CannotSaveUntilTypeSuggested);
                return false;
            }

            // Text validation is reused so that a typed but invalid entry blocks saving even
            // though it was never applied to the type.
            string validationMessage = this.ValidateProperty("ConfigurationText");
            if (validationMessage != null)
            {
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Error, validationMessage);
                return false;
            }

            // If the total word length and the sum of the integer bits and fractional bits aren't the same, display an error message.
            var fixedPointViewModel = this.FixedPointViewModel;
            // The validation call above already reads FixedPointViewModel, so this null check only
            // guards the type checks that follow.
            if (fixedPointViewModel == null)
            {
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Information, LocalizedStrings.RulerViewModel_InternalError);
                return false;
            }

            var valriTor = fixedPointViewModel.FixedPointType;

            if (!valriTor.IsBalancedWordLength())
            {
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Error, LocalizedStrings.RulerViewModel_WordLengthMismatch);
                return false;
            }

            if (!valriTor.IsValidWordLength())
            {
                string text = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.RulerViewModel_WordLengthRestrictionsFormat, 1, 64);
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Error, text);
                return false;
            }

            if (!valriTor.IsValidIntegerBits())
            {
                string text = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.RulerViewModel_IntegerBitsRestrictionFormat, 1024, -1021);
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Error, text);
                return false;
            }

            if (!valriTor.IsValidFractionalBits())
            {
                string text = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.RulerViewModel_FractionalBitsRestrictionsFormat, -1023, 1074);
                this.ConfigurationMessage = new FixedPointConfigurationMessage(MessageSeverity.Error, text);
                return false;
            }

            return true;
        }

        private void OnSaveChanges(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Both steps share one user transaction, so the options and the data type are undone
            // together.
            using (var transaction = GalleryEditor.TransactionManager.BeginTransaction("Committing dialog changes", TransactionPurpose.User))
            {
                SaveChanges();
                SetDataTypeOption();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Performs a type-specific way of setting any relevant options. 
        /// </summary>
        internal virtual void SaveChanges()
        {
        }

        /// <summary>
        /// Sets the edit data type option to the fixed point view model data type, with the selected adapt to suggested settings.
        /// </summary>
        protected void SetDataTypeOption()
        {
            // When ApplyDataTypeChange is false, saving only runs SaveChanges and leaves the
            // terminal type alone.
            if (!this.ApplyDataTypeChange)
            {
                return;
            }

            var option = new ValriTorDataTypeOption(this.FixedPointType);
            // Locked or null means adapting only on validation. Unlocked means adapting always.
            var adaptToSuggestedTypeOption = !this.IsFixedPointPrecisionLocked.HasValue || this.IsFixedPointPrecisionLocked.Value ? AutoAdaptOption.AdaptOnlyOnValidation : AutoAdaptOption.AdaptAlways;
            option.SetService<IAdaptableOptions>(new TypePickerViewModel.AdaptableOptions(AutoAdaptOption.NoAdapt, adaptToSuggestedTypeOption));

            this.GalleryEditor.SetDataType(option);
        }

        void IFixedPointConfiguration.Save()
        {
            SetDataTypeOption();
        }

        private bool OnUpdateCancelChanges(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        private void OnCancelChanges(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
        }

        private void OnSwitchFixedPointPrecisionLock(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Negating a nullable bool keeps null as null, and the setter ignores null, so a null
            // lock never toggles. The backing field is a plain bool, so that case is never reached
            // here.
            IsFixedPointPrecisionLocked = !IsFixedPointPrecisionLocked;
        }

        /// <summary>
        /// Allows the configurator to apply the input data type bar chosen.
        /// </summary>
        /// <param name="dataTypeBar"></param>
        public virtual void ApplyDataTypeBar(DataTypeBarViewModelBase dataTypeBar)
        {
        }

        private uint CalculatePixelsPerBit(double visibleWidth)
        {
            // Divides the visible width by a fixed 74 bit slots and floors the result. Example:
            // 800 pixels gives floor(10.81) = 10 pixels per bit. Widths under 74 give 0.
            return (uint)Math.Floor(visibleWidth / 74);
        }

        /// <summary>
        /// Picks a unit from the power of ten, so the label never needs more than three digits
        /// before the suffix. Example: integral 2 and power 4 give 2 × 10^1 = 20 in the kilo
        /// format. Powers of 12 and above all use the tera format, so the number can grow past
        /// three digits there.
        /// </summary>
        private string GetLabel(int integral, int power)
        {
            if (power < 3)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", (int)(integral * Math.Pow(10, power)));
            }
            else if (power < 6)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_KiloFormat, (int)(integral * Math.Pow(10, power - 3)));
            }
            else if (power < 9)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_MegaFormat, (int)(integral * Math.Pow(10, power - 6)));
            }
            else if (power < 12)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_GigaAsBFormat, (int)(integral * Math.Pow(10, power - 9)));
            }
            else
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_TeraAsTFormat, (int)(integral * Math.Pow(10, power - 12)));
            }
        }

        private void NotifyGraphDataChanged()
        {
            // nameof yields just "GraphData", so listeners see a change on a property named
            // GraphData.
            this.NotifyPropertyChanged(nameof(AnalysisData.GraphData));
        }

        /// <summary>
        /// Only GraphData changes from a completed analysis are forwarded. The notification is
        /// marshalled to the UI dispatcher.
        /// </summary>
        private void OnAnalysisDataPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(IFixedPointConfiguratorAnalysisData.GraphData) && AnalysisData.AnalysisIsComplete)
            {
                // This usually gets set on a background thread and will cause a cross threading exception
                PlatformDispatcher.UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, this.NotifyGraphDataChanged, "OnAnalysisDataPropertyChanged");
            }
        }

        private void OnFixedPointViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only IsSigned needs its backing field copied. Every change still refreshes the
            // configuration text and all of the analysis figures, because those depend on the
            // current type.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "IsSigned":
                    // The backing field is written directly rather than through IsSignedChecked.
                    // The setter would write the value back to the view model and fire
                    // OnUserChangedType, so a change that did not come from the user would be
                    // reported as a user edit.
                    _isSignedChecked = this.FixedPointViewModel.IsSigned;
                    this.NotifyPropertyChanged(nameof(IsSignedChecked));
                    break;
            }

            // While the user is typing, the text is not regenerated. Otherwise a partly typed
            // value that still parses would be reformatted under the cursor.
            if (!IsEditingConfigurationText)
            {
                // This uses FixedPointHelpers on the type, while the constructor uses
                // FixedPointViewModelHelpers on the view model. Both must produce the same text,
                // or the comparison below will raise a change at the first property update.
                string configurationText = FixedPointHelpers.GetTypeDescription(this.FixedPointViewModel.FixedPointType);
                if (_configurationText != configurationText)
                {
                    _configurationText = configurationText;
                    this.NotifyPropertyChanged("ConfigurationText");
                }
            }

            this.NotifyPropertyChanged("AnalysisDataSignalToNoiseRatio");
            this.NotifyPropertyChanged("AnalysisDataMaximum");
            this.NotifyPropertyChanged("AnalysisDataMinimum");
            this.NotifyPropertyChanged("AnalysisDataOverflowPercentage");
            this.NotifyPropertyChanged("AnalysisDataUnderflowPercentage");
            this.NotifyPropertyChanged("AnalysisDataRoundingPercentage");
            this.NotifyPropertyChanged(nameof(IsAnalysisDataEstimated));
        }

        /// <summary>
        /// Gets or sets the configuration message.
        /// </summary>
        public FixedPointConfigurationMessage ConfigurationMessage
        {
            get
            {
                return _configurationMessage;
            }

            internal set
            {
                if (_configurationMessage != value)
                {
                    _configurationMessage = value;
                    this.NotifyPropertyChanged(nameof(ConfigurationMessage));
                }
            }
        }

        /// <summary>
        /// Gets an error checking message.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Gets a value that indicates whether the view model is valid or not.
        /// </summary>
        /// <param name="columnName">The name of the configuration text property.</param>
        /// <returns>A <see cref="string"/> that represents the name of the configuration text.</returns>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "API does not allow changing indexer type.")]
        public string this[string columnName]
        {
            get
            {
                return this.ValidateProperty(columnName);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether type configuration text is valid or not.
        /// </summary>
        /// <returns>A value that indicates whether type configuration text is valid.</returns>
        protected virtual string ValidateProperty(string propertyName)
        {
            // The checks run in order and only the first failure is reported. Syntax comes first,
            // then complex or real, then the integer and fractional ranges, then the word-length
            // limits, and last the requirement that word length equals integer plus fractional
            // bits. Example: "S16.8" is rejected only at that final step, because 16 ≠ 8 + 8 is
            // not what the format holds; 16 is the word length and 8 is the integer bits.
            if (propertyName == "ConfigurationText")
            {
                bool isComplex = false;
                bool isSigned = false;
                uint wordLength = 0;
                int integerBits = 0;
                int fractionalBits = 0;

                if (!TryParseTypeDescription(ConfigurationText, out isComplex, out isSigned, out wordLength, out integerBits, out fractionalBits))
                {
                    return LocalizedStrings.RulerViewModel_InvalidFixedPointSyntax;
                }
                else if (this.FixedPointViewModel.IsComplex != isComplex)
                {
                    if (this.FixedPointViewModel.IsComplex)
                    {
                        return LocalizedStrings.RulerViewModel_MustBeComplex;
                    }
                    else
                    {
                        return LocalizedStrings.RulerViewModel_MustBeReal;
                    }
                }
                else if (integerBits > 1024)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_IntegerPartTooLongFormat, 1024);
                }
                else if (integerBits < -1021)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_IntegerPartTooShortFormat, -1021);
                }
                else if (fractionalBits > 1074)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_FractionalPartTooLongFormat, 1074);
                }
                else if (fractionalBits < -1023)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_FractionalPartTooShortFormat, -1023);
                }
                else if (wordLength > this.MaximumWordLength)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_WordLengthTooLongFormat, this.MaximumWordLength);
                }
                else if (wordLength < this.MinimumWordLength)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RulerViewModel_WordLengthTooShortFormat, this.MinimumWordLength);
                }
                else if (wordLength != integerBits + fractionalBits)
                {
                    return LocalizedStrings.RulerViewModel_InvalidWordLength;
                }
            }

            return null;
        }

        /// <summary>
        /// Parses a string in the form of {S|U}##.## for [Un]Signed##.## and {CS|CU}##.## for Complex [Un]Signed##.## into its constituent bits.
        /// </summary>
        /// <param name="description">The string to parse.</param>
        /// <param name="isComplex">Whether or not the target type is complex.</param>
        /// <param name="isSigned">Whether or not the type is signed.</param>
        /// <param name="wordLength">The word length.</param>
        /// <param name="integerBits">The number of integer bits.</param>
        /// <param name="fractionalBits">the number of fractional bits.</param>
        /// <returns>A bool indicating whether parsing succeeded or failed.</returns>
        protected bool TryParseTypeDescription(string description, out bool isComplex, out bool isSigned, out uint wordLength, out int integerBits, out int fractionalBits)
        {
            // These defaults matter because the shortcut parse below never writes them. A shortcut
            // entry keeps the current complex flag and the signed check box, and only the full
            // syntax can change them.
            isComplex = this.FixedPointViewModel.IsComplex;
            isSigned = IsSignedChecked;

            // Check for shortcut notation, where unsigned or signed can be reached by just putting _W_F__ 
            if (FixedPointHelpers.TryParseTypeDescriptionShortcut(ConfigurationText, out wordLength, out integerBits, out fractionalBits))
            {
                return true;
            }

            if (FixedPointHelpers.TryParseTypeDescription(ConfigurationText, out isComplex, out isSigned, out wordLength, out integerBits, out fractionalBits))
            {
                return true;
            }

            return false;
        }
    }
}
