/*
 * Edits numeric settings of the controls selected on a designer surface, keeping the selected
 * visuals and their XamlElement models in two index-aligned lists. Each Initialize step tests
 * every visual against a type rule, shows or collapses its section, disables the inputs if any
 * selection fails the rule, and binds data models to the matching models. Value, interval, minimum
 * and maximum go through a ValueIntervalHelper<TData> picked by the common generic argument.
 * Data-model Value changes return through PropertyDataModelPropertyChanged, and a representation
 * change swaps controls and then reselects them as their visuals arrive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Divelements.SandRibbon;
using NationalInstruments.Controls.Booleans;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Data.Descriptors;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.VI.FrontPanel.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class NumericConfigureRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// Property names read from and written to the selected models; TryGetValueProperty also
        /// uses them to read each element's current value when the check marks are refreshed.
        /// </summary>
        static readonly PropertyIdentifier _fractionDigitCountIdentifier = new PropertyIdentifier("FractionDigitCount");
        static readonly PropertyIdentifier _integerDigitCountIdentifier = new PropertyIdentifier("IntegerDigitCount");
        static readonly PropertyIdentifier _rowCountIdentifier = new PropertyIdentifier("RowCount");
        static readonly PropertyIdentifier _intervalIdentifier = new PropertyIdentifier("Interval");
        static readonly PropertyIdentifier _mechanicalActionIdentifier = new PropertyIdentifier("MechanicalAction");
        static readonly PropertyIdentifier _pointerInteractionModeIdentifier = new PropertyIdentifier("InteractionMode");
        static readonly PropertyIdentifier _minimumIdentifier = new PropertyIdentifier("Minimum");
        static readonly PropertyIdentifier _maximumIdentifier = new PropertyIdentifier("Maximum");
        static readonly PropertyIdentifier _maximumValueIdentifier = new PropertyIdentifier("MaximumValue");
        static readonly PropertyIdentifier _radixBaseIdentifier = new PropertyIdentifier("RadixBase");
        static readonly PropertyIdentifier _rollIdentifier = new PropertyIdentifier("Roll");
        static readonly PropertyIdentifier _scaleTypeIdentifier = new PropertyIdentifier("ScaleType");
        static readonly PropertyIdentifier _valueIdentifier = new PropertyIdentifier("Value");

        /// <summary>
        /// Images for a representation with more than one generic argument, loaded on first use;
        /// being static, one loaded copy serves every instance of the group.
        /// </summary>
        static ImageSource _smallMultipleTypes = null;
        static ImageSource _largeMultipleTypes = null;

        /// <summary>
        /// Read by the attitude-indicator pitch input and by the ArcSweepDataModel built for gauges
        /// and knobs.
        /// </summary>
        static readonly PropertyIdentifier _pitchIdentifier = new PropertyIdentifier("Pitch");
        static readonly PropertyIdentifier _scaleArcIdentifier = new PropertyIdentifier("ScaleArc");

        /// <summary>
        /// Data models for each editable property. Those built through
        /// PropertyIdentifierDataModel.GetCreator() get PropertyDataModelPropertyChanged as their
        /// change handler, which tells them apart by reference, so each field must hold the exact
        /// object that was created.
        /// </summary>
        PropertyIdentifierDataModel _fractionCountDataModel;
        PropertyIdentifierDataModel _integerCountDataModel;
        PropertyIdentifierDataModel _bitSwitchRowCountDataModel;
        PropertyIdentifierDataModel _intervalDataModel;
        PropertyIdentifierDataModel _minimumDataModel;
        PropertyIdentifierDataModel _maximumDataModel;
        PropertyIdentifierDataModel _maximumValueDataModel;
        PropertyIdentifierDataModel _pitchDataModel;
        PropertyIdentifierDataModel _pointerMechanicalActionDataModel;
        PropertyIdentifierDataModel _pointerInteractionModeDataModel;
        PropertyIdentifierDataModel _radixBaseDataModel;
        PropertyIdentifierDataModel _rollDataModel;
        PropertyIdentifierDataModel _scaleArcDataModel;
        PropertyIdentifierDataModel _speedometerScaleTypeDataModel;
        PropertyIdentifierDataModel _valueDataModel;

        private object Value { get; set; }
        private object Interval { get; set; }

        /// <summary>
        /// Supplied through MEF composition; used to find a control's adaptable types and the
        /// generic arguments its type was built from.
        /// </summary>
        [Import]
        public IAdaptableControlsRegistry Registry { get; set; }

        /// <summary>
        /// Selected visuals; index i here pairs with index i in _selectedElementModels, which
        /// AdjustVisibilityAndIsEnabledForControls and ChangeRepresentation rely on.
        /// </summary>
        List<FrameworkElement> _selectedElements;

        List<XamlElement> _selectedElementModels;

        /// <summary>
        /// Current helpers for the value, interval, minimum and maximum boxes, typed by the
        /// non-generic base so one field can hold any of the ten numeric variants; null while the
        /// matching panel is hidden or shows a mixed selection.
        /// </summary>
        ValueIntervalHelper _valueHelper;
        ValueIntervalHelper _intervalHelper;
        ValueIntervalHelper _minimumHelper;
        ValueIntervalHelper _maximumHelper;

        /// <summary>
        /// State for a pending representation change: the models still to be reselected, in
        /// front-panel order, and the selection tool that reselects them; OnModelVisualAdded
        /// consumes both.
        /// </summary>
        List<Element> _controlsToSelect;
        SelectionTool _selectionTool;

        /// <summary>
        /// Sets the contextual tab and captures the selection, but leaves control setup to OnLoaded
        /// or InitializeFromElements.
        /// </summary>
        public NumericConfigureRibbonGroup(IEnumerable<FrameworkElement> elements)
        {
            RibbonPlacementProperties.SetContextualTabName(this, "NumericSelectionContext");
            _selectedElements = elements.ToList();
            //xamels are reference types and Equals will compare by reference
            _selectedElementModels = elements.GetModelsForVisuals().OfType<XamlElement>().ToList();

            InitializeComponent();
        }

        /// <summary>
        /// Initialize this group view's visiblity and state based on the passed in framework elements
        /// </summary>
        /// <param name="elements">Elements to reference for initializing visibility and state</param>
        public void InitializeFromElements(IEnumerable<FrameworkElement> elements)
        {
            // Both lists are replaced together so they stay index-aligned, then every section is
            // rebuilt; this is how the group is reused for a new selection.
            _selectedElements = elements.ToList();
            //xamels are reference types and Equals will compare by reference
            _selectedElementModels = elements.GetModelsForVisuals().OfType<XamlElement>().ToList();
            InitializeControls();
        }

        /// <summary>
        /// Runs a full InitializeControls pass with the selection the group currently holds.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeControls();
        }

        /// <summary>
        /// Each step reads only the two selection lists and Registry, and writes its own data-model
        /// fields, helpers and containers, so no step depends on another's result; rerunning the
        /// set rebuilds the whole group.
        /// </summary>
        private void InitializeControls()
        {
            InitializeValueAndInterval();
            InitializeRange();
            InitializePositiveNumericsMaximum();
            InitializeDigitCounts();
            InitializeBitSwitchSettings();
            InitializePitchAndRoll();
            InitializeRadix();
            InitializePointerMechanicalAction();
            InitializeStartAndSweepAngles();
            InitializeNumericRepresentation();
            InitializeSpeedeomterScaleType();
        }

        /// <summary>
        /// Routes a data model's Value change to the refresh for its section. Matching is by
        /// reference against the current fields, so a model whose field has since been replaced
        /// falls through every branch and is ignored, as are changes to any other property name.
        /// </summary>
        private void PropertyDataModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "Value", StringComparison.Ordinal)) //$NON-NLS-1 No resource to look this up with
            {
                if (sender == _radixBaseDataModel)
                {
                    UpdateRadixVisual();
                }
                else if (sender == _pointerMechanicalActionDataModel || sender == _pointerInteractionModeDataModel)
                {
                    UpdatePointerMechanicalActionVisual();
                }
                else if (sender == _minimumDataModel || sender == _maximumDataModel)
                {
                    UpdateRangeVisuals();
                }
                else if (sender == _intervalDataModel)
                {
                    UpdateIntervalVisuals();
                }
                else if (sender == _valueDataModel)
                {
                    UpdateValueVisuals();
                }
            }
        }

        // returns the UIA.XamlElements that are selected for that control that were valid
        private List<XamlElement> AdjustVisibilityAndIsEnabledForControls(Func<FrameworkElement, bool> elementMeetsRequirements, UIElement settingsContainer, params Control[] setters)
        {
            // Visibility starts collapsed and enabled starts true: one qualifying element shows
            // the container, and one failing element, or one with no model, disables every setter.
            // Example: a knob and an Odometer checked against the odometer rule give a visible
            // container with disabled inputs and return only the Odometer's model.
            var selectedXamlElement = new List<XamlElement>();
            var enabled = true;
            Visibility settingsVisibility = Visibility.Collapsed;

            for (var i = 0; i < _selectedElements.Count; i++)
            {
                var selectedElement = _selectedElements[i];
                // Pairs each visual with the model at the same index.
                var xamlElement = _selectedElementModels[i];
                if (xamlElement != null && elementMeetsRequirements(selectedElement))
                {
                    selectedXamlElement.Add(xamlElement);
                    settingsVisibility = Visibility.Visible;
                }
                else
                {
                    enabled = false;
                }
            }

            settingsContainer.Visibility = settingsVisibility;

            foreach (var setter in setters)
            {
                setter.IsEnabled = enabled;
            }

            // An empty result means the caller skips its data-model setup for this pass.
            return selectedXamlElement;
        }

        private void InitializePitchAndRoll()
        {
            Func<FrameworkElement, bool> selectionRequirements = control => control is AttitudeIndicator;
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _attitudeIndicatorSettings, _rollInput, _pitchInput);

            // With no attitude indicator selected, the roll and pitch fields are not reassigned
            // and keep whatever they held before.
            if (xamlElements.Count > 0)
            {
                _rollDataModel = _rollInput.AttemptToGetDataModel(xamlElements, _rollIdentifier);
                _pitchDataModel = _pitchInput.AttemptToGetDataModel(xamlElements, _pitchIdentifier);
            }
        }

        private void InitializeBitSwitchSettings()
        {
            // Matches any visual whose type derives from a constructed BitSwitchNumeric<>,
            // whatever its type argument.
            Func<FrameworkElement, bool> selectionRequirements = element => element.GetType().TypeInheritsFromAnyGenericDefinition(typeof(BitSwitchNumeric<>));
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _bitSwitchSettings, _bitSwitchRowCount);

            if (xamlElements.Count > 0)
            {
                _bitSwitchRowCountDataModel = _bitSwitchRowCount.AttemptToGetDataModel(xamlElements, _rowCountIdentifier);
            }
        }

        private void InitializePositiveNumericsMaximum()
        {
            Func<FrameworkElement, bool> selectionRequirements = control => control is VehicleNumericControl;
            // The container shows if any VehicleNumericControl is selected; the box is enabled
            // only when the whole selection is of that kind.
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _maximumValueSettings, _maximumValueBox);

            if (xamlElements.Count > 0)
            {
                _maximumValueDataModel = _maximumValueBox.AttemptToGetDataModel(xamlElements, _maximumValueIdentifier);
            }
        }

        private void InitializeDigitCounts()
        {
            Func<FrameworkElement, bool> selectionRequirements = control => control is Odometer;
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _odometerSettings, _integerCountInput, _fractionCountInput);

            if (xamlElements.Count > 0)
            {
                _integerCountDataModel = _integerCountInput.AttemptToGetDataModel(xamlElements, _integerDigitCountIdentifier);
                _fractionCountDataModel = _fractionCountInput.AttemptToGetDataModel(xamlElements, _fractionDigitCountIdentifier);
            }
        }

        private void InitializeRadix()
        {
            Func<FrameworkElement, bool> selectionRequirements = element => element.GetType().TypeInheritsFromAnyGenericDefinition(typeof(RadixNumericTextBox<>));
            // The radix button is both container and setter, so it is hidden when no radix text
            // box is selected and disabled when any selected element is not one.
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _radixButton, _radixButton);

            if (xamlElements.Count > 0)
            {
                // Built with the shared change handler so its Value changes reach
                // UpdateRadixVisual; the visual is also refreshed at once to show the current
                // radix values.
                _radixBaseDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(xamlElements, _radixBaseIdentifier, PropertyDataModelPropertyChanged);
                UpdateRadixVisual();
            }
        }

        private void InitializeSpeedeomterScaleType()
        {
            Func<FrameworkElement, bool> selectionRequirements = element => element is Speedometer;
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _speedometerSettings, _speedometerScaleType);

            if (xamlElements.Count > 0)
            {
                // Items are filled only on the first pass, so reinitializing for a new selection
                // does not add Mph and Kph twice.
                if (_speedometerScaleType.Items.Count == 0)
                {
                    _speedometerScaleType.Items.Add(SpeedometerScaleType.Mph);
                    _speedometerScaleType.Items.Add(SpeedometerScaleType.Kph);
                }

                _speedometerScaleTypeDataModel = _speedometerScaleType.AttemptToGetDataModel(xamlElements, _scaleTypeIdentifier);
            }
        }

        private void InitializePointerMechanicalAction()
        {
            Func<FrameworkElement, bool> selectionRequirements = element => element.GetType().TypeInheritsFromAnyGenericDefinition(typeof(NumericPointer<,>));
            // As with the radix button, the menu is both container and setter: hidden with no
            // pointer selected, disabled when any selected element is not a pointer.
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _pointerMechanicalAction, _pointerMechanicalAction);

            //Mechanical action is only valid if all the selected numeric pointers are in their normal interaction mode
            if (xamlElements.Count > 0 && xamlElements.Count == _selectedElementModels.Count)
            {
                // Both models use the shared change handler, since a change to either the
                // interaction mode or the action affects whether and how the menu shows.
                _pointerInteractionModeDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(xamlElements, _pointerInteractionModeIdentifier, PropertyDataModelPropertyChanged);
                _pointerMechanicalActionDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(xamlElements, _mechanicalActionIdentifier, PropertyDataModelPropertyChanged);
                UpdatePointerMechanicalActionVisual();
                return;
            }
            // Any other selection clears both models, which makes
            // UpdatePointerMechanicalActionVisual return without touching the menu.
            _pointerInteractionModeDataModel = null;
            _pointerMechanicalActionDataModel = null;
        }

        private void InitializeStartAndSweepAngles()
        {
            // Accepts types derived from either Gauge<> or Knob<>.
            Func<FrameworkElement, bool> selectionRequirements = element => element.GetType().TypeInheritsFromAnyGenericDefinition(typeof(Gauge<>), typeof(Knob<>));
            var xamlElements = AdjustVisibilityAndIsEnabledForControls(selectionRequirements, _scaleArcSettings, _angleStart, _angleSweep);

            if (xamlElements.Count > 0)
            {
                // No change handler is passed; the angle inputs get this arc model as their
                // DataContext instead.
                _scaleArcDataModel = ArcSweepDataModel.GetCreator().AttemptToCreate(xamlElements, _scaleArcIdentifier);

                _angleStart.DataContext = _scaleArcDataModel;
                _angleSweep.DataContext = _scaleArcDataModel;
            }
        }

        /// <summary>
        /// Shows the minimum and maximum boxes for numeric controls of one value type, a disabled
        /// empty double pair for a partial or mixed selection, or nothing. The data models are
        /// rebuilt first and the old helpers unhooked, because the same text boxes are reused and a
        /// helper left subscribed would keep writing to its old data model.
        /// </summary>
        private void InitializeRange()
        {
            _minimumDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(_selectedElementModels, _minimumIdentifier, PropertyDataModelPropertyChanged);
            _maximumDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(_selectedElementModels, _maximumIdentifier, PropertyDataModelPropertyChanged);

            if (_minimumHelper != null)
            {
                _minimumHelper.ClearEvents();
                _minimumHelper = null;
            }

            if (_maximumHelper != null)
            {
                _maximumHelper.ClearEvents();
                _maximumHelper = null;
            }

            //Determining which settings container and control group we are viewing
            //First we need to know how many selected items implemented NumericTextBase<TValue, TType>
            int matchCount = 0;
            // Collects at most two distinct value types, which is enough to tell one common type
            // from a mix; commonRelevantType ends as the last type read while fewer than two were
            // known. Example: double, double, int gives {double, int}, Count 2, so the mixed
            // branch runs; double, double gives {double} with commonRelevantType double.
            HashSet<Type> textboxDataTypeArgs = new HashSet<Type>();
            Type commonRelevantType = null;
            bool enableRange = true;
            for (int i = 0; i < _selectedElements.Count; i++)
            {
                var type = _selectedElements[i].GetType();
                // NumericTextBase<,> is tested first; FiniteNumericControl<,> is tested only when
                // that fails, so a type matching both counts once.
                var isNumericSlideTextBase = type.TypeInheritsFromAnyGenericDefinition(typeof(NumericTextBase<,>));
                var isNumericTextBase = !isNumericSlideTextBase && type.TypeInheritsFromAnyGenericDefinition(typeof(FiniteNumericControl<,>));
                if (isNumericSlideTextBase || isNumericTextBase)
                {
                    matchCount++;
                    enableRange &= !isNumericTextBase;

                    if (textboxDataTypeArgs.Count < 2)
                    {
                        // The first generic argument of the control type is taken as its value
                        // type.
                        commonRelevantType = Registry.GetGenericArgsUsedToConstructType(type)[0];
                        textboxDataTypeArgs.Add(commonRelevantType);
                    }
                }
            }

            //Based on whether there were items that NumericTextBase and how many of them are of the same value type
            if (matchCount == 0)
            {
                // Nothing numeric selected: hide the whole range section. The helpers were already
                // cleared above, so nothing is left to refresh.
                _rangeSettings.Visibility = Visibility.Collapsed;
                return;
            }

            // All ten typed panels are collapsed first so that at most one is made visible below,
            // whatever the previous selection showed.
            _rangeDouble.Visibility = Visibility.Collapsed;
            _rangeSingle.Visibility = Visibility.Collapsed;
            _rangeInt64.Visibility = Visibility.Collapsed;
            _rangeInt32.Visibility = Visibility.Collapsed;
            _rangeInt16.Visibility = Visibility.Collapsed;
            _rangeInt8.Visibility = Visibility.Collapsed;
            _rangeUInt64.Visibility = Visibility.Collapsed;
            _rangeUInt32.Visibility = Visibility.Collapsed;
            _rangeUInt16.Visibility = Visibility.Collapsed;
            _rangeUInt8.Visibility = Visibility.Collapsed;

            _rangeSettings.Visibility = Visibility.Visible;

            //Mixed or unknown type, disable drawer
            if (matchCount < _selectedElements.Count || textboxDataTypeArgs.Count != 1)
            {
                // A partial or mixed selection shows the double panel as a placeholder with
                // disabled, empty boxes and creates no helpers.
                _rangeDouble.Visibility = Visibility.Visible;
                _minimumBoxDouble.IsEnabled = false;
                _maximumBoxDouble.IsEnabled = false;

                _minimumBoxDouble.Value = null;
                _maximumBoxDouble.Value = null;
            }

            //Double control
            else if (commonRelevantType == typeof(double))
            {
                _rangeDouble.Visibility = Visibility.Visible;

                // The final true enables both boxes; each helper fills its box with the common
                // value and starts writing user edits back to its data model.
                _minimumHelper = new ValueIntervalHelper<double>(_selectedElementModels, _minimumBoxDouble, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<double>(_selectedElementModels, _maximumBoxDouble, _maximumDataModel, true);
            }

            //Single control
            else if (commonRelevantType == typeof(float))
            {
                _rangeSingle.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<float>(_selectedElementModels, _minimumBoxSingle, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<float>(_selectedElementModels, _maximumBoxSingle, _maximumDataModel, true);
            }

            //Int64Control
            else if (commonRelevantType == typeof(long))
            {
                _rangeInt64.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<long>(_selectedElementModels, _minimumBoxInt64, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<long>(_selectedElementModels, _maximumBoxInt64, _maximumDataModel, true);
            }

            //Int32Control
            else if (commonRelevantType == typeof(int))
            {
                _rangeInt32.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<int>(_selectedElementModels, _minimumBoxInt32, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<int>(_selectedElementModels, _maximumBoxInt32, _maximumDataModel, true);
            }

            //Int16Control
            else if (commonRelevantType == typeof(short))
            {
                _rangeInt16.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<short>(_selectedElementModels, _minimumBoxInt16, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<short>(_selectedElementModels, _maximumBoxInt16, _maximumDataModel, true);
            }

            //Int8Control
            else if (commonRelevantType == typeof(sbyte))
            {
                _rangeInt8.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<sbyte>(_selectedElementModels, _minimumBoxInt8, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<sbyte>(_selectedElementModels, _maximumBoxInt8, _maximumDataModel, true);
            }

            //UInt64Control
            else if (commonRelevantType == typeof(ulong))
            {
                _rangeUInt64.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<ulong>(_selectedElementModels, _minimumBoxUInt64, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<ulong>(_selectedElementModels, _maximumBoxUInt64, _maximumDataModel, true);
            }

            //UInt32Control
            else if (commonRelevantType == typeof(uint))
            {
                _rangeUInt32.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<uint>(_selectedElementModels, _minimumBoxUInt32, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<uint>(_selectedElementModels, _maximumBoxUInt32, _maximumDataModel, true);
            }

            //UInt16Control
            else if (commonRelevantType == typeof(ushort))
            {
                _rangeUInt16.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<ushort>(_selectedElementModels, _minimumBoxUInt16, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<ushort>(_selectedElementModels, _maximumBoxUInt16, _maximumDataModel, true);
            }

            //UInt8Control
            else if (commonRelevantType == typeof(byte))
            {
                _rangeUInt8.Visibility = Visibility.Visible;

                _minimumHelper = new ValueIntervalHelper<byte>(_selectedElementModels, _minimumBoxUInt8, _minimumDataModel, true);
                _maximumHelper = new ValueIntervalHelper<byte>(_selectedElementModels, _maximumBoxUInt8, _maximumDataModel, true);
            }

            // Refreshes whichever helpers exist; after the mixed branch or an unmatched type both
            // are null and nothing happens.
            UpdateRangeVisuals();
        }

        //This function is expected to be called everytime a property change has hit the minimum or maximum property
        private void UpdateRangeVisuals()
        {
            if (_minimumHelper != null)
            {
                _minimumHelper.UpdateRibbonDisplay();
            }
            if (_maximumHelper != null)
            {
                _maximumHelper.UpdateRibbonDisplay();
            }
        }

        /// <summary>
        /// Same layout as InitializeRange, but keyed on NumericControl&lt;,&gt; and driving the
        /// value and interval boxes; only the value box can be disabled, for elements inside a data
        /// template.
        /// </summary>
        private void InitializeValueAndInterval()
        {
            _valueDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(_selectedElementModels, _valueIdentifier, PropertyDataModelPropertyChanged);
            _intervalDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(_selectedElementModels, _intervalIdentifier, PropertyDataModelPropertyChanged);

            if (_valueHelper != null)
            {
                _valueHelper.ClearEvents();
                _valueHelper = null;
            }

            if (_intervalHelper != null)
            {
                _intervalHelper.ClearEvents();
                _intervalHelper = null;
            }

            //Determining which settings container and control group we are viewing
            //First we need to know how many selected items implemented NumericTextBase<TValue, TType> or NumericControl<TValue, TType>
            int matchCount = 0;
            var textboxDataTypeArgs = new HashSet<Type>();
            Type commonRelevantType = null;
            for (int i = 0; i < _selectedElements.Count; i++)
            {
                var type = _selectedElements[i].GetType();
                var isNumericControl = type.TypeInheritsFromAnyGenericDefinition(typeof(NumericControl<,>));
                if (isNumericControl)
                {
                    matchCount++;

                    // Same two-type cap as in InitializeRange: the set stops growing once a mix is
                    // proven.
                    if (textboxDataTypeArgs.Count < 2)
                    {
                        commonRelevantType = Registry.GetGenericArgsUsedToConstructType(type)[0];
                        textboxDataTypeArgs.Add(commonRelevantType);
                    }
                }
            }

            //Based on whether there were items that NumericTextBase or NumericControl and how many of them are of the same value type
            if (matchCount == 0)
            {
                // No numeric control selected: hide the section and return before the refresh
                // calls at the end.
                _valueIntervalSettings.Visibility = Visibility.Collapsed;
                return;
            }

            _valueIntervalSettings.Visibility = Visibility.Visible;

            _coreDouble.Visibility = Visibility.Collapsed;
            _coreSingle.Visibility = Visibility.Collapsed;
            _coreInt64.Visibility = Visibility.Collapsed;
            _coreInt32.Visibility = Visibility.Collapsed;
            _coreInt16.Visibility = Visibility.Collapsed;
            _coreInt8.Visibility = Visibility.Collapsed;
            _coreUInt64.Visibility = Visibility.Collapsed;
            _coreUInt32.Visibility = Visibility.Collapsed;
            _coreUInt16.Visibility = Visibility.Collapsed;
            _coreUInt8.Visibility = Visibility.Collapsed;

            //Mixed or unknown type, disable drawer
            if (matchCount < _selectedElements.Count || textboxDataTypeArgs.Count != 1)
            {
                // Placeholder double panel, disabled and emptied, as in InitializeRange; no
                // helpers are created.
                _coreDouble.Visibility = Visibility.Visible;
                _intervalBoxDouble.IsEnabled = false;
                _valueBoxDouble.IsEnabled = false;

                _intervalBoxDouble.Value = null;
                _valueBoxDouble.Value = null;

            }

            //Text based settings not allowed for tab view Value, which can only exist when not in a data template
            else
            {
                // False as soon as any selected model's parent is a DataTemplateProxy; it disables
                // only the value box, while every interval helper below gets true.
                bool valueEnabled = !_selectedElementModels.Any(x => x.Parent is DataTemplateProxy);

                //Double control
                if (commonRelevantType == typeof(double))
                {
                    _coreDouble.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<double>(_selectedElementModels, _valueBoxDouble, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<double>(_selectedElementModels, _intervalBoxDouble, _intervalDataModel, true);
                }

                //Single control
                else if (commonRelevantType == typeof(float))
                {
                    _coreSingle.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<float>(_selectedElementModels, _valueBoxSingle, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<float>(_selectedElementModels, _intervalBoxSingle, _intervalDataModel, true);
                }

                //Int64Control
                else if (commonRelevantType == typeof(long))
                {
                    _coreInt64.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<long>(_selectedElementModels, _valueBoxInt64, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<long>(_selectedElementModels, _intervalBoxInt64, _intervalDataModel, true);
                }

                //Int32Control
                else if (commonRelevantType == typeof(int))
                {
                    _coreInt32.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<int>(_selectedElementModels, _valueBoxInt32, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<int>(_selectedElementModels, _intervalBoxInt32, _intervalDataModel, true);
                }

                //Int16Control
                else if (commonRelevantType == typeof(short))
                {
                    _coreInt16.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<short>(_selectedElementModels, _valueBoxInt16, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<short>(_selectedElementModels, _intervalBoxInt16, _intervalDataModel, true);
                }

                //Int8Control
                else if (commonRelevantType == typeof(sbyte))
                {
                    _coreInt8.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<sbyte>(_selectedElementModels, _valueBoxInt8, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<sbyte>(_selectedElementModels, _intervalBoxInt8, _intervalDataModel, true);
                }

                //UInt64Control
                else if (commonRelevantType == typeof(ulong))
                {
                    _coreUInt64.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<ulong>(_selectedElementModels, _valueBoxUInt64, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<ulong>(_selectedElementModels, _intervalBoxUInt64, _intervalDataModel, true);
                }

                //UInt32Control
                else if (commonRelevantType == typeof(uint))
                {
                    _coreUInt32.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<uint>(_selectedElementModels, _valueBoxUInt32, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<uint>(_selectedElementModels, _intervalBoxUInt32, _intervalDataModel, true);
                }

                //UInt16Control
                else if (commonRelevantType == typeof(ushort))
                {
                    _coreUInt16.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<ushort>(_selectedElementModels, _valueBoxUInt16, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<ushort>(_selectedElementModels, _intervalBoxUInt16, _intervalDataModel, true);
                }

                //UInt8Control
                else if (commonRelevantType == typeof(byte))
                {
                    _coreUInt8.Visibility = Visibility.Visible;

                    _valueHelper = new ValueIntervalHelper<byte>(_selectedElementModels, _valueBoxUInt8, _valueDataModel, valueEnabled);
                    _intervalHelper = new ValueIntervalHelper<byte>(_selectedElementModels, _intervalBoxUInt8, _intervalDataModel, true);
                }
            }

            // Both refreshes check for a null helper, so after the mixed branch they do nothing.
            UpdateValueVisuals();
            UpdateIntervalVisuals();
        }

        //This function is expected to be called everytime a property change has hit the Value property
        private void UpdateValueVisuals()
        {
            // Called from PropertyDataModelPropertyChanged and at the end of
            // InitializeValueAndInterval.
            if (_valueHelper != null)
            {
                _valueHelper.UpdateRibbonDisplay();
            }
        }

        //This function is expected to be called everytime a property change has hit the Interval property
        private void UpdateIntervalVisuals()
        {
            if (_intervalHelper != null)
            {
                _intervalHelper.UpdateRibbonDisplay();
            }
        }

        #region NumericRepresentation

        /// <summary>
        /// Per selected visual, its adaptable types keyed by the generic arguments that built each
        /// one; set by InitializeNumericRepresentation and passed on when a representation is
        /// chosen, and null when no change is offered.
        /// </summary>
        private Dictionary<FrameworkElement, TypeArrayToTDictionary<Type>> _coreAdaptableTypes;

        /// <summary>
        /// returns
        /// coreAdaptableTypes - dictionary containing each FrameworkElement mapped to its set of adaptable types constructed with type parameters
        /// commonTypesSet - the intersection of all the sets mapped in coreAdaptableTypes
        /// </summary>
        private void GetAdaptations(out Dictionary<FrameworkElement, TypeArrayToTDictionary<Type>> coreAdaptableTypes, out TypeArrayToTDictionary<bool> commonTypesSet)
        {
            // Without a registry nothing can be adapted, so both outputs are null and the
            // representation button ends up disabled.
            if (Registry == null)
            {
                coreAdaptableTypes = null;
                commonTypesSet = null;
                return;
            }

            // commonTypesSet maps a generic-argument array to true when every selected element
            // offers it and to false when only some do; false entries still appear, as disabled
            // menu items.
            coreAdaptableTypes = new Dictionary<FrameworkElement, TypeArrayToTDictionary<Type>>();

            commonTypesSet = new TypeArrayToTDictionary<bool>();

            bool isFirst = true;

            foreach (var selectedElement in _selectedElements)
            {
                var localSet = new TypeArrayToTDictionary<Type>();
                // Each adaptable type is keyed by its generic arguments, so two types built from
                // the same arguments leave only the last one in localSet.
                var adaptablesOfCurrentElement = Registry.GetAdaptableTypes(selectedElement.GetType());
                if (adaptablesOfCurrentElement != null)
                {
                    foreach (Type type in adaptablesOfCurrentElement)
                    {
                        var genericArgs = Registry.GetGenericArgsUsedToConstructType(type);
                        localSet[genericArgs] = type;
                    }
                }
                coreAdaptableTypes[selectedElement] = localSet;//make sure to include elements that DONT HAVE adaptable types

                // The first element seeds the common set with all its keys as true; later elements
                // can only turn entries false or add false ones.
                if (isFirst)
                {
                    foreach (var item in localSet)
                    {
                        commonTypesSet[item.Key] = true;
                    }
                    isFirst = false;
                    continue;
                }
                //get entries that are NOT in both the local set and the common set
                var removeFromCommon = new Collection<Type[]>();
                // Keys already in the common set that this element lacks become false; nothing
                // sets a key back to true afterwards.
                foreach (var item in commonTypesSet)
                {
                    if (!localSet.ContainsKey(item.Key))
                    {
                        removeFromCommon.Add(item.Key);
                    }
                }
                foreach (var typeList in removeFromCommon)
                {
                    commonTypesSet[typeList] = false;
                }
                //add elements that are in local set but not in common set
                foreach (var item in localSet)
                {
                    // Keys this element has that were not there yet are added as false, since an
                    // earlier element lacked them. Example: first {double, int, float}, second
                    // {double, int, byte} gives double and int true, float and byte false.
                    if (!commonTypesSet.ContainsKey(item.Key))
                    {
                        commonTypesSet[item.Key] = false;
                    }
                }
            }

            //If all are equal then just keep the data types and disable the adaptable list
            //Also, if there are no common types then dont display any so the list is also empty
            if (commonTypesSet.Count() <= 1 || commonTypesSet.Values.Where(a => a).Count() == 0)
            {
                // Nulling both outputs disables the representation button: with at most one key
                // there is nothing to switch between, and with no true entry no type is shared by
                // every element.
                coreAdaptableTypes = null;
                commonTypesSet = null;
                return;
            }
        }

        /// <summary>
        /// Builds a sort key by joining each argument's menu-order string, so arrays sort by their
        /// first argument's string first; used to order the representation menu.
        /// </summary>
        private static string TypeMenuOrder(Type[] genericArgs)
        {
            String toReturn = String.Empty;
            foreach (var type in genericArgs)
            {
                toReturn += TypeToUserDisplayableStringConverter.TypeMenuOrder(type);
            }
            return toReturn;
        }

        /// <summary>
        /// Joins display names with a comma and space and wraps the result in brackets only for two
        /// or more arguments; one argument gives its name alone and none gives an empty string.
        /// </summary>
        private static string PrettyPrintGenericArgs(Type[] genericArgs)
        {
            string toReturn = String.Empty;
            foreach (var type in genericArgs)
            {
                if (!String.IsNullOrEmpty(toReturn))
                {
                    toReturn += ", ";
                }
                toReturn += TypeToUserDisplayableStringConverter.ToDisplayString(type, TypeStringFormat.Words);
            }
            if (genericArgs.Count() > 1)
            {
                return "[" + toReturn + "]";
            }
            return toReturn;
        }

        private ImageSource ImageForGenericArgs(Type[] genericArgs, bool smallImage)
        {
            // One argument uses its data-type image at the requested size, none returns null, and
            // several share the multiple-types image.
            int numGenericArgs = genericArgs.Count();
            if (numGenericArgs == 1)
            {
                if (!smallImage)
                {
                    return DataTypeImages.GetLargeImage(genericArgs[0]);
                }
                else
                {
                    return DataTypeImages.GetSmallImage(genericArgs[0]);
                }
            }
            else if (numGenericArgs == 0)
            {
                //possible source of trouble, but if we can't find it, we're returning null
                return null;
            }
            else //more than one
            {
                if (smallImage)
                {
                    // Each size is loaded from its resource on first request and the cached image
                    // is returned afterwards.
                    if (_smallMultipleTypes == null)
                    {
                        _smallMultipleTypes = ResourceHelpers.LoadBitmapImage(this, "Resources/datatype.multipletypes_16.png"); //$NON-NLS-1 No resource to look this up with
                    }
                    return _smallMultipleTypes;
                }
                else
                {
                    if (_largeMultipleTypes == null)
                    {
                        _largeMultipleTypes = ResourceHelpers.LoadBitmapImage(this, "Resources/datatype.multipletypes_32.png"); //$NON-NLS-1 No resource to look this up with
                    }
                    return _largeMultipleTypes;
                }
            }
        }

        /// <summary>
        /// Lists each selected element's current representation, then either builds a drop-down of
        /// common types or, when nothing can be adapted, shows a static image for the single
        /// current type or the mixed-types image.
        /// </summary>
        private void InitializeNumericRepresentation()
        {
            TypeArrayToTDictionary<bool> commonTypesSet;
            // Also stores the per-element adaptations in _coreAdaptableTypes for
            // ChangeRepresentation to use later.
            GetAdaptations(out _coreAdaptableTypes, out commonTypesSet);

            // The button is usable only when GetAdaptations kept its results.
            _numericTypeButton.IsEnabled = _coreAdaptableTypes != null;

            List<Type[]> representations = new List<Type[]>();

            foreach (var selectedElement in _selectedElements)
            {
                Type[] args = GetGenericArgsUsedToConstructTypeForNumericRepresentation(selectedElement);

                // Arrays are compared element by element; Type[] compares by reference, so a plain
                // Contains would not find an equal array.
                if (!RepresentationsIncludesGenericArgs(representations, args))
                {
                    representations.Add(args);
                }
            }

            //If enabled, replace the existing button content with a menu content so the drop down appears properly
            //Else, set the button image and text to display statically
            if (_numericTypeButton.IsEnabled)
            {
                RibbonPopup numericRepresentationContextMenu = new RibbonPopup();
                // Items appear in TypeMenuOrder order; an item is checked when any selected
                // element already uses it and disabled when not every element can adapt to it.
                foreach (var type in commonTypesSet.OrderBy(t => TypeMenuOrder(t.Key)))
                {
                    RibbonButton button = new RibbonButton();
                    button.Text = PrettyPrintGenericArgs(type.Key);
                    button.IsChecked = RepresentationsIncludesGenericArgs(representations, type.Key);
                    button.Tag = type.Key;
                    button.Size = RibbonItemSize.Large;
                    button.HorizontalContentAlignment = HorizontalAlignment.Left;
                    button.IsEnabled = type.Value;
                    button.Activate += ChangeRepresentationMenuActivate;
                    button.SmallImage = ImageForGenericArgs(type.Key, true);
                    // With several checked items the last one's image lands here, but the
                    // mixed-types image below replaces it whenever more than one representation is
                    // present.
                    if (button.IsChecked)
                    {
                        _numericTypeButton.LargeImage = ImageForGenericArgs(type.Key, false);
                    }
                    numericRepresentationContextMenu.Items.Add(button);
                }

                //if after all that we didnt get any button to have the checked value, then we are mixed types
                if (representations.Count() > 1)
                {
                    _numericTypeButton.LargeImage = DataTypeImages.GetLargeMixedTypesImage();
                }

                _numericTypeButton.Content = numericRepresentationContextMenu;
            }
            else
            {
                if (representations.Count() > 1)
                {
                    _numericTypeButton.LargeImage = DataTypeImages.GetLargeMixedTypesImage();
                }
                else
                {
                    // A single shared representation shows its own large image.
                    _numericTypeButton.LargeImage = ImageForGenericArgs(representations[0], false);
                }
            }
        }

        /// <summary>
        /// AttitudeIndicator and VehicleNumericControl types are reported as double directly
        /// instead of asking the registry.
        /// </summary>
        private Type[] GetGenericArgsUsedToConstructTypeForNumericRepresentation(FrameworkElement f)
        {
            Type t = f.GetType();
            if (f is AttitudeIndicator || typeof(VehicleNumericControl).IsAssignableFrom(t))//edge case for these controls
            {
                return new Type[] { typeof(double) };
            }

            var toReturn = Registry.GetGenericArgsUsedToConstructType(t);
            return toReturn;
        }

        /// <summary>
        /// Linear scan with SequenceEqual, so arrays holding the same types in the same order match
        /// even as different objects.
        /// </summary>
        private static bool RepresentationsIncludesGenericArgs(List<Type[]> representations, Type[] findThis)
        {
            bool included = false;
            foreach (var representation in representations)
            {
                if (findThis.SequenceEqual(representation))
                {
                    included = true;
                    break;
                }
            }
            return included;
        }

        /// <summary>
        /// The button's Tag holds the generic-argument array set when the menu was built.
        /// </summary>
        private void ChangeRepresentationMenuActivate(object sender, ActivateEventArgs e)
        {
            RibbonButton button = sender as RibbonButton;
            ChangeRepresentation(button, button.Tag as Type[]);
        }

        /// <summary>
        /// Works out which elements will change, queues their models for reselection, and hooks
        /// OnModelVisualAdded before asking NumericRibbonHelpers for the change, so visuals added
        /// during that call are observed. Nothing happens when the first model has no FrontPanel
        /// ancestor or the first visual has no selection tool.
        /// </summary>
        private void ChangeRepresentation(RibbonButton sender, Type[] selectedType)
        {
            //Change the desing's selection to be the new element its looking for
            var frontPanel = _selectedElementModels[0].GetFirstAncestorOfType<FrontPanel>();
            _selectionTool = SelectionTool.GetSelectionTool(_selectedElements[0]);

            if (frontPanel != null && _selectionTool != null)
            {
                var namesToSelect = new HashSet<string>();

                for (int i = 0; i < _selectedElements.Count; i++)
                {
                    var selectedElement = _selectedElements[i];
                    //We should only be replacing the element that does not contain the equivalent selected type (otherwise we are replacing the same thing we are looking to replace with
                    if (!selectedType.SequenceEqual(GetGenericArgsUsedToConstructTypeForNumericRepresentation(selectedElement)))
                    {
                        // Elements already on the chosen representation are not queued for
                        // reselection.
                        namesToSelect.Add(_selectedElementModels[i].XamlName);
                    }
                }

                _controlsToSelect = new List<Element>();
                // Models are collected in the front panel's depth-first order by XamlName, so
                // OnModelVisualAdded selects them in that order, not in selection order.
                foreach (var xamlElement in frontPanel.GetSelfAndDescendantsDepthFirst(null).OfType<XamlElement>())
                {
                    if (namesToSelect.Contains(xamlElement.XamlName))
                    {
                        _controlsToSelect.Add(xamlElement);
                    }
                }

                DesignerEditControl designTool = DesignerEditControl.GetDesigner(_selectionTool);
                DesignerEditControl.AddModelVisualAddedHandler(designTool, OnModelVisualAdded);
                NumericRibbonHelpers.ChangeNumericRepresentation(_selectedElements, ((FrameworkElement)sender).Tag as Type[], _coreAdaptableTypes);
            }
        }

        /// <summary>
        /// Each added-visual event selects the next queued model and drops it from the queue,
        /// whichever visual was added. Once the queue is empty the handler removes itself from the
        /// designer of the event's source and clears the selection tool; if nothing was queued, the
        /// first event just unsubscribes.
        /// </summary>
        private void OnModelVisualAdded(object sender, RoutedEventArgs e)
        {
            if (_controlsToSelect.Count > 0)
            {
                _selectionTool.SelectItem(_controlsToSelect[0], false);
                _controlsToSelect.RemoveAt(0);
            }

            //Unsubscribe if all the controls that are to be selected have been selected (ie: its time to stop listening)
            if (_controlsToSelect.Count == 0)
            {
                ModelVisualAddedEventArgs args = (ModelVisualAddedEventArgs)e;

                //Get the element that was added from the originalSource
                var elemToRemoveHandlerFrom = e.GetOriginalSource() as FrameworkElement;
                DesignerEditControl designTool = DesignerEditControl.GetDesigner(elemToRemoveHandlerFrom);
                DesignerEditControl.RemoveModelVisualAddedHandler(designTool, OnModelVisualAdded);

                _selectionTool = null;
            }
        }
        #endregion
        /// <summary>
        /// The group becomes its own DataContext once its template is applied, so bindings in its
        /// markup resolve against this instance.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            DataContext = this;
        }

        /// <summary>
        /// Leaves the check boxes alone when the button is disabled or there is no radix model.
        /// Otherwise each format is checked if any selected element uses it, so a mixed selection
        /// shows several checks, and a Char radix adds none.
        /// </summary>
        private void UpdateRadixVisual()
        {
            if (!_radixButton.IsEnabled || _radixBaseDataModel == null)
            {
                return;
            }

            _numericFormatDecimalCheck.IsChecked = false;
            _numericFormatBinaryCheck.IsChecked = false;
            _numericFormatOctalCheck.IsChecked = false;
            _numericFormatHexadecimalCheck.IsChecked = false;

            foreach (var xamlElement in _selectedElementModels)
            {
                RadixBase radix;
                if (xamlElement.TryGetValueProperty<RadixBase>(_radixBaseIdentifier, out radix))
                {
                    switch (radix)
                    {
                        case RadixBase.Char:
                            //No chars this time, next time Internet, next time...
                            break;
                        case RadixBase.Decimal:
                            _numericFormatDecimalCheck.IsChecked = true;
                            break;
                        case RadixBase.Binary:
                            _numericFormatBinaryCheck.IsChecked = true;
                            break;
                        case RadixBase.Hexadecimal:
                            _numericFormatHexadecimalCheck.IsChecked = true;
                            break;
                        case RadixBase.Octal:
                            _numericFormatOctalCheck.IsChecked = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the chosen radix through the data model; when the model reports a Value change,
        /// PropertyDataModelPropertyChanged refreshes the check boxes.
        /// </summary>
        private void MenuItemRadixActivate(object sender, ActivateEventArgs e)
        {
            if (sender == _numericFormatDecimalCheck)
            {
                _radixBaseDataModel.Value = RadixBase.Decimal;
            }
            else if (sender == _numericFormatBinaryCheck)
            {
                _radixBaseDataModel.Value = RadixBase.Binary;
            }
            else if (sender == _numericFormatOctalCheck)
            {
                _radixBaseDataModel.Value = RadixBase.Octal;
            }
            else if (sender == _numericFormatHexadecimalCheck)
            {
                _radixBaseDataModel.Value = RadixBase.Hexadecimal;
            }
        }

        /// <summary>
        /// Returns early unless both pointer models exist. The menu is enabled only when none of
        /// the distinct interaction modes equals the enum's default value, and then each action is
        /// checked if any selected element uses it.
        /// </summary>
        private void UpdatePointerMechanicalActionVisual()
        {
            if (_pointerMechanicalActionDataModel == null || _pointerInteractionModeDataModel == null)
            {
                return;
            }

            //Interaction Mode and MechanicalAction can only be a valid mechanical action if each numeric pointer is in a certain mode
            bool valid = _pointerInteractionModeDataModel.DistinctValues.Cast<NumericPointerInteractionModes>().All(mode => mode != default(NumericPointerInteractionModes));
            _pointerMechanicalAction.IsEnabled = valid;
            if (valid)
            {
                // Cleared first so that only actions present in the current selection end up
                // checked.
                _changeWhileDragging.IsChecked = false;
                _changeWhenReleased.IsChecked = false;
                _changeUntilReleased.IsChecked = false;

                foreach (var xamlElement in _selectedElementModels)
                {
                    MechanicalAction action;
                    if (xamlElement.TryGetValueProperty<MechanicalAction>(_mechanicalActionIdentifier, out action))
                    {
                        switch (action)
                        {
                            case MechanicalAction.ValueChangesWhileDragging:
                                _changeWhileDragging.IsChecked = true;
                                break;
                            case MechanicalAction.ValueChangesWhenReleased:
                                _changeWhenReleased.IsChecked = true;
                                break;
                            case MechanicalAction.ValueChangesUntilReleased:
                                _changeUntilReleased.IsChecked = true;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the chosen action through the mechanical-action data model; the check marks
        /// follow through PropertyDataModelPropertyChanged when the model reports the change.
        /// </summary>
        private void MenuItemMechanicalActionActivate(object sender, ActivateEventArgs e)
        {
            if (sender == _changeWhenReleased)
            {
                _pointerMechanicalActionDataModel.Value = MechanicalAction.ValueChangesWhenReleased;
            }
            else if (sender == _changeUntilReleased)
            {
                _pointerMechanicalActionDataModel.Value = MechanicalAction.ValueChangesUntilReleased;
            }
            else if (sender == _changeWhileDragging)
            {
                _pointerMechanicalActionDataModel.Value = MechanicalAction.ValueChangesWhileDragging;
            }
        }
    }

    public partial class NumericConfigureRibbonGroup
    {
        //Helper class to manage the interface of value and interval ribbon controls by themselves.
        //This abstraction is necessary to hide away the generic parameter at a level where it is useful to deal with it as
        //an abstraction opposed to a concrete type - generics would pollute everything (for example):
        //private ValueIntervalHelper<double> Value - Combined with the way that the visibility is controlled, the this forces that to have state contradict itself
        //private ValueIntervalHelper<???> Value - You'd have to use dynamic or some form of TypeArrayToTDictionary to avoid casting
        //Because of these reasons, splitting values and intervals into these two classes is a lot cleaner
        abstract class ValueIntervalHelper
        {
            /// <summary>
            /// Non-generic base so one field, and the unhook-and-replace steps, can handle a helper
            /// of any numeric type alike.
            /// </summary>
            public abstract void UpdateRibbonDisplay();
            public abstract void ClearEvents();
        }

        //Helper class for value and generic wrapper side of things
        sealed class ValueIntervalHelper<TData> : ValueIntervalHelper
            where TData : struct
        {
            /// <summary>
            /// Models whose values are compared, the text box that shows their common value, and
            /// the data model that edits are written to.
            /// </summary>
            readonly IList<XamlElement> _selectedXamlElements;
            readonly NullableNumericTextBox<TData> _textBox;
            readonly PropertyIdentifierDataModel _dataModel;
            /// <summary>
            /// True while the helper itself sets the text box, so the ValueChanged that follows is
            /// not written back to the data model.
            /// </summary>
            bool _handlingPropertyRefresh;

            /// <summary>
            /// Sets the enabled state and fills the box before subscribing, so the initial fill
            /// raises no write; without a data model the box is only filled and never writes back.
            /// </summary>
            public ValueIntervalHelper(IList<XamlElement> selectedXamlElements, NullableNumericTextBox<TData> textBox, PropertyIdentifierDataModel dataModel, bool isEnabled)
            {
                _selectedXamlElements = selectedXamlElements;
                _textBox = textBox;
                _dataModel = dataModel;

                _textBox.IsEnabled = isEnabled;
                UpdateRibbonDisplay();

                if (_dataModel != null)
                {
                    _textBox.ValueChanged += TextBoxChanged;
                }
            }

            /// <summary>
            /// Detaches from the shared text box; the group calls this before dropping the helper,
            /// since the next helper reuses the same box.
            /// </summary>
            public override void ClearEvents()
            {
                if (_textBox != null)
                {
                    _textBox.ValueChanged -= TextBoxChanged;
                }
            }

            public override void UpdateRibbonDisplay()
            {
                SetNumericTextBoxToCommonValue();
            }

            //This should set the numbers that show up in the textbox for each of the different controls - has some fancy footwork to deal with the fact that we generically are attempting to store data types
            //either doubles or floats or ints or uints or longs, and so we cant be sure of casting out as doubles up front, because the control is expecting a double (also remember we have to do this for EVERY control and ot just one at a time
            private void SetNumericTextBoxToCommonValue()
            {
                _handlingPropertyRefresh = true;

                // The comparison comes from the cached descriptor for TData, so one generic path
                // compares doubles, floats and every integer width.
                var comparison = DescriptorHelper<TData>.Descriptor as IOpComparison<TData>;
                // Stays null for an empty selection or when any two values differ, and null leaves
                // the box empty. Example: minimums 0, 0 and 5 give 0, then an equal 0, then 5
                // differs, so the loop stops with null.
                TData? commonValue = null;
                TData testValue;
                foreach (XamlElement control in _selectedXamlElements)
                {
                    control.TryGetValueProperty(_dataModel.Identifier, out testValue);
                    if (commonValue == null)
                    {
                        commonValue = testValue;
                        continue;
                    }

                    if (comparison.Compare(commonValue.Value, testValue) != 0)
                    {
                        commonValue = null;
                        break;
                    }
                }

                // Assigning Value can raise ValueChanged; the flag set above makes TextBoxChanged
                // ignore it.
                _textBox.Value = commonValue;
                _handlingPropertyRefresh = false;
            }

            //Handles the value or interval text box having its value changed
            private void TextBoxChanged(object sender, ValueChangedEventArgs<TData?> e)
            {
                // Only user edits pass; a cleared box gives null, which leaves the data model
                // unchanged rather than writing null.
                if (!_handlingPropertyRefresh)
                {
                    if (e.NewValue != null)
                    {
                        _dataModel.Value = e.NewValue;
                    }
                }
            }
        }

        /// <summary>
        /// Each closed DescriptorHelper&lt;TData&gt; has its own static field, so the descriptor is
        /// fetched on first access once per numeric type and then returned from the field.
        /// </summary>
        static class DescriptorHelper<TData>
            where TData : struct
        {
            private static IDataTypeDescriptor<TData> _descriptor;
            public static IDataTypeDescriptor<TData> Descriptor
            {
                get
                {
                    if (_descriptor == null)
                    {
                        _descriptor = DataTypeDescriptors.GetDescriptorInstance<TData>();
                    }
                    return _descriptor;
                }
            }
        }
    }
}
