/*
 * Sets up the design-time editor for a complex graph's annotation collection. It offers four
 * annotation types. Each new annotation is bound to the graph's first X and Y axes and then given
 * starting geometry and a caption sized to those axes' ranges. The geometry helpers first cut the
 * axis ranges down to the quadrant around zero with the larger extent, then take midpoints and
 * fractions of that box. When the collection form is built, a nested adapter merges the form's add
 * button with its add-down button and subclasses the add button's window so that a left-button
 * release is forwarded to the add-down button's click.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Complex Annotation collection editor
	/// </summary>
	internal class ComplexAnnotationCollectionEditor : NationalInstruments.Internal.Design.CollectionEditorBase
	{
		/// <summary>
		/// Replaced on every CreateCollectionForm call, so only the adapter of the latest form is
		/// held here.
		/// </summary>
		ComplexAnnotationCollectionFormAdapter _adapter = null;
		/// <summary>
		/// CreateNewItemTypes hands out this same static array, so a change made by a caller would
		/// affect every editor instance.
		/// </summary>
		private static readonly Type[] SupportedAnnotationTypes = new Type[]
		{
			typeof(ComplexPointAnnotation),
			typeof(ComplexRangeAnnotation),
			typeof(MagnitudePhaseRangeAnnotation),
			typeof(MagnitudeCircleAnnotation)
		};
		
		/// <summary>
		/// Initializes a new instance of the ComplexAnnotationCollectionEditor class.
		/// </summary>
		/// <param name="type">The type of the collection that this editor edits.</param>
		public ComplexAnnotationCollectionEditor(Type type) : base(type)
		{
		}

		#region Protected Members

		/// <inheritdoc />
		protected override Type[] CreateNewItemTypes()
		{
			return SupportedAnnotationTypes;
		}

		/// <inheritdoc />
		protected override object CreateInstance(Type itemType)
		{
			// The base creates the item; only a ComplexAnnotation result gets axis binding and
			// initial data, and any other type is returned as the base built it.
			object annotation = base.CreateInstance(itemType);
			ComplexAnnotation complexAnnotation = annotation as ComplexAnnotation;
			if (complexAnnotation != null)
			{
				// Without a complex graph behind the edited instance, the annotation keeps
				// whatever axes and values it was created with.
				IComplexGraph complexGraph = DesignUtility.GetInstanceOfType(this.Instance, typeof(IComplexGraph)) as IComplexGraph;
				if (complexGraph != null)
				{
					// Axes are assigned before InitializeAnnotationData because that step reads
					// XAxis.Range and YAxis.Range from the annotation; with an empty axis
					// collection the annotation's existing axis and its range are used instead.
					if (complexGraph.XAxes.Count > 0)
					{
						// A null descriptor means the annotation type has no such property, and
						// the assignment is skipped.
						PropertyDescriptor pd = TypeDescriptor.GetProperties(complexAnnotation)[PropertyNameComplexXAxis];
						if (pd != null) 
						{
							pd.SetValue(complexAnnotation, complexGraph.XAxes[0]);
						}
					}
					
					if (complexGraph.YAxes.Count > 0)
					{
						PropertyDescriptor pd = TypeDescriptor.GetProperties(complexAnnotation)[PropertyNameComplexYAxis];
						if (pd != null) 
						{
							pd.SetValue(complexAnnotation, complexGraph.YAxes[0]);
						}
					}
					
					InitializeAnnotationData(complexAnnotation);
				}
			}
				
			return annotation;
		}

		/// <inheritdoc />
		protected override CollectionForm CreateCollectionForm()
		{
			// The adapter is built only after the base has created the form, because it looks up
			// the add and add-down buttons among the form's controls.
			CollectionForm form = base.CreateCollectionForm();
			_adapter = new ComplexAnnotationCollectionFormAdapter(form);
			return form;
		}

		#endregion // Protected Members

		#region Private Members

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
		/// Fractions of each axis span for a new point annotation's position: with X and Y ranges
		/// of 0..10 the point starts at (1, 9).
		/// </summary>
		private const double PointXFactor = 0.100;
		private const double PointYFactor = 0.900;
		/// <summary>
		/// InitializeAnnotationData applies these arrow-tail offsets to each new annotation that
		/// has a CaptionAlignment property, whatever its type.
		/// </summary>
		private const float DefaultPointArrowTailXOffset = 0F;
		private const float DefaultPointArrowTailYOffset = 25F;
		
		/// <summary>
		/// Fractions of each axis span for a new range annotation: an axis of 0..100 yields the
		/// range 5..45.
		/// </summary>
		private const double RangeMinimumXFactor = 0.050;
		private const double RangeMinimumYFactor = 0.050;
		private const double RangeMaximumXFactor = 0.450;
		private const double RangeMaximumYFactor = 0.450;
		private const float DefaultRangeArrowTailXOffset = 0F;
		private const float DefaultRangeArrowTailYOffset = -45F;
		
		private const float DefaultMagnitudePhaseRangeArrowTailXOffset = -125F;
		private const float DefaultMagnitudePhaseRangeArrowTailYOffset = 35F;
		
		/// <summary>
		/// Assigns type-specific starting values through property descriptors, reading the axis
		/// ranges already attached to the annotation. Only the first matching type branch runs. The
		/// caption is then replaced with the converter's text when the annotation has no site.
		/// </summary>
		private void InitializeAnnotationData(ComplexAnnotation annotation)
		{
			PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(annotation);
			
			// Initialize all annotations to have alternative arrow tails.
			PropertyDescriptor pd = propertyDescriptors[PropertyNameCaptionAlignment];
			// The old alignment is read so its Alignment value is kept while only the arrow-tail
			// offsets change.
			AnnotationCaptionAlignment oldAlignment = annotation.CaptionAlignment;
			if (pd != null)
			{
				pd.SetValue(annotation, new AnnotationCaptionAlignment(oldAlignment.Alignment,
					DefaultPointArrowTailXOffset, DefaultPointArrowTailYOffset));
			}
				
			if (annotation is ComplexPointAnnotation)
			{
				ComplexPointAnnotation point = (ComplexPointAnnotation)annotation;
				
				pd = propertyDescriptors[PropertyNamePosition];
				if (pd != null) 
				{
					pd.SetValue(point, GetInitialComplexPosition(point.XAxis.Range, point.YAxis.Range));
				}
			}
			else if (annotation is ComplexRangeAnnotation)
			{
				ComplexRangeAnnotation range = (ComplexRangeAnnotation)annotation;
				
				pd = propertyDescriptors[PropertyNameComplexXRange];
				if (pd != null) 
				{
					pd.SetValue(range, GetInitialXRange(range.XAxis.Range));
				}

				pd = propertyDescriptors[PropertyNameComplexYRange];
				if (pd != null) 
				{
					pd.SetValue(range, GetInitialYRange(range.YAxis.Range));
				}
			}
			else if (annotation is MagnitudePhaseRangeAnnotation)
			{
				MagnitudePhaseRangeAnnotation range = (MagnitudePhaseRangeAnnotation)annotation;
				
				double startMagnitude = 0;
				double magnitude = 0;
				Arc phase = new Arc(0,0);
				// For X and Y ranges of 0..10 this yields start magnitude 5, magnitude 3, and an
				// arc that starts at 22.5 degrees and sweeps 45.
				GetMagnitudePhaseRangeInfo(range, out startMagnitude, out magnitude, out phase);
				
				pd = propertyDescriptors[PropertyNameStartMagnitude];
				if (pd != null) 
				{
					pd.SetValue(range, startMagnitude);
				}
				
				pd = propertyDescriptors[PropertyNameMagnitude];
				if (pd != null) 
				{
					pd.SetValue(range, magnitude);
				}
			
				pd = propertyDescriptors[PropertyNamePhase];
				if (pd != null) 
				{
					pd.SetValue(range, phase);
				}
				
				pd = propertyDescriptors[PropertyNameArrowHeadMagnitude];
				if (pd != null) 
				{
					// The arrow head sits in the middle of the ring: 5 + 3 / 2 = 6.5 in the 0..10
					// example.
					pd.SetValue(range, startMagnitude + magnitude / 2);
				}
				
				pd = propertyDescriptors[PropertyNameArrowHeadPhase];
				if (pd != null) 
				{
					// The arrow head angle is the arc's midpoint: 22.5 + 45 / 2 = 45 degrees in
					// that example.
					pd.SetValue(range, phase.StartAngle + phase.SweepAngle / 2);
				}
			}
			else if (annotation is MagnitudeCircleAnnotation)
			{
				MagnitudeCircleAnnotation circle = (MagnitudeCircleAnnotation)annotation;
				
				// The circle's radius, its arrow head magnitude and its caption all use the same
				// floored magnitude of the quadrant box center.
				double magnitude = GetInitialMagnitude(circle);
			
				pd = propertyDescriptors[PropertyNameMagnitude];
				if (pd != null) 
				{
					pd.SetValue(circle, magnitude);
				}
				
				pd = propertyDescriptors[PropertyNameArrowHeadMagnitude];
				if (pd != null) 
				{
					pd.SetValue(circle, magnitude);
				}
				
				pd = propertyDescriptors[PropertyNameCaption];
				if (pd != null) 
				{
					pd.SetValue(circle, magnitude.ToString());
				}
			}
			
			// This runs after the per-type steps, so for an annotation without a site the caption
			// set above for a magnitude circle is replaced by the converter's invariant text for
			// the whole annotation.
			if (annotation.Site == null)
			{	
				pd = propertyDescriptors[PropertyNameCaption];
				if (pd != null) 
				{
					pd.SetValue(annotation, pd.Converter.ConvertToInvariantString(this.Context, annotation));
				}
			}
		}

		/// <summary>
		/// Picks the quadrant whose side of each axis reaches farther from zero, with ties going to
		/// the positive side. When a range spans zero, the out bounds are clamped to that quadrant;
		/// a range lying entirely on one side is left as is. Example: X -10..4 and Y -3..8 give
		/// quadrant Two with X -10..0 and Y 0..8.
		/// </summary>
		private static Quadrant FindLargestQuadrantInfo(Range xRange, Range yRange,
			out double xMin, out double yMin, out double xMax, out double yMax)
		{
			Quadrant quadrant = Quadrant.One;
			xMin = xRange.Minimum;
			xMax = xRange.Maximum;
			yMin = yRange.Minimum;
			yMax = yRange.Maximum;
			if (0 - xMin > xMax - 0)
			{	
				// Neg X
				if (0 - yMin > yMax - 0)
				{
					// Neg Y - - Quad 3
					quadrant = Quadrant.Three;
					if (0 < yMax) yMax = 0;
				}
				else 
				{
					// Pos Y - - Quad 2
					quadrant = Quadrant.Two;
					if (0 > yMin) yMin = 0;
				}
				if (0 < xMax) xMax = 0;
			}
			else
			{	
				// Pos X
				if (0 - yMin > yMax - 0)
				{
					// Neg Y - - Quad 4
					quadrant = Quadrant.Four;
					if (0 < yMax) yMax = 0;
				}
				else 
				{
					// Pos Y - - Quad 1
					quadrant = Quadrant.One;
					if (0 > yMin) yMin = 0;
				}
				if (0 > xMin) xMin = 0;
			}
			return quadrant;
		}
		
		/// <summary>
		/// Floor of the distance from the origin to the center of the largest quadrant box. For X
		/// -10..4 and Y -3..8 the center is (-5, 4), its magnitude is about 6.40, and the result is
		/// 6.
		/// </summary>
		private static double GetInitialMagnitude(MagnitudeCircleAnnotation circleAnnotation)
		{
			double xMin = 0;
			double yMin = 0;
			double xMax = 0;
			double yMax = 0;
			FindLargestQuadrantInfo(circleAnnotation.XAxis.Range, circleAnnotation.YAxis.Range,
				out xMin, out yMin, out xMax, out yMax);
			double x = (xMin + xMax) / 2;
			double y = (yMin + yMax) / 2;
			ComplexDouble temp = new ComplexDouble(x, y);
			return Math.Floor(temp.Magnitude);
		}
		
		/// <summary>
		/// Works on the full axis ranges, not on the quadrant box.
		/// </summary>
		private static ComplexDouble GetInitialComplexPosition(Range xRange, Range yRange)
		{
			double x = xRange.Minimum + (xRange.Maximum - xRange.Minimum) * PointXFactor;
			double y = yRange.Minimum + (yRange.Maximum - yRange.Minimum) * PointYFactor;
			return new ComplexDouble(x,y);
		}
		
		/// <summary>
		/// Builds a ring segment inside the largest quadrant box. The band is centered on the
		/// magnitude of the box center, extends one tenth of the box's magnitude spread on each
		/// side, and is floored to whole numbers. The arc runs between midpoints of adjacent corner
		/// phases.
		/// </summary>
		private static void GetMagnitudePhaseRangeInfo(MagnitudePhaseRangeAnnotation rangeAnnotation, 
			out double startMagnitude, out double magnitude,
			out Arc phase)
		{
		   	double xMin = 0;
			double yMin = 0;
			double xMax = 0;
			double yMax = 0;
			
			Quadrant quadrant = FindLargestQuadrantInfo(rangeAnnotation.XAxis.Range, rangeAnnotation.YAxis.Range,
				out xMin, out yMin, out xMax, out yMax);
			
			//Get the center
			double x = (xMin + xMax) / 2;
			double y = (yMin + yMax) / 2;
			ComplexDouble temp = new ComplexDouble(x, y);
			double centerMagnitude = temp.Magnitude;
			
			double minMagnitude = 0;
			double maxMagnitude = 0;
			double minPhase = 0;
			double maxPhase = 0;
			
			ComplexDouble maxComplex = new ComplexDouble(xMax,yMax);
			ComplexDouble altMaxComplex = new ComplexDouble(xMin,yMax);
			ComplexDouble altMinComplex = new ComplexDouble(xMax,yMin);
			ComplexDouble minComplex = new ComplexDouble(xMin,yMin);
			double xMaxYMaxPhase = MathInternal.NormalizeAngle(MathInternal.ToDegrees(maxComplex.Phase));
			double xMinYMaxPhase = MathInternal.NormalizeAngle(MathInternal.ToDegrees(altMaxComplex.Phase));
			double xMaxYMinPhase = MathInternal.NormalizeAngle(MathInternal.ToDegrees(altMinComplex.Phase));
			double xMinYMinPhase = MathInternal.NormalizeAngle(MathInternal.ToDegrees(minComplex.Phase));

			// For each quadrant, the nearest and farthest corners give the magnitude spread, and
			// each arc edge averages the phases of two adjacent corners. In quadrant One with X
			// and Y of 0..10, the corners (0,0) and (10,10) give magnitudes 0 and 14.14, and
			// phases 0, 45 and 90 give an arc from 22.5 to 67.5 degrees.
			switch (quadrant)
			{
				case Quadrant.One:
					minMagnitude = minComplex.Magnitude;
					maxMagnitude = maxComplex.Magnitude;
					minPhase = (xMaxYMinPhase + xMaxYMaxPhase) / 2;
					maxPhase = (xMinYMaxPhase + xMaxYMaxPhase) / 2;
					break;

				case Quadrant.Two:
					minMagnitude = altMinComplex.Magnitude;
					maxMagnitude = altMaxComplex.Magnitude;
					minPhase = (xMinYMaxPhase + xMaxYMaxPhase) / 2;
					maxPhase = (xMinYMaxPhase + xMinYMinPhase) / 2;
					break;
					
				case Quadrant.Three:
					minMagnitude = maxComplex.Magnitude;
					maxMagnitude = minComplex.Magnitude;
					minPhase = (xMinYMinPhase + xMinYMaxPhase) / 2;
					maxPhase = (xMaxYMinPhase + xMinYMinPhase) / 2;
					break;
					
				case Quadrant.Four:
					minMagnitude = altMaxComplex.Magnitude;
					maxMagnitude = altMinComplex.Magnitude;
					// A corner on the positive X axis has phase 0; counting it as 360 keeps its
					// average with the other fourth-quadrant corner phases inside that quadrant.
					if (xMaxYMaxPhase == 0)
					{
						xMaxYMaxPhase = 360;
					}
					minPhase = (xMaxYMinPhase + xMinYMinPhase) / 2;
					maxPhase = (xMaxYMaxPhase + xMaxYMinPhase) / 2;
					break;
			}
			
			// In the quadrant One example, center magnitude 7.07 and spread 14.14 give magRange
			// 1.414, so the bounds floor to 5 and 8 and magnitude becomes 3.
			double magRange =  (maxMagnitude - minMagnitude) / 10;
			double floorMag =  Math.Floor(centerMagnitude + magRange);
			startMagnitude = Math.Floor(centerMagnitude - magRange);
			magnitude = floorMag - startMagnitude;
			// Arc takes a start angle and a sweep, so the sweep is the difference between the two
			// phases, cast to float.
			phase = new Arc((float)minPhase, (float)(maxPhase - minPhase));
		}
		
		private static Range GetInitialXRange(Range range)
		{
			double restrictRange = range.Maximum - range.Minimum;
			double min = range.Minimum + restrictRange * RangeMinimumXFactor;
			double max = range.Minimum + restrictRange * RangeMaximumXFactor;
			return new Range(min, max);
		}
		
		/// <summary>
		/// Same as GetInitialXRange but with the Y fractions.
		/// </summary>
		private static Range GetInitialYRange(Range range)
		{
			double restrictRange = range.Maximum - range.Minimum;
			double min = range.Minimum + restrictRange * RangeMinimumYFactor;
			double max = range.Minimum + restrictRange * RangeMaximumYFactor;
			return new Range(min, max);
		}
		
		#endregion // Private Members

		#region ComplexAnnotationCollectionFormAdapter

		/// <summary>
		/// Merges the add and add-down buttons into one wider add button whose left click is passed
		/// on to the add-down button. Both buttons must be direct children of the form with these
		/// names; if either is missing, nothing is changed.
		/// </summary>
		private class ComplexAnnotationCollectionFormAdapter
		{
			Form _form;
			Button _addButton;
			Button _addDownButton;
			AddButtonSubclassWindow _subclassWindow;

			const string ButtonNameAdd = "addButton";
			const string ButtonNameAddDown = "addDownButton";

			public ComplexAnnotationCollectionFormAdapter(Form form)
			{
				_form = form;
				_addButton = FindCollectionFormButton(ButtonNameAdd);
				_addDownButton = FindCollectionFormButton(ButtonNameAddDown);
				if (_addButton != null && _addDownButton != null)
				{
					// Subclassing waits for HandleCreated because AssignHandle needs the button's
					// native window handle.
					_addButton.HandleCreated += new EventHandler(OnAddButtonHandleCreated);
					_addButton.Width += _addDownButton.Width;
					// A width of zero takes the add-down button out of view while it stays a
					// visible, enabled control that PerformClick can still act on.
					_addDownButton.Width = 0;

					_addButton.ImageAlign = ContentAlignment.MiddleRight;			
					_addButton.Image = UIDesignConfig.Resources.Arrow;
				}				
			}

			private void OnAddButtonHandleCreated(object sender, EventArgs e)
			{
				_subclassWindow = new AddButtonSubclassWindow(this);
				_subclassWindow.AssignHandle(_addButton.Handle);
			}

			private void HandleAddButtonClick()
			{
				if (_addDownButton != null)
				{
					_addDownButton.PerformClick();
				}
			}

			private Button FindCollectionFormButton(string buttonName)
			{
				Button button = null;
				// Only the form's direct child controls are searched. The first Button with a
				// matching Name wins, and null is returned if none matches.
				foreach (Control control in _form.Controls)
				{
					Button candidateButton = control as Button;
					if (candidateButton != null && candidateButton.Name == buttonName)
					{
						button = candidateButton;
						break;
					}
				}
				return button;
			}

			/// <summary>
			/// Once AssignHandle has run, this window procedure sees the add button's messages
			/// before the button does.
			/// </summary>
			private class AddButtonSubclassWindow : NativeWindow
			{
				ComplexAnnotationCollectionFormAdapter _adapter;

				const int WM_LBUTTONUP = 0x0202;

				public AddButtonSubclassWindow(ComplexAnnotationCollectionFormAdapter adapter)
				{
					_adapter = adapter;
				}

				protected override void WndProc(ref Message m)
				{
					int msg = m.Msg;
					// A left-button release is consumed here and never passed to base.WndProc, so
					// the add button's own handling of it does not run; all other messages pass
					// through unchanged.
					if (msg == WM_LBUTTONUP)
					{
						HandleLButtonUp(ref m);
						return;
					}
					base.WndProc (ref m);
				}

				private void HandleLButtonUp(ref Message m)
				{
					_adapter.HandleAddButtonClick();
				}
			}
		}

		#endregion // ComplexAnnotationCollectionFormAdapter
	} // NationalInstruments.UI.Internal.Design.ComplexAnnotationCollectionEditor
} // NationalInstruments.UI.Internal.Design
