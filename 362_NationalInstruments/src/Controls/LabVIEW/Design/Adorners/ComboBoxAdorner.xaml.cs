using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Interaction logic for ComboBoxAdorner.xaml
    /// </summary>
    public partial class ComboBoxAdorner : UserControl
    {
        private FrameworkElement _adornedElement;
        private XamlElement _dropDownModelElement;
        private ComboBoxModelElement _modelElement;

        /// <summary>
        /// Constructor called by the XAML
        /// </summary>
        public ComboBoxAdorner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Helper adorner constructor
        /// </summary>
        public ComboBoxAdorner(FrameworkElement el)
        {
            ListBox dropDown = null;
            // A visual whose model is not a ComboBoxModelElement leaves _modelElement null, and
            // the next line then throws.
            _modelElement = DesignerNodeHelpers.GetModelForVisual(el) as ComboBoxModelElement;
            Host = _modelElement.Host;
            _adornedElement = el;
            InitializeComponent();
            // Use a noop transaction so that it won't contribute to the dirty state of the VI,
            // since it is a temporary object that is only used for the lifetime of the adorner
            using (var transaction = _modelElement.TransactionManager.BeginTransaction("noop", TransactionPurpose.NoPersistence))
            {
                var xamlElementFactory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
                _dropDownModelElement = xamlElementFactory.FromType(typeof(ListBox));
                ((ListBoxModelElement)_dropDownModelElement).ForComboBoxAdorner = true;
                XamlElement modelElementDropDownCanvas = xamlElementFactory.FromType(typeof(Canvas));

                // Width and height are in pixels, giving a 200 by 35 editing area.
                modelElementDropDownCanvas.SetValueProperty(PropertyIdentifier.Width, 200);    // Make the drop down large enough to work with by default
                modelElementDropDownCanvas.SetValueProperty(PropertyIdentifier.Height, 35);
                // Alpha 0x2F keeps the canvas mostly transparent.
                modelElementDropDownCanvas.SetValueProperty(PropertyIdentifier.Background, new SolidColorBrush(Color.FromArgb(0x2F, 0x10, 0x10, 0x10))); // Semi-transparent so over grids the contents can be seen and be easier to use at edit time
                _dropDownModelElement.Children.Add(modelElementDropDownCanvas);
                transaction.Commit();
            }
            // The proxied ListBox exists only after the model element has been built, so the
            // selection target is set after the transaction commits; clicking the drop-down then
            // selects the adorned combo box.
            dropDown = (ListBox)_dropDownModelElement.ProxiedObject;
            DesignerNodeProperties.SetSelectionTarget(dropDown, _adornedElement);
        }

        /// <summary>
        /// Sets up the model in order to display the dropdownlist
        /// </summary>
        private void SetupDropdownList()
        {
            if (_dropDownModelElement != null)
            {
                using (var transaction = _modelElement.TransactionManager.BeginTransaction("noop", TransactionPurpose.NoPersistence))
                {
                    // Attaching only when there is no parent keeps repeated setup from adding the
                    // drop-down twice.
                    if (_dropDownModelElement.Parent == null)
                    {
                        _modelElement.Parent.Children.Add(_dropDownModelElement);
                        // Set the dropdownlist to be around the combo box
                        _dropDownModelElement.SetValueProperty(PropertyIdentifier.CanvasLeft, Canvas.GetLeft(_adornedElement));
                        // Places the list directly below the combo box, at the same left edge and
                        // width, with a fixed height of 132.
                        _dropDownModelElement.SetValueProperty(PropertyIdentifier.CanvasTop, Canvas.GetTop(_adornedElement) + _adornedElement.Height);
                        _dropDownModelElement.SetValueProperty(PropertyIdentifier.Width, _adornedElement.Width);
                        _dropDownModelElement.SetValueProperty(PropertyIdentifier.Height, 132);
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Undoes the model setup for the combobox adorner in order to have a working pushadorner system
        /// </summary>
        private void TearDownDropdownList()
        {
            if (_dropDownModelElement.Parent != null)
            {
                using (var transaction = _modelElement.TransactionManager.BeginTransaction("noop", TransactionPurpose.NoPersistence))
                {
                    int childrenCount = _dropDownModelElement.Children.Count;
                    // Runs Count - 1 times, so the last child is never moved back. Each pass moves
                    // the first grandchild to the combo box model and then removes index 0, so the
                    // next child shifts into index 0.
                    for (int i = 0; i < childrenCount - 1; i++)
                    {
                        _modelElement.Children.Add(_dropDownModelElement.Children[0].Children[0]);   // Move all children back to the combo box
                        _dropDownModelElement.Children.Remove(_dropDownModelElement.Children[0]);
                    }

                    _dropDownModelElement.Parent.Children.Remove(_dropDownModelElement);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Handles visibility changes of the control panel
        /// </summary>
        private void PanelControlStackPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gets or sets the value of the adorned element
        /// </summary>
        public FrameworkElement AdornedElement
        {
            get
            {
                return _adornedElement;
            }

            set
            {
                _adornedElement = value;
            }
        }

        private void MoveUp(object sender, RoutedEventArgs e)
        {
            int index = ((ComboBox)_adornedElement).SelectedIndex;
            // The selection follows an item only when the model reports the move succeeded,
            // keeping the same item selected at its new index.
            if (_modelElement.MoveUp(index))
            {
                ((ComboBox)_adornedElement).SelectedIndex = index - 1;
            }
        }

        private void MoveDown(object sender, RoutedEventArgs e)
        {
            int index = ((ComboBox)_adornedElement).SelectedIndex;
            if (_modelElement.MoveDown(index))
            {
                ((ComboBox)_adornedElement).SelectedIndex = index + 1;
            }
        }

        private void Add(object sender, RoutedEventArgs e)
        {
            int index = ((ComboBox)_adornedElement).SelectedIndex;
            // The new item is inserted after the current one and then selected at index + 1.
            if (_modelElement.AddAfter(index))
            {
                ((ComboBox)_adornedElement).SelectedIndex = index + 1;
            }
        }

        private void Remove(object sender, RoutedEventArgs e)
        {
            int index = ((ComboBox)_adornedElement).SelectedIndex;
            // After removal the previous item is selected; removing index 0 sets SelectedIndex to
            // -1, which clears the selection.
            if (_modelElement.Remove(index))
            {
                ((ComboBox)_adornedElement).SelectedIndex = index - 1;
            }
        }

        private void Prev(object sender, RoutedEventArgs args)
        {
            ComboBox combobox = (ComboBox)_adornedElement;
            int index = combobox.SelectedIndex;
            // Stops at the first item; with no selection (-1) nothing happens.
            if (index > 0)
            {
                combobox.SelectedIndex = index - 1;
            }
        }

        private void Next(object sender, RoutedEventArgs args)
        {
            ComboBox combobox = (ComboBox)_adornedElement;
            int index = combobox.SelectedIndex;
            int count = combobox.Items.Count;
            // Advances only while a following item exists: with 3 items, index 1 moves to 2 and
            // index 2 stays. With no selection (-1) the first item is selected.
            if (index <= count - 2)
            {
                combobox.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// Gets the composition host for the combobox adorner
        /// </summary>
        public ICompositionHost Host { get; private set; }
    }

    /// <summary>
    /// Represents the class for the control to instantiate the combobox adorner
    /// </summary>
    [ExportMetadata("ModelType", typeof(ComboBoxModelElement))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    [ExportMetadata("AdornedType", typeof(ComboBox))]
    [Export(typeof(IPushAdornerFactory))]
    public class ComboBoxAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Creates an adorner for the given element
        /// </summary>
        /// <param name="adornedElement">The combobox element to adorn</param>
        public System.Windows.Documents.Adorner CreateInstance(UIElement adornedElement)
        {
            FloatingToolBar fb = new FloatingToolBar();
            ComboBoxAdorner cb = new ComboBoxAdorner((FrameworkElement)adornedElement);

            fb.Orientation = System.Windows.Controls.Orientation.Vertical;
            fb.ToolBar = cb;
            // The floating toolbar is shown below the adorned combo box.
            var designAdorner = new DesignerToolAdorner(adornedElement, fb, Placement.Bottom);

            return designAdorner;
        }
    }
}
