/*
 * Creates complex-graph annotations for the collection editor and gives each one starting values
 * based on the graph it belongs to. When a new item is made, the annotation is bound to the
 * graph's first X and Y axes. Its caption offset, position, ranges, magnitude and phase are then
 * worked out from those axes' ranges. The axes must be assigned first, because the data step reads
 * XAxis.Range and YAxis.Range. Every value is set through TypeDescriptor property descriptors, and
 * a step is skipped when its property is not found. CreateCollectionForm also wraps the form in an
 * adapter that merges the add and add-down buttons into one button whose left-click opens the type
 * dropdown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides a collection editor for the annotations of a complex graph.
	/// </summary>
	internal class ComplexAnnotationCollectionEditor : CollectionEditorBase
	{
	    #region Public Constructors

	    /// <summary>
		/// Initializes a new instance of the <see cref="ComplexAnnotationCollectionEditor"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		public ComplexAnnotationCollectionEditor( Type type ) : base( type )
        {
			// Stays null until CreateCollectionForm builds the form and attaches an adapter to it.
			_adapter = null;
        }
		
		#endregion Public Constructors
		
	    #region Protected Methods
		
		/// <summary>
		/// Gets the supported types when using the dropdown button to create a new item.
		/// </summary>
		protected override Type[] CreateNewItemTypes()
		{
			// The dropdown offers exactly the annotation types listed in SupportedAnnotationTypes,
			// in that order.
			return SupportedAnnotationTypes;
		}

		/// <summary>
		/// Handles the <see cref="IComplexGraph.Annotations"/> default initialization.
		/// </summary>
		protected override object CreateInstance( Type itemType )
		{
			// Items that are not ComplexAnnotation are returned exactly as the base created them.
			// Initialization also does nothing when no IComplexGraph can be found from Instance.
			object newItem = base.CreateInstance( itemType );
			ComplexAnnotation annotation = newItem as ComplexAnnotation;
		    if ( annotation != null )
		    {
		        IComplexGraph complexGraph = DesignUtility.GetInstanceOfType( Instance, 
		            typeof( IComplexGraph ) ) as IComplexGraph;
		        if ( complexGraph != null )
		        {
		            // An axis is assigned only if the graph has at least one; otherwise the
		            // annotation keeps whatever axis it was created with.
		            if ( complexGraph.XAxes.Count > 0 )
		            {
		                PropertyDescriptor descriptor = TypeDescriptor.GetProperties( 
		                    annotation )[PropertyNameComplexXAxis];
		                if ( descriptor != null )	
		                    descriptor.SetValue( annotation, 
		                        complexGraph.XAxes[0] );
		            }

		            if ( complexGraph.YAxes.Count > 0 )
		            {
		                PropertyDescriptor descriptor = TypeDescriptor.GetProperties( 
		                    annotation )[PropertyNameComplexYAxis];
		                if ( descriptor != null )	
		                    descriptor.SetValue( annotation, 
		                        complexGraph.YAxes[0] );		            
		            }

		            // Must run after the axis assignments above, because every branch reads the
		            // annotation's XAxis.Range and YAxis.Range.
		            InitializeAnnotationData( annotation );
		        }
		    }
		
		    return newItem;
		}
		
		/// <summary>
		/// Initializes the new annotation's default data.
		/// </summary>
		/// <param name="annotation"></param>
        private void InitializeAnnotationData( ComplexAnnotation annotation )
        {
          	PropertyDescriptorCollection propertyDescriptorCollection 
          	    = TypeDescriptor.GetProperties( annotation );

            PropertyDescriptor descriptor;
            
			descriptor = propertyDescriptorCollection[PropertyNameCaptionAlignment]; 
            // The current Alignment is kept and only the tail offsets are replaced, with (0, 25)
            // from DefaultPointArrowTailXOffset and DefaultPointArrowTailYOffset.
            AnnotationCaptionAlignment currentCaptionAlignment 
                = ( (Annotation) annotation ).CaptionAlignment;
			if ( descriptor != null )
                descriptor.SetValue( annotation, new AnnotationCaptionAlignment( 
                    currentCaptionAlignment.Alignment,
                    DefaultPointArrowTailXOffset,
                    DefaultPointArrowTailYOffset ) );
    
			if ( annotation is ComplexPointAnnotation )
			{
				ComplexPointAnnotation pointAnnotation = (ComplexPointAnnotation) annotation;	        
		        descriptor = propertyDescriptorCollection[PropertyNamePosition]; 
				// Places the point 10% across the X range and 90% up the Y range; with both axes
				// ranging 0..10 the position is (1, 9).
				if ( descriptor != null )
					descriptor.SetValue( pointAnnotation, 
						GetInitialComplexPosition( ( (ComplexAnnotation) pointAnnotation ).XAxis.Range, 
						( (ComplexAnnotation) pointAnnotation ).YAxis.Range ) );
			}
			else if ( annotation is ComplexRangeAnnotation ) 
			{
				ComplexRangeAnnotation rangeAnnotation = (ComplexRangeAnnotation) annotation;
				descriptor = propertyDescriptorCollection[PropertyNameComplexXRange]; 
				// Spans 5% to 45% of each axis range; an X range of -10..10 (width 20) gives an
				// XRange of -9..-1.
				if ( descriptor != null )
					descriptor.SetValue( rangeAnnotation, 
						GetInitialXRange( ( (ComplexAnnotation) rangeAnnotation ).XAxis.Range ) );
				descriptor = propertyDescriptorCollection[PropertyNameComplexYRange]; 
				if ( descriptor != null )
					descriptor.SetValue( rangeAnnotation, 
						GetInitialYRange( ( (ComplexAnnotation) rangeAnnotation ).YAxis.Range ) );
			}
			else if ( annotation is MagnitudePhaseRangeAnnotation ) 
			{
                MagnitudePhaseRangeAnnotation rangeAnnotation = (MagnitudePhaseRangeAnnotation) annotation;

				double startMagnitude = 0;
				double magnitude = 0;
				Arc phase = new Arc( 0, 0 );
				// The three values are computed together from the largest quadrant of the plot
				// area; the initial values here are overwritten by the out parameters.
				GetMagnitudePhaseRangeInfo( rangeAnnotation, out startMagnitude, 
				    out magnitude, out phase );
				
				descriptor = propertyDescriptorCollection[PropertyNameStartMagnitude]; 
				if ( descriptor != null )
				    descriptor.SetValue( rangeAnnotation, startMagnitude );

				descriptor = propertyDescriptorCollection[PropertyNameMagnitude]; 
				if ( descriptor != null )
				    descriptor.SetValue( rangeAnnotation, magnitude );
    
				descriptor = propertyDescriptorCollection[PropertyNamePhase]; 
				if ( descriptor != null )
				    descriptor.SetValue( rangeAnnotation, phase );
				    
				// Make the arrow point to the center of the graph
				descriptor = propertyDescriptorCollection[PropertyNameArrowHeadMagnitude]; 
				// Points the arrow at the middle of the band in both directions: start magnitude 5
				// with magnitude 3 gives 6.5, and phase start 22.5 with sweep 45 gives 45.
				if ( descriptor != null )
				    descriptor.SetValue( rangeAnnotation, ( startMagnitude + ( magnitude / 2 ) ) );
    
				descriptor = propertyDescriptorCollection[PropertyNameArrowHeadPhase]; 
				if ( descriptor != null )
				    descriptor.SetValue( rangeAnnotation, ( phase.StartAngle + ( phase.SweepAngle / 2 ) ) );
			}    
			else if ( annotation is MagnitudeCircleAnnotation )
			{
                MagnitudeCircleAnnotation magnitudeAnnotation = (MagnitudeCircleAnnotation) annotation;

                // The circle radius is the floored distance from the origin to the center of the
                // largest quadrant.
                double initialMagnitude = GetInitialMagnitude( magnitudeAnnotation );

				descriptor = propertyDescriptorCollection[PropertyNameMagnitude]; 
				if ( descriptor != null )
				    descriptor.SetValue( magnitudeAnnotation, initialMagnitude );

				// Initialize the ArrowHead to the caption (well before the user 
				// has a chance to drag the caption off of 0 degrees).
				descriptor = propertyDescriptorCollection[PropertyNameArrowHeadMagnitude]; 
				if ( descriptor != null )
				    descriptor.SetValue( magnitudeAnnotation, initialMagnitude );
    
				// Initialize the caption to the circle magnitude so that it doesn't overlap
				// the arrow and prevent the user from dragging the caption off of 0 
				// degrees.
				descriptor = propertyDescriptorCollection[PropertyNameCaption]; 
				// ToString uses the current culture, so the caption's decimal separator depends on
				// the designer's locale.
				if ( descriptor != null )
				    descriptor.SetValue( magnitudeAnnotation, initialMagnitude.ToString() ); 
			}
			
			// For an annotation with no site, the caption is replaced by the converter's invariant
			// string for the whole annotation, which overwrites the magnitude caption set in the
			// circle branch above.
			if ( annotation.Site == null )
			{
			    PropertyDescriptor captionDescriptor = propertyDescriptorCollection[PropertyNameCaption];
			    if ( captionDescriptor != null )
			    {
					captionDescriptor.SetValue( annotation,  
					    captionDescriptor.Converter.ConvertToInvariantString( Context, annotation )
					);
			    }
			}
        }
        
        /// <summary>
        /// Finds info about the largest quadrant in the plot area
        /// </summary>
        private Quadrant FindLargestQuadrantInfo( Range xRange, Range yRange, out double 
            xMin, out double yMin, out double xMax, out double yMax )
        {
        	// find the largest quadrant in the plot area
			Quadrant largestQuadrant = Quadrant.First;
			// The outputs start as the full axis ranges and are then clipped at zero so that they
			// bound only the chosen quadrant.
			xMin = xRange.Minimum;
			xMax = xRange.Maximum;
			yMin = yRange.Minimum;
			yMax = yRange.Maximum;
			// Each side is compared by its distance from zero, and a tie goes to the right or top.
			// Example: X -8..2 and Y -1..5 choose left and top, so SecondCounterClockwise, and the
			// bounds become X -8..0 and Y 0..5.
			if ( 0 - xMin > xMax - 0 ) // left is the largest
			{
				if ( 0 - yMin > yMax - 0 ) // bottom is the largest
				{
					largestQuadrant = Quadrant.Third;
					// Clipping changes nothing when the range does not cross zero; a range lying
					// wholly below zero keeps its own maximum.
					if ( 0 < yMax )
						yMax = 0;
				}
				else	// top is the largest		
				{
					largestQuadrant = Quadrant.SecondCounterClockwise;
					if ( 0 > yMin )
						yMin = 0;
				}
				if ( 0 < xMax )
					xMax = 0;
			}
			else
			{
				if ( 0 - yMin > yMax - 0 ) // bottom is the largest
				{
					largestQuadrant = Quadrant.FourthCounterClockwise;
					if ( 0 < yMax )
						yMax = 0;
				}
				else			// top is the largest
				{
					largestQuadrant = Quadrant.First;
					if ( 0 > yMin )
						yMin = 0;
				}
				if ( 0 > xMin )
					xMin = 0;
			}
			return largestQuadrant;
        }
        
        /// <summary>
        /// Returns the initial magnitude
        /// </summary>
        private double GetInitialMagnitude( MagnitudeCircleAnnotation circleAnnotation )
        {
			double xMin = 0, yMin = 0, xMax = 0, yMax = 0;
			FindLargestQuadrantInfo( circleAnnotation.XAxis.Range, circleAnnotation.YAxis.Range, 
			    out xMin, out yMin, out xMax, out yMax );
			// Center of the clipped quadrant rectangle: X 0..10 and Y 0..10 give (5, 5), magnitude
			// 7.07, floored to 7.
			double xValue = ( xMin + xMax ) / 2;
			double yValue = ( yMin + yMax ) / 2;
			ComplexDouble complexValue = new ComplexDouble( xValue, yValue );
			return Math.Floor( complexValue.Magnitude );
        }
        
        /// <summary>
        /// Returns the initial complex position
        /// </summary>
        private ComplexDouble GetInitialComplexPosition( Range xRange, Range yRange )
        {
			// Uses raw range bounds, so a range with Minimum greater than Maximum still
			// interpolates between them, just in reverse.
			double xValue = xRange.Minimum + ( ( xRange.Maximum - xRange.Minimum ) * PointXFactor );
			double yValue = yRange.Minimum + ( ( yRange.Maximum - yRange.Minimum ) * PointYFactor );
			return new ComplexDouble( xValue, yValue );
        }
        
        /// <summary>
        /// Finds the magnitude and phase of the desired range annotation.
        /// </summary>
        /// 
        /// <param name="rangeAnnotation">
        /// The range annotation that is defined by starting magnitude, magnitude, and phase.
        /// </param>        
        /// <param name="startMagnitude">
        /// The starting magnitude of the range annotation.
        /// </param>        
        /// <param name="magnitude">
        /// The magnitude of the range annotation, which added to the starting
        /// magnitude give you the ending magnitude.
        /// </param>        
        /// <param name="phase">
        /// The starting phase and sweep angle of the annotation.
        /// </param>        
        private void GetMagnitudePhaseRangeInfo( MagnitudePhaseRangeAnnotation rangeAnnotation, out 
            double startMagnitude, out double magnitude, out Arc phase )
        {
			double xMin = 0, yMin = 0, xMax = 0, yMax = 0;
			Quadrant largestQuadrant = FindLargestQuadrantInfo( ( (ComplexAnnotation) rangeAnnotation ).XAxis.Range, 
			    ( (ComplexAnnotation) rangeAnnotation ).YAxis.Range, out xMin, out yMin, out xMax, out yMax );

			double xValue = ( xMin + xMax ) / 2;
			double yValue = ( yMin + yMax ) / 2;
			ComplexDouble complexValue = new ComplexDouble( xValue, yValue );
			// Left unfloored here; flooring happens only after the ten-percent margin is added or
			// subtracted below.
			double newMagnitude = complexValue.Magnitude;

			double topLeftMagnitude = 0;
			double bottomRightMagnitude = 0;
			double startPhase = 0;
			double endPhase = 0;

			// Corners are built from the clipped bounds as the names stand: topLeftPoint is (xMax,
			// yMax), bottomLeftPoint (xMin, yMax), topRightPoint (xMax, yMin) and bottomRightPoint
			// (xMin, yMin).
			ComplexDouble topLeftPoint = new ComplexDouble( xMax, yMax );
			ComplexDouble bottomLeftPoint = new ComplexDouble( xMin, yMax );
			ComplexDouble topRightPoint = new ComplexDouble( xMax, yMin );
			ComplexDouble bottomRightPoint = new ComplexDouble( xMin, yMin );
			// Each corner's phase is converted to degrees and normalized, so the per-quadrant
			// averages below work on comparable degree values.
			double topLeftPhase = MathInternal.NormalizeAngle( MathInternal.ToDegrees( 
			    topLeftPoint.Phase ) );
			double bottomLeftPhase = MathInternal.NormalizeAngle( MathInternal.ToDegrees( 
			    bottomLeftPoint.Phase ) );
			double topRightPhase = MathInternal.NormalizeAngle( MathInternal.ToDegrees( 
			    topRightPoint.Phase ) );
			double bottomRightPhase = MathInternal.NormalizeAngle( MathInternal.ToDegrees( 
			    bottomRightPoint.Phase ) );

			double tenPercentMagnitude = 0;
			double percentBasedEndMagnitude = 0;
			// For each quadrant, two corners give the inner and outer magnitudes, and averages of
			// corner phases give the arc ends. For First with X 0..10 and Y 0..10, the phases are
			// 0 for (10,0), 45 for (10,10) and 90 for (0,10), giving start 22.5 and end 67.5.
			switch ( largestQuadrant )
			{
			    case Quadrant.First:
			        bottomRightMagnitude = bottomRightPoint.Magnitude;
			        topLeftMagnitude = topLeftPoint.Magnitude;
					startPhase = ( topRightPhase + topLeftPhase ) / 2;
					endPhase = ( bottomLeftPhase + topLeftPhase ) / 2;
					break;
			    case Quadrant.SecondCounterClockwise: 
			        bottomRightMagnitude = topRightPoint.Magnitude;
			        topLeftMagnitude = bottomLeftPoint.Magnitude;
					startPhase = ( bottomLeftPhase + topLeftPhase ) / 2;
					endPhase = ( bottomLeftPhase + bottomRightPhase ) / 2;
					break;
			    case Quadrant.Third: 
			        bottomRightMagnitude = topLeftPoint.Magnitude;
			        topLeftMagnitude = bottomRightPoint.Magnitude;
					startPhase = ( bottomRightPhase + bottomLeftPhase ) / 2;
					endPhase = ( topRightPhase + bottomRightPhase ) / 2;
			        break;
			    case Quadrant.FourthCounterClockwise: 
					bottomRightMagnitude = bottomLeftPoint.Magnitude;
			        topLeftMagnitude = topRightPoint.Magnitude;
					// With yMax clipped to 0, (xMax, yMax) lies on the positive real axis with
					// phase 0. Treating it as 360 stops the average with a phase near 360
					// collapsing toward 180: 315 averaged with 0 is 157.5, while averaged with 360
					// it is 337.5.
					if ( topLeftPhase == 0.0 )
						topLeftPhase = 360;
					startPhase = ( topRightPhase + bottomRightPhase ) / 2;
					endPhase = ( topLeftPhase + topRightPhase ) / 2;
                    break;
			}
    
			// The band is centered on newMagnitude, widened by a tenth of the radial span and
			// floored at both ends. In the First example, 7.07 plus or minus 1.414 gives start 5
			// and end 8, so magnitude is 3.
			tenPercentMagnitude = ( topLeftMagnitude - bottomRightMagnitude ) / 10;
			percentBasedEndMagnitude = Math.Floor( newMagnitude + tenPercentMagnitude );
			startMagnitude = Math.Floor( newMagnitude - tenPercentMagnitude );
			magnitude = percentBasedEndMagnitude - startMagnitude;
			// The arc is stored as a start angle plus a sweep, both narrowed to float.
			phase = new Arc( (float) startPhase, (float)( endPhase - startPhase ) );
        }

        /// <summary>
        /// Returns the initial x range
        /// </summary>
        private Range GetInitialXRange( Range range )
        {
			// Same 5%..45% rule as the Y version below, using the X factors.
			double magnitude = range.Maximum - range.Minimum;
			double initialMinimum = range.Minimum + ( magnitude * RangeMinimumXFactor );
			double initialMaximum = range.Minimum + ( magnitude * RangeMaximumXFactor );
			return new Range( initialMinimum, initialMaximum );
        }
        
        /// <summary>
        /// Returns the initial y range
        /// </summary>
        private Range GetInitialYRange( Range range )
        {
			double magnitude = range.Maximum - range.Minimum;
			double initialMinimum = range.Minimum + ( magnitude * RangeMinimumYFactor );
			double initialMaximum = range.Minimum + ( magnitude * RangeMaximumYFactor );
			return new Range( initialMinimum, initialMaximum );
        }

        /// <summary>
        /// Creates the instance of ComplexAnnotationCollectionForm to work with.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm form = base.CreateCollectionForm();
            // Keeping the adapter in a field holds a reference to it, and so to the subclass
            // window it creates, for as long as the editor lives.
            _adapter = new ComplexAnnotationCollectionFormAdapter( form );
            return form;
        }
        
        #endregion Protected Methods
        
		#region Private Types
	        
	    /// <summary>
	    /// Reworks the standard collection form so that one wide add button opens the new-item type
	    /// dropdown. The buttons are found by name among the form's controls.
	    /// </summary>
	    private class ComplexAnnotationCollectionFormAdapter
	    {
	        #region Private Constructors
	    
	        public ComplexAnnotationCollectionFormAdapter( Form form )
            {
                _form = form;
                _addButton = FindCollectionFormButton( ButtonNameAdd );
                _addDownButton = FindCollectionFormButton( ButtonNameAddDown );
                
                // If either button is not found, the form is left exactly as the base built it.
                if ( _addButton != null && _addDownButton != null )
                {
                    // The button has no window handle yet when the form is built, so subclassing
                    // is deferred until the handle is created.
                    _addButton.HandleCreated += OnAddButtonHandleCreated;
                    
                    // The dropdown button is shrunk to zero width rather than removed, so it stays
                    // on the form and PerformClick can still trigger it.
                    _addButton.Width += _addDownButton.Width;
                    _addDownButton.Width = 0;
                    _addButton.ImageAlign = ContentAlignment.MiddleRight;
                    _addButton.Image = Config.Resources.Arrow;
                }
            }

	        #endregion Private Constructors
	        
	        #region Private Methods
	
			private void OnAddButtonHandleCreated( object sender, EventArgs e )
			{
				_subclassWindow = new AddButtonSubclassWindow( this );
				// From here on, every message sent to the add button passes through
				// AddButtonSubclassWindow.WndProc.
				_subclassWindow.AssignHandle( _addButton.Handle );
			}
			
			private void HandleAddButtonClick()
			{
				// Only reached after both buttons were found, so the check mostly guards against a
				// partly built adapter.
				if ( _addDownButton != null )
				    _addDownButton.PerformClick();
			}
			
			private Button FindCollectionFormButton( string buttonName )
			{
				Button foundButton = null;
				// Searches only the form's direct child controls, not nested containers, and
				// returns the first button with a matching name or null.
				foreach ( Control control in _form.Controls )
				{
					if ( control is Button )
					{
					    Button button = (Button)control;					    
					    if ( button.Name == buttonName )
						{
							foundButton = button;
							break;
						}
					}
				}
				return foundButton;
			}
	        
	        #endregion Private Methods
	        
	        #region Private Types
	        
	        // subclass window
	        private class AddButtonSubclassWindow : NativeWindow
	        {
	            #region Private Constructors
	            
	            public AddButtonSubclassWindow( ComplexAnnotationCollectionFormAdapter adapter )
				{
					_adapter = adapter;
				}
				
	            #endregion Private Constructors
	            
	            #region Protected Methods
	
				protected override void WndProc( ref Message m )
				{
					int message = m.Msg;
					// The left-button-up message is consumed and not passed to the base, so the
					// add button's own mouse click never completes; the add-down button is clicked
					// instead. All other messages get default handling.
					if ( message == WM_LBUTTONUP )
					{
						HandleLButtonUp( ref m );
					}
					else
					{
						base.WndProc( ref m );
					}
				}
				
	            #endregion Protected Methods
	            
	            #region Private Methods
	            
	            private void HandleLButtonUp( ref Message m )
	            {
	                _adapter.HandleAddButtonClick();
	            }
	            
				/// <summary>
				/// Standard Win32 message value for releasing the left mouse button.
				/// </summary>
				private const int WM_LBUTTONUP = 0x202;
				
				private ComplexAnnotationCollectionFormAdapter _adapter;
				
				#endregion Private Methods
	        }
	        #endregion Private Types
	        
	        #region Private Fields
	        
	        private Form _form;
	        
	        private Button _addButton;
	        
	        private Button _addDownButton;
	        
            private AddButtonSubclassWindow _subclassWindow;
            
            private const string ButtonNameAdd                 = "addButton";
            private const string ButtonNameAddDown             = "addDownButton";
	        #endregion Private Fields
	    }
	    #endregion Private Types
		
	    #region Private Constants
	    
	    /// <summary>
	    /// Order here is the order the types appear in the add dropdown.
	    /// </summary>
	    private static readonly Type[] SupportedAnnotationTypes =  
	    {
	        typeof( ComplexPointAnnotation ), 
	        typeof( ComplexRangeAnnotation ), 
	        typeof( MagnitudePhaseRangeAnnotation ),
	        typeof( MagnitudeCircleAnnotation )
	    };
	    
	    /// <summary>
	    /// These names must match the annotation types' public property names exactly; a mismatch
	    /// yields a null descriptor and the value is silently not set.
	    /// </summary>
	    private const string PropertyNameComplexXAxis = "XAxis";
	    
	    private const string PropertyNameComplexYAxis = "YAxis";
	    
	    private const string PropertyNamePosition = "Position";
	    
	    private const string PropertyNameComplexXRange = "XRange";
	    
	    private const string PropertyNameComplexYRange = "YRange";
	    
	    private const string PropertyNameCaption = "Caption";
	    
	    private const string PropertyNameCaptionAlignment = "CaptionAlignment";
	    
	    private const string PropertyNameStartMagnitude = "StartMagnitude";
	    
	    private const string PropertyNameMagnitude = "Magnitude";
	    
	    private const string PropertyNamePhase = "Phase";
	    
	    private const string PropertyNameArrowHeadMagnitude = "ArrowHeadMagnitude";
	    
	    private const string PropertyNameArrowHeadPhase = "ArrowHeadPhase";
	    
	    /// <summary>
	    /// Fractions of each axis range used for the default point position: near the left edge and
	    /// near the top.
	    /// </summary>
	    private const double PointXFactor = .1;
	    
	    private const double PointYFactor = .9;
	    
	    /// <summary>
	    /// Caption tail offsets applied to every new annotation, whatever its type.
	    /// </summary>
	    private const float DefaultPointArrowTailXOffset = 0;
	    
	    private const float DefaultPointArrowTailYOffset = 25;
	    
	    /// <summary>
	    /// Fractions of each axis range used for the default XRange and YRange of a
	    /// ComplexRangeAnnotation.
	    /// </summary>
	    private const double RangeMinimumXFactor = .05;
	    
	    private const double RangeMinimumYFactor = .05;
	    
	    private const double RangeMaximumXFactor = .45;
	    
	    private const double RangeMaximumYFactor = .45;
	    
	    private const float DefaultRangeArrowTailXOffset = 0;
	    
	    private const float DefaultRangeArrowTailYOffset = -45;
	    
	    private const float DefaultMagnitudePhaseRangeArrowTailXOffset = -125;
	    
	    private const float DefaultMagnitudePhaseRangeArrowTailYOffset = 35;
	    
	    #endregion Private Constants
		
		#region Private Fields

		/// <summary>
		/// Set by CreateCollectionForm; a new form replaces the previous adapter.
		/// </summary>
		private ComplexAnnotationCollectionFormAdapter _adapter;
		
		#endregion Private Fields		
	}
}
