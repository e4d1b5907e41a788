/*
 * Drives a ribbon group that shows and edits the brush, font and typed-value style properties of a
 * set of selected design elements. UpdateFromElements rebinds the group: it detaches property
 * listeners from the previous models and collects the new models from the visuals. It then
 * rebuilds the color buttons and value editors, and InitializeAllRibbonControls reads every model,
 * showing either the value they all share or a mixed state. User edits come back through event
 * handlers into Set methods, which write every model that has the property inside one transaction
 * taken from the first model's transaction manager. Model changes arrive as weak PropertyChanged
 * events and re-read only the affected group of controls, while a static brush pool keyed by
 * property name is shared by all instances for the recent-color buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Divelements.SandRibbon;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using RibbonGroup = NationalInstruments.ShellControls.Ribbon.RibbonGroup;
using RibbonPopup = NationalInstruments.ShellControls.Ribbon.RibbonPopup;
using RibbonButton = NationalInstruments.ShellControls.Ribbon.RibbonButton;
using RibbonColorPicker = NationalInstruments.ShellControls.RibbonColorPicker;
using BrushEventArgs = NationalInstruments.ShellControls.BrushEventArgs;
using BrushEditor = NationalInstruments.ShellControls.BrushEditor;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Interaction logic for StyleRibbonGroup.xaml
    /// </summary>
    [Export(typeof(IStyleRibbonGroup))]
    public partial class StyleRibbonGroup : RibbonGroup, INotifyPropertyChanged, IWeakEventListener, IStyleRibbonGroup
    {
        /// <summary>
        /// Number of color button panels InitButtons builds, and the length of every per-color
        /// array; SetButtons and InitializeColors index these arrays by position in the brush style
        /// info, so that list is expected to hold at most this many entries.
        /// </summary>
        private const int MaxButtons = 6;

        /// <summary>
        /// Models resolved from the selected visuals; the first entry supplies the transaction
        /// manager for every write, so each Set method needs at least one model.
        /// </summary>
        private readonly List<XamlElement> _models = new List<XamlElement>();
        private IList<StyleInfoBrushEntry> _brushStyleInfo;
        private IList<StyleInfoValueEntry> _valueStyleInfo;
        /// <summary>
        /// False while the controls are being filled from the models, so SetColor and the
        /// editor-facing SetValue ignore callbacks raised by that filling instead of writing them
        /// back.
        /// </summary>
        private bool _lastValuesInitialized;
        /// <summary>
        /// The color arrays are indexed by position in _brushStyleInfo: _lastColor holds the first
        /// model's brush for comparison, and _colorMixed marks slots where models differ. _brushes
        /// is what the picker shows (transparent when mixed), _shape is the swatch, and
        /// _pickerPopup is the slot's popup.
        /// </summary>
        private Brush[] _lastColor;
        private bool[] _colorMixed;
        private Shape[] _shape;
        private RibbonPopup[] _pickerPopup;
        private Brush[] _brushes;
        /// <summary>
        /// A single picker instance, created lazily and moved into whichever popup is opening.
        /// </summary>
        private RibbonColorPicker _picker;
        private RibbonButton[] _recentColorButtons;
        /// <summary>
        /// The value arrays are sized to _valueStyleInfo.Count in SetValues and aligned with it by
        /// index; an editor slot stays null when no editor or template was made for that entry.
        /// </summary>
        private object[] _lastValue;
        private bool[] _valueMixed;
        private IRibbonStyleValueEditor[] _valueElements;
        /// <summary>
        /// Popup that currently hosts _picker, so it can be taken out before the picker is added to
        /// another popup.
        /// </summary>
        private RibbonPopup _lastPopup;

        /// <summary>
        /// The names of these identifiers match the literal strings checked first in
        /// OnModelPropertyChanged.
        /// </summary>
        private static PropertyIdentifier _fontFamilyIdentifier = new PropertyIdentifier("FontFamily");
        private static PropertyIdentifier _fontSizeIdentifier = new PropertyIdentifier("FontSize");
        private static PropertyIdentifier _fontWeightIdentifier = new PropertyIdentifier("FontWeight");
        private static PropertyIdentifier _fontStyleIdentifier = new PropertyIdentifier("FontStyle");
        
        // Store a set of brushes globally that are shared across panes
        private static Dictionary<string, Brush> _lastBrushes = new Dictionary<string, Brush>();

        /// <summary>
        /// Constructor for StyleRibbonGroup.
        /// </summary>
        public StyleRibbonGroup()
        {
            // InitializeComponent must run first because PopulateFontCombo fills _familyComboBox,
            // which the XAML creates.
            InitializeComponent();
            PopulateFontCombo();
        }

        /// <summary>
        /// Gives a chance for the style ribbon to rebind against a new model.
        /// </summary>
        /// <param name="selectedElements"></param>
        /// <param name="info"></param>
        public void UpdateFromElements(IList<FrameworkElement> selectedElements, XamlElementStyleInfo info)
        {
            // Listeners are removed before _models is cleared, while the old models can still be
            // reached.
            UnregisterForPropertyChanges();
            
            _models.Clear();
            // Each visual's model is cast to XamlElement, so a visual whose model is not one
            // throws InvalidCastException here.
            selectedElements.ForEach(s => _models.Add((XamlElement)s.GetModelForVisual()));
            _brushStyleInfo = info.BrushProperties;
            _valueStyleInfo = info.ValueProperties;
            // Set before any initialization, because the four font Initialize methods do nothing
            // unless this is Visible.
            ShowFontInfo = info.ShowFontInfo ? Visibility.Visible : Visibility.Collapsed;

            RegisterForPropertyChanges();
            // Order matters: SetButtons builds the color arrays on its first call, and SetValues
            // sizes the value arrays. InitializeAllRibbonControls then fills both.
            SetButtons();
            SetValues();

            InitializeAllRibbonControls();
        }

        /// <summary>
        /// Provides the XamlElementModels this ribbon is currently using for the purpose
        /// of styling.
        /// </summary>
        public IList<XamlElement> Models
        {
            get
            {
                return _models;
            }
        }

        /// <summary>
        /// Re-reads every control on load; the listeners are removed and re-added so each model
        /// ends up with one listener, not two, when it was already registered by
        /// UpdateFromElements.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeAllRibbonControls();
            UnregisterForPropertyChanges();
            RegisterForPropertyChanges();
        }

        private void UnregisterForPropertyChanges()
        {
            foreach (var model in _models)
            {
                // An empty property name subscribes to change notifications for every property of
                // the model.
                PropertyChangedEventManager.RemoveListener(model, this, string.Empty);
            }
        }

        private void RegisterForPropertyChanges()
        {
            foreach (var model in _models)
            {
                PropertyChangedEventManager.AddListener(model, this, string.Empty);
            }
        }

        private void InitializeAllRibbonControls()
        {
            // We don't want the ribbon to modify our visual tree when we're
            // initializing or changing colors
            _lastValuesInitialized = false;
            // Fonts are read first, then colors, then values; the flag is restored only after all
            // of them have run.
            InitializeFontWeight();
            InitializeFontStyle();
            InitializeFontFamily();
            InitializeFontSize();
            InitializeColors();
            InitializeValues();
            _lastValuesInitialized = true;
        }

        private void InitializeColors()
        {
            // The first model sets the baseline for each slot and later models are compared
            // against it; the mixed flags are reset first because the arrays survive across calls.
            bool first = true;
            if (_colorMixed != null)
            {
                for (int i = 0; i < _colorMixed.Length; i++)
                {
                    _colorMixed[i] = false;
                }
            }

            foreach (var model in _models)
            {
                int index = 0;
                foreach (var info in _brushStyleInfo)
                {
                    // A model whose value is not a Brush gives null. Brushes are compared with !=,
                    // which is reference equality, so two distinct brush objects of the same color
                    // count as mixed.
                    Brush color = model.GetValueProperty(info.Id) as Brush;
                    if (first)
                    {
                        _lastColor[index] = color;
                        _brushes[index] = color;
                    }
                    else
                    {
                        // Once a slot is mixed it stays mixed for the remaining models, and the
                        // picker is given a transparent brush for it.
                        if (!_colorMixed[index] && color != _lastColor[index])
                        {
                            _colorMixed[index] = true;
                            _brushes[index] = new SolidColorBrush(Colors.Transparent);
                        }
                    }

                    // Pull out last brush or store this one
                    if (_lastBrushes.ContainsKey(info.Id.Name))
                    {
                        // The swatch shows the shared pool brush for this property name, not
                        // necessarily the model's brush. The pool entry is created only the first
                        // time any instance sees the name: if "Fill" is first seen red in one
                        // pane, a later pane whose models are blue still shows red.
                        _shape[index].Fill = _lastBrushes[info.Id.Name];
                    }
                    else
                    {
                        _lastBrushes.Add(info.Id.Name, color);
                        _shape[index].Fill = color;
                    }

                    index++;
                }

                first = false;
            }
        }

        private void InitializeValues()
        {
            // Same baseline-then-compare scheme as InitializeColors, but applied to value editors;
            // mixed editors are told through SetMixed instead of being given a value.
            bool first = true;
            if (_valueMixed != null)
            {
                for (int i = 0; i < _valueMixed.Length; i++)
                {
                    _valueMixed[i] = false;
                }
            }

            foreach (var model in _models)
            {
                int index = 0;
                foreach (var info in _valueStyleInfo)
                {
                    // The model doesn't have a property, or we didn't make an editor, so no need to update this
                    if (!model.PropertyExists(info.Id) || _valueElements[index] == null)
                    {
                        index++;
                        continue;
                    }

                    // Later values are compared with Equals on the current model's value, not by
                    // reference, so equal boxed numbers or enums are not mixed.
                    object value = model.GetValueProperty(info.Id);
                    if (first)
                    {
                        _lastValue[index] = value;
                        _valueElements[index].Value = value;
                    }
                    else
                    {
                        if (!_valueMixed[index] && !value.Equals(_lastValue[index]))
                        {
                            _valueMixed[index] = true;
                            _valueElements[index].SetMixed();
                        }
                    }

                    ++index;
                }

                first = false;
            }
        }

        /// <summary>
        /// Called by an editor to push a new value to the elements we are styling.
        /// </summary>
        /// <param name="editor">editor object that has a new value</param>
        /// <param name="value">new value set by the editor object</param>
        public void SetValue(IRibbonStyleValueEditor editor, object value)
        {
            // Editor callbacks raised while InitializeValues pushes values in are ignored here.
            if (_lastValuesInitialized)
            {
                int index = 0;
                // The editor's position in _valueElements equals its entry's position in
                // _valueStyleInfo, because SetValues fills both in the same order.
                foreach (IRibbonStyleValueEditor ed in _valueElements)
                {
                    if (ed != null && ed.Equals(editor))
                    {
                        SetValue(_valueStyleInfo[index].Id, value);
                        return;
                    }

                    ++index;
                }
            }
        }

        private void SetValue(PropertyIdentifier id, object value)
        {
            try
            {
                // All models are written in one transaction, and models lacking the property are
                // skipped.
                using (var t = _models[0].TransactionManager.BeginTransaction("Set value"))
                {
                    foreach (var model in _models)
                    {
                        if (model.PropertyExists(id))
                        {
                            model.SetValueProperty(id, value);
                        }
                    }

                    t.Commit();
                }
            }
            catch (ArgumentException)
            {
                // Invalid value, re-initialize the ribbon with the correct value
                InitializeAllRibbonControls();
            }
        }

        // Sets the color targets to a shared pool of brushes between all of the child
        // styling panes - this allows for color reuse between all individual styling
        // panes for the same style ribbon
        private void SetRecentColor(int colorIndex)
        {
            // Writes the pool brush for the slot's property name to the models; the pool entry
            // exists once InitializeColors has run for that entry.
            SetColor(_brushStyleInfo[colorIndex].Id, _lastBrushes[_brushStyleInfo[colorIndex].Id.Name]);
        }

        // Sets the color targets and fudges the shared pool so that it includes the
        // newly-chosen color
        private void SetColor(int colorIndex, Brush color)
        {
            // Ignored during initialization, so filling swatches from the models never writes
            // back.
            if (_lastValuesInitialized)
            {
                SetColor(_brushStyleInfo[colorIndex].Id, color);

                // Fudge the color pool so that the new color is the first
                _lastBrushes[_brushStyleInfo[colorIndex].Id.Name] = color;
                // The swatch is updated along with the pool, so the recent button shows the newly
                // chosen color.
                _shape[colorIndex].Fill = color;
            }
        }

        private void SetColor(PropertyIdentifier id, Brush color)
        {
            // The models are written in one transaction on the first model's manager, skipping
            // models without the property.
            using (var t = _models[0].TransactionManager.BeginTransaction("Set color"))
            {
                foreach (var model in _models)
                {
                    if (model.PropertyExists(id))
                    {
                        model.SetValueProperty(id, color);
                    }
                }
                t.Commit();
            }
        }

        /// <summary>
        /// Depnedency property registration for ShowFontInfo.
        /// </summary>
        public static readonly DependencyProperty ShowFontInfoProperty =
            DependencyProperty.Register("ShowFontInfo", typeof(Visibility), typeof(StyleRibbonGroup), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets and sets the ShowFontInfo bool, which determines if we should show the font properties or not.
        /// </summary>
        public Visibility ShowFontInfo
        {
            get { return (Visibility)GetValue(ShowFontInfoProperty); }
            set
            {
                SetValue(ShowFontInfoProperty, value);
                // PropertyChanged is raised as well, so bindings that go through DataContext =
                // this see the change.
                NotifyPropertyChanged("ShowFontInfo");
            }
        }

        /// <summary>
        /// Produces the common family of all models, or null when any model's value is null or any
        /// Source string differs. For example, "Arial" with "Arial" gives Arial, while "Arial" with
        /// "Segoe UI" gives null and clears the combo; with no models the result is null.
        /// </summary>
        private void InitializeFontFamily()
        {
            if (ShowFontInfo == Visibility.Visible)
            {
                FontFamily lastFontFamily = null;
                bool firstModel = true;
                foreach (var model in _models)
                {
                    // The cast throws if a model holds something other than a FontFamily.
                    FontFamily currFontFamily = (FontFamily)model.GetValueProperty(_fontFamilyIdentifier);
                    if (firstModel)
                    {
                        lastFontFamily = currFontFamily;
                        firstModel = false;
                    }
                    else if (lastFontFamily == null || currFontFamily == null || lastFontFamily.Source != currFontFamily.Source)
                    {
                        lastFontFamily = null;
                        break;
                    }
                }

                SendFontFamilyToUI(lastFontFamily);
            }
        }

        /// <summary>
        /// Compares nullable doubles, so two nulls count as equal. Sizes 12 and 12 give 12, while
        /// 12 and 14 give null and clear the size combo.
        /// </summary>
        private void InitializeFontSize()
        {
            if (ShowFontInfo == Visibility.Visible)
            {
                double? lastFontSize = null;
                bool firstModel = true;
                foreach (var model in _models)
                {
                    double? currFontSize = (double?)model.GetValueProperty(_fontSizeIdentifier);
                    if (firstModel)
                    {
                        lastFontSize = currFontSize;
                        firstModel = false;
                    }
                    else if (lastFontSize != currFontSize)
                    {
                        lastFontSize = null;
                        break;
                    }
                }

                SendFontSizeToUI(lastFontSize);
            }
        }

        private void InitializeFontWeight()
        {
            if (ShowFontInfo == Visibility.Visible)
            {
                FontWeight? lastFontWeight = null;
                bool firstModel = true;
                foreach (var model in _models)
                {
                    FontWeight? currFontWeight = (FontWeight?)model.GetValueProperty(_fontWeightIdentifier);
                    if (firstModel)
                    {
                        lastFontWeight = currFontWeight;
                        firstModel = false;
                    }
                    else if (lastFontWeight.HasValue != currFontWeight.HasValue ||
                             (lastFontWeight.HasValue && (lastFontWeight.Value != currFontWeight.Value)))
                    {
                        lastFontWeight = null;
                        break;
                    }
                }

                SendFontBoldStateToUI(lastFontWeight);
            }
        }

        /// <summary>
        /// Same null-aware common-value search as InitializeFontWeight, applied to FontStyle.
        /// </summary>
        private void InitializeFontStyle()
        {
            if (ShowFontInfo == Visibility.Visible)
            {
                FontStyle? lastFontStyle = null;
                bool firstModel = true;
                foreach (var model in _models)
                {
                    FontStyle? currFontStyle = (FontStyle?)model.GetValueProperty(_fontStyleIdentifier);
                    if (firstModel)
                    {
                        lastFontStyle = currFontStyle;
                        firstModel = false;
                    }
                    else if (lastFontStyle.HasValue != currFontStyle.HasValue ||
                             (lastFontStyle.HasValue && (lastFontStyle.Value != currFontStyle.Value)))
                    {
                        lastFontStyle = null;
                        break;
                    }
                }

                SendFontStyleStateToUI(lastFontStyle);
            }
        }

        /// <summary>
        /// A size missing from the list is inserted at the top and selected, and it stays in the
        /// list for later. For example, 13.5 is inserted at index 0. A null size clears the
        /// selection.
        /// </summary>
        private void SendFontSizeToUI(double? fontSize)
        {
            try
            {
                // Temporarily remove this so that combobox selection events don't
                // occur from our settings
                _fontSizeCombo.SelectionChanged -= OnFontSizeComboSelectionChanged;
                if (fontSize != null)
                {
                    // The cast to double assumes every combo item is a boxed double, including the
                    // sizes inserted above.
                    int index = _fontSizeCombo.Items.FindIndex(item => ((double)item == fontSize));
                    if (index == -1)
                    {
                        _fontSizeCombo.Items.Insert(0, fontSize);
                        _fontSizeCombo.SelectedIndex = 0;
                    }
                    else
                    {
                        _fontSizeCombo.SelectedIndex = index;
                    }
                }
                else
                {
                    _fontSizeCombo.SelectedIndex = -1;
                    _fontSizeCombo.SelectedItem = null;
                }
            }
            finally
            {
                _fontSizeCombo.SelectionChanged += OnFontSizeComboSelectionChanged;
            }
        }

        /// <summary>
        /// Reduces a fallback list to its first family: "Segoe UI, Arial" gives "Segoe UI", and a
        /// single name returns the same object.
        /// </summary>
        private FontFamily GetFirstFontFamily(FontFamily family)
        {
            string[] families = family.Source.Split(',');
            if (families.Length == 1)
                return family;

            return new FontFamily(families[0]);
        }

        private void SendFontFamilyToUI(FontFamily fontFamily)
        {
            try
            {
                _familyComboBox.SelectionChanged -= OnFamilyComboSelectionChanged;
                if (fontFamily == null)
                {
                    _familyComboBox.SelectedIndex = -1;
                    _familyComboBox.SelectedItem = null;
                }
                else
                {
                    FontFamily firstFamily = GetFirstFontFamily(fontFamily);
                    // FindIndex gives -1 when the first family is not among the system fonts,
                    // which clears the selection.
                    int index = _familyComboBox.Items.FindIndex(family => ((FontFamily)family).Source == firstFamily.Source);
                    _familyComboBox.SelectedIndex = index;
                }
            }
            finally
            {
                _familyComboBox.SelectionChanged += OnFamilyComboSelectionChanged;
            }
        }

        /// <summary>
        /// The Activate handler is detached while IsChecked is set, so showing a model's state does
        /// not write it back. A null (mixed) style shows unchecked, the same as Normal.
        /// </summary>
        private void SendFontStyleStateToUI(FontStyle? style)
        {
            try
            {
                _italicToggle.Activate -= OnItalicToggled;
                if (style != null)
                {
                    _italicToggle.IsChecked = style.Value == FontStyles.Italic;
                }
                else
                {
                    _italicToggle.IsChecked = false;
                }
            }
            finally
            {
                _italicToggle.Activate += OnItalicToggled;
            }
        }

        /// <summary>
        /// Checked only for exactly Bold; other weights and a mixed (null) weight show unchecked,
        /// with the handler detached while the state is set.
        /// </summary>
        private void SendFontBoldStateToUI(FontWeight? weight)
        {
            try
            {
                _boldToggle.Activate -= OnBoldToggled;
                if (weight != null)
                {
                    _boldToggle.IsChecked = weight.Value == FontWeights.Bold;
                }
                else
                {
                    _boldToggle.IsChecked = false;
                }
            }
            finally
            {
                _boldToggle.Activate += OnBoldToggled;
            }
        }

        private void SetItalic(FontStyle newStyle)
        {
            // Like the other Set methods, this writes every model that has the property in one
            // transaction taken from the first model.
            using (var t = _models[0].TransactionManager.BeginTransaction("Set italic"))
            {
                foreach (var model in _models)
                {
                    if (model.PropertyExists(_fontStyleIdentifier))
                    {
                        model.SetValueProperty(_fontStyleIdentifier, newStyle);
                    }
                }

                t.Commit();
            }
        }

        private void SetBold(FontWeight newWeight)
        {
            using (var t = _models[0].TransactionManager.BeginTransaction("Set bold"))
            {
                foreach (var model in _models)
                {
                    if (model.PropertyExists(_fontWeightIdentifier))
                    {
                        model.SetValueProperty(_fontWeightIdentifier, newWeight);
                    }
                }

                t.Commit();
            }
        }

        /// <summary>
        /// The new size is the combo item itself, a boxed double, passed on unchanged.
        /// </summary>
        private void SetFontSize(object newSize)
        {
            using (var t = _models[0].TransactionManager.BeginTransaction("Set font size"))
            {
                foreach (var model in _models)
                {
                    if (model.PropertyExists(_fontSizeIdentifier))
                    {
                        model.SetValueProperty(_fontSizeIdentifier, newSize);
                    }
                }

                t.Commit();
            }
        }

        private void SetFontFamily(object newFamily)
        {
            using (var t = _models[0].TransactionManager.BeginTransaction("Set font family"))
            {
                foreach (var model in _models)
                {
                    if (model.PropertyExists(_fontFamilyIdentifier))
                    {
                        model.SetValueProperty(_fontFamilyIdentifier, newFamily);
                    }
                }

                t.Commit();
            }
        }

        private void PopulateFontCombo()
        {
            // Runs once from the constructor; SendFontFamilyToUI later matches these items by
            // their Source string.
            var fonts = NationalInstruments.Windows.Media.Fonts.SystemFontFamilies;
            foreach (FontFamily family in fonts)
            {
                _familyComboBox.Items.Add(family);
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Property Changed Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }
        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Listens to property changes.
        /// </summary>
        /// <param name="managerType">Type of the property changed manager.</param>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">Property change event arguments.</param>
        /// <returns>Whether the weak event was handled</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only PropertyChangedEventManager events are handled; returning false tells the weak
            // event system that any other event was not handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Re-reads only the group that owns the changed property: font names first, then brush
        /// entries, then value entries. Unknown names are ignored.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FontStyle")
            {
                InitializeFontStyle();
                return;
            }
            else if (e.PropertyName == "FontFamily")
            {
                InitializeFontFamily();
                return;
            }
            else if (e.PropertyName == "FontSize")
            {
                InitializeFontSize();
                return;
            }
            else if (e.PropertyName == "FontWeight")
            {
                InitializeFontWeight();
                return;
            }

            bool handled = false;
            foreach (var info in _brushStyleInfo)
            {
                if (e.PropertyName == info.Id.Name)
                {
                    // The flag is lowered so that swatch and picker updates made while re-reading
                    // are not written back to the models.
                    _lastValuesInitialized = false;
                    InitializeColors();
                    _lastValuesInitialized = true;
                    handled = true;
                    break;
                }
            }

            if (!handled)
            {
                foreach (var info in _valueStyleInfo)
                {
                    if (e.PropertyName == info.Id.Name)
                    {
                        // Lowered for the same reason, so values pushed into the editors are not
                        // sent back through SetValue.
                        _lastValuesInitialized = false;
                        InitializeValues();
                        _lastValuesInitialized = true;
                        break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// <see cref="Divelements.SandRibbon.RibbonGroup.OnApplyTemplate"/>
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //Unfortunately the group cannot define a DataContext, so we just use the reference here instead. 
            DataContext = this;
        }
        
        /// <summary>
        /// Builds MaxButtons panels from ColorButtonTemplate, each holding a popup, a swatch shape
        /// and a recent-color button, and hooks their events. A non-empty _colorPanel later signals
        /// that this has already run, and SetButtons expects it to hold MaxButtons panels.
        /// </summary>
        private void InitButtons()
        {
            _recentColorButtons = new RibbonButton[MaxButtons];
            _shape = new Shape[MaxButtons];
            _lastColor = new Brush[MaxButtons];
            _colorMixed = new bool[MaxButtons];
            _pickerPopup = new RibbonPopup[MaxButtons];
            _brushes = new Brush[MaxButtons];
            for (int i = 0; i < MaxButtons; i++)
            {
                DataTemplate template = (DataTemplate)Resources["ColorButtonTemplate"];
                if (template != null)
                {
                    FrameworkElement panel = (FrameworkElement)template.LoadContent();
                    if (panel != null)
                    {
                        // The popup's index in _pickerPopup later identifies its color slot in
                        // PopupBeforeOpen and OnButtonColorPicked.
                        _pickerPopup[i] = (RibbonPopup)panel.FindName("_pickerPopup");
                        _pickerPopup[i].BeforeOpen += PopupBeforeOpen;
                        _pickerPopup[i].Closed += PopupClosed;
                        Shape shape = (Shape)panel.FindName("_shape");
                        if (shape != null)
                        {
                            _shape[i] = shape;
                        }

                        RibbonButton button = (RibbonButton)panel.FindName("_recent");
                        if (button != null)
                        {
                            button.Activate += RecentColorActivate;
                            _recentColorButtons[i] = button;
                        }

                        _colorPanel.Children.Add(panel);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the shared picker once from the ColorPopup template. It then moves the picker
        /// out of the previous popup into this one, since an element can have only one parent, and
        /// shows the slot's current brush.
        /// </summary>
        private void PopupBeforeOpen(object sender, BeforeOpenEventArgs args)
        {
            if (_picker == null)
            {
                DataTemplate template = (DataTemplate)Resources["ColorPopup"];
                if (template != null)
                {
                    FrameworkElement panel = (FrameworkElement)template.LoadContent();
                    if (panel != null)
                    {
                        _picker = (RibbonColorPicker)panel;
                    }
                }

                if (_picker == null)
                {
                    throw new ArgumentException("Cannot find ribbon color picker");
                }
            }

            if (_lastPopup != null)
            {
                if (_lastPopup.Items.Contains(_picker))
                {
                    _lastPopup.Items.Remove(_picker);
                }
            }

            RibbonPopup popup = (RibbonPopup)sender;
            popup.Items.Add(_picker);
            _lastPopup = popup;
            // BrushPicked is detached while Brush is assigned, so any pick event raised by that
            // assignment is not treated as a user choice.
            _picker.BrushPicked -= OnButtonColorPicked;
            _picker.Brush = _brushes[_pickerPopup.FindIndex(p => p == popup)];
            _picker.BrushPicked += OnButtonColorPicked;
        }

        private void PopupClosed(object sender, EventArgs args)
        {
            // Takes the picker out of the closing popup; _lastPopup is cleared only if it is this
            // popup, so a popup already opened with the picker keeps it.
            RibbonPopup popup = (RibbonPopup)sender;
            if (popup.Items.Contains(_picker))
            {
                popup.Items.Remove(_picker);

                if (popup == _lastPopup)
                {
                    _lastPopup = null;
                }
            }
        }

        /// <summary>
        /// Builds the panels on the first call, then shows one panel per brush entry, labeled with
        /// the entry's name, and collapses the rest. For example, two entries leave panels 0 and 1
        /// visible and panels 2 to 5 collapsed.
        /// </summary>
        private void SetButtons()
        {
            int index = 0;
            if (_colorPanel.Children.Count == 0)
            {
                InitButtons();
            }

            foreach (var info in _brushStyleInfo)
            {
                FrameworkElement panel = (FrameworkElement)_colorPanel.Children[index];
                RibbonButton button = (RibbonButton)panel.FindName("_button");
                if (button != null)
                {
                    button.Text = info.Name;
                }

                panel.Visibility = Visibility.Visible;
                index++;
            }

            for (; index < MaxButtons; index++)
            {
                FrameworkElement panel = (FrameworkElement)_colorPanel.Children[index];
                panel.Visibility = Visibility.Collapsed;
            }
        }

        private void RecentColorActivate(object sender, ActivateEventArgs e)
        {
            // The button's position in _recentColorButtons is the color slot to apply.
            int buttonIndex = _recentColorButtons.FindIndex(r => r == (RibbonButton)sender);

            SetRecentColor(buttonIndex);
        }

        /// <summary>
        /// Cleans up the previous editors, clears the panel, and rebuilds the value arrays aligned
        /// by index with _valueStyleInfo; entries that get no editor leave a null slot.
        /// </summary>
        private void SetValues()
        {
            int index = 0;
            if (_valueElements != null)
            {
                for (index = 0; index < _valueElements.Length; index++)
                {
                    if (_valueElements[index] != null)
                    {
                        _valueElements[index].Cleanup();
                    }
                }
            }

            index = 0;

            bool ownerElementNull = false;
            // The models are cast to FrontPanelModelElement, which throws for any other model
            // type. The flag becomes true when every model returns a non-null owner element, which
            // also holds when there are no models; while it is true, TextAlignment entries get no
            // editor.
            if (((IEnumerable)_models).Cast<FrontPanelModelElement>().All(m => m.GetOwnerElement() != null))
            {
                ownerElementNull = true;
            }

            _valuePanel.Children.Clear();
            _valueElements = new IRibbonStyleValueEditor[_valueStyleInfo.Count];
            _lastValue = new object[_valueStyleInfo.Count];
            _valueMixed = new bool[_valueStyleInfo.Count];
            foreach (var info in _valueStyleInfo)
            {
                if (info.ValueType == typeof(TextAlignment) && ownerElementNull)
                {
                    ++index;
                    continue;
                }

                // Unsupported value types give a null editor, leaving a null slot that
                // InitializeValues and the editor-facing SetValue skip.
                IRibbonStyleValueEditor editor = MakeValueEditor(info.ValueType, info.Name);
                _valueElements[index] = editor;
                if (editor == null)
                {
                    ++index;
                    continue;
                }
                // Each editor names its own template; if the resource is missing, the editor stays
                // in the array but no control is added to the panel.
                DataTemplate template = (DataTemplate)Resources[editor.DataTemplateName];
                if (template != null)
                {
                    FrameworkElement element = (FrameworkElement)template.LoadContent();
                    if (element != null)
                    {
                        editor.Initialize(element);
                        TextBlock label = (TextBlock)element.FindName("_label");
                        if (label != null)
                        {
                            label.Text = info.Name;
                        }

                        _valuePanel.Children.Add(element);
                    }
                }

                ++index;
            }
        }

        private void OnButtonColorPicked(object sender, BrushEventArgs e)
        {
            // The picker's parent is the popup PopupBeforeOpen placed it in, and that popup's
            // position gives the color slot. The brush is also added to the recent colors for the
            // first model's element and property name.
            RibbonPopup popup = (RibbonPopup)((FrameworkElement)sender).Parent;
            int colorIndex = _pickerPopup.FindIndex(r => r == popup);
            SetColor(colorIndex, e.Brush);
            BrushEditor.AddToRecentColors(
                (FrameworkElement)_models[0].ProxiedObject,
                _brushStyleInfo[colorIndex].Id.Name,
                e.Brush);
        }

        private void OnItalicToggled(object sender, ActivateEventArgs e)
        {
            // IsChecked already holds the new state when Activate fires, so checked maps to Italic
            // and unchecked to Normal.
            FontStyle newStyle = _italicToggle.IsChecked ? FontStyles.Italic : FontStyles.Normal;
            SetItalic(newStyle);
        }

        private void OnBoldToggled(object sender, ActivateEventArgs e)
        {
            // Checked maps to Bold and unchecked to Normal, applied to every model that has a
            // weight property.
            FontWeight newWeight = _boldToggle.IsChecked ? FontWeights.Bold : FontWeights.Normal;
            SetBold(newWeight);
        }

        private void OnFamilyComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection gives no added items, so it never writes a family to the
            // models.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                SetFontFamily(e.AddedItems[0]);
            }
        }

        private void OnFontSizeComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A deselection carries no added item and leaves the models' sizes unchanged.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                SetFontSize(e.AddedItems[0]);
            }
        }

        /// <summary>
        /// Creates an editor for a value type.
        /// </summary>
        /// <param name="t">Value Type.</param>
        /// <param name="name">Name of the value.</param>
        /// <returns>Returns an IRibbonStyleValueEditor.</returns>
        public IRibbonStyleValueEditor MakeValueEditor(Type t, string name)
        {
            // The order matters: TextAlignment is tested before the general enum case, since it is
            // itself an enum and would otherwise get the enum editor. Any other type returns null,
            // and only the double editor receives the value name.
            if (t == typeof(double))
            {
                return new DoubleRibbonStyleValueEditor(this, name);
            }
            else if (t == typeof(int))
            {
                return new Int32RibbonStyleValueEditor(this);
            }
            else if (t == typeof(bool))
            {
                return new BoolRibbonStyleValueEditor(this);
            }
            else if (t == typeof(Thickness))
            {
                return new ThicknessRibbonStyleValueEditor(this);
            }
            else if (t == typeof(TextAlignment))
            {
                return new TextAlignmentStyleValueEditor(this);
            }
            else if (t.IsEnum)
            {
                return new EnumRibbonStyleValueEditor(this, t);
            }

            return null;
        }
    }
}
