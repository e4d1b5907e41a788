/*
 * Presents a numeric literal on a block diagram as a dock panel, built on first use, that holds a
 * right-aligned editable text box, an optional radix combo box and an optional read-only unit
 * annotation, each bound back to properties of this view model. Reads and writes of radix, radix
 * visibility, unit annotation and interpretation go through the numeric behavior queried from the
 * literal, and ModelPropertyChanged turns the behavior's change reports into property change
 * notifications so the bindings refresh. Typed text reaches SetDataFromText, which picks a target
 * type from the interpretation: the current type when exact, an inferred fixed-point type for
 * fixed-point literals, and otherwise the first integer, double or complex double type that
 * accepts the text. The same view model answers the data type gallery, display format and auto
 * adapt queries, mapping each option choice onto an interpretation and a literal data type change
 * inside a transaction.
 */
namespace NationalInstruments.MocCommon.Design
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Converters;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Design;
    using NationalInstruments.PanelCommon.Design;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using static NationalInstruments.MocCommon.Design.NumericLiteralHelpers;

    /// <summary>
    /// A view model for numeric constants in a block diagram
    /// </summary>
    public class NumericLiteralViewModel
        : LiteralViewModel, ILiteralModelXamlGeneratorHelper, IDataAdaptableDataTypeGalleryEditor, INumericLiteralFormatHelper, IFormatsSupported
    {
        #region SolidColorBrushes

        /// <summary>
        /// SolidBrush color for Integer
        /// </summary>
        public static readonly SolidColorBrush IntegerBrush = new SolidColorBrush(
            Color.FromRgb(67, 127, 234));

        /// <summary>
        /// SolidColorBrush for FixedPoint
        /// </summary>
        public static readonly SolidColorBrush FixedPointBrush = new SolidColorBrush(
            Color.FromRgb(136, 58, 136));

        /// <summary>
        /// Created together with the radix combo box and bound to the color of that box's
        /// background brush, then registered as the box's highlight resource so the highlight
        /// matches the type color.
        /// </summary>
        private SolidColorBrush _comboBoxHighlightBrush;

        /// <summary>
        /// Shared by every instance; turns SMVisibility into WPF Visibility for the radix combo
        /// box's Visibility binding.
        /// </summary>
        private static readonly SMVisibilityToVisibilityConverter _converter = new SMVisibilityToVisibilityConverter();

        /// <summary>
        /// Converter for ValueFormatter
        /// </summary>
        private static readonly ValueFormatterConverter _formatterConverter = new ValueFormatterConverter();

        #endregion

        #region Local Fields

        /// <summary>
        /// Fallback formatter returned by GetFormatter whenever the numeric behavior is not an
        /// INumericModel.
        /// </summary>
        private readonly LVValueFormatter _generalFormatter = new LVValueFormatter
            {Format = ValueFormatterConverter.DefaultLVFormatterSuffix};

        /// <summary>
        /// This and the next three controls stay null until Content is first read, so the methods
        /// that touch them check for null or run only after Content has been built.
        /// </summary>
        private TransactedTextBox _textBox;
        private Panel _numericContainer;
        private RadixComboBox _radixComboBox;
        private TransactedTextBox _unitAnnotationTextBox;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLiteralViewModel"/> class.
        /// </summary>
        /// <param name="literal">Literal.</param>
        public NumericLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            // Subscribes to the numeric behavior element so that its Radix, RadixVisibility, Data,
            // ValueFormatter and UnitAnnotation changes arrive in ModelPropertyChanged.
            NotificationManager.AddObserver(NumericBehavior as Element, this);
        }

        /// <summary>
        /// Gets numeric behaviour for this view model.
        /// </summary>
        public INumericBehavior NumericBehavior => Literal.QueryService<INumericBehavior>().FirstOrDefault();

        /// <summary>
        /// Gets whether this view model is resizable when nested inside an array.
        /// </summary>
        public override bool ResizableInsideArray => true;

        /// <summary>
        /// Should this node be hidden on dynamic walk through stacks?
        /// </summary>
        protected override bool HasDifferentVisualInsideArray => true;

        /// <summary>
        /// Element's available dimensions for resizing.
        /// </summary>
        public override ResizeDirections ResizeDirections => Resizable ? ResizeDirections.Horizontal | ResizeDirections.Vertical : ResizeDirections.None;

        /// <summary>
        /// The value of "Interpretation" on the associated <see cref="MocCommon.SourceModel.ILiteralModel" />.
        /// </summary>
        public LiteralInterpretation Interpretation
        {
            // With no numeric behavior the getter reports Numeric instead of failing; the setter
            // below has no such fallback and needs a behavior to be present.
            get => NumericBehavior?.Interpretation ?? LiteralInterpretation.Numeric;
            set
            {
                // Wrapping the assignment in a transaction makes the interpretation change one
                // undoable step.
                using (var transaction = TransactionManager.BeginTransaction("Change Literal Interpretation"))
                {
                    NumericBehavior.Interpretation = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Responsible for handling the change in radix.
        /// </summary>
        /// <param name="newRadix">An enum that gives the base for the radix.</param>
        public void ChangeRadix(RadixBase newRadix)
        {
            // Commits the new radix as one transaction; when the observed behavior reports the
            // Radix change, ModelPropertyChanged raises Radix and Text so the combo box and the
            // formatted value update.
            using (IActiveTransaction transaction =
                Element.TransactionManager.BeginTransaction("change radix"))
            {
                NumericBehavior.Radix = newRadix;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets this NumericLiteralViewModel's content.
        /// </summary>
        public override object Content
        {
            get
            {
                // Built once on first read and cached, so later reads return the same panel and
                // its bindings.
                if (_numericContainer == null)
                {
                    // LastChildFill lets the last child take the space left over; the radix box
                    // and unit annotation are inserted at index 0 later, which keeps the value
                    // text box as the last child that fills.
                    _numericContainer = new DockPanel
                    {
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        UseLayoutRounding = true,
                        LastChildFill = true
                    };

                    // Stretching plus right-aligned text keeps the number flush against the right
                    // edge however wide the literal is resized.
                    _textBox = new TransactedTextBox { HorizontalAlignment = HorizontalAlignment.Stretch };
                    _textBox.TextAlignment = TextAlignment.Right;
                    _textBox.TextBrush = PlatformBrushes.Text;
                    DockPanel.SetDock(_textBox, Dock.Right);

                    // Keeps the view model's IsFocused in step with keyboard focus on the editor.
                    _textBox.GotFocus += (sender, e) => IsFocused = true;
                    _textBox.LostFocus += (sender, e) => IsFocused = false;
                    // Both key handlers hand the event to helpers that compute a possibly new
                    // value from the current Data.
                    _textBox.KeyUp += OnTextBoxKeyUp;
                    _textBox.PreviewKeyDown += OnTextBoxPreviewKeyDown;

                    // The binding has no explicit Source, so the Text path is resolved against the
                    // text box's data context.
                    _textBox.SetBinding(TextBox.TextProperty, new Binding("Text"));
                    DoubleClickSelectAllBehavior.SetDoubleClickSelectAll(_textBox, true);
                    _numericContainer.Children.Add(_textBox);
                    // SetMarginForNumericContent must run after _textBox exists because it binds
                    // the text box margin; the two Add methods only act when their own conditions
                    // hold.
                    AddRadixVisibility();
                    SetMarginForNumericContent();
                    AddUnitAnnotation();
                }
                return _numericContainer;
            }
        }

        /// <summary>
        /// Preview key down lets the helper compute a new value before the text box itself handles
        /// the key.
        /// </summary>
        private void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            UpdateData(() => GetUpdatedValueForTextBoxPreviewKeyDown(Data, this, e));
        }

        /// <summary>
        /// Key up lets the helper compute a new value after the text box has handled the key.
        /// </summary>
        private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            UpdateData(() => GetUpdatedValueForTextBoxKeyUp(Data, this, e));
        }

        /// <summary>
        /// Runs the supplied calculation and writes Data only when the result differs from the
        /// current value.
        /// </summary>
        private void UpdateData(Func<object> getUpdatedValue)
        {
            var newData = getUpdatedValue();
            // Data and the result are typed as object, so this is a reference comparison: a
            // freshly boxed value equal to the old one still counts as different and is assigned.
            if (Data != newData)
            {
                Data = newData;
            }
        }

        /// <summary>
        /// method to add combo box
        /// </summary>
        private void AddRadixVisibility()
        {
            // Acts only after Content has built the container, only once, and only while the radix
            // is visible; after that the box is never removed, and its Visibility binding
            // collapses it when RadixVisibility changes.
            if (_numericContainer != null && _radixComboBox == null && RadixVisibility == SMVisibility.Visible)
            {
                _radixComboBox = new RadixComboBox();
                // Inserting at index 0 keeps the text box as the last child so LastChildFill still
                // gives it the remaining width.
                _numericContainer.Children.Insert(0, _radixComboBox);
                DockPanel.SetDock(_radixComboBox, Dock.Left);

                // Visibility follows RadixVisibility through the shared SMVisibility converter.
                BindingOperations.SetBinding(
                    _radixComboBox, UIElement.VisibilityProperty,
                    new Binding
                    {
                        Source = this,
                        Path = new PropertyPath("RadixVisibility"),
                        Converter = _converter
                    });

                // Selector.SelectedItem binds two-way by default, so picking a radix in the box
                // calls the Radix setter, which calls ChangeRadix.
                BindingOperations.SetBinding(
                    _radixComboBox, Selector.SelectedItemProperty,
                    new Binding { Source = this, Path = new PropertyPath("Radix") });

                // The background brush comes from the data type, with this view model passed as
                // the converter parameter.
                BindingOperations.SetBinding(
                    _radixComboBox, Control.BackgroundProperty,
                    new Binding
                    {
                        Source = this,
                        Path = new PropertyPath("DataType"),
                        Converter = new TypeToBrushConverter(),
                        ConverterParameter = this
                    });
                // The highlight brush takes its color from the background brush assigned just
                // above.
                _comboBoxHighlightBrush = new SolidColorBrush();
                // The source is the Background brush object read at this moment, and the binding
                // follows that brush's Color property.
                BindingOperations.SetBinding(
                    _comboBoxHighlightBrush,
                    SolidColorBrush.ColorProperty,
                    new Binding
                    {
                        Source = _radixComboBox.Background,
                        Path = new PropertyPath("Color")
                    });
                // Stored in the combo box's own resources under this key so the highlight color
                // applies only to this box.
                _radixComboBox.Resources.Add("ComboBoxHighlightColorBrush", _comboBoxHighlightBrush);
            }
        }

        private void AddUnitAnnotation()
        {
            // Created only after Content exists, only once, and only when the annotation is
            // non-empty; later emptying the annotation collapses the box through its Visibility
            // binding instead of removing it.
            if(_numericContainer != null && _unitAnnotationTextBox == null && !string.IsNullOrEmpty(UnitAnnotation))
            {
                // Read-only because the annotation is edited through the configuration pane, and a
                // width of NaN lets the box size to its text.
                _unitAnnotationTextBox = new TransactedTextBox() { IsReadOnly = true, Margin = LiteralLayoutData.NumericUnitAnnotationMargin, Width = double.NaN };
                _unitAnnotationTextBox.TextBrush = PlatformBrushes.Text;

                // An empty annotation string maps to Collapsed and any other value to Visible.
                var converter = new MatchedValueConverter()
                {
                    Matches = { new MatchPair() { Value = string.Empty, Result = Visibility.Collapsed } },
                    DefaultResult = Visibility.Visible
                };
                // Visibility and text both follow UnitAnnotation on this view model, so a later
                // edit updates the existing box.
                _unitAnnotationTextBox.SetBinding(UIElement.VisibilityProperty, new Binding() { Source = this, Path = new PropertyPath("UnitAnnotation"), Converter = converter });
                _unitAnnotationTextBox.SetBinding(TextBox.TextProperty, new Binding() { Source = this, Path = new PropertyPath("UnitAnnotation") });
                // As child 0 docked right, the annotation takes the far right edge and the value
                // text box fills the space to its left.
                _numericContainer.Children.Insert(0, _unitAnnotationTextBox);
                DockPanel.SetDock(_unitAnnotationTextBox, Dock.Right);
            }
        }

        /// <summary>
        /// Adds extra margin to text box when the text content is below some thresholding
        /// </summary>
        private void SetMarginForNumericContent()
        {
            // updates when any of the other bindings change
            var multiBinding = new MultiBinding();
            // The margin converter receives the annotation, the formatted text and the formatter
            // in this order, and the multibinding re-runs the converter whenever any of them
            // changes.
            multiBinding.Bindings.Add(new Binding
            {
                Source = this,
                Path = new PropertyPath("UnitAnnotation"),
                Mode = BindingMode.OneWay
            });
            multiBinding.Bindings.Add(new Binding
            {
                Source = this,
                Path = new PropertyPath("Text"),
                Mode = BindingMode.OneWay
            });
            multiBinding.Bindings.Add(new Binding
            {
                Source = this,
                Path = new PropertyPath("ValueFormatter"),
                Mode = BindingMode.OneWay
            });
            // The base numeric content margin goes in as the converter parameter, from which the
            // converter computes the margin it applies.
            multiBinding.ConverterParameter = LiteralLayoutData.NumericTextContentMargin;
            multiBinding.Converter = new AnnotationAndNumericFormattingToMarginConverter();
            // One-way bindings are enough because the margin is only computed from these values,
            // never written back.
            _textBox.SetBinding(FrameworkElement.MarginProperty, multiBinding);
        }

        #region INumericLiteralFormatHelper
        /// <summary>
        /// The textual representation of the NumericLiteral
        /// </summary>
        public string Text
        {
            // Formats the literal's data; when it is null the default value of the data type is
            // formatted instead, or null for a void type.
            get => ((INumericLiteralFormatHelper)this).GetFormattedText(((INumericLiteralFormatHelper)this).GetFormatter(), Literal.Data ?? (DataType.IsVoid() ? null : DataType.CreateDefaultValue()));
            set
            {
                // Parsing is skipped when the new text equals the current formatted text, so
                // setting the same text leaves the data and data type alone.
                if (!Text.Equals(value))
                {
                    // Text arriving from the editor is parsed with the current UI culture.
                    SetDataFromText(value, CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// Passes _textBox, which is still null if Content has not been read yet.
        /// </summary>
        string INumericLiteralFormatHelper.GetFormattedText(ValueFormatter formatter, object data)
        {
            return NumericLiteralHelpers.GetFormattedText(formatter, data, Literal.DataType, _textBox);
        }

        ValriTor INumericLiteralFormatHelper.GetDataType()
        {
            return DataType;
        }

        /// <summary>
        /// Returns the container, which is null until Content has been read.
        /// </summary>
        FrameworkElement INumericLiteralFormatHelper.GetElement()
        {
            return _numericContainer;
        }

        /// <summary>
        /// Builds a formatter from the numeric model's view format string; when the radix is shown
        /// on a non-floating-point type the result is forced to a radix formatter whose base
        /// matches the model.
        /// </summary>
        ValueFormatter INumericLiteralFormatHelper.GetFormatter()
        {
            if (NumericBehavior is INumericModel numericModel)
            {
                var formatString = numericModel.GetViewNumericValueFormatter();
                var valueFormatter = (ValueFormatter)_formatterConverter.ConvertFrom(formatString);
                if (numericModel.RadixVisibility == SMVisibility.Visible && !DataType.IsFloatingPoint())
                {
                    // The model's default radix base is shown as Decimal, so an unset radix
                    // formats like decimal.
                    var radBase = numericModel.Radix == INumericModelExtensions.DefaultRadixBase ? RadixBase.Decimal : numericModel.Radix;

                    // A converted formatter that is already a RadixValueFormatter is reused; any
                    // other kind is replaced by a new lowercase one for the chosen base.
                    if (!(valueFormatter is RadixValueFormatter radixValueFormatter))
                    {
                        valueFormatter = radixValueFormatter = new RadixValueFormatter(radBase) { Uppercase = false };
                    }
                    radixValueFormatter.RadixBase = radBase;
                    // Decimal leaves Signed unset; any other base sets Signed to false, so a
                    // hexadecimal radix gives a RadixValueFormatter with base Hexadecimal and
                    // Signed false.
                    radixValueFormatter.Signed = radBase == RadixBase.Decimal ? (bool?)null : false;
                }
                return valueFormatter;
            }
            // Reached only when the behavior is missing or is not an INumericModel.
            return _generalFormatter;
        }
        #endregion

        /// <summary>
        /// The radix of the NumericLiteral
        /// </summary>
        public RadixBase Radix
        {
            // Reports Decimal when there is no numeric behavior.
            get => NumericBehavior?.Radix ?? RadixBase.Decimal;
            set
            {
                // Setting the current radix again does nothing, a different radix goes through
                // ChangeRadix as a transaction, and with no behavior the setter throws.
                if (NumericBehavior != null && value != NumericBehavior.Radix)
                {
                    ChangeRadix(value);
                }
                else if (NumericBehavior == null)
                {
                    throw new InvalidOperationException("Numeric Model not set");
                }
            }
        }

        /// <summary>
        /// The visibility of the radix display
        /// </summary>
        public SMVisibility RadixVisibility
        {
            get
            {
                if (NumericBehavior != null)
                {
                    // Floating-point types always report Collapsed whatever the model stores;
                    // otherwise the behavior must also be an INumericModel for the cast to
                    // succeed.
                    return DataType.IsFloatingPoint() ? SMVisibility.Collapsed : ((INumericModel)NumericBehavior).RadixVisibility;
                }
                throw new InvalidOperationException("Numeric Model not set");
            }
            set
            {
                // The setter writes the model directly, outside a transaction, and throws when
                // there is no behavior.
                if (NumericBehavior != null)
                {
                    ((INumericModel)NumericBehavior).RadixVisibility = value;
                }
                else
                {
                    throw new InvalidOperationException("Numeric Model not set");
                }
            }

        }

        /// <summary>
        /// The unit annotation of the NumericLiteral 
        /// </summary>
        public string UnitAnnotation
        {
            get
            {
                // Reads the annotation from the behavior as an INumericModel and throws when there
                // is no behavior.
                if (NumericBehavior != null)
                {
                    return ((INumericModel)NumericBehavior).UnitAnnotation;
                }
                throw new InvalidOperationException("Numeric Model not set");
            }
            set
            {
                // Like the getter, the setter requires a behavior and writes the model directly.
                if (NumericBehavior != null)
                {
                    ((INumericModel)NumericBehavior).UnitAnnotation = value;
                }
                else
                {
                    throw new InvalidOperationException("Numeric Model not set");
                }
            }
        }

        /// <summary>
        /// The ValueFormatter of the NumericLiteral 
        /// </summary>
        public ValueFormatter ValueFormatter =>
            ((INumericLiteralFormatHelper)this).GetFormatter();

        /// <summary>
        /// Handles placement logic after <paramref name="args"/> events.
        /// </summary>
        /// <param name="args">Placement Event args.</param>
        public override void Placed(PlacementReleaseEventArgs args)
        {
            // The base placement runs first so the view exists before the editor takes focus.
            base.Placed(args);
            // Only a real placement that is not a paste moves keyboard focus into the value
            // editor, so pasted literals do not take focus.
            if (args.Status == PlacementStatus.Placed && !args.IsPaste)
            {
                FocusEdit();
            }
        }

        /// <summary>
        /// Handle double click editing.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguements</param>
        protected override void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Only a double click on the literal's own visual starts editing, not one that began
            // on a child control such as the text box.
            if (Equals(e.OriginalSource, View.Visual))
            {
                FocusEdit();
            }
        }

        /// <summary>
        /// Passing the text box as a lambda lets BeginFocusEdit read _textBox when it runs, and
        /// selecting all means the first keystroke replaces the whole value.
        /// </summary>
        private void FocusEdit()
        {
            BeginFocusEdit(() => _textBox, () =>
            {
                _textBox.Focus();
                _textBox.SelectAll();
            });
        }

        /// <summary>
        /// Manages changes made to the nodes model properties.  
        /// </summary>
        /// <param name="modelElement">The model affected.  
        /// Different than the Model element if something happens to one of the
        /// view model's inputs.</param>
        /// <param name="propertyName">Name of the property affected.</param>
        /// <param name="transactionItem">Item that needs to be undone.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Maps each model property change onto the view model properties that depend on it:
            // both radix changes also refresh Text because the formatter depends on them, and the
            // first time the radix or a unit annotation becomes visible the matching control is
            // created.
            if (propertyName == "Radix")
            {
                NotifyPropertyChanged("Radix");
                NotifyPropertyChanged("Text");
            }
            else if (propertyName == "RadixVisibility")
            {
                NotifyPropertyChanged("RadixVisibility");
                NotifyPropertyChanged("Text");
                AddRadixVisibility();
            }
            else if (propertyName == "DataType")
            {
                // A data type change only refreshes the gallery selection properties; Text is not
                // raised here.
                ClearSelectedDataTypes();
            }
            else if (propertyName == "Data")
            {
                NotifyPropertyChanged("Text");
            }
            else if (propertyName == "ValueFormatter")
            {
                NotifyPropertyChanged("ValueFormatter");
                NotifyPropertyChanged("Text");
            }
            else if (propertyName == "UnitAnnotation")
            {
                NotifyPropertyChanged("UnitAnnotation");
                AddUnitAnnotation();
            }

            // The base handler runs for every property, including ones handled above.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Gets the modes commands.
        /// Disable interesting commands for constants in an array
        /// since users cannot edit the value of a literal in an array.
        /// </summary>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <returns></returns>
        public override Task<IEnumerable<ShellCommandInstance>> GetModesCommandsAsync(string paletteIdentifier)
        {
            // Literals that are constants inside an array or cluster get no mode commands; all
            // other literals get the base commands.
            ILiteralModel literal = Literal;
            if (LiteralHelpers.IsConstantInArray(literal) || LiteralHelpers.IsConstantInCluster(literal))
            {
                return Task.FromResult(Enumerable.Empty<ShellCommandInstance>());
            }

            return base.GetModesCommandsAsync(paletteIdentifier);
        }

        /// <summary>
        /// Called to allow the element to add content to the context presenter.
        /// </summary>
        /// <param name="context">The context presentation for commands (context menus, property dialogs, etc.)</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content comes first, then a representation group with two type pickers and
            // a format group inside the configuration pane.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    context.AddTypePicker(
                        LiteralCommands.LiteralDataTypeCommand);

                    context.AddDropDownHeaderTypePicker(
                        LiteralCommands.LiteralDataTypeCommand);
                }

                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    // FixedNumericLiteralViewModel skips the display format, digits and unit
                    // annotation entries, but every literal still gets the Show Radix check box.
                    if (!(this is FixedNumericLiteralViewModel))
                    {
                        LiteralCommands.AddDisplayFormatContent(context);
                        LiteralCommands.AddDisplayDigitsContent(context);
                        LiteralCommands.AddUnitAnnotationContent(context);
                    }
                    context.Add(LiteralCommands.ShowRadixCommand, CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// The data to be displayed in the palette. 
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // Lazy iterator: each visual layer is stretched to the view model's current Height
                // when enumerated, and the type definition image is added only for literals
                // connected to a type definition.
                var visualLayers = GetLiteralVisualData();
                foreach (var visualLayer in visualLayers)
                {
                    visualLayer.Height = (float)Height;
                    yield return visualLayer;
                }
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    var typeDefData = TypeDefinitionImageData;
                    typeDefData.Height = (float)Height;
                    yield return typeDefData;
                }
            }
        }

        /// <summary>
        /// Tests whether the text parses as dataType without changing the literal: the literal's
        /// own parser is tried first, then ParseNumericText with the given coercion mode; the
        /// coerced type is discarded and only success is reported.
        /// </summary>
        private bool IsTextDataType(
            string inputText,
            ValriTor dataType,
            CultureInfo cultureInfo,
            CoercionMode coercionMode,
            ValueFormatter formatter)
        {
            object data = ((Literal)Literal).GetDataFromText(inputText, dataType, cultureInfo);
            ValriTor coercedType = dataType;
            if (data == null)
            {
                ParseNumericText(inputText, ref coercedType, NumericBehavior.Interpretation, cultureInfo, coercionMode, formatter, _numericContainer, out data);
            }

            if (data != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Classifies text by trying types in a fixed order, UInt32, Int32, UInt64, Int64 without
        /// coercion, then Double and ComplexDouble with CoerceToAny, and returns the first that
        /// accepts the text; text that UInt32 rejects but Int32 accepts yields Int32.
        /// </summary>
        private ValriTor GetDataTypeOfText(string inputText, CultureInfo cultureInfo, ValueFormatter formatter)
        {
            if (IsTextDataType(inputText, SolvaNia.UInt32, cultureInfo, CoercionMode.DoNotCoerce, formatter))
            {
                return SolvaNia.UInt32;
            }
            if (IsTextDataType(inputText, SolvaNia.Int32, cultureInfo, CoercionMode.DoNotCoerce, formatter))
            {
                return SolvaNia.Int32;
            }
            if (IsTextDataType(inputText, SolvaNia.UInt64, cultureInfo, CoercionMode.DoNotCoerce, formatter))
            {
                return SolvaNia.UInt64;
            }
            if (IsTextDataType(inputText, SolvaNia.Int64, cultureInfo, CoercionMode.DoNotCoerce, formatter))
            {
                return SolvaNia.Int64;
            }
            if (IsTextDataType(inputText, SolvaNia.Double, cultureInfo, CoercionMode.CoerceToAny, formatter))
            {
                return SolvaNia.Double;
            }
            if (IsTextDataType(inputText, SolvaNia.ComplexDouble, cultureInfo, CoercionMode.CoerceToAny, formatter))
            {
                return SolvaNia.ComplexDouble;
            }

            // Returned when none of the six types accepts the text.
            return SolvaNia.Error;
        }

        /// <summary>
        /// Called when an event is created  Should be overriden by icon/link viewmodels so the correct context menu is shown.  Allows a view to build context menus
        /// based on the element under the cursor at the time the context menu is built.  This allows a view to build completely context sensitive context menus (e.g. a wire view can return commands to operate on an inline buffer)
        /// </summary>
        /// <param name="args">The event data for the create context menu event</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // The type picker is added to the context menu only for literals not connected to a
            // type definition, when a numeric literal is in the selection and the Editing keyword
            // is active.
            base.OnCreateContextMenu(args);
            if (!TypeDefinitionHelpers.IsConnectedToTypeDefinition(Model as Element))
            {
                if (args.Selection.OfType<NumericLiteralViewModel>().Any() && args.CurrentKeywords.Contains(BindingKeyword.Editing))
                {
                    args.AddContextMenuTypePicker(LiteralCommands.LiteralDataTypeCommand, EditSite);
                }
            }
        }

        /// <summary>
        /// Update data based on input text
        /// </summary>
        /// <param name="inputText">InputText that represents the data value</param>
        /// <param name="cultureInfo">CultureInfo that represents text as numeric number</param>
        public void SetDataFromText(string inputText, CultureInfo cultureInfo)
        {
            // Chooses the parse target by interpretation and type: exact keeps the current type,
            // fixed point infers a fixed-point type, and numeric classifies the text and then
            // picks an integer, double or complex double type.
            bool textMatchesDataType = false;
            var formatter = ((INumericLiteralFormatHelper)this).GetFormatter();
            // Exact interpretation parses into the literal's current type with CoerceToExact, so
            // the type is not widened to fit the text.
            if (NumericBehavior.Interpretation == LiteralInterpretation.Exact)
            {
                textMatchesDataType = SetDataFromTextCore(inputText, DataType, formatter, cultureInfo,
                    CoercionMode.CoerceToExact);
            }
            else if (DataType.IsAnyFixedPoint())
            {
                var fpType = DataType;
                // Each failed TryParseInferType call still overwrites fpType through its out
                // parameter, so when both return null fpType is reset to the current type.
                if (FixedPoint.TryParseInferType(inputText, cultureInfo, 16, out fpType) == null &&
                    ComplexFixedPoint.TryParseInferType(inputText, cultureInfo, 16, out fpType) == null)
                {
                    fpType = DataType;
                }
                // When the inferred fixed-point type differs, the stored format string is
                // regenerated for that type keeping the old suffix, and the formatter is rebuilt
                // from it so parsing below uses the new type's format.
                if (!DataType.EqualsWithoutModifiers(fpType))
                {
                    var numericModel = (INumericModel)NumericBehavior;
                    var oldFormatSuffix = numericModel.NumericValueFormatter;
                    var newFormatString = LVFixedPointFormatter.GetFixedPointFormatString(
                        fpType,
                        oldFormatSuffix.GetFormatSuffix(),
                        null);
                    numericModel.SetNumericValueFormatter(newFormatString);
                    formatter = (ValueFormatter)_formatterConverter.ConvertFrom(newFormatString);
                }
                textMatchesDataType = SetDataFromTextCore(inputText, fpType, formatter, cultureInfo, CoercionMode.CoerceToExact);
            }
            else
            {
                // Numeric interpretation on a non-fixed-point type: classify the text first, then
                // choose the target type from the class.
                ValriTor dataTypeOfText = GetDataTypeOfText(inputText, cultureInfo, formatter);
                if (dataTypeOfText.IsInteger())
                {
                    // The current model type is tried first when it is an integer, so an integer
                    // literal keeps its own integer type whenever the text fits it.
                    bool currentTypeIsInteger = ((NumericBehavior)NumericBehavior).ModelType.IsInteger();
                    if (currentTypeIsInteger)
                    {
                        textMatchesDataType = SetDataFromTextCore(inputText, ((NumericBehavior)NumericBehavior).ModelType, formatter, cultureInfo,
                            CoercionMode.DoNotCoerce);
                    }
                    // If the current type is not an integer, or it rejected the text, Int32,
                    // UInt32, Int64 and UInt64 are tried in that order; a double literal given
                    // integer text therefore becomes Int32 when Int32 accepts it.
                    if (!textMatchesDataType || !currentTypeIsInteger)
                    {
                        textMatchesDataType = SetDataFromTextCore(inputText, SolvaNia.Int32, formatter, cultureInfo,
                            CoercionMode.DoNotCoerce);
                        if (!textMatchesDataType)
                        {
                            textMatchesDataType = SetDataFromTextCore(inputText, SolvaNia.UInt32, formatter,
                                cultureInfo, CoercionMode.DoNotCoerce);
                            if (!textMatchesDataType)
                            {
                                textMatchesDataType = SetDataFromTextCore(inputText, SolvaNia.Int64, formatter,
                                    cultureInfo, CoercionMode.DoNotCoerce);
                                if (!textMatchesDataType)
                                {
                                    textMatchesDataType = SetDataFromTextCore(inputText, SolvaNia.UInt64, formatter,
                                        cultureInfo, CoercionMode.DoNotCoerce);
                                }
                            }
                        }
                    }
                }
                else if (dataTypeOfText.IsDouble())
                {
                    // Double and complex double text parse with CoerceToAny; if the classified
                    // type matches none of these branches, neither data nor type is written.
                    textMatchesDataType = SetDataFromTextCore(inputText, SolvaNia.Double, formatter, cultureInfo, CoercionMode.CoerceToAny);
                }
                else if (dataTypeOfText.IsComplexDouble())
                {
                    textMatchesDataType = SetDataFromTextCore(inputText, SolvaNia.ComplexDouble, formatter, cultureInfo, CoercionMode.CoerceToAny);
                }
            }
        }

        /// <summary>
        /// Parses like IsTextDataType but, on success, writes the possibly coerced type and then
        /// the data to the literal and returns true; on failure the literal is left unchanged.
        /// </summary>
        private bool SetDataFromTextCore(string inputText, ValriTor dataType, ValueFormatter formatter, CultureInfo cultureInfo, CoercionMode coercionMode)
        {
            object data = ((Literal)Literal).GetDataFromText(inputText, dataType, cultureInfo);
            ValriTor coercedType = dataType;

            if (data == null)
            {
                // ParseNumericText can change coercedType through its ref parameter, and that
                // adjusted type is what gets stored below.
                ParseNumericText(inputText, ref coercedType, NumericBehavior.Interpretation, cultureInfo, coercionMode, formatter, _numericContainer, out data);
            }

            if (data != null)
            {
                // The type is written before the data so the stored value is paired with the type
                // it was parsed for.
                Literal.DataType = coercedType;
                Literal.Data = data;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generates the dynamic view according to the ArrayMarkupGenerationContext.
        /// For static view, returns ArrayLeafElementStockView.
        /// Return a TypelessXamlElement representing the view that should be generated for an element
        /// given the array markup generation context.
        /// </summary>
        /// <param name="valueBinding">The binding that needs to be placed on the generated view</param>
        public virtual TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // Nests a NumericLiteralArrayElement inside the nine-grid background view, adding the
            // Value attribute only when a binding is supplied.
            TypelessXamlElement arrayLeafElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
            TypelessXamlElement stockElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(NumericLiteralArrayElement));
            if (valueBinding != null)
            {
                stockElement.AttributePropertyValues.Add(new NameWithNamespace("Value"), valueBinding);
            }
            arrayLeafElement.ContentObjects.Add(stockElement);
            return arrayLeafElement;
        }
        #region IDataTypeGalleryEditor

        /// <summary>
        /// Gets selected DataType.
        /// </summary>
        public ValriTor SelectedDataType => DataType;

        /// <summary>
        /// Returns if NumericLiteral's data can be adapted for a given data type option.
        /// </summary>
        public virtual PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // The auto option is incompatible only when adapting is not supported; every other
            // option, and the auto option where adapting is supported, is compatible.
            return dataTypeOption is AutoDataTypeOption && !SupportsAdaptToEnteredData ? PropertyTypeCompatibility.Incompatible : PropertyTypeCompatibility.Compatible;
        }

        /// <summary>
        /// Gets or sets registered options by manipulating Native shared data types.
        /// </summary>
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <summary>
        /// Gets selected DataTypeOption.
        /// </summary>
        public DataTypeOption SelectedDataOption
        {
            get
            {
                // With numeric interpretation on a non-fixed-point type, the registered auto
                // option is selected, or nothing when no auto option is registered but adapting is
                // supported; in every other case the first registered option compatible with the
                // data type is chosen, so RegisteredOptions must be assigned before this is read.
                if (NumericBehavior != null && AdaptToEnteredData)
                {
                    AutoDataTypeOption autoOption = RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();
                    if (!DataType.IsAnyFixedPoint())
                    {
                        if (autoOption != null)
                        {
                            return autoOption;
                        }
                        if (this.SupportsAdaptToEnteredData)
                        {
                            return null;
                        }
                    }
                }
                return RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(DataType));
            }
        }

        /// <summary>
        /// Sets Data Type based on the selected Data type option.
        /// </summary>
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            // The interpretation and type changes for the chosen option are applied inside one
            // transaction so the change undoes as a single step.
            using (var activeTransaction = TransactionManager.BeginTransaction("DataTypeOption Changed"))
            {
                // The auto option switches to numeric interpretation and re-classifies the current
                // text to choose the type, changing it only when the classification is not unknown
                // and differs from the current type.
                if (dataTypeOption is AutoDataTypeOption)
                {
                    Interpretation = LiteralInterpretation.Numeric;
                    var formatter = ((INumericLiteralFormatHelper)this).GetFormatter();

                    if (DataType.IsAnyFixedPoint())
                    {
                        var formatString = NumericValueFormatterViewGenerator.Generate(((INumericModel)((NumericBehavior)NumericBehavior)).NumericValueFormatter, DataType, false);
                        // Numeric type adapts within LVFixedPointFormatter due to auto adapt option
                        formatString = formatString.Replace(ValueFormatterConverter.LVFixedPointFormatterPrefix, ValueFormatterConverter.LVFormatterPrefix);
                        // For fixed-point literals, classification below uses this general
                        // formatter instead of the fixed-point one.
                        formatter = (ValueFormatter)_formatterConverter.ConvertFrom(formatString);
                    }

                    ValriTor dataType = GetDataTypeOfText(Text, CultureInfo.CurrentCulture, formatter);
                    if (!dataType.IsUnknown())
                    {
                        if (!DataType.Equals(dataType))
                        {
                            ChangeDataType(dataType);
                        }
                    }
                }
                else
                {
                    // Any other option selects exact interpretation with the option's type, unless
                    // it is a fixed-point type whose adaptable options ask to update precision;
                    // then interpretation goes back to numeric and the type is adapted from the
                    // current data.
                    Interpretation = LiteralInterpretation.Exact;
                    var type = dataTypeOption.DataType;
                    var newType = type;
                    if(!type.IsUnset() && type.IsAnyFixedPoint())
                    {
                        var adaptableOptions = dataTypeOption.QueryService<IAdaptableOptions>().FirstOrDefault();
                        if(adaptableOptions != null && adaptableOptions.FixedPointPrecisionAdapt == AutoAdaptOption.Update)
                        {
                            Interpretation = LiteralInterpretation.Numeric;
                            newType = (GetAdaptedTypeFromData(type));
                        }
                    }

                    // The data type is changed only when the target type differs from the
                    // literal's current type.
                    if (!newType.Equals(Literal.DataType))
                    {
                        ChangeDataType(newType);
                    }
                }

                activeTransaction.Commit();
            }
            // Raised after the commit so the gallery reads the option that the final
            // interpretation and type produce.
            NotifyPropertyChanged("SelectedDataOption");
        }

        /// <summary>
        /// Gets Terminal to configure.
        /// </summary>
        public Terminal TerminalToConfigure => Literal.OutputTerminal;

        /// <summary>
        /// Gets ViewModel for IDataTypeGalleryEditor.
        /// </summary>
        /// <value></value>
        public IViewModel ViewModel => this;

        private ValriTor HandleFixedPointDesiredType(ValriTor dataType)
        {
            // Asks DataServices for a type from the current data type, the current data and the
            // desired type.
            return DataServices.AdaptToEnteredDataType(DataType, Data, dataType);
        }

        /// <summary>
        /// Changes datatype of the literal to the given type.
        /// </summary>
        /// <param name="dataType">Type that we adapt data for.</param>
        public void ChangeDataType(ValriTor dataType)
        {
            //Set the Literal's DataType to the new DataType
            using (var activeTransaction = TransactionManager.BeginTransaction("Set Data Type"))
            {
                // Only the type is written here; the data is left as it is.
                Literal.DataType = dataType;
                activeTransaction.Commit();
            }
            // Notify that Text has changed as the formatter may be different due to different radix visibility
            NotifyPropertyChanged("Text");
            // Raised because floating-point types always report the radix as collapsed, so a type
            // change can show or hide the radix box.
            NotifyPropertyChanged("RadixVisibility");
        }

        /// <summary>
        /// Clear SelectedDataType and SelectedDataOption.
        /// </summary>
        private void ClearSelectedDataTypes()
        {
            // Only raises notifications; both properties are computed from the current state, so
            // nothing is stored to clear.
            NotifyPropertyChanged("SelectedDataType");
            NotifyPropertyChanged("SelectedDataOption");
        }
        #endregion
        #region DataAdaptable
        /// <summary>
        /// True exactly when the interpretation is Numeric, which SelectedDataOption uses to prefer
        /// the auto option.
        /// </summary>
        internal bool AdaptToEnteredData => Interpretation == LiteralInterpretation.Numeric;

        /// <summary>
        /// Enabled only when literal supports adapt.
        /// </summary>
        public AutoAdaptOption DataAdapt
        {
            get
            {
                // Disabled whenever adapting is not supported; otherwise the same value as
                // TypeAdapt.
                if (!SupportsAdaptToEnteredData)
                {
                    return AutoAdaptOption.Disabled;
                }

                return TypeAdapt;

            }
        }

        /// <summary>
        /// Returns if adapt is supported.
        /// IntegerLiteral with array as customized view supports adapt.
        /// </summary>
        private bool SupportsAdaptToEnteredData
        {
            get
            {
                // For a concrete Literal, adapting is unsupported whenever an
                // IArrayViewerViewModel is found among inherited services; any other literal model
                // always supports it.
                if(Literal is Literal)
                {
                    IArrayViewerViewModel viewModel = this.QueryInheritedService<IArrayViewerViewModel>().FirstOrDefault();
                    return viewModel == null;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets desired type from data.
        /// </summary>
        /// <param name="targetType">Type that we adapt data for.</param>
        public ValriTor GetAdaptedTypeFromData(ValriTor targetType)
        {
            // Delegates to the fixed-point helper, which adapts using the current type and data.
            return HandleFixedPointDesiredType(targetType);

        }

        /// <summary>
        /// Returns data to adapt.
        /// </summary>
        public object AdaptData => Literal.Data;
        #endregion

        #region IFormatsSupported

        /// <summary>
        /// GetFormatsSupported given the type
        /// </summary>
        /// <param name="type">Data type that formats are based off of</param>
        /// <returns>IEnumerable of NumericDisplayFormat</returns>
        public IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // Complex types offer only Engineering and Scientific.
            if (type.IsComplex())
            {
                return new Collection<NumericDisplayFormat> { NumericDisplayFormat.Engineering, NumericDisplayFormat.Scientific };
            }

            var valueFormats = new Collection<NumericDisplayFormat>
            {
                NumericDisplayFormat.Binary,
                NumericDisplayFormat.Octal,
                NumericDisplayFormat.Decimal,
                NumericDisplayFormat.Hexadecimal
            };

            // Engineering and Scientific are added only while the radix display is collapsed, so a
            // non-complex literal gets four formats with the radix shown and six without; this
            // requires the behavior to be an INumericModel.
            if (((INumericModel)NumericBehavior).RadixVisibility == SMVisibility.Collapsed)
            {
                valueFormats.Add(NumericDisplayFormat.Engineering);
                valueFormats.Add(NumericDisplayFormat.Scientific);
            }

            return valueFormats;
        }

        #endregion

        /// <summary>
        /// Converter that takes dataType and converts it to a display string
        /// </summary>
        public IValueConverter TextConverter => new NumericTextConverter(this);

        /// <summary>
        /// Returns true if there are no registered options or any of them is a configurator option.
        /// </summary>
        public bool UseCustomAdaptableOptions => RegisteredOptions == null || RegisteredOptions.OfType<ConfiguratorDataTypeOption>().Any();

        #region Auto Adapt
        /// <summary>
        /// Returns NoUpdate if there is no numeric behavior, the type is fixed point or the interpretation is exact.
        /// </summary>
        public AutoAdaptOption TypeAdapt
        {
            get
            {
                // Without a behavior, or for any fixed-point type, type adapting reports NoUpdate
                // because fixed point adapts through FixedPointPrecisionAdapt instead.
                if (NumericBehavior == null || DataType.IsAnyFixedPoint())
                {
                    return AutoAdaptOption.NoUpdate;
                }

                // Numeric interpretation reports Update and exact interpretation reports NoUpdate,
                // so an integer literal with numeric interpretation reports Update.
                return Interpretation != LiteralInterpretation.Exact ? AutoAdaptOption.Update : AutoAdaptOption.NoUpdate;
            }
        }
        /// <summary>
        /// Returns Disabled if there is no numeric behavior or the type is not fixed point.
        /// </summary>
        public AutoAdaptOption FixedPointPrecisionAdapt
        {
            get
            {
                // Mirror of TypeAdapt: non-fixed-point types report Disabled here, so a
                // fixed-point literal with numeric interpretation reports NoUpdate for TypeAdapt
                // and Update for this property.
                if (NumericBehavior == null || !DataType.IsAnyFixedPoint())
                {
                    return AutoAdaptOption.Disabled;
                }

                // Among fixed-point types, numeric interpretation reports Update and exact
                // interpretation reports NoUpdate.
                return Interpretation != LiteralInterpretation.Exact ? AutoAdaptOption.Update : AutoAdaptOption.NoUpdate;
            }
        }
        #endregion
    }
}
