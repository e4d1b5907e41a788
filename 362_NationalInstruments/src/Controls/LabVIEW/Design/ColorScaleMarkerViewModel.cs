/*
 * View model for one color scale marker element inside a marker list. Value and Color edits are
 * not written to the element directly; they are sent as a new ColorScaleMarker to the owning
 * intensity graph color scale view model, inside an atomic action and a user transaction. The
 * class listens weakly for the element's Value and Color changes. When Value changes, it rescans
 * every marker in the list and resets the color scale's Range so that it spans the lowest to the
 * highest marker value. A cached color seeds the brush the first time Color is read.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Controls.Data;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design
{
	/// <summary>
	/// View model for ColorScaleMarker model
	/// </summary>
	public class ColorScaleMarkerViewModel : XamlElementViewModel, IWeakEventListener
	{
        /// <summary>
        /// Static identifiers shared by all instances. They read and write the marker's own
        /// properties and the color scale's Range.
        /// </summary>
        private static PropertyIdentifier _valuePropIdentifier = new PropertyIdentifier("Value");
        private static PropertyIdentifier _colorPropIdentifier = new PropertyIdentifier("Color");
        private static PropertyIdentifier _colorScaleMarkersPropIdentifier = new PropertyIdentifier("Markers");
        private static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        /// <summary>
        /// Obtained with an "as" cast from the owning collection's Owner, so it is null when that
        /// owner is of another type.
        /// </summary>
        private IntensityGraphColorScaleViewModel _colorScaleVM;
        /// <summary>
        /// The list that holds this marker. It is scanned for the min and max values and is passed
        /// to ColorScaleMarkerChanged.
        /// </summary>
        private ListModelElement _markersModel;
        private ColorScaleMarkersViewModelCollection _owningCollection;

        /// <summary>
        /// Brush
        /// </summary>
        private Brush _brush;

        /// <summary>
        /// Set by RegisterForModelChanges and by the Color setter, and used to build the first
        /// brush.
        /// </summary>
        private Color _color;

		/// <summary>
		/// Constructor - creates a new ColorScaleMarkerViewModel
		/// </summary>
		public ColorScaleMarkerViewModel(ColorScaleMarkersViewModelCollection owner,
		    XamlElement element, ListModelElement source)
            : base(element)        
        {
            _owningCollection = owner;
            _colorScaleVM = _owningCollection.Owner as IntensityGraphColorScaleViewModel;
            _markersModel = source;
            // The fields are assigned first, then any element whose reflected type is not
            // ColorScaleMarker is rejected with an argument error naming "element".
            Verifier.Verify(element, element.ReflectedType == typeof(ColorScaleMarker),
				ExceptionGenerator.Argument, "element");
            

            // Removing before adding keeps this listener from being registered twice for the same
            // element and property name.
            PropertyChangedEventManager.RemoveListener(element, this, "Value");
            PropertyChangedEventManager.RemoveListener(element, this, "Color");
            PropertyChangedEventManager.AddListener(element, this, "Value");
            PropertyChangedEventManager.AddListener(element, this, "Color");
        }

        /// <summary>
        /// Gets the owning collection 
        /// </summary>
        private ColorScaleMarkersViewModelCollection OwningCollection
        {
            get { return _owningCollection; }
        }

        /// <summary>
		/// Register for model changes and cache the marker color
		/// </summary>
		protected override void RegisterForModelChanges()
		{
			base.RegisterForModelChanges();
            // Runs after the base registration and caches the model's Color, which the cast
            // requires to be a Color value.
            _color = (Color)Model.GetValueProperty(_colorPropIdentifier);
		}
        
		/// <summary>
		/// Gets or sets the value of the marker.
		/// </summary>
		public double Value
		{
            // Always read from the model, never cached.
            get { return (double)Model.GetValueProperty(_valuePropIdentifier); }
            set
            {
                Range<double> xRange = (Range<double>)_colorScaleVM.ColorScaleModel.GetValueProperty(new PropertyIdentifier("Range"));

                // The new value and the current Color are handed to the color scale view model as
                // a fresh ColorScaleMarker, so that one object performs the model change; the
                // atomic action groups it into a single user edit.
                using (Model.TransactionManager.BeginAtomicAction())
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("editing marker value", TransactionPurpose.User))
                {
                    _colorScaleVM.ColorScaleMarkerChanged(_markersModel, Model, new ColorScaleMarker(value,Color));
                    RaisePropertyChanged("Value");
                    transaction.Commit();
                }
            }
		}

		/// <summary>
		/// Sets the value of the marker.
		/// </summary>
		/// <param name="value">The new value</param>
		public void SetValue(double value)
		{
            // Unlike the Value setter, this writes the property directly. The resulting change
            // then reaches ReceiveWeakEvent, which adjusts the range.
            using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Changing color scale value property", TransactionPurpose.User))
            {
                Model.SetValueProperty(_valuePropIdentifier, value);
                transaction.Commit();
            }
		}

        /// <summary>
        /// Property that returns the color
        /// </summary>
        public Color Color
        {
            get
            {
                // On the first read, a brush is built from the cached color and Brush is raised;
                // the returned color still comes from the model.
                if(_brush == null)
                {
                    _brush = new SolidColorBrush(_color);
                    RaisePropertyChanged("Brush");
                }
                return (Color)Model.GetValueProperty(_colorPropIdentifier);
            }
            set
            {
                using (Model.TransactionManager.BeginAtomicAction())
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("editing marker color", TransactionPurpose.User))
                {
                    // The cache is updated before the replacement marker is built, so the new
                    // ColorScaleMarker carries the new color.
                    _color = value;
                    _colorScaleVM.ColorScaleMarkerChanged(_markersModel, Model, new ColorScaleMarker(Value, _color));
                    RaisePropertyChanged("Brush");
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Property that returns the brush.
        /// Brush is a solid color brush of the marker color
        /// </summary>
        public Brush Brush
        {
            get
            {
                // Each read makes a new brush from the current model color.
                return new SolidColorBrush(Color);
            }
        }
        
        /// <summary>
        /// Receive weak events 
        /// Get the notifications of changes done to the underlying model
        /// </summary>
        /// <param name="managerType">Type of the manager</param>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        /// <returns>true for property change events, otherwise false</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool ret = false;

            // Only PropertyChangedEventManager events count as handled, and for these it returns
            // true whatever the property name.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs propChangedEvent = (PropertyChangedEventArgs)e;
                ret = true;
                if (propChangedEvent.PropertyName == "Color")
                {
                    RaisePropertyChanged("Color");
                    _brush = new SolidColorBrush(Color);
                    RaisePropertyChanged("Brush");
                }
                else if (propChangedEvent.PropertyName == "Value")
                {
                    // Example: marker values 10, 40 and 25 with a range of (0, 40) give min 10 and
                    // max 40, so the range becomes (10, 40). Min and Max need at least one marker
                    // in the list; an empty list throws InvalidOperationException.
                    Range<double> xRange = (Range<double>)_colorScaleVM.ColorScaleModel.GetValueProperty(new PropertyIdentifier("Range"));
                    List<double> markerValues = new List<double>();
                    double min;
                    double max;

                    foreach (XamlElement marker in _markersModel)
                    {
                        markerValues.Add((double)marker.GetValueProperty(_valuePropIdentifier));
                    }

                    min = markerValues.Min();
                    max = markerValues.Max();

                    // The range is written only when an end differs, so an unchanged range causes
                    // no model change.
                    if (min != xRange.Minimum || max != xRange.Maximum)
                    {
                        _colorScaleVM.ColorScaleModel.SetValueProperty(_rangePropIdentifier, new Range<double>(min, max), false);
                    }
                    RaisePropertyChanged("Value");
                }
                
            }
            return ret;
            
        }
	}
}
