/*
 * A popup control for choosing enum-like values for a block terminal: either one value, or a set
 * of values when the terminal is an array. The constructor builds one adorner view model for each
 * value-display point in the definition, loading that point's image or a fallback resource.
 * SetInfoForPopup must provide the terminal's data type before ControlValue is set or items are
 * clicked, because UpdateVisual and the click handler parse values with DataType and
 * ElementDataType. In single mode a list selection sets ControlValue and closes the popup. In
 * array mode each click toggles an item and reserializes all checked items into ControlValue,
 * which raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls;
using NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.X3.Base.View.Popup;
using NationalInstruments.X3.X3VI.Design.ViewModel.Block;


namespace NationalInstruments.X3.X3VI.Design.View.Block
{
    public partial class TerminalEnumSelector : UserControl, IPopupControl<string>, INotifyPropertyChanged, IAcceptTerminalPopupCreationInfo<string>
    {
        public const string ControlValueName = "ControlValue";
        private NationalInstruments.X3.X3VI.Design.ViewModel.Block.BlockTerminalViewModel _blockTerminalViewModel;

        private bool _isArray;
        private List<EnumAdornerViewModel> _viewModel;

        public System.Collections.ObjectModel.ReadOnlyCollection<EnumAdornerViewModel> ViewModel
        {
            // Each call wraps the same backing list in a new read-only view, so callers see later
            // additions but cannot add or remove items themselves.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<EnumAdornerViewModel>(_viewModel); }
        }

        private IDataType DataType { get; set; }
        private IDataType ElementDataType { get; set; }


        private string _controlValue;

        public string ControlValue
        {
            get { return _controlValue; }
            set
            {
                // Assigning the same string again returns here, so it neither refreshes the visual
                // nor raises PropertyChanged.
                if (value == _controlValue)
                {
                    return;
                }

                _controlValue = value;
                UpdateVisual();
                NotifyPropertyChanged(ControlValueName);
            }
        }


        [Import]
        public IClient Client { get; set; }

        public TerminalEnumSelector(ValueDisplayDefinition definition,
            NationalInstruments.Composition.ICompositionHost host, bool isArray)
        {
            // Imports must be satisfied before the entry loop, because Client is used there to
            // locate images and would otherwise be null.
            host.CompositionContainer.SatisfyImportsOnce(this);

            InitializeComponent();

            _isArray = isArray;
            _viewModel = new List<EnumAdornerViewModel>();

            // Entries that are not ValueDisplayPoint are skipped, so the list can hold fewer items
            // than definition.Entries.
            foreach (var entry in definition.Entries)
            {
                var entryPoint = entry as ValueDisplayPoint;
                if (entryPoint != null)
                {
                    EnumAdornerViewModel adorner = null;
                    
                    ImageSource image = null;

                    var imagePath = definition.GetImagePath(entryPoint);
                    if (Client.FileExistsCached(imagePath))
                    {
                        image = new BitmapImage(Client.GetUriForFileRead(imagePath));
                    }
                    else
                    {
                        image = new BitmapImage(new Uri("/NationalInstruments.X3.X3VI.Design;component/View/Block/TerminalControls/ValueDisplay/Resources/Value_Unknown.png",
                                                        UriKind.Relative));
                    }
                    
                    // In array mode every item is an EnumArrayAdornerViewModel; the casts in
                    // UpdateVisual and ListBoxItem_MouseLeftButtonDown depend on this.
                    if (_isArray)
                    {
                        adorner = new EnumArrayAdornerViewModel(entryPoint.StringValue,
                                                                entryPoint.DisplayName, image);
                    }
                    else
                    {
                        adorner = new EnumAdornerViewModel(entryPoint.StringValue,
                                                           entryPoint.DisplayName, image,
                                                           entryPoint is ValueDisplayPointBoolean, entryPoint.IgnoreImageInAdorner);
                    }

                    _viewModel.Add(adorner);
                }
            }

            Adorner.DataContext = this;

            this.Loaded += TerminalEnumSelector_Loaded;
        }

        private Border EmptyHeaderBorder { get; set; }

        void TerminalEnumSelector_Loaded(object sender, RoutedEventArgs e)
        {
            EmptyHeaderBorder = (Border)Adorner.HeaderContent;
            // LayoutUpdated is attached only after Loaded has captured EmptyHeaderBorder, because
            // the handler sets that border's margin.
            this.LayoutUpdated += TerminalEnumSelector_LayoutUpdated;
        }

        void TerminalEnumSelector_LayoutUpdated(object sender, EventArgs e)
        {
           // ActualWidth is a double, so only even whole widths match: a width of 120 gives a left
           // margin of -2, while 121 or 120.5 gives 0.
           if (ActualWidth%2 == 0)
           {
               EmptyHeaderBorder.Margin = new Thickness(-2, 2, 0, 0);
           }
           else
           {
               EmptyHeaderBorder.Margin = new Thickness(0, 2, 0, 0);
           }
        }

        public void HideHeader()
        {
            Adorner.HideHeader = true;
        }

        private void UpdateVisual()
        {
            if (_isArray)
            {
                // If the value parses to null or to something that is not an array, nothing
                // changes. Items missing from the value are never unchecked here; only matching
                // items are set to checked.
                var items = X3Serialization.NullSafeParse(_controlValue, DataType) as Array;
                if (items != null)
                {
                    foreach (var value in items)
                    {     
                        // Each adorner's string Value is parsed with the element type and compared
                        // by Equals with the parsed item. The first match is checked, and items
                        // with no match are ignored.
                        var adorner = (EnumArrayAdornerViewModel)_viewModel.Where(t => Equals(X3Serialization.Parse(t.Value, DataType.GetElementType()), value)).FirstOrDefault();
                        if (adorner != null)
                        {
                            adorner.IsChecked = true;
                        }
                    }
                }
            }
        }

        void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only single-value mode reacts, and only when exactly one item was added to the
            // selection.
            if (!_isArray && e.AddedItems.Count == 1)
            {
                ControlValue = ((EnumAdornerViewModel)e.AddedItems[0]).Value;
                PopupControlHelpers.ClosePopup(this);
            }
        }

        private void ListBoxItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_isArray)
            {
                var context = (EnumArrayAdornerViewModel)((FrameworkElement)sender).DataContext;
                // After the toggle, the value is rebuilt from every checked item in list order,
                // not click order. For items A, B, C, clicking C and then A serializes A, C.
                context.IsChecked = !context.IsChecked;

                // Update Control Value
                var selectedItems =
                    _viewModel.Where(a => ((EnumArrayAdornerViewModel)a).IsChecked)
                              .Select(a => X3Serialization.Parse(a.Value, ElementDataType)).ToArray();
                // The setter then runs UpdateVisual, which re-checks the same items.
                ControlValue = X3Serialization.Serialize(selectedItems);
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged Members

        public void SetInfoForPopup(System.Windows.Point point, ICreateTerminalPopup<string> creator)
        {
            _blockTerminalViewModel = creator.BlockTerminalViewModel;
            DataType = creator.BlockTerminalViewModel.DataType;
            // ElementDataType is set only for types that have an element type; otherwise it keeps
            // its earlier value, which is null at first.
            if (DataType.HasElementType)
            {
                ElementDataType = DataType.GetElementType();
            }
        }

        /// <summary>
        /// Returns the view model that the creator supplied in SetInfoForPopup, or null before that
        /// call.
        /// </summary>
        public BlockTerminalViewModel BlockTerminalViewModel
        {
            get { return _blockTerminalViewModel; }
        }
    }
}
