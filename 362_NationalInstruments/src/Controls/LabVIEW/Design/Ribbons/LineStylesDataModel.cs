using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Adorners;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.UserWdtManagement.IntegrationService;
using NationalInstruments.Controls.LabVIEW.Design.Wizards;
using NationalInstruments.Controls.LabVIEW.VI.SourceModel.Events;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Model of the line and fill styles of the selected shapes
    /// </summary>
    public class LineStylesDataModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// ID for setting the stroke brush
        /// </summary>
        static private PropertyIdentifier _strokeId = new PropertyIdentifier("Stroke");

        /// <summary>
        /// ID for setting the fill brush
        /// </summary>
        static private PropertyIdentifier _fillId = new PropertyIdentifier("Fill");

        /// <summary>
        /// ID for setting the opacity
        /// </summary>
        static private PropertyIdentifier _opacityId = new PropertyIdentifier("Opacity");

        /// <summary>
        /// ID for setting the width
        /// </summary>
        static private PropertyIdentifier _widthId = new PropertyIdentifier("Width");

        /// <summary>
        /// ID for setting the height
        /// </summary>
        static private PropertyIdentifier _heightId = new PropertyIdentifier("Height");

        /// <summary>
        /// ID for setting the CompletePie
        /// </summary>
        static private PropertyIdentifier _completePieId = new PropertyIdentifier("CompletePie");

        /// <summary>
        /// ID for setting the LineWeight
        /// </summary>
        static private PropertyIdentifier _lineWeightId = new PropertyIdentifier("StrokeThickness");

        /// <summary>
        /// ID for setting the Line Dashes
        /// </summary>
        static private PropertyIdentifier _lineDashesId = new PropertyIdentifier("StrokeDashArray");

        /// <summary>
        /// Keep the last fill brush used. Shared for all the shapes in the app. 
        /// </summary>
        static private Brush _lastFillBrush = Brushes.White;

        /// <summary>
        /// Keep the last stroke brush used. Shared for all the shapes in the app.
        /// </summary>
        static private Brush _lastStrokeBrush = Brushes.White;

        #region private
        /// <summary>
        /// A data model stays null when it is not created. Width and Height depend on the shape
        /// check, and CompletePie depends on the first element's type.
        /// </summary>
        private readonly PropertyIdentifierDataModel _strokeDataModel;
        private readonly PropertyIdentifierDataModel _fillDataModel;
        private readonly PropertyIdentifierDataModel _opacityDataModel;
        private readonly PropertyIdentifierDataModel _widthDataModel;
        private readonly PropertyIdentifierDataModel _heightDataModel;
        private readonly PropertyIdentifierDataModel _completePieDataModel;
        private readonly PropertyIdentifierDataModel _lineWeightDataModel;
        private readonly PropertyIdentifierDataModel _lineDashDataModel;

        private XamlElement[] _sources;
        private bool _inUpdate;
        private bool _showWidthAndHeight;
        #endregion

        /// <summary>
        /// Constructor for LineStylesDataModel.
        /// </summary>
        /// <param name="elements">The selected elements.</param>
        public LineStylesDataModel(IEnumerable<XamlElement> elements)
        {
            // At least one element is required, because First below throws on an empty sequence.
            // The array keeps a snapshot of the selection.
            _sources = elements.ToArray();
            _strokeDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _strokeId, OnSourcePropertyChanged);
            _fillDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _fillId, OnSourcePropertyChanged);
            _opacityDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _opacityId, OnSourcePropertyChanged);
            // Width and Height are offered only if every selected element either has NoPointEdit
            // set or is an Ellipse or Rectangle. A single other element hides both. NoPointEdit
            // must read back as a bool for the cast.
            if (elements.All(e => (bool)e.GetValueProperty(new PropertyIdentifier("NoPointEdit", typeof(PolyLineAdorner))) || e.ReflectedType == typeof (System.Windows.Shapes.Ellipse) || e.ReflectedType == typeof (System.Windows.Shapes.Rectangle)))
	        {
                _widthDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _widthId, OnSourcePropertyChanged);
                _heightDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _heightId, OnSourcePropertyChanged);
                _showWidthAndHeight = true;
            }
            // CompletePie is decided only by the first element's type, whatever the other selected
            // elements are.
            if(elements.First().ReflectedType == typeof(LVArc))
              _completePieDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _completePieId, OnSourcePropertyChanged);
            _lineWeightDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _lineWeightId, OnSourcePropertyChanged);
            // Dashes use the LineDashDataModel creator, so StrokeDashArray is exposed as a
            // LineDashes value rather than a raw array.
            _lineDashDataModel = LineDashDataModel.GetCreator().AttemptToCreate(elements, _lineDashesId, OnSourcePropertyChanged);

            // Each element's "Bindings" changes are listened to through the weak event manager, so
            // the elements do not keep this model alive.
            elements.ForEach((element) => PropertyChangedEventManager.AddListener(element, this, "Bindings"));
        }

        /// <summary>
        /// Any single source change refreshes every property, because the Is* flags are derived
        /// from LineWeight and LineDashStyle.
        /// </summary>
        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(!_inUpdate)
                RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Raise all properties changed events
        /// </summary>
        private void RaiseAllPropertiesChanged()
        {
            // Every bound property, derived flags included, must be listed here. A property
            // missing from this list is never refreshed in the ribbon after a source change.
            RaisePropertyChanged("Stroke");
            RaisePropertyChanged("Fill");
            RaisePropertyChanged("Opacity");
            RaisePropertyChanged("Width");
            RaisePropertyChanged("Height");
            RaisePropertyChanged("CompletePie");
            RaisePropertyChanged("LineWeight");
            RaisePropertyChanged("IsLineWeightQuarterPoint");
            RaisePropertyChanged("IsLineWeightHalfPoint");
            RaisePropertyChanged("IsLineWeightOnePoint");
            RaisePropertyChanged("IsLineWeightTwoPoint");
            RaisePropertyChanged("IsLineWeightFourPoint");
            RaisePropertyChanged("IsLineWeightEightPoint");
            RaisePropertyChanged("LineDashStyle");
            RaisePropertyChanged("IsLineSolid");
            RaisePropertyChanged("IsLineDash");
            RaisePropertyChanged("IsLineMediumDash");
            RaisePropertyChanged("IsLineMediumDashDot");
            RaisePropertyChanged("IsLineLongDash");
            RaisePropertyChanged("IsLineLongDashDot");
            RaisePropertyChanged("IsLineLongDashDotDot");
        }

        /// <summary>
        /// Listen for property changes on the source xaml elements
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
                if (!_inUpdate)
                    RaiseAllPropertiesChanged();
                // Returning true tells the manager the event was handled. Events from any other
                // manager type are reported as not handled.
                return true;
            }
            return false;
        }

        #region Stroke property and accessors

        /// <summary>
        /// Gets or sets the stroke brush.
        /// </summary>
        public Brush Stroke
        {
            get { return _strokeDataModel == null ? null : (Brush)_strokeDataModel.Value; }
            // Setting the stroke also records it as the last stroke brush. That brush is static,
            // so it is shared by every instance.
            set { _strokeDataModel.Value = value; LastStrokeBrush = value; }
        }
        #endregion 

        #region Fill property and accessors
        /// <summary>
        /// Gets or sets the fill brush.
        /// </summary>
        public Brush Fill
        {
            get { return _fillDataModel == null ? null : (Brush)_fillDataModel.Value; }
            // Setting the fill also records it in the shared static last fill brush.
            set { _fillDataModel.Value = value; LastFillBrush = value; }
        }
        #endregion 

        #region LastFillBrush property and accessors
        /// <summary>
        /// Gets / sets the last fill brush. 
        /// </summary>
        public Brush LastFillBrush
        {
            // The backing field is static, so the value outlives this selection. Only this
            // instance raises LastFillBrush changed, though, and other live instances are not
            // notified.
            get { return _lastFillBrush; }
            set 
            { 
                _lastFillBrush = value; 
                RaisePropertyChanged("LastFillBrush"); 
            }
        }
        #endregion
        
        #region LastStrokeBrush property and accessors
        /// <summary>
        /// Gets / sets the last stroke brush. 
        /// </summary>
        public Brush LastStrokeBrush
        {
            get { return _lastStrokeBrush; }
            set 
            {
                _lastStrokeBrush = value;
                RaisePropertyChanged("LastStrokeBrush"); 
            }
        }
        #endregion

        #region Opacity property and accessors
        /// <summary>
        /// Gets or sets the opacity of the selected item.
        /// </summary>
        public double? Opacity
        {
            get { return _opacityDataModel == null ? null : (double?)_opacityDataModel.Value; }
            set { _opacityDataModel.Value = (double)value; }
        }
        #endregion


        #region Width property and accessors
        /// <summary>
        /// Gets or sets the Width of the selected shape
        /// </summary>
        public double? Width
        {
            get { return _widthDataModel == null ? null : (double?)_widthDataModel.Value; }
            set { _widthDataModel.Value = (double)value; }
        }

        /// <summary>
        /// Returns WidthVisibility Property;
        /// </summary>
        public Visibility WidthVisibility
        {
            // Hidden still reserves layout space for the control, so the ribbon layout does not
            // shift between selections.
            get { return _showWidthAndHeight ? Visibility.Visible : Visibility.Hidden; }
        }
        #endregion Width property and accessors

        #region Height property and accessors
        /// <summary>
        /// Gets or sets the Height of the selected shape
        /// </summary>
        public double? Height
        {
            get { return _heightDataModel == null ? null : (double?)_heightDataModel.Value; }
            set { _heightDataModel.Value = (double)value; }
        }

        /// <summary>
        /// Returns HeightVisibility Property;
        /// </summary>
        public Visibility HeightVisibility
        {
            get { return _showWidthAndHeight ? Visibility.Visible : Visibility.Hidden; }
        }

        #endregion Height property and accessors

        #region CompletePie property and accessors
        /// <summary>
        /// Gets or sets the CompletePie of the selected shape
        /// </summary>
        public bool? CompletePie
        {
            get { return _completePieDataModel == null ? null : (bool?)_completePieDataModel.Value; }
            set { _completePieDataModel.Value = (bool)value; }
        }
        #endregion CompletePie property and accessors

        #region SetRecentFillAction property and accessors
        private SimpleCommand _setRecentFillAction;
        /// <summary>
        /// Gets the SetRecentFillAction for Set Recent Fill Color button
        /// </summary>
        public ICommand SetRecentFillAction
        {
            get
            {
                // The command is created on first access and then cached, so every binding gets
                // the same instance.
                if (_setRecentFillAction == null)
                    _setRecentFillAction = new SimpleCommand(SetRecentFill);
                return _setRecentFillAction;
            }
        }

        private void SetRecentFill(object parameter)
        {
            // This reapplies the shared last fill brush. Because the Fill setter writes
            // LastFillBrush, it reassigns the same brush and raises LastFillBrush changed.
            this.Fill = _lastFillBrush;
        }

        #endregion

        #region SetRecentStrokeAction property and accessors
        private SimpleCommand _setRecentStrokeAction;
        /// <summary>
        /// Gets the SetRecentStrokeAction for Set Recent Stroke Color button
        /// </summary>
        public ICommand SetRecentStrokeAction
        {
            get
            {
                if (_setRecentStrokeAction == null)
                    _setRecentStrokeAction = new SimpleCommand(SetRecentStroke);
                return _setRecentStrokeAction;
            }
        }

        private void SetRecentStroke(object parameter)
        {
            // This reapplies the shared last stroke brush through the Stroke setter, which writes
            // it back as the last stroke brush.
            this.Stroke = _lastStrokeBrush;
        }

        #endregion

        #region LineWeight property and accessors
        private SimpleCommand _setLineWeight;

        /// <summary>
        /// Gets or sets the LineWeight of the selected shape
        /// </summary>
        public double? LineWeight
        {
            get { return _lineWeightDataModel == null ? null : (double?)_lineWeightDataModel.Value; }
            set { _lineWeightDataModel.Value = (double)value; }
        }
        
        /// <summary>
        /// Returns true if line weight is quarter point
        /// </summary>
        public bool IsLineWeightQuarterPoint
        {
            // The match is exact. A weight such as 0.3 sets none of the six flags, and a null
            // weight compares false to all of them.
            get { return (LineWeight == 0.25); }
        }
        
        /// <summary>
        /// Returns true if line weight is half point
        /// </summary>
        public bool IsLineWeightHalfPoint
        {
            get { return LineWeight == 0.5; }
        }
        
        /// <summary>
        /// Returns true if line weight is one point
        /// </summary>
        public bool IsLineWeightOnePoint
        {
            get { return LineWeight == 1.0; }
        }
        
        /// <summary>
        /// Returns true if line weight is two point
        /// </summary>
        public bool IsLineWeightTwoPoint
        {
            get { return LineWeight == 2.0; }
        }
        
        /// <summary>
        /// Returns true if line weight is four point
        /// </summary>
        public bool IsLineWeightFourPoint
        {
            get { return LineWeight == 4.0; }
        }
        /// <summary>
        /// Returns true if line weight is eight point
        /// </summary>
        public bool IsLineWeightEightPoint
        {
            get { return LineWeight == 8.0; }
        }
        /// <summary>
        /// Gets the SetLineWeight command
        /// </summary>
        public ICommand SetLineWeight
        {
            get
            {
                if (_setLineWeight == null)
                    _setLineWeight = new SimpleCommand((parameter) => { LineWeight = (double)parameter; });

                return _setLineWeight;
            }
        }

        #endregion

        #region LineDashStyle property and accessors
        private SimpleCommand _setLineDashes;

        /// <summary>
        /// Gets or sets the LineDashStyles of the selected shape
        /// </summary>
        public LineDashes? LineDashStyle
        {
            get { return _lineDashDataModel == null ? null : (LineDashes?)_lineDashDataModel.Value; }
            set { _lineDashDataModel.Value = (LineDashes)value; }
        }

        /// <summary>
        /// Gets the SetLineDashes command
        /// </summary>
        public ICommand SetLineDashes
        {
            get
            {
                if (_setLineDashes == null)
                    _setLineDashes = new SimpleCommand((parameter) => { LineDashStyle = (LineDashes)parameter; });

                return _setLineDashes;
            }
        }

        /// <summary>
        /// Returns true if LineDashStyle is Solid
        /// </summary>
        public bool IsLineSolid
        {
            // A null style compares unequal to every LineDashes value, so all seven flags are
            // false.
            get { return (LineDashStyle == LineDashes.Solid); }
        }

        /// <summary>
        /// Returns true if LineDashStyle is dashed
        /// </summary>
        public bool IsLineDash
        {
            get { return (LineDashStyle == LineDashes.Dash); }
        }
        
        /// <summary>
        /// Returns true if LineDashStyle is medium dashed
        /// </summary>
        public bool IsLineMediumDash
        {
            get { return (LineDashStyle == LineDashes.MediumDash); }
        }
        /// <summary>
        /// Returns true if LineDashStyle is medium dash dot
        /// </summary>
        public bool IsLineMediumDashDot
        {
            get { return (LineDashStyle == LineDashes.MediumDashDot); }
        }
        /// <summary>
        /// Returns true if LineDashStyle is long dashed
        /// </summary>
        public bool IsLineLongDash
        {
            get { return (LineDashStyle == LineDashes.LongDash); }
        }
        /// <summary>
        /// Returns true if LineDashStyle is long dash dot
        /// </summary>
        public bool IsLineLongDashDot
        {
            get { return (LineDashStyle == LineDashes.LongDashDot); }
        }
        /// <summary>
        /// Returns true if LineDashStyle is long dash dot dot
        /// </summary>
        public bool IsLineLongDashDotDot
        {
            get { return (LineDashStyle == LineDashes.LongDashDotDot); }
        }
        #endregion LineDashStyle property and accessors

        #region INotifyPropertyChanged code
        /// <summary>
        /// Occurs when the value of one of the properties of this data model has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged( string property )
        {
            // if the field has been initialized and someone is listening then raise the event
            if( PropertyChanged != null )
            {
                PropertyChanged( this, new PropertyChangedEventArgs( property ) );
            }
        }
        #endregion

    }//end class
}
