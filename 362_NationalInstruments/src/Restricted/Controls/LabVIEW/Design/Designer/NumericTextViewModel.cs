using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Controls.Design;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Provides the necessary logic for the 'TextBox' model.
    /// </summary>
    /// <remarks>
    /// If after calling the method: <see cref="NumericControlViewModel.Initialize"/>
    /// the view model hasn't been assigned an edit control, then the model was
    /// created from scratch.
    /// 
    /// Note: After the method call, the Model property may be null.
    /// </remarks>
    public class NumericTextViewModel : NumericControlViewModel
    {
        private DependencyPropertyListener _radixBaseListener;

        /// <summary>
        /// Create and initialize the model for the view.
        /// </summary>
        /// <param name="model">Model for this view to be initialized with.</param>
        public NumericTextViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the direction (horizontal or vertical) in which the model can be sized.
        /// </summary>
        public override ResizeDirections ResizeDirections => ResizeDirections.Horizontal;

        /// <summary>
        /// Gets the uri of the control's foreground resource.
        /// This can be overriden by sub-classes to provide their own theme-based resources.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The resource name ends with the control's directionality, or its default when
                // the model has none.
                var directionality = (Model as IDirectionalControl).GetValueOrDefault(c => c.Directionality);
                return new ResourceUri(typeof(NumericTextViewModel), string.Format(CultureInfo.InvariantCulture,
                    "Resources/FrontPanel/NeutralNumeric{0}", directionality));
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the control should update its height in response to font size changes.
        /// </summary>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => true;

        /// <summary>
        /// Gets a value which determines whether this TextView is listening to to RadixBase Dependency Property.
        /// </summary>
        protected virtual bool ListensForRadixProperty => true;

        #region Overrides
        /// <summary>
        /// This method is called to set the state of the runtime visual when it
        ///  finishes running.
        /// </summary>
        /// <param name="runtimeVisual">Visual whose state should be updated.</param>
        public override void OnRunFinished(NationalInstruments.Core.PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);
            var textViewHelper = (ISetTextBoxProperties)Helper;
            var model = (NumericTextBoxModel)Model;

            // The radix base can only be read back from a radix-capable control, which exists only
            // while the radix is visible.
            if (model.RadixVisibility == SMVisibility.Visible)
            {
                model.Radix = textViewHelper.GetRadixBase((FrameworkElement)runtimeVisual);
            }
            var type = PFTypes.ValriTorToRuntimeType(model.ValueType);
            // A throwaway helper around the runtime visual reads its final limits, since the
            // stored Helper wraps the design view, not the runtime one.
            var helper = (IProvideMinMax)CreateHelper(type, null, (FrameworkElement)runtimeVisual);
            model.Minimum = helper.GetMinimum();
            model.Maximum = helper.GetMaximum();
        }

        /// <summary>
        /// This method gets the collection of display formats that are supported for the given NI Type.
        /// It takes into account the Control's Radix property visibility and strips out unwanted formats.
        /// </summary>
        /// <param name="type">The type for which to get the formats.</param>
        /// <returns>An enumeration of the display formats.</returns>
        public override IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // A copy of the base's formats, so formats can be removed from it.
            var formats = new Collection<NumericDisplayFormat>(base.GetFormatsSupported(type).ToList());

            if (((NumericTextBoxModel)Model).RadixVisibility == SMVisibility.Visible)
            {
                // With the radix selector shown, the base is chosen there, so hexadecimal and
                // binary display formats would duplicate it.
                formats.Remove(NumericDisplayFormat.Hexadecimal);
                formats.Remove(NumericDisplayFormat.Binary);
            }

            return formats;
        }
        #endregion Overrides

        #region Methods
        /// <summary>
        /// This overrides the default behavior and provides a stricter type on the helper.
        /// </summary>
        /// <param name="valueType">
        /// Type of the value being edited.  This affects the view creation and which type
        /// is used for instantiating the helper.
        /// </param>
        /// <param name="viewModel">ViewModel the new helper will represent.</param>
        /// <param name="view">View to be used with helper.</param>
        protected override NumericControlViewHelper CreateHelper(Type valueType, NumericControlViewModel viewModel, FrameworkElement view)
        {
            return CreateTextViewHelper(valueType, viewModel as NumericTextViewModel, view);
        }

        /// <summary>
        /// This creates the view that will be used for the given type. Since type information is compiled
        /// and doesn't transfer well over Reflection-Only assembly loading, we have to do this.
        /// </summary>
        /// <param name="numericType">The CLR type for the view to be created for.</param>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            var type = ((NumericTextBoxModel)Model).ValueType;
            var valueFormatter = ((NumericTextBoxModel)Model).ValueFormatter;
            FrameworkElement view;

            // A visible radix selects the Radix* control variant for integers and Number; floating
            // and complex types have only one variant regardless.
            var needsBaseControl = ((NumericTextBoxModel)Model).RadixVisibility != SMVisibility.Visible;

            if (numericType == typeof(ComplexDouble))
            {
                view = new NumericTextBoxComplexDouble();
            }
            else if (numericType == typeof(ComplexSingle))
            {
                view = new NumericTextBoxComplexSingle();
            }
            else if (typeof(DataValues.Number).IsAssignableFrom(numericType)) // Number
            {
                // Number and ComplexNumber are checked by assignability before the type-code
                // switch because their subclasses have no numeric TypeCode and would otherwise hit
                // the exception.
                view = needsBaseControl ? new NumericTextBoxNumber() : new RadixNumericTextBoxNumber() as FrameworkElement;
            }
            else if (typeof(DataValues.ComplexNumber).IsAssignableFrom(numericType))
            {
                view = new NumericTextBoxComplexNumber();
            }
            else
            {
                switch (Type.GetTypeCode(numericType))
                {
                    case TypeCode.Byte:
                        view = needsBaseControl ? new NumericTextBoxUInt8() : new RadixNumericTextBoxUInt8() as FrameworkElement;
                        break;
                    case TypeCode.SByte:
                        view = needsBaseControl ? new NumericTextBoxInt8() : new RadixNumericTextBoxInt8() as FrameworkElement;
                        break;
                    case TypeCode.Int16:
                        view = needsBaseControl ? new NumericTextBoxInt16() : new RadixNumericTextBoxInt16() as FrameworkElement;
                        break;
                    case TypeCode.UInt16:
                        view = needsBaseControl ? new NumericTextBoxUInt16() : new RadixNumericTextBoxUInt16() as FrameworkElement;
                        break;
                    case TypeCode.Int32:
                        view = needsBaseControl ? new NumericTextBoxInt32() : new RadixNumericTextBoxInt32() as FrameworkElement;
                        break;
                    case TypeCode.UInt32:
                        view = needsBaseControl ? new NumericTextBoxUInt32() : new RadixNumericTextBoxUInt32() as FrameworkElement;
                        break;
                    case TypeCode.Int64:
                        view = needsBaseControl ? new NumericTextBoxInt64() : new RadixNumericTextBoxInt64() as FrameworkElement;
                        break;
                    case TypeCode.UInt64:
                        view = needsBaseControl ? new NumericTextBoxUInt64() : new RadixNumericTextBoxUInt64() as FrameworkElement;
                        break;
                    case TypeCode.Single:
                        view = new NumericTextBoxSingle();
                        break;
                    case TypeCode.Double:
                        view = new NumericTextBoxDouble();
                        break;
                    default:
                        // Any type not matched above, such as decimal or a non-numeric type, is
                        // rejected here.
                        throw new ArgumentException("Type must be a numeric type.");
                }
            }

            // ControlFocusBehavior
            NationalInstruments.Core.PlatformVisual runtimeVisual = null;
            if (EditControl != null)
            {
                runtimeVisual = EditControl.EditPanel;
            }
            // The focus behavior is attached to the edit panel when one exists; before an edit
            // control is assigned, null is passed.
            ControlFocusBehavior.SetIsAttachedControlFocusBehavior(view, runtimeVisual);
            // end ControlFocusBehavior

            view.Loaded += OnViewLoaded;

            //Note that we pass in our view, which will be assigned to the Helper property.
            var helper = (ISetTextBoxProperties)CreateHelper(numericType, this, view);
            // Complex floating-point types keep the view's own limits, because no complex
            // full-range minimum and maximum is supplied here.
            if (!type.IsComplexFloatingPoint())
            {
                //This check is because we don't have the message to properly represent a minimum and maximum complex number for a ValueTypeData.

                IRange range = NumericRangeHelpers.GetMaximumRange(type, true);
                // The widest range of the value type is applied first so the view starts
                // unconstrained; model limits arrive later through SetProperty.
                helper.SetMinimum(range.GetMinimum());
                helper.SetMaximum(range.GetMaximum());
            }

            helper.SetValueFormatter(valueFormatter);
            return view;
        }

        /// <summary>
        /// This UnRegisters all event handlers, so the memory is not leaked.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            StopListeningToRadixBaseDependencyProperty();
        }

        /// <summary>
        /// This Registers all the event handlers.
        /// </summary>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            if (ListensForRadixProperty && ((NumericTextBoxModel)Model).RadixVisibility == SMVisibility.Visible)
            {
                ListenToRadixBaseDependencyProperty(ProxiedElement as FrameworkElement);
            }
        }

        /// <summary>
        /// Binds the view model to the given view and listens to its RadixBase changes when the radix is visible.
        /// </summary>
        /// <param name="view">View to bind to.</param>
        public override void BindToView(NationalInstruments.Core.PlatformVisual view)
        {
            base.BindToView(view);
            if (((NumericTextBoxModel)Model).RadixVisibility == SMVisibility.Visible && view != NationalInstruments.Core.PlatformVisual.NullVisual)
            {
                ListenToRadixBaseDependencyProperty((FrameworkElement)view);
            }
        }

        /// <summary>
        /// Listens to RadixBaseProperty changes for the given instance.
        /// </summary>
        /// <param name="newView">New instance of the textbox</param>
        private void ListenToRadixBaseDependencyProperty(FrameworkElement newView)
        {
            // Any earlier listener is detached first, so only one view at a time can push radix
            // changes into the model.
            if (_radixBaseListener != null)
            {
                StopListeningToRadixBaseDependencyProperty();
            }

            _radixBaseListener = new DependencyPropertyListener(newView, RadixNumericTextBox<DataValues.Number>.RadixBaseProperty.Name);
            _radixBaseListener.Changed += OnRadixBaseListenerChanged;
        }

        /// <summary>
        /// Stops listening to RadixBaseProperty changes.
        /// </summary>
        private void StopListeningToRadixBaseDependencyProperty()
        {
            if (_radixBaseListener != null)
            {
                _radixBaseListener.Changed -= OnRadixBaseListenerChanged;
                _radixBaseListener = null;
            }
        }

        /// <summary>
        /// Handler for RadixProperty changed in the TextView
        /// </summary>
        /// <param name="sender">Object calling the event. This will be the RadixBase property listener object.</param>
        /// <param name="args">Parameter that contains the information about the property whose value has changed.</param>
        private void OnRadixBaseListenerChanged(object sender, DependencyPropertyListenerChangedEventArgs args)
        {
            // Verify that the runtime text box that is raising this event is a descendant of the frontpanel and not from any
            // other context (like from a custom button layout)
            var ancestry = NationalInstruments.Core.VisualTreeWalker.GetVisualAncestors((NationalInstruments.Core.PlatformVisual)((DependencyPropertyListener)sender).Source).ToArray();
            // The same text box type can appear outside the front panel, for example inside a
            // custom button layout; a change from there must not edit this model, so the listener
            // is dropped and the event ignored.
            if (!(ancestry.Contains(EditControl.RootModeledVisual)))
            {
                StopListeningToRadixBaseDependencyProperty();
                return;
            }

            // The new base comes from the view, so the model follows what the user picked in the
            // on-screen radix selector rather than the other way round.
            var newValue = (RadixBase)args.NewValue;                             // Value the user just selected
            var numericModel = Model as NumericTextBoxModel;
            // The radix is written back only from an editable document and only when it actually
            // differs from the model, so re-raising the same base never opens a transaction.
            if (!DocumentEditor.IsReadOnly && numericModel != null && numericModel.Radix != newValue)
            {
                // Reset format string when radix is toggled
                if (numericModel.Radix != INumericModelExtensions.DefaultRadixBase || newValue != RadixBase.Decimal)
                {
                    // No need to execute transaction if newValue == Decimal, because this event is fired 
                    // whenever the component is created. This causes 
                    // an unnecessary transaction that marks the document as dirty
                    using (var transaction = Model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.User))
                    {
                        // Radix and formatter change inside one user transaction, so a single undo
                        // restores both and the formatter never disagrees with the base.
                        numericModel.Radix = newValue;
                        numericModel.ValueFormatter = NumericCommandsHelper.GetValueFormatterForRadixFormat(newValue, numericModel, this);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the appropriate Helper of type: <see cref="NumericControlViewHelper{TEditElement, TUpDownElement}"/>
        /// </summary>
        /// <param name="numericType">Type of the value, such as System.Double</param>
        /// <param name="viewModel">Viewmodel for the node.</param>
        /// <param name="view">View to be used in the helper. This is used when creating a view.</param>
        /// <returns>Returns an instance of the appropriate helper.</returns>
        private static NumericControlViewHelper CreateTextViewHelper(Type numericType, NumericTextViewModel viewModel, FrameworkElement view)
        {
            // Subclasses of Number and ComplexNumber are collapsed to their base so one generic
            // helper type serves the whole family and matches the NumericTextBase<T, T> cast in
            // the helper constructor.
            if (numericType.IsSubclassOf(typeof(DataValues.Number)))
            {
                numericType = typeof(DataValues.Number);
            }
            else if (numericType.IsSubclassOf(typeof(DataValues.ComplexNumber)))
            {
                numericType = typeof(DataValues.ComplexNumber);
            }

            var type = typeof(NumericTextViewHelper<>).MakeGenericType(numericType);
            // The helper is built by reflection because T is only known at run time; the
            // constructor arguments must match NumericTextViewHelper(viewModel, view).
            var viewHelper = (NumericControlViewHelper)Activator.CreateInstance(type, viewModel, view);
            return viewHelper;
        }

        /// <summary>
        /// This abstract class provides an additional set of methods and properties for subclasses
        /// to implement. This set of semantics allows sub-classes of this ViewModel to have better
        /// code reuse and split up the duties of the viewmodel.
        /// </summary>
        /// <typeparam name="T">Editing Type</typeparam>
        protected class NumericTextViewHelper<T> : NumericControlViewHelper<T, T>,
            ISetTextBoxProperties, IProvideMinMax
        {
            private readonly NumericTextBase<T, T> _view;
            private ValuePresenterConverter _converter;
            private SMVisibility _radixVisibility = SMVisibility.Collapsed;

            #region Constructors
            /// <param name="viewModel">View model to be wrapped by this Helper.</param>
            /// <param name="view">View to be used with this helper.</param>
            public NumericTextViewHelper(NumericTextViewModel viewModel,
                FrameworkElement view)
                : base(viewModel, view)
            {
                _view = (NumericTextBase<T, T>)view;
            }

            #endregion

            #region Overrides

            /// <summary>
            /// Gets the radix base from the radix numeric textbox
            /// </summary>
            /// <param name="runtimeVisual">Radix numeric textbox to read the radix base from.</param>
            public RadixBase GetRadixBase(FrameworkElement runtimeVisual)
            {
                return ((RadixNumericTextBox<T>)runtimeVisual).RadixBase;
            }

            #endregion

            #region Misc

            /// <summary>
            /// Returns the Minimum property of a numeric textbox
            /// </summary>
            /// <returns>Minimum property</returns>
            public object GetMinimum()
            {
                return _view.Minimum;
            }

            /// <summary>
            /// Returns the Maximum property of a numeric textbox
            /// </summary>
            /// <returns>Maximum property</returns>
            public object GetMaximum()
            {
                return _view.Maximum;
            }

            /// <summary>
            /// Sets the value for the InterationMode property of a textbox
            /// </summary>
            /// <param name="mode">Value to set.</param>
            public void SetInteractionMode(NumericTextBoxInteractionModes mode)
            {
                // The plain text box and the radix text box share no interaction-mode property, so
                // each is tried in turn; at most one matches.
                var picturePathView = View as NumericTextBox<T>;
                // An editable value still uses the indicator mode on the design surface, and the
                // indicator rendering follows the same flag.
                var isEditable = mode == NumericTextBoxInteractionModes.InteractiveTextBox;
                if (isEditable)
                {
                    // ValueType is editable, use IndicatorInteractionMode
                    mode = IndicatorInteractionMode;
                }

                if (picturePathView != null)
                {
                    picturePathView.InteractionMode = mode;
                    ViewAppearance.SetRenderIndicator(picturePathView, isEditable);
                    return;
                }

                var radixViewModel = View as RadixNumericTextBox<T>;
                if (radixViewModel != null)
                {
                    radixViewModel.InteractionMode = mode;
                    ViewAppearance.SetRenderIndicator(radixViewModel, isEditable);
                }
            }

            /// <summary>
            /// Sets the value for the Maximum property of a numeric textbox
            /// </summary>
            /// <param name="maximum">Value to set</param>
            public void SetMaximum(object maximum)
            {
                _view.Maximum = (T)maximum;
            }

            /// <summary>
            /// Sets the value for the Minimum property of a numeric textbox
            /// </summary>
            /// <param name="minimum">Value to set</param>
            public void SetMinimum(object minimum)
            {
                _view.Minimum = (T)minimum;
            }

            /// <summary>
            /// Sets the value for the ButtonLocation property of a numeric textbox
            /// </summary>
            /// <param name="location">Value to set</param>
            public void SetButtonsLocation(HorizontalLocation location)
            {
                _view.ButtonsLocation = location;
            }

            /// <summary>
            /// Sets the value for the TextAlignment property of a numeric textbox
            /// </summary>
            /// <param name="alignment">Value to set</param>
            public void SetTextAlignment(TextAlignment alignment)
            {
                _view.TextAlignment = alignment;
            }

            /// <summary>
            /// Sets the value for the Radix property of a numeric textbox
            /// </summary>
            /// <param name="radixBase">Value to set</param>
            public void SetRadixBase(RadixBase radixBase)
            {
                var radixView = View as RadixNumericTextBox<T>;
                if (radixView != null)
                {
                    radixView.RadixBase = radixBase;
                }
            }

            /// <summary>
            /// Gets/sets the value for the RadixVisibility property of a numeric textbox
            /// </summary>
            public SMVisibility RadixVisibility
            {
                get { return _radixVisibility; }
                set
                {
                    _radixVisibility = value;
                    var radixView = View as RadixNumericTextBox<T>;
                    if (radixView != null)
                    {
                        // This cast relies on SMVisibility and Visibility having the same
                        // underlying values.
                        radixView.RadixVisibility = (Visibility)(byte)value; //Converted enum.
                    }
                }
            }

            /// <summary>
            /// Sets the value for the ValueFormatter property of a numeric textbox
            /// </summary>
            /// <param name="format">Value to set</param>
            public void SetValueFormatter(string format)
            {
                var numericTextView = View as NumericTextBox<T>;

                if (numericTextView != null)
                {
                    var valueFormatter = GetValueFormatter(format);
                    numericTextView.ValueFormatter = new LVAssignedValueFormatterWrapper() { ValueFormatter = valueFormatter };
                    return;
                }

                // The radix control only takes a fixed-point formatter; any other formatter from
                // the string is set as null.
                var radixTextView = View as RadixNumericTextBoxNumber;
                    
                if (radixTextView != null)
                {
                    radixTextView.FixedPointFormatter = GetValueFormatter(format) as LVFixedPointFormatter;
                    return;
                }
            }

            /// <summary>
            /// Gets the <see cref="ValueFormatter"/> for the specified format string.
            /// </summary>
            /// <param name="format">Format string to convert.</param>
            private ValueFormatter GetValueFormatter(string format)
            {
                // The converter is created on first use and reused for later format strings.
                if (_converter == null)
                {
                    _converter = new ValuePresenterConverter();
                }

                return (ValueFormatter)_converter.ConvertFrom(format);
            }

            /// <summary>
            /// Gets the Value formatter of a Numeric textbox
            /// </summary>
            public ValueFormatter ValueFormatter
            {
                get
                {
                    var numericTextView = View as NumericTextBox<T>;
                    return numericTextView != null ? numericTextView.ValueFormatter : null;
                }
            }

            /// <summary>
            /// Gets the value of the InteractionMode for Indicator based on the TextBoxType
            /// </summary>
            protected virtual NumericTextBoxInteractionModes IndicatorInteractionMode
            {
                get { return NumericTextBoxInteractionModes.ReadOnly; }
            }

            #endregion
        }
        #endregion

        #region IProvideMinMax Members

        /// <summary>
        /// This interface allows the ViewModel to have access to both views' minimum and maximum properties.
        /// </summary>
        protected interface IProvideMinMax
        {
            /// <summary>
            /// Returns the absolute maximum allowed by the view.
            /// </summary>
            /// <returns>The maximum allowed by the view's Maximum property.</returns>
            object GetMaximum();

            /// <summary>
            /// Returns the absolute minimum allowed by the view.
            /// </summary>
            /// <returns>The minimum allowed by the view's Minimum property.</returns>
            object GetMinimum();
        }
        #endregion

        #region ISetTextBoxProperties Members

        /// <summary>
        /// This interface allows the viewmodel to set properties on the textbox view.
        /// </summary>
        protected interface ISetTextBoxProperties
        {
            /// <summary>
            /// Gets or sets the value for the RadixVisibility property of a numeric textbox
            /// </summary>
            SMVisibility RadixVisibility { get; set; }

            /// <summary>
            /// Gets the Value formatter of a Numeric textbox
            /// </summary>
            ValueFormatter ValueFormatter { get; }

            /// <summary>
            /// Sets the value for the InterationMode property of a textbox
            /// </summary>
            /// <param name="mode">Value to set</param>
            void SetInteractionMode(NumericTextBoxInteractionModes mode);

            /// <summary>
            /// Sets the value for the Maximum property of a numeric textbox
            /// </summary>
            /// <param name="maximum">Value to set</param>
            void SetMaximum(object maximum);

            /// <summary>
            /// Sets the value for the Minimum property of a numeric textbox
            /// </summary>
            /// <param name="minimum">Value to set</param>
            void SetMinimum(object minimum);

            /// <summary>
            /// Sets the value for the ButtonLocation property of a numeric textbox
            /// </summary>
            /// <param name="location">Value to set</param>
            void SetButtonsLocation(HorizontalLocation location);

            /// <summary>
            /// Sets the value for the TextAlignment property of a numeric textbox
            /// </summary>
            /// <param name="alignment">Value to set</param>
            void SetTextAlignment(TextAlignment alignment);

            /// <summary>
            /// Sets the value for the Radix property of a numeric textbox
            /// </summary>
            /// <param name="radixBase">Value to set</param>
            void SetRadixBase(RadixBase radixBase);

            /// <summary>
            /// Sets the value for the ValueFormatter property of a numeric textbox
            /// </summary>
            /// <param name="format">Value to set</param>
            void SetValueFormatter(string format);

            /// <summary>
            /// Gets the value of the RadixBase property of a radix-enabled numeric textbox
            /// </summary>
            RadixBase GetRadixBase(FrameworkElement runtimeVisual);
        }

        #endregion

        #region Property Setting

        /// <summary>
        /// This method sets a property on the view.
        /// </summary>
        /// <param name="identifier">Name of property to change.</param>
        /// <param name="value">New value of <paramref name="identifier"/>.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Without a text box helper the view is not yet a numeric text box, so all properties
            // fall through to the base.
            var helper = Helper as ISetTextBoxProperties;
            if (helper == null)
            {
                base.SetProperty(identifier, value);
                return;
            }

            switch (identifier.Name)
            {
                case "Maximum":
                    // When the value type has just changed, the new limit may not fit the current
                    // view's type, so the setter is deferred and retried through the callback
                    // instead of casting now.
                    if (CheckForValueTypeChange(identifier, value, () => this.SetProperty(identifier, value)))
                    {
                        break;
                    }
                    helper.SetMaximum(value);
                    break;
                case "Minimum":
                    if (CheckForValueTypeChange(identifier, value, () => this.SetProperty(identifier, value)))
                    {
                        break;
                    }
                    helper.SetMinimum(value);
                    break;
                case "ButtonsLocation":
                    helper.SetButtonsLocation((HorizontalLocation)value);
                    break;
                // Toggling radix visibility swaps between a plain and a radix-capable control
                // type, so the view and helper must be rebuilt; setting the value already in use
                // returns early to avoid a needless rebuild.
                case "RadixVisibility":
                    if (helper.RadixVisibility == (SMVisibility)value)
                    {
                        break;
                    }
                    var type = PFTypes.ValriTorToRuntimeType(((NumericTextBoxModel)Model).ValueType);
                    var view = CreateViewForType(type);
                    // The local helper is refreshed from the new Helper because the old reference
                    // still points at the discarded view.
                    Helper = CreateHelper(type, this, view);
                    helper = Helper as ISetTextBoxProperties;
                    // The visibility is stored on the new helper before the view is swapped in, so
                    // a later RadixVisibility change compares against the current state.
                    helper.RadixVisibility = (SMVisibility)value;
                    base.ReplaceView(view);
                    break;
                // A base is only meaningful when the radix is shown; otherwise the control is the
                // plain type and there is no radix to set.
                case "RadixBase":
                    if (helper.RadixVisibility != SMVisibility.Visible)
                    {
                        break;
                    }
                    var radix = (RadixBase)value;
                    // The model's default base is shown as decimal on the control.
                    if (radix == INumericModelExtensions.DefaultRadixBase)
                    {
                        radix = RadixBase.Decimal;
                    }
                    helper.SetRadixBase(radix);
                    break;
                case "ValueFormatter":
                    helper.SetValueFormatter((string)value);
                    break;
                case "Interval":
                    // The interval is converted to the runtime value type before use; a null
                    // interval becomes zero of that type, for example 0 as Int32 for an I32
                    // control.
                    type = PFTypes.ValriTorToRuntimeType(((NumericTextBoxModel)Model).ValueType);
                    var typedValue = Convert.ChangeType(value ?? 0D, type, CultureInfo.InvariantCulture);
                    if (CheckForValueTypeChange(identifier, value, () => this.SetProperty(identifier, value)))
                    {
                        break;
                    }
                    Helper.SetInterval(typedValue);
                    break;
                case "UnitAnnotation":
                    Helper.SetUnitAnnotation((string)value);
                    break;
                case "TextAlignment":
                    helper.SetTextAlignment(SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value));
                    break;
                case "InteractionMode":
                    helper.SetInteractionMode((NumericTextBoxInteractionModes)value);
                    break;
                // Read-only and button visibility both feed into the interaction mode, so either
                // change recomputes the mode from the model as a whole.
                case "IsReadOnly":
                case "ButtonsVisibility":
                    var mode = ((NumericTextBoxModel)Model).CalculateInteractionMode();
                    helper.SetInteractionMode(mode);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        #endregion

        #region Loaded
        /// <summary>
        /// Foreground is invalidated once loaded so the theme value resolves against the view's
        /// final place in the tree.
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            ((Control)sender).InvalidateProperty(Control.ForegroundProperty);
        }
        #endregion

        #region Command Context

        /// <summary>
        /// This method creates any commands that are supported by this.
        /// </summary>
        /// <param name="context">The context to create the commands in.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    context.Add(LiteralCommands.ShowRadixCommand, CheckBoxFactory.ForConfigurationPane);
                }

                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    NumericDesignerCommands.AddIncrementDecrementButtonsLocationCommand(context);
                }
            }
        }
        #endregion Command Context

        #region Content Placeholder
        /// <summary>
        /// Create the image for the content-placeholder.
        /// </summary>
        /// <param name="name">The name to display replacing the content.</param>
        /// <param name="bounds">The bounds to constrain the content to.  When returning
        /// an image, it must be no larger than this.</param>
        /// <returns>Returns an image to display for the content-placeholder.</returns>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            var model = (NumericTextBoxModel)Model;
            // The placeholder shows the value as the view currently formats it; with a radix
            // control the formatter is null and the default formatting applies.
            var textContent = NumericLiteralHelpers.GetFormattedText(((ISetTextBoxProperties)Helper).ValueFormatter, model.Value, model.ValueType, ProxiedElement);
            return ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds, textContent, Model.Font, new SMSolidColorBrush(Model.Foreground), TextAlignment.Right);
        }
        #endregion
    }
}
