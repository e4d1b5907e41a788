/*
 * Gives a plot cursor its public API while keeping all of its state in an XYCursorElement, passing
 * the plot in as its element and mapping it back out through Object. The parameterless constructor
 * subscribes to the element's move and draw events, and Dispose removes those handlers. Position
 * setters and coordinate moves call ValidateCursor, which checks only outside initialization and
 * only when a plot is set. Index-based moves do something only when the element reports it can
 * move by index. Element events are rewrapped as public args, and before-events copy Cancel back
 * to the element.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

#endregion

namespace NationalInstruments.UI
{
	/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Class[@name="XYCursor"]/doc/*'/>
	#region Public API
	[TypeConverter(typeof(NationalInstruments.UI.Converters.XYCursorConverter))]
	[Designer("NationalInstruments.UI.Internal.Design.XYCursorDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[DebuggerDisplay(@"\{XPosition={XPosition} YPosition={YPosition}}")]
	#endregion
	public class XYCursor : Cursor, ICloneable
	{
		#region Construction/Destruction		

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Constructor[@name="XYCursor(XYPlot)"]/doc/*'/>
		public XYCursor(XYPlot plot) : this()
		{
			// Only this constructor rejects a null plot; the Plot setter itself accepts null.
			if (plot == null)
				throw ExceptionBuilder.ArgumentNull("plot");

			// This assignment runs after the chained parameterless constructor, so the element
			// event subscriptions are already in place.
			Plot = plot;
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Constructor[@name="XYCursor()"]/doc/*'/>
		public XYCursor()
		{
			// Relies on Element already being an XYCursorElement; the CreateElement override below
			// returns one.
			XYCursorElement.BeforeMove += new ControlElementCursorMoveEventHandler(OnElementBeforeMove);
			XYCursorElement.AfterMove += new ControlElementCursorMoveEventHandler(OnElementAfterMove);
			XYCursorElement.BeforeDraw += new ControlElementDrawEventHandler(OnElementBeforeDraw);
			XYCursorElement.AfterDraw += new ControlElementDrawEventHandler(OnElementAfterDraw);
		}

		#endregion
		#region Implementation

		// Get at the XYCursorElement instance.
		private XYCursorElement XYCursorElement 
		{
			get
			{
				return Element as XYCursorElement;
			}
		}

		#endregion

		#region Public API

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Property[@name="Plot"]/doc/*'/>
		#region Public API
		[TypeConverter(typeof(NationalInstruments.UI.Converters.XYCursorXYPlotConverter))]
		[Category(PropertyCategories.Behavior)]
		[Description("The plot that the cursor is associated with.")]
		[DefaultValue(null)]
		#endregion
		public XYPlot Plot
		{
			get 
			{
				ThrowExceptionIfDisposed();
				if (XYCursorElement.Plot == null)
					return null;
				// The public plot is recovered through the element's Object; the result is null
				// when that Object is not an XYPlot.
				return XYCursorElement.Plot.Object as XYPlot;
			}
			set 
			{ 
				ThrowExceptionIfDisposed();
				// Setting the plot does not call ValidateCursor, so a mismatched plot shows up
				// only at the next position change or coordinate move.
				XYCursorElement.Plot = value != null ? value.Element as XYPlotElement : null;
			}
		}

		#region Implementation
		private void ResetPlot()
		{
			// Resets to the first plot only when the owner is an XY graph whose plot collection is
			// non-null and non-empty and whose first item is an XYPlot. A graph whose first plot
			// is of another type falls back to the element's default, even if later plots are
			// XYPlots.
			IXYGraph graph = Owner as IXYGraph;			
			IList plotList;
			
			if (graph != null && null != (plotList = graph.GetPlotCollection()) && 
			    plotList.Count > 0 && plotList[0] is XYPlot)
				Plot = (XYPlot) plotList [0];
			else
				XYCursorElement.ResetValue(XYCursorElement.PropertyPlot);
		}
		#endregion

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Property[@name="XPosition"]/doc/*'/>
		#region Public API
		[DefaultValue(5.0)]
		[Description("The x coordinate of the cursor.")]		
		[Category(PropertyCategories.Behavior)]
		#endregion
		public double XPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYCursorElement.XPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Only NaN is rejected; infinities are accepted here.
				if (Double.IsNaN(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaN("value");
				// Validation runs before the store, so an owner or axis mismatch throws and leaves
				// the position unchanged.
				ValidateCursor();
				XYCursorElement.XPosition = value;
			}
		}
		#region Implementation
		private void ResetXPosition()
		{
			XYCursorElement.ResetValue(XYCursorElement.PropertyXPosition);
		}

		#endregion

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Property[@name="YPosition"]/doc/*'/>
		#region Public API
		[DefaultValue(5.0)]
		[Description("The y coordinate of the cursor.")]		
		[Category(PropertyCategories.Behavior)]
		#endregion
		public double YPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYCursorElement.YPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (Double.IsNaN(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaN("value");
				ValidateCursor();
				XYCursorElement.YPosition = value;		
			}
		}
		#region Implementation
		private void ResetYPosition()
		{
			XYCursorElement.ResetValue(XYCursorElement.PropertyYPosition);
		}
		#endregion

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Property[@name="LabelXFormat"]/doc/*'/>
		#region Public API
		[AmbientValue(null)]
		[Category(PropertyCategories.Appearance)]
		[Description("The format of the x data value in the cursor label.")]
		#endregion
		public FormatString LabelXFormat
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYCursorElement.LabelXFormat;
			}
			set
			{
				ThrowExceptionIfDisposed();	
				XYCursorElement.LabelXFormat = value;
			}
		}
		#region Implementation
		private bool ShouldSerializeLabelXFormat()
		{
			return XYCursorElement.ShouldSerializeValue(XYCursorElement.PropertyLabelXFormat);
		}
		private void ResetLabelXFormat()
		{			
			XYCursorElement.ResetValue(XYCursorElement.PropertyLabelXFormat);
		}
		#endregion
		
		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Property[@name="LabelYFormat"]/doc/*'/>
		#region Public API
		[AmbientValue(null)]
		[Category(PropertyCategories.Appearance)]
		[Description("The format of the y data value in the cursor label.")]
		#endregion
		public FormatString LabelYFormat
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYCursorElement.LabelYFormat;
			}
			set
			{
				ThrowExceptionIfDisposed();	
				XYCursorElement.LabelYFormat = value;
			}
		}
		#region Implementation
		private bool ShouldSerializeLabelYFormat()
		{
			return XYCursorElement.ShouldSerializeValue(XYCursorElement.PropertyLabelYFormat);
		}
		private void ResetLabelYFormat()
		{			
			XYCursorElement.ResetValue(XYCursorElement.PropertyLabelYFormat);
		}

		#endregion
		
		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Property[@name="LabelDisplay"]/doc/*'/>
		#region Public API
		[Category(PropertyCategories.Appearance)]
		[Description("Specifies which label coordinates are displayed.")]
		#endregion
		public XYCursorLabelDisplay LabelDisplay
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYCursorElement.LabelDisplay;
			}
			set
			{
				ThrowExceptionIfDisposed();	
				// Rejects any value that is not a declared member, for example an integer outside
				// the enum cast to XYCursorLabelDisplay.
				if (!Enum.IsDefined(typeof(XYCursorLabelDisplay), value))
                    throw ExceptionBuilder.InvalidEnumArgument("value", (int)value, typeof(XYCursorLabelDisplay)); 
				XYCursorElement.LabelDisplay = value;
			}
		}
		#region Implementation
		private bool ShouldSerializeLabelDisplay()
		{
			return XYCursorElement.ShouldSerializeValue(XYCursorElement.PropertyLabelDisplay);
		}
		private void ResetLabelDisplay()
		{			
			XYCursorElement.ResetValue(XYCursorElement.PropertyLabelDisplay);
		}
		#endregion

		/// <summary>
		/// Requires the plot, the cursor and both of the plot's axes to share one owner, and
		/// requires the plot to have both axes.
		/// </summary>
		internal override void ValidateCursor()
		{
			// Nothing is checked while the element is initializing, so values set during that
			// phase are never checked against the plot.
			if (!XYCursorElement.IsInitializing)
			{				
				if (Plot == null)
					return;
				
				// The owner comparison applies only when the cursor has an owner; a cursor without
				// an owner may use a plot owned by anything.
				if (Owner!=null && Plot.Owner != Owner)
					throw ExceptionBuilder.CursorPlotOwnerMisMatch();
				if (Plot.XAxis == null)
					throw ExceptionBuilder.CursorPlotXAxisNull();
				if (Plot.YAxis == null)
					throw ExceptionBuilder.CursorPlotYAxisNull();
				// The y-axis owner is checked before the x-axis owner, so when both differ, the
				// y-axis error is the one raised.
				if (Plot.Owner != Plot.YAxis.Owner)
					throw ExceptionBuilder.CursorPlotYAxisOwnerMisMatch();
				if (Plot.Owner != Plot.XAxis.Owner)
					throw ExceptionBuilder.CursorPlotXAxisOwnerMisMatch();
			}
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="MoveCursor(Double,Double)"]/doc/*'/>
		public void MoveCursor(double xValue, double yValue)
		{
			ThrowExceptionIfDisposed();	
			// Validation comes before the NaN checks, so a mismatch error wins even when the
			// arguments are NaN.
			ValidateCursor();
			if (Double.IsNaN(xValue))
					throw ExceptionBuilder.ArgumentOutOfRangeNaN("xValue");
			if (Double.IsNaN(yValue))
					throw ExceptionBuilder.ArgumentOutOfRangeNaN("yValue");
			XYCursorElement.MoveCursorXY(xValue, yValue, false);		
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="MoveCursor(Int32)"]/doc/*'/>
		public void MoveCursor(int index)
		{
			ThrowExceptionIfDisposed();	
			// When the element cannot move by index, the call returns without error and no range
			// check is made.
			if (XYCursorElement.CanMoveByIndex())
			{
				// Valid indices run from 0 to HistoryCount - 1: with HistoryCount 10, 0 through 9
				// are accepted. With HistoryCount 0, every index throws.
				if (index < 0 || index >= Plot.HistoryCount)
					throw ExceptionBuilder.ArgumentOutOfRange("index");
				XYCursorElement.MoveCursor(index);
			}
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="MoveNext"]/doc/*'/>
		public bool MoveNext()
		{
			return MoveNext(1);
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="MoveNext(Int32)"]/doc/*'/>
		public bool MoveNext(int pointCount)
		{
			ThrowExceptionIfDisposed();	
			if (XYCursorElement.CanMoveByIndex())
			{
				// pointCount must be positive, and the sign passed to the element sets the
				// direction: MoveNext(3) passes 3, while MovePrevious(3) passes -3.
				if (pointCount <= 0)
					throw ExceptionBuilder.ArgumentOutOfRange("pointCount");
				return XYCursorElement.MoveCursorByIndex(pointCount);
			}
			// Returns false when index moves are not possible; otherwise the result is the
			// element's.
			return false;
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="MovePrevious"]/doc/*'/>
		public bool MovePrevious()
		{
			return MovePrevious(1);
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="MovePrevious(Int32)"]/doc/*'/>
		public bool MovePrevious(int pointCount)
		{
			ThrowExceptionIfDisposed();	
			if (XYCursorElement.CanMoveByIndex())
			{
				if (pointCount <= 0)
					throw ExceptionBuilder.ArgumentOutOfRange("pointCount");
				return XYCursorElement.MoveCursorByIndex(-pointCount);
			}
			return false;
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="GetCurrentIndex()"]/doc/*'/>
		public int GetCurrentIndex()
		{
			ThrowExceptionIfDisposed();	
			return XYCursorElement.GetCurrentIndex();
		}

		/// <summary>
		/// Supplies the element type that the XYCursorElement property casts to.
		/// </summary>
		internal override ControlElement CreateElement()
		{
			return new XYCursorElement(this);
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="Dispose(Boolean)"]/doc/*'/>
		protected override void Dispose(bool disposing)
		{			
			if (disposing)
			{
				// Handlers are removed only while the cursor is still undisposed, and before
				// base.Dispose runs. Each new delegate matches its subscription by target and
				// method.
				lock(this)
				{
					if (!IsDisposed)
					{
						XYCursorElement.BeforeMove -= new ControlElementCursorMoveEventHandler(OnElementBeforeMove);
						XYCursorElement.AfterMove -= new ControlElementCursorMoveEventHandler(OnElementAfterMove);
						XYCursorElement.BeforeDraw -= new ControlElementDrawEventHandler(OnElementBeforeDraw);
						XYCursorElement.AfterDraw -= new ControlElementDrawEventHandler(OnElementAfterDraw);
					}
				}
			}			
			base.Dispose(disposing);
		}

		/// <include file='XmlDoc/Cursor.xml' path='XmlDoc/Method[@name="Clone()"]/doc/*'/>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();	
			
			// The new cursor gets its own element and event subscriptions from its constructor;
			// the element's Clone then fills in that element from this one.
			XYCursor returnValue = new XYCursor();
			XYCursorElement.Clone(returnValue.XYCursorElement);
			return returnValue;
		}

		#region OnBeforeMove/OnBeforeDraw/OnAfterMove/OnAfterDraw

		#region Public API		
		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Event[@name="BeforeMove"]/doc/*'/>
		[Category(EventCategories.Action)]
		[Description("Occurs before the cursor moves.")]
		#endregion
		public event BeforeMoveXYCursorEventHandler BeforeMove
		{
			add 
			{ 
				// Move events use keys on XYCursorElement and draw events use keys on
				// ControlElement. In each case RaiseEvent in the matching On method uses the same
				// key as add and remove.
				AddEventHandler(XYCursorElement.EventBeforeMove, value); 
			}
			remove 
			{ 
				RemoveEventHandler(XYCursorElement.EventBeforeMove, value); 
			}
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="OnBeforeMove(BeforeMoveXYCursorEventArgs)"]/doc/*'/>
		protected virtual void OnBeforeMove(BeforeMoveXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();	
			RaiseEvent(XYCursorElement.EventBeforeMove, e);
		}

		private void OnElementBeforeMove(object s, ControlElementCursorMoveEventArgs e)
		{
			// A null plot in the element args stays null; otherwise it is resolved to an XYPlot
			// through Object.
			BeforeMoveXYCursorEventArgs args = 
				new BeforeMoveXYCursorEventArgs(e.Element.Object as XYCursor, 
				e.Plot != null ? e.Plot.Object as XYPlot : null, e.XPosition, e.YPosition, e.Action, e.Cancel);
			OnBeforeMove(args);
			// Writing Cancel back lets a public handler veto the move inside the element.
			e.Cancel = args.Cancel;
		}

		#region Public API		
		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Event[@name="BeforeDraw"]/doc/*'/>
		[Category(EventCategories.Appearance)]
		[Description("Occurs before the cursor is drawn.")]
		#endregion
		public event BeforeDrawXYCursorEventHandler BeforeDraw
		{
			add 
			{
				AddEventHandler(ControlElement.EventBeforeDraw, value); 
			}
			remove 
			{
				RemoveEventHandler(ControlElement.EventBeforeDraw, value); 
			}
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="OnBeforeDraw(BeforeDrawXYCursorEventArgs)"]/doc/*'/>
		protected virtual void OnBeforeDraw(BeforeDrawXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();	
			RaiseEvent(ControlElement.EventBeforeDraw, e);
		}

		private void OnElementBeforeDraw(object s, ControlElementDrawEventArgs e)
		{
			XYCursor cursor = e.Element.Object as XYCursor;

			// The cursor bounds are shifted by the negated translation of the graphics transform.
			// For example, bounds at (50, 40) under a translation of (10, 5) become (40, 35).
			// Fractional offsets are truncated by the int cast, so 10.7 becomes 10.
			// Graphics.Transform returns a copy of the matrix, and the using block disposes it.
			Rectangle translatedCursorBounds = cursor.GetBounds();
			using (var transform = e.Graphics.Transform)
			{
				translatedCursorBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}

			// The args carry both the translated cursor bounds and the element's own draw bounds.
			BeforeDrawXYCursorEventArgs args = new BeforeDrawXYCursorEventArgs(cursor, translatedCursorBounds, e.Graphics, e.Bounds, e.Cancel);
			
			OnBeforeDraw(args);
			// Writing Cancel back lets a public handler stop the element from drawing the cursor.
			e.Cancel = args.Cancel;
		}

		#region Public API		
		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Event[@name="AfterMove"]/doc/*'/>
		[Category(EventCategories.Action)]
		[Description("Occurs after the cursor moves.")]
		#endregion
		public event AfterMoveXYCursorEventHandler AfterMove
		{
			add 
			{ 
				AddEventHandler(XYCursorElement.EventAfterMove, value); 
			}
			remove 
			{ 
				RemoveEventHandler(XYCursorElement.EventAfterMove, value); 
			}
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="OnAfterMove(AfterMoveXYCursorEventArgs)"]/doc/*'/>
		protected virtual void OnAfterMove(AfterMoveXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();	
			RaiseEvent(XYCursorElement.EventAfterMove, e);
		}

		private void OnElementAfterMove(object s, ControlElementCursorMoveEventArgs e)
		{
			XYCursor cursor = e.Element.Object as XYCursor;
			// The positions are read from the cursor after the move rather than taken from the
			// element's args; only the action comes from e.
			AfterMoveXYCursorEventArgs args = new AfterMoveXYCursorEventArgs(cursor, cursor.XPosition, cursor.YPosition, e.Action);
	
			OnAfterMove(args);
		}

		#region Public API		
					
		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Event[@name="AfterDraw"]/doc/*'/>
		[Description("Occurs after the cursor is drawn.")]
		[Category(EventCategories.Appearance)]
		#endregion
		public event AfterDrawXYCursorEventHandler AfterDraw
		{
			add 
			{
				AddEventHandler(ControlElement.EventAfterDraw, value); 
			}
			remove 
			{
				RemoveEventHandler(ControlElement.EventAfterDraw, value); 
			}
		}

		/// <include file='XmlDoc/XYCursor.xml' path='XmlDoc/Method[@name="OnAfterDraw(AfterDrawXYCursorEventArgs)"]/doc/*'/>
		protected virtual void OnAfterDraw(AfterDrawXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();	
			RaiseEvent(ControlElement.EventAfterDraw, e);
		}

		private void OnElementAfterDraw(object s, ControlElementDrawEventArgs e)
		{
			XYCursor cursor = e.Element.Object as XYCursor;
			
			Rectangle translatedCursorBounds = cursor.GetBounds();
			using (var transform = e.Graphics.Transform)
			{
				translatedCursorBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}

			// After-draw args carry no Cancel, so nothing flows back to the element.
			OnAfterDraw(new AfterDrawXYCursorEventArgs(cursor, translatedCursorBounds, e.Graphics, e.Bounds));
		}
		#endregion
		#endregion
	}
}
