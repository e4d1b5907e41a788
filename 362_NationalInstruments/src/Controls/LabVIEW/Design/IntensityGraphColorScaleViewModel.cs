/*
 * Edits an intensity graph's color scale in the designer by reading low and high colors and the
 * marker list from the color scale model element it wraps. Marker edits and color changes never
 * change that element in place: they build a new ColorDataScale element holding fresh marker
 * elements sorted by value and assign it to the owning graph's ColorDataScale property, usually
 * inside a transaction. The adjuster and the visibility are set directly on the existing elements
 * instead. Selection lives in the model's SelectedMarker and is mirrored back through weak
 * PropertyChanged events. The brushes shown in the view are rebuilt from the colors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.PropertyEditing.Design;
namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// ViewModel for displaying anc editing IntensityGraphColorScale.
    /// </summary>
    public class IntensityGraphColorScaleViewModel : CollectionPropertyViewModel, IWeakEventListener
    {        
        /// <summary>
        /// Property names looked up on model elements. ColorScaleVisibility and ColorDataScale are
        /// read from the owning graph, Value and Color from individual markers, and the rest from
        /// the color scale itself.
        /// </summary>
        readonly static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        readonly static PropertyIdentifier _colorScaleMarkersPropIdentifier = new PropertyIdentifier("Markers");
        readonly static PropertyIdentifier _rangePropertyIdentifier = new PropertyIdentifier("Range");
        readonly static PropertyIdentifier _highColorPropIdentifier = new PropertyIdentifier("HighColor");
        readonly static PropertyIdentifier _lowColorPropIdentifier = new PropertyIdentifier("LowColor");
        readonly static PropertyIdentifier _valuePropIdentifier = new PropertyIdentifier("Value");
        readonly static PropertyIdentifier _visibilityPropIdentifier = new PropertyIdentifier("ColorScaleVisibility");
        readonly static PropertyIdentifier _colorPropIdentifier = new PropertyIdentifier("Color");
        readonly static PropertyIdentifier _colorDataScalePropIdentifier = new PropertyIdentifier("ColorDataScale");
        readonly static PropertyIdentifier _scaleLocationPropIdentifier = new PropertyIdentifier("Location");
        /// <summary>
        /// The element passed to the constructor. Edits read it, while the graph may already hold a
        /// newer replacement scale.
        /// </summary>
        ColorScaleModelElement _colorScaleModel;
        ListModelElement _markersModel;
        /// <summary>
        /// Owning graph, the element whose ColorDataScale property receives each rebuilt scale.
        /// </summary>
        XamlElement _graphModel;
        ColorScaleMarkersViewModelCollection _markersVM;

        /// <summary>
        /// Brushes are created lazily by the color getters and replaced when a color changes.
        /// </summary>
        Brush _highBrush;
        Brush _lowBrush;
        /// <summary>
        /// Cached colors. CopyColorScale writes these into every new scale, so a setter must update
        /// them before building the copy.
        /// </summary>
        Color _highColor;
        Color _lowColor;

        SimpleCommand _addMarkerCommand;
        SimpleCommand _deleteCommand;
        SimpleCommand _adjustScaleCommand;

        #region contructors

        /// <summary>
        /// Initializes a new instance of the IntensityGraphColorScaleViewModel class with the specified source model element.
        /// </summary>
        /// <param name="element">The source model element that this XamlElementViewModel represents.</param>
        public IntensityGraphColorScaleViewModel(XamlElement element) :
            base(element, _colorScaleMarkersPropIdentifier)
        {
            // The 'as' cast gives null for any other element type, and the next line then
            // dereferences it.
            _colorScaleModel = element as ColorScaleModelElement;
            _lowColor = (Color)_colorScaleModel.GetValueProperty(_lowColorPropIdentifier);
            _highColor = (Color)_colorScaleModel.GetValueProperty(_highColorPropIdentifier);
            _graphModel = _colorScaleModel.OwningXamlElement;
            _markersModel = _colorScaleModel.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;

            // Removing before adding keeps the listener from being registered twice. An empty
            // property name subscribes to changes of every property.
            PropertyChangedEventManager.RemoveListener(_colorScaleModel, this, string.Empty);
            PropertyChangedEventManager.AddListener(_colorScaleModel, this, string.Empty);
            ((SimpleCommand)DeleteCommand).InvalidateCanExecute();
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Creates the view model collection used to track changes to the original source model collection.
        /// </summary>
        /// <param name="source">The source model collection to track changes to.</param>
        /// <returns>A XamlElementViewModelCollection instance to track changes to the source model.</returns>
        override protected XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source)
        {
            // Keeps a typed reference to the collection and also hands it to the base class as its
            // collection.
            _markersVM = new ColorScaleMarkersViewModelCollection(this, source);
            return _markersVM;
        }

        /// <summary>
        /// Invoked when the Collection changes.
        /// </summary>
        /// <param name="sender">Reference to the Collection.</param>
        /// <param name="e">Changes to the Collection.</param>
        override protected void OnCollectionItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionItemsChanged(sender, e);
        }

        /// <summary>
        /// Gets the currently selected item from the underlying ColorScaleModelElement (the VM will be 
        /// generated from the Model).
        /// </summary>
        override protected XamlElementViewModel GetSelectedViewModel()
        {
            // No selected marker in the model means no selected view model.
            if (_colorScaleModel.SelectedMarker == null)
            {
                return null;
            }
            // Matching is by reference identity of the model element, so this is null when the
            // selected marker is not one of the collection's items.
            XamlElementViewModel selectedDataPoint = Collection.FirstOrDefault(vm => object.ReferenceEquals(vm.Model, _colorScaleModel.SelectedMarker));          
            return selectedDataPoint;
        }

        /// <summary>
        /// Sets the currently selected item via the underlying ColorScaleModelElement (the VM will be 
        /// generated from the Model).
        /// </summary>
        /// <param name="selectedItem">The ViewModel that represents the currently selected item.
        /// This will be converted to a model and has a non-transactioned set to the underlying 
        /// ColorScaleModelElement.</param>
        override protected void SetSelectedViewModel(XamlElementViewModel selectedItem)
        {
            // Clearing the selection returns early, without re-querying the delete command.
            if (selectedItem == null)
            {
                _colorScaleModel.SelectedMarker = null;
                return;
            }
            // Setting a marker re-queries delete availability, because CheckForDelete depends on
            // the selection.
            _colorScaleModel.SelectedMarker = (selectedItem).Model as XamlElement;            
            ((SimpleCommand)DeleteCommand).InvalidateCanExecute();
        }
        
        /// <summary>
        /// Builds a new scale from the parameterless copy and fills it with new marker elements
        /// sorted ascending by Value. For example, source values 5, 0, 10 are added as 0, 5, 10.
        /// The result shares no marker elements with the source list.
        /// </summary>
        private ColorScaleModelElement CopyColorScale(ListModelElement markersModel)
        {
            var copy = CopyColorScale();
            ColorScaleMarkerCollection markers = new ColorScaleMarkerCollection();
            ColorScaleMarkerCollection orderedMarkers = new ColorScaleMarkerCollection();
            // add markers to a temporary collection that can then be ordered.
            foreach (XamlElement sourceMarker in markersModel)
            {
                // Reads the runtime marker behind each element so the markers can be ordered by
                // value.
                markers.Add(sourceMarker.ProxiedObject as ColorScaleMarker);
            }
            //order the temp collection and add to the orderd collection
            orderedMarkers.AddRange(markers.OrderBy(marker => marker.Value));
            //edit the markers model, adding only ordered markers.
            
            XamlElement tempModel;
            ListModelElement gModel =  copy.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;
            XamlElementFactory factory = _graphModel.Host.GetExportedValue<XamlElementFactory>();
            // The count comes from the source list, which matches the ordered collection one to
            // one.
            for (int i = 0; i < markersModel.Count; i++)
            {
                tempModel = factory.FromType(typeof(ColorScaleMarker));
                tempModel.SetValueProperty(_valuePropIdentifier, orderedMarkers[i].Value);
                tempModel.SetValueProperty(_colorPropIdentifier, orderedMarkers[i].Color);
                gModel.Add(tempModel);
            }
            return copy;
        }

        /// <summary>
        /// Copies the cached low and high colors plus the live Range and Adjuster into a fresh
        /// ColorDataScale element. Location is set to Right whatever the current scale holds.
        /// </summary>
        private ColorScaleModelElement CopyColorScale()
        {
            var factory = _graphModel.Host.GetExportedValue<XamlElementFactory>();
            var copy = factory.FromType(typeof(ColorDataScale)) as ColorScaleModelElement;
            copy.SetValueProperty(_highColorPropIdentifier, _highColor);
            copy.SetValueProperty(_lowColorPropIdentifier, _lowColor);
            copy.SetValueProperty(_rangePropertyIdentifier, _colorScaleModel.GetValueProperty(_rangePropertyIdentifier));
            copy.SetValueProperty(_adjusterPropIdentifier, _colorScaleModel.GetValueProperty(_adjusterPropIdentifier));                    
            copy.SetValueProperty(_scaleLocationPropIdentifier, RelativeLocation.Right);
            return copy;            
        }

        /// <summary>
        /// handles event when marker color changed.
        /// </summary>
        /// <param name="markersModel">markers collection</param>
        /// <param name="markerModel">marker xamlElementmodel</param>
        /// <param name="newMarker">new color scale marker</param>
        public void ColorScaleMarkerChanged(ListModelElement markersModel, XamlElement markerModel, ColorScaleMarker newMarker)
        {
            // Rebuilds the marker list slot by slot on a copy of the live markers. The slot whose
            // element is reference-equal to markerModel takes the new value and color, and every
            // other slot copies its values from markersModel. markersModel must not have more
            // items than the live list, since slots are written by index.
            XamlElementFactory factory = _graphModel.Host.GetExportedValue<XamlElementFactory>();
            ListModelElement copyMarkers = GetMarkerCollectionCopy();
            
            for (int i = 0; i < markersModel.Count; i++)
            {
                XamlElement marker = factory.FromType(typeof(ColorScaleMarker));
                if (object.ReferenceEquals(markerModel, markersModel[i]))
                {
                    marker.SetValueProperty(_valuePropIdentifier, newMarker.Value);
                    marker.SetValueProperty(_colorPropIdentifier, newMarker.Color);
                }
                else
                {
                    marker.SetValueProperty(_valuePropIdentifier, markersModel[i].GetValueProperty(_valuePropIdentifier));
                    marker.SetValueProperty(_colorPropIdentifier, markersModel[i].GetValueProperty(_colorPropIdentifier));
                }
                copyMarkers[i] = marker;
            }
            // The result is re-sorted, so a marker whose value moved past a neighbour changes
            // position in the new scale.
            var newColorScale = CopyColorScale(copyMarkers);
            // Replacing the graph's scale is what makes the change visible.
            _graphModel.SetValueProperty(_colorDataScalePropIdentifier, newColorScale);
        }

        /// <summary>
        /// Responds when the ColorDataScaleModelElement fires a change event (ie, when the selected marker has change)
        /// </summary>
        override public bool ReceiveWeakEvent(Type managerType, object sender, System.EventArgs e)
        {
            // The base class handles the event first. Any PropertyChanged event is then reported
            // as handled, whatever the property name.
            bool handled = base.ReceiveWeakEvent(managerType, sender, e);

            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs propertyChanged = (PropertyChangedEventArgs)e;
                if (propertyChanged.PropertyName == "SelectedMarker")
                {
                    // A change to SelectedMarker on the model is forwarded as a selection change
                    // of this view model.
                    OnSelectedItemChanged();
                }
                else if (propertyChanged.PropertyName == "LowColor")
                {
                    RaisePropertyChanged("LowColor");
                    // The brush is rebuilt from LowColor, which reads the graph's current scale
                    // rather than the cached field.
                    _lowBrush = new SolidColorBrush(LowColor);
                    RaisePropertyChanged("LowBrush");
                }
                else if (propertyChanged.PropertyName == "HighColor")
                {
                    RaisePropertyChanged("HighColor");
                    _highBrush = new SolidColorBrush(HighColor);
                    RaisePropertyChanged("HighBrush");                    
                }
                handled = true;
            }
            return handled;
           
        }

        /// <summary>
        /// Sets the selected index point in the underlying ColorScaleModelElement (the VM will be 
        /// generated from the Model).
        /// </summary>
        /// <param name="selectedIndex">The index to set as the model ColorScaleModelElement</param>
        override protected void SetSelectedIndex(int selectedIndex)
        {
            // Indices outside the marker list, such as -1, leave the current SelectedMarker
            // unchanged.
            ListModelElement cListModel = _colorScaleModel.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;
            if (selectedIndex >= 0 && selectedIndex < cListModel.Count)
            {
                _colorScaleModel.SelectedMarker = cListModel[selectedIndex];
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// intensity graph high color
        /// </summary>
        public System.Windows.Media.Color HighColor
        {
            get
            {
                // Lazily creates the cached brush from the constructor-time color. The returned
                // value comes from the graph's current scale, not from _highColor.
                if (_highBrush == null)
                {
                    _highBrush = new SolidColorBrush(_highColor);
                    RaisePropertyChanged("HighBrush");
                }
                var colorScale = _graphModel.GetReferenceProperty(_colorDataScalePropIdentifier, true) as ColorScaleModelElement;
                return (Color)colorScale.GetValueProperty(_highColorPropIdentifier);
            }
            set
            {
                // The atomic action wraps a single transaction, so the scale replacement is
                // committed as one change.
                using (_colorScaleModel.TransactionManager.BeginAtomicAction())
                {
                    using (IActiveTransaction transaction = _colorScaleModel.TransactionManager.BeginTransaction("editing marker color"))
                    {
                        // Must be assigned before CopyColorScale, which writes the cached
                        // _highColor into the new scale.
                        _highColor = value;
                        // Markers are taken from the element this view model wraps.
                        var newColorScale = CopyColorScale(_colorScaleModel.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement);
                        _graphModel.SetValueProperty(_colorDataScalePropIdentifier, newColorScale);
                        _highBrush = new SolidColorBrush(_highColor);
                        RaisePropertyChanged("HighColor");
                        RaisePropertyChanged("HighBrush");
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Intensity Graph high color.
        /// </summary>
        public System.Windows.Media.Brush HighBrush
        {
            get
            {
                // A new brush from the graph's current high color on every read. The cached
                // _highBrush is not used here.
                return new SolidColorBrush(HighColor);                
            }
        }

        /// <summary>
        /// Intensity Graph low color
        /// </summary>
        public Color LowColor
        {
            get
            {
                // Lazily creates the cached brush from the constructor-time color. The returned
                // value is read from the graph's current scale.
                if (_lowBrush == null)
                {
                    _lowBrush = new SolidColorBrush(_lowColor);
                    RaisePropertyChanged("LowBrush");
                }
                var colorScale = _graphModel.GetReferenceProperty(_colorDataScalePropIdentifier, true) as ColorScaleModelElement;
                return (Color)colorScale.GetValueProperty(_lowColorPropIdentifier);                
            }
            set
            {
                using (_colorScaleModel.TransactionManager.BeginAtomicAction())
                {
                    using (IActiveTransaction transaction = _colorScaleModel.TransactionManager.BeginTransaction("editing marker color"))
                    {
                        // Must be set before CopyColorScale, which copies the cached _lowColor
                        // into the new scale.
                        _lowColor = value;
                        var newColorScale = CopyColorScale(_colorScaleModel.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement);
                        _graphModel.SetValueProperty(_colorDataScalePropIdentifier, newColorScale);
                        RaisePropertyChanged("LowColor");
                        _lowBrush = new SolidColorBrush(_lowColor);
                        RaisePropertyChanged("LowBrush");
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Intensity Graph low color.
        /// </summary>
        public System.Windows.Media.Brush LowBrush
        {
            get
            {
                return new SolidColorBrush(LowColor);
            }
        }

        /// <summary>
        /// the IntensityGraphColorScale model.
        /// </summary>
        public ColorScaleModelElement ColorScaleModel
        {
            get
            {
                return _colorScaleModel;
            }
        }

        
        /// <summary>
        /// gets and sets visibility of axis.
        /// </summary>
        public Visibility Visible
        {
            get
            {
                // Visibility is stored on the graph, not on the scale. Without a graph the getter
                // reports Visible and the setter does nothing.
                if (_graphModel != null)
                {
                    return (Visibility)_graphModel.GetValueProperty(_visibilityPropIdentifier);
                }
                return Visibility.Visible;
            }
            set
            {
                if (_graphModel != null)
                {
                    // A plain transaction on the graph, with no atomic action around it.
                    using (IActiveTransaction transaction = _graphModel.TransactionManager.BeginTransaction("editing axis visibility"))
                    {
                        _graphModel.SetValueProperty(_visibilityPropIdentifier, value);
                        RaisePropertyChanged("Visible");
                        transaction.Commit();
                    }
                }
            }
        }

        #endregion

        internal void SortMarkers(XamlElement markerModel)
        {
            // Reads the runtime marker collection and sorts a copy of it by value to find where
            // the edited marker ends up.
            ColorScaleMarkerCollection markers = _colorScaleModel.GetValueProperty(_colorScaleMarkersPropIdentifier) as ColorScaleMarkerCollection;
            ColorScaleMarkerCollection orderedMarkersA = new ColorScaleMarkerCollection();
            orderedMarkersA.AddRange(markers.OrderBy(marker => marker.Value));
            ((ColorScaleMarkersViewModelCollection)Collection).OrderMarkers();      

            // Selects the first marker whose value equals the edited marker's. With duplicate
            // values, for example two markers at 5, the selection lands on the earlier one.
            int index = ListHelper.FindIndex<ColorScaleMarker>(orderedMarkersA,
                marker => marker.Value == ((ColorScaleMarker)markerModel.ProxiedObject).Value);
            SelectedIndex = index;
        }

        #region Commands
        /// <summary>
        /// Returns a command the adds a marker
        /// </summary>
        public ICommand AddMarkerCommand
        {
            // Created on first use and always executable.
            get { return _addMarkerCommand ?? (_addMarkerCommand = new SimpleCommand(c => true, c => AddNewColorScaleMarker())); }
        }

        /// <summary>
        /// returns a command that deletes a marker.
        /// </summary>
        public ICommand DeleteCommand
        {
            // CanExecute runs CheckForDelete, which can also change the selection.
            get { return _deleteCommand ?? (_deleteCommand = new SimpleCommand(c => CheckForDelete(), c => RemoveColorScaleMarker())); }
        }
        private bool CheckForDelete()
        {
            // Counts the markers of the scale the graph currently holds, not those of the wrapped
            // element.
            var colorScale = _graphModel.GetReferenceProperty(_colorDataScalePropIdentifier, true) as ColorScaleModelElement;
            ListModelElement markers = colorScale.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;  
            // need at least 2 markers since it is a range
            if (markers != null && markers.Count > 2)
            {
                if (SelectedItem == null)
                {
                    // With nothing selected, selects the first marker so RemoveColorScaleMarker
                    // has a valid index to remove.
                    this.SetSelectedIndex(0);
                }
                return true;
            }
            return false;
        }

                /// <summary>
        /// Returns a command that sets the adjucter
        /// </summary>
        public ICommand AdjustScaleCommand
        {
            // The command parameter is cast to string, so it must be a string or null.
            get { return _adjustScaleCommand ?? (_adjustScaleCommand = new SimpleCommand(c => true, c => SetScaleAdjuster((string)c))); }
        }

        /// <summary>
        /// sets the adjuster on the transactino manager.
        /// This will affect the entire color scale and not just one marker
        /// </summary>
        /// <param name="adjustType">string of the adjuster type selected by user.</param>
        private void SetScaleAdjuster(string adjustType)
        {
            // create the enum from the inbound string.
            NationalInstruments.Controls.Data.RangeAdjuster adjuster;
            // Any unrecognized name, including null, falls to FitLoosely.
            switch (adjustType)
            {
                case "None":
                    adjuster = NationalInstruments.Controls.Data.RangeAdjuster.None;
                    break;
                case "FitExactly":
                    adjuster = NationalInstruments.Controls.Data.RangeAdjuster.FitExactly;
                    break;
                case "FitLoosely":
                default:
                    adjuster = NationalInstruments.Controls.Data.RangeAdjuster.FitLoosely;
                    break;
            }

            // Modify the model and now since this is a transacitoned change it will be pick up by the view automatically.
            if (ColorScaleModel.TransactionManager != null)
            {
                using (var tx = ColorScaleModel.TransactionManager.BeginTransaction("Begin transaction for changing axis properties"))
                {
                    ColorScaleModel.SetValueProperty(_adjusterPropIdentifier, adjuster);
                    tx.Commit();
                }
            }
            // All three are raised so that each radio-style binding re-reads its state after any
            // change.
            RaisePropertyChanged("IsFitLooselyChecked");
            RaisePropertyChanged("IsFitExactlyChecked");
            RaisePropertyChanged("IsNoneChecked");
        }

        /// <summary>
        /// Indicates whether this adjuster type is selected.
        /// </summary>
        public bool IsFitLooselyChecked
        {
            get
            {
                // Compares the stored adjuster against the shared FitLoosely instance.
                RangeAdjuster adjuster = ColorScaleModel.GetValueProperty(_adjusterPropIdentifier) as RangeAdjuster;                
                return (adjuster == RangeAdjuster.FitLoosely);
            }            
        }

        /// <summary>
        /// Indicates whether this adjuster type is selected.
        /// </summary>
        public bool IsFitExactlyChecked
        {
            get
            {
                RangeAdjuster adjuster = ColorScaleModel.GetValueProperty(_adjusterPropIdentifier) as RangeAdjuster;
                return (adjuster == RangeAdjuster.FitExactly);
            }            
        }

        /// <summary>
        /// Indicates whether this adjuster type is selected.
        /// </summary>
        public bool IsNoneChecked
        {
            get
            {
                RangeAdjuster adjuster = ColorScaleModel.GetValueProperty(_adjusterPropIdentifier) as RangeAdjuster;
                return (adjuster == RangeAdjuster.None);
            }
        }
        #endregion
        private void RemoveColorScaleMarker()
        {
            // Removes the selected position from a copy of the live markers. This relies on a
            // valid selection, which CheckForDelete arranges.
            int currentSelectedIndex = SelectedIndex;
            ListModelElement markersModel = GetMarkerCollectionCopy();
            markersModel.RemoveAt(currentSelectedIndex);
            // The new scale is built, and sorted, before checking for a transaction manager.
            // Without a manager it is discarded and nothing changes.
            var newColorScale = CopyColorScale(markersModel);
            if (ColorScaleModel.TransactionManager != null)
            {
                using (var tx = ColorScaleModel.TransactionManager.BeginTransaction("Begin transaction for removing marker"))
                {
                    _graphModel.SetValueProperty(_colorDataScalePropIdentifier, newColorScale);
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Add a new marker to the end of the collection.
        /// </summary>
        private void AddNewColorScaleMarker()
        {
            // The new marker goes one step past the last marker, where the step is the gap between
            // the first two markers. Markers 0, 5, 10 give a step of 5 and a new value of 15. A
            // single marker at 3 gives a step of 0, so the new value is 3. With no markers the
            // value is 0.
            double markerSpacing = 0;
            double newMarkerValue = 0;
            // Positions are read from the runtime scale in its current marker order.
            ColorDataScale colorScale = _colorScaleModel.ProxiedObject as ColorDataScale;
            if (colorScale != null && colorScale.Markers != null && colorScale.Markers.Count > 0)
            {
                if (colorScale.Markers.Count >= 2)
                {
                    markerSpacing = colorScale.Markers[1].Value - colorScale.Markers[0].Value;
                }
                newMarkerValue = colorScale.Markers[colorScale.Markers.Count - 1].Value + markerSpacing;
            }
            
            // New markers always start white.
            ColorScaleMarker newMarker = new ColorScaleMarker(newMarkerValue, Colors.White);
            var factory = _graphModel.Host.GetExportedValue<XamlElementFactory>();
            // Unlike the other copies, this element is created from a marker instance rather than
            // from a type with properties set afterwards.
            var newMarkerModel = factory.CreateModelElement(newMarker);
            ListModelElement markersModel = GetMarkerCollectionCopy();
            markersModel.Add(newMarkerModel);
            // Sorting in CopyColorScale puts the new marker in value order. With a step of 0 or a
            // negative step it may not end up last.
            var newColorScale = CopyColorScale(markersModel);
            if (ColorScaleModel.TransactionManager != null)
            {
                using (var tx = ColorScaleModel.TransactionManager.BeginTransaction("Begin transaction for adding marker"))
                {
                    _graphModel.SetValueProperty(_colorDataScalePropIdentifier, newColorScale);
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Returns a new list of new marker elements copying Value and Color from the wrapped
        /// scale's markers in their current order. Changing the copy leaves the live scale
        /// untouched until a rebuilt scale is assigned to the graph.
        /// </summary>
        private ListModelElement GetMarkerCollectionCopy()
        {
            var factory = _graphModel.Host.GetExportedValue<XamlElementFactory>();
            var copyMarkers = factory.FromType(typeof(ColorScaleMarkerCollection)) as ListModelElement;
            var markers = _colorScaleModel.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;
            
            foreach (XamlElement oldMarker in markers)
            {
                XamlElement marker = factory.FromType(typeof(ColorScaleMarker));
                marker.SetValueProperty(_valuePropIdentifier, oldMarker.GetValueProperty(_valuePropIdentifier));
                marker.SetValueProperty(_colorPropIdentifier, oldMarker.GetValueProperty(_colorPropIdentifier));
                copyMarkers.Add(marker);
            }
            return copyMarkers;
        }
    }
}
