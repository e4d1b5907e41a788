/*
 * A ribbon group that shows and edits the font family, size, bold, italic and foreground brush of
 * a set of selected designer elements. The constructor maps each visual element to its model,
 * listens weakly for model property changes and fills the family combo with system fonts. Reading
 * the current values into the controls is deferred until Loaded. Each read reduces all selected
 * models to one shared value, or to null when they differ, and null clears the control. The UI is
 * updated with its handler detached so no model write echoes back, and every user edit writes all
 * selected models inside one transaction.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Divelements.SandRibbon;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents a ribbon group that encapsulates font options.
    /// </summary>
    public partial class FontRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup, IWeakEventListener
    {
        /// <summary>
        /// Names of the model properties read and written on every selected element; static, so one
        /// set is shared by every instance of the group.
        /// </summary>
        private static PropertyIdentifier _fontFamilyIdentifier = new PropertyIdentifier("FontFamily");
        private static PropertyIdentifier _fontSizeIdentifier = new PropertyIdentifier("FontSize");
        private static PropertyIdentifier _fontWeightIdentifier = new PropertyIdentifier("FontWeight");
        private static PropertyIdentifier _fontStyleIdentifier = new PropertyIdentifier("FontStyle");
        private static PropertyIdentifier _foregroundIdentifier = new PropertyIdentifier("Foreground");
        /// <summary>
        /// Static, so a brush picked in any instance is remembered for later instances; it drives
        /// the colour swatch and SetCurrentColor, starting as black.
        /// </summary>
        private static Brush _lastFontBrush = Brushes.Black;

        /// <summary>
        /// Holds the models in the same order as _selectedElements; the first element and the first
        /// model are the ones used for recent colours and for the transaction manager.
        /// </summary>
        private List<XamlElement> _selectedModels;
        private List<FrameworkElement> _selectedElements;

        /// <summary>
        /// Initializes a new instance of the <see cref="FontRibbonGroup"/> class.
        /// </summary>
        /// <param name="elements">A collection of framework elements.</param>
        public FontRibbonGroup(IEnumerable<FrameworkElement> elements)
        {
            // Initialized _selectedModels first to ensure it is not null
            // in case it is referenced by any of the InitializeComponent methods.
            _selectedModels = new List<XamlElement>(elements.Select(element => (XamlElement)DesignerNodeHelpers.GetModelForVisual(element)));
            _selectedElements = new List<FrameworkElement>(elements);
            InitializeComponent();
            // Registration happens before Loaded so model changes made after construction still
            // refresh the controls.
            RegisterForPropertyChanges();
            // The family list must be filled before OnLoaded, because InitializeFontFamily looks
            // up the current family by its index in this list.
            PopulateFontCombo();
            Loaded += OnLoaded;
        }

        private void RegisterForPropertyChanges()
        {
            foreach (XamlElement selectedModel in _selectedModels)
            {
                // An empty property name subscribes to every property change of the model, and
                // OnModelPropertyChanged picks out the font ones; the weak manager does not keep
                // this group alive through the models.
                PropertyChangedEventManager.AddListener(selectedModel, this, string.Empty);
            }
        }

        private void OnFamilyComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change that only removes items, such as clearing to index -1, writes
            // nothing to the models.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                // One user transaction groups the change to every selected element into a single
                // action; if SetValueProperty throws, Commit is skipped and the transaction is
                // disposed uncommitted.
                using (var trans = TransactionManager.BeginTransaction("change family", TransactionPurpose.User))
                {
                    foreach (var element in _selectedModels)
                    {
                        // The first added item is the FontFamily object taken from the combo,
                        // written as is to each model.
                        element.SetValueProperty(_fontFamilyIdentifier, e.AddedItems[0]);
                    }
                    trans.Commit();
                }
            }
        }

        private void OnFontSizeComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                using (var trans = TransactionManager.BeginTransaction("font size change", TransactionPurpose.User))
                {
                    foreach (var element in _selectedModels)
                    {
                        // The combo items are doubles, as the cast in SendFontSizeToUI assumes, so
                        // a double is written to each model.
                        element.SetValueProperty(_fontSizeIdentifier, e.AddedItems[0]);
                    }
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Families are compared by Source, so separate FontFamily objects naming the same family
        /// match; for example Arial, Arial gives Arial, while Arial, Tahoma gives null and a
        /// cleared combo.
        /// </summary>
        private void InitializeFontFamily()
        {
            FontFamily fontFamily = null;
            bool first = true;
            foreach (XamlElement element in _selectedModels)
            {
                FontFamily elementFontFamily = (FontFamily)element.GetValueProperty(_fontFamilyIdentifier);
                if (first)
                {
                    fontFamily = elementFontFamily;
                    first = false;
                }
                else
                {
                    if (fontFamily.Source != elementFontFamily.Source)
                    {
                        fontFamily = null;
                        break;
                    }
                }
            }
            // With no selected models the value stays null, so the combo is cleared.
            SendFontFamilyToUI(fontFamily);
        }

        private void InitializeFontSize()
        {
            // Null stands for mixed values or no models; for sizes 12, 12, 14 the loop keeps 12,
            // then sets null at 14 and stops.
            double? fontSize = null;
            bool first = true;

            foreach (XamlElement element in _selectedModels)
            {
                var elementFontSize = (double)element.GetValueProperty(_fontSizeIdentifier);
                if (first)
                {
                    fontSize = elementFontSize;
                    first = false;
                }
                else
                {
                    // Lifted comparison of the nullable value with the plain double read from the
                    // current model.
                    if (fontSize != elementFontSize)
                    {
                        fontSize = null;
                        break;
                    }
                }
            }
            SendFontSizeToUI(fontSize);
        }

        private void InitializeFontWeight()
        {
            // Same reduction as for size; null, meaning mixed weights, shows the bold toggle
            // unchecked.
            FontWeight? fontWeight = null;
            bool first = true;

            foreach (XamlElement element in _selectedModels)
            {
                var elementWeight = (FontWeight)element.GetValueProperty(_fontWeightIdentifier);
                if (first)
                {
                    fontWeight = elementWeight;
                    first = false;
                }
                else
                {
                    if (fontWeight != elementWeight)
                    {
                        fontWeight = null;
                        break;
                    }
                }
            }
            SendFontBoldStateToUI(fontWeight);
        }

        private void InitializeFontStyle()
        {
            // Same reduction again; a mix of italic and normal elements reaches the UI as null.
            FontStyle? fontStyle = null;
            bool first = true;

            foreach (XamlElement element in _selectedModels)
            {
                var elementStyle = (FontStyle)element.GetValueProperty(_fontStyleIdentifier);
                if (first)
                {
                    fontStyle = elementStyle;
                    first = false;
                }
                else
                {
                    if (fontStyle != elementStyle)
                    {
                        fontStyle = null;
                        break;
                    }
                }
            }
            SendFontStyleStateToUI(fontStyle);
        }

        private void InitializeFontColor()
        {
            // The swatch shows the last picked brush, not the foreground of the selected elements.
            _shape.Fill = _lastFontBrush;
        }

        /// <summary>
        /// The four font properties are read from the models only once the template controls are
        /// loaded; the colour swatch is set last.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeFontWeight();
            InitializeFontStyle();
            InitializeFontFamily();
            InitializeFontSize();
            InitializeFontColor();
        }

        private void SendFontSizeToUI(double? fontSize)
        {            
            try
            {
                // The handler is detached so that setting the selection here cannot run
                // OnFontSizeComboSelectionChanged and write the size back; finally reattaches it
                // even if the update throws.
                _fontSizeCombo.SelectionChanged -= OnFontSizeComboSelectionChanged;
                if (fontSize.HasValue)
                {
                    int index;
                    // Each item is unboxed as a double and compared with the nullable size, which
                    // gives -1 when no item matches.
                    index = _fontSizeCombo.Items.Cast<object>().ToList().FindIndex(item => (double)item == fontSize);
                    if (index == -1)
                    {
                        // A size absent from the list, say 13 among 12 and 14, is inserted at the
                        // top and selected, so the list grows by one for each new unlisted size
                        // shown.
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
                    // Mixed sizes leave the combo with no selection.
                    _fontSizeCombo.SelectedIndex = -1;
                }
            }
            finally
            {
                _fontSizeCombo.SelectionChanged += OnFontSizeComboSelectionChanged;
            }
        }

        private void SendFontFamilyToUI(FontFamily fontFamily)
        {
            int index;

            try
            {
                _familyComboBox.SelectionChanged -= OnFamilyComboSelectionChanged;
                if (fontFamily == null)
                {
                    // Both the index and the item are cleared so the combo shows nothing for a
                    // mixed or empty family.
                    _familyComboBox.SelectedIndex = -1;
                    _familyComboBox.SelectedItem = null;
                }
                else
                {
                    // Matching is by Source; a family not among the system fonts gives -1, which
                    // also leaves no selection.
                    index = _familyComboBox.Items.Cast<object>().ToList().FindIndex(family => ((FontFamily)family).Source == fontFamily.Source);
                    _familyComboBox.SelectedIndex = index;
                }
            }
            finally
            {
                _familyComboBox.SelectionChanged += OnFamilyComboSelectionChanged;
            }
        }

        private void SendFontStyleStateToUI(System.Windows.FontStyle? style)
        {
            try
            {
                // Detaching Activate means that setting IsChecked here cannot run OnItalicToggled
                // and write a style back to the models.
                _italicToggle.Activate -= OnItalicToggled;
                if (style != null)
                {
                    // Only Italic checks the toggle; any other style value shows unchecked.
                    _italicToggle.IsChecked = (FontStyles.Italic == style);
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

        private void SendFontBoldStateToUI(System.Windows.FontWeight? weight)
        {
            try
            {
                _boldToggle.Activate -= OnBoldToggled;
                if (weight != null)
                {
                    // Only a weight equal to Bold checks the toggle; other heavy weights such as
                    // SemiBold show unchecked.
                    _boldToggle.IsChecked = (FontWeights.Bold == weight);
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

        private void OnItalicToggled(object sender, ActivateEventArgs e)
        {
            // The new state comes from IsChecked after the toggle; unchecking writes Normal to
            // every element whatever style each had before.
            FontStyle fontStyle = _italicToggle.IsChecked ? FontStyles.Italic : FontStyles.Normal;
            using (var trans = TransactionManager.BeginTransaction("toggle italic", TransactionPurpose.User))
            {
                foreach (XamlElement element in _selectedModels)
                {
                    element.SetValueProperty(_fontStyleIdentifier, fontStyle);
                }
                trans.Commit();
            }
        }

        private void OnBoldToggled(object sender, ActivateEventArgs e)
        {
            // Checking writes Bold and unchecking writes Normal to every selected element,
            // replacing any other weight they held.
            FontWeight fontWeight = _boldToggle.IsChecked ? FontWeights.Bold : FontWeights.Normal;
            using (var trans = TransactionManager.BeginTransaction("toggle bold", TransactionPurpose.User))
            {
                foreach (XamlElement element in _selectedModels)
                {
                    element.SetValueProperty(_fontWeightIdentifier, fontWeight);
                }
                trans.Commit();
            }
        }
        private void PopulateFontCombo()
        {
            // Each system font family is added as a FontFamily object, which the family handlers
            // and lookups cast back to.
            foreach (FontFamily family in Windows.Media.Fonts.SystemFontFamilies)
            {
                _familyComboBox.Items.Add(family);
            }
        }

        /// <summary>
        /// Writes the picked brush to every selected model in one transaction, records it in the
        /// recent colours against the first element, remembers it as the last brush and shows it in
        /// the swatch; _selectedElements must not be empty.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void OnBrushPicked(object sender, BrushEventArgs e)
        {
            using (var trans = TransactionManager.BeginTransaction("foreground edit", TransactionPurpose.User))
            {
                foreach (XamlElement element in _selectedModels)
                {
                    element.SetValueProperty(_foregroundIdentifier, e.Brush);
                }

                trans.Commit();
            }
            BrushEditor.AddToRecentColors(_selectedElements[0], _foregroundIdentifier.Name, e.Brush);
            _lastFontBrush = e.Brush;
            _shape.Fill = e.Brush;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void SetCurrentColor(object sender, ActivateEventArgs e)
        {
            // Reapplies the remembered last brush to every selected element as one transaction.
            using (var trans = TransactionManager.BeginTransaction("foreground edit", TransactionPurpose.User))
            {
                foreach (XamlElement element in _selectedModels)
                {
                    element.SetValueProperty(_foregroundIdentifier, _lastFontBrush);
                }

                trans.Commit();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void OnTransparentActivate(object sender, ActivateEventArgs e)
        {
            using (var trans = TransactionManager.BeginTransaction("foreground edit", TransactionPurpose.User))
            {
                foreach (XamlElement element in _selectedModels)
                {
                    // A new transparent brush is created for each element, so no two elements
                    // share a brush instance.
                    element.SetValueProperty(_foregroundIdentifier, new SolidColorBrush(Colors.Transparent));
                }

                trans.Commit();
            }
        }

        #region IWeakEventListener Members

        /// <summary>
        /// Receives events from watched <see cref="Proxy.XamlElement"/>s.
        /// </summary>
        /// <param name="managerType">The <see cref="Type"/> of the <see cref="WeakEventManager"/> being invoked.</param>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property change events are handled and reported as handled with true; any other
            // manager type returns false.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }
            return false;
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each change reruns only the matching read over all selected models, so editing one
            // element can flip a control to mixed; foreground changes do not refresh the swatch.
            if (e.PropertyName == "FontStyle")
            {
                InitializeFontStyle();
            }
            else if (e.PropertyName == "FontFamily")
            {
                InitializeFontFamily();
            }
            else if (e.PropertyName == "FontSize")
            {
                InitializeFontSize();
            }
            else if (e.PropertyName == "FontWeight")
            {
                InitializeFontWeight();
            }
        }
        #endregion

        private ITransactionManager TransactionManager
        {
            // Every edit uses the first model's transaction manager, so the group needs at least
            // one selected element, since First throws on an empty list.
            get { return _selectedModels.First().TransactionManager; }
        }
    }
}
