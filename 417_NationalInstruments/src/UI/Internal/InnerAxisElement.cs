using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents the inner details and logic of the AxisElement class.
	/// </summary>
	internal abstract class InnerAxisElement : ControlElement
	{	
		#region Data Members

		/// <summary>
		/// Represents the DefaultCaptionSize.
		/// </summary>
		protected static readonly Size DefaultCaptionSize = Size.Empty;
		/// <summary>
		/// Represents the DefaultScaleStart.
		/// </summary>
		protected const double DefaultScaleStart = 0.0;
		/// <summary>
		/// Represents the DefaultScaleEnd.
		/// </summary>
		protected const double DefaultScaleEnd = 10.0;
		/// <summary>
		/// Represents the DefaultDrawPhases.
		/// </summary>
		protected const DrawPhases DefaultDrawPhases = DrawPhases.Foreground;
		/// <summary>
		/// Represents the default LayoutValue.
		/// </summary>
		protected const bool DefaultIsLayingOut = false;

		/// <summary>
		/// Owning axis element. It is set to null in OnDisposed, so Container returns null from
		/// then on.
		/// </summary>
		private AxisElement axis;
		private bool isLayingOut;
		private bool isAxisElementEventListener;
		private DrawingStore drawingStore;
		private Size captionSize;

		#endregion

		#region Abstract Properties
		
		/// <summary>
		/// Represents the axis type.
		/// </summary>
		protected abstract XYAxisType AxisType
		{
			get;
		}

		/// <summary>
		/// Indicates whether the label expands toward the left.
		/// </summary>
		protected abstract bool LabelExpandsLeftwards
		{
			get;
		}

		#endregion

		#region Abstract Methods
		/// <summary>
		/// Sets the orientation of the caption element.
		/// </summary>
		protected abstract void SetCaptionElementOrientation();
		/// <summary>
		/// Calculates the caption bounds.
		/// </summary>
		/// <param name="graphics">Represents the Graphics object.</param>
		/// <param name="completeAxisBounds">Represents the axis bounds.</param>
		/// <returns></returns>
		protected abstract Rectangle CalculateCaptionBounds(Graphics graphics, Rectangle completeAxisBounds);
		/// <summary>
		/// Returns true if the caption of the axis should be drawn. Returns false,  otherwise.
		/// </summary>
		/// <returns></returns>
		protected abstract bool ShouldDrawCaption();
		/// <summary>
		/// Calculates the start and end coordinates of the tick.
		/// </summary>
		/// <param name="tickVisible">Indicates whether the tick is visible.</param>
		/// <param name="tickStart">Represents the tick start distance from the scalestart.</param>
		/// <param name="tickLength">Param represents the TickLength to calculate.</param>
		/// <param name="bounds">Represents the drawing bounds of the Inner axis element.</param>
		/// <param name="tickStartScreenCoordinate">[Out] Represents the tick start coordinate.</param>
		/// <param name="tickEndScreenCoordinate">[Out] Represents the tick end coordinate.</param>
		public abstract void CalculateTickStartEndCoordinates(bool tickVisible,float tickStart, float tickLength, Rectangle bounds,
			out PointF tickStartScreenCoordinate, out PointF tickEndScreenCoordinate);
		/// <summary>
		/// Calculates the label top-left coordinate.
		/// </summary>
		/// <param name="drawingInfo">Represents the AxisDrawingInfo corresponding to the division whose visual bounds need to be calculated.</param>
		/// <param name="tickEndScreenCoordinate">Represents the tick end coordinate.</param>
		/// <returns></returns>
		protected abstract PointF CalculateLabelTopLeftCoordinate(AxisDrawingInfo drawingInfo, PointF tickEndScreenCoordinate);

		/// <summary>
		/// Gets the rectangle that represents the base line.
		/// </summary>
		/// <param name="bounds">Represents the bounds of the ScaleManagerControl.</param>
		/// <returns></returns>
		protected abstract RectangleF GetBaseLineRectangle(Rectangle bounds);
		#endregion

		#region Constructors

		/// <summary>
		/// Constructs an InnerAxisElement instance with the respective arguments.
		/// </summary>
		/// <param name="obj">ControlElement object</param>
		/// <param name="axisElement">Represents the AxisElement.</param>
		/// <param name="isAxisElementEventListener">Indicates whether the AxisElement is eventlistener or not.</param>
		public InnerAxisElement(Object obj, AxisElement axisElement,bool isAxisElementEventListener):base(obj)
		{
			// The subscriptions below follow one pattern. LayoutChanged detaches the
			// AppearanceChanged handler and LayoutCompleted attaches it again, so appearance
			// changes are not forwarded while the axis is laying out.
			axis = axisElement;
			DrawPhases = DrawPhases.Foreground;
			captionSize = DefaultCaptionSize;
			isLayingOut = false;
			drawingStore = new DrawingStore();
			axis.AppearanceChanged += new AppearanceChangedEventHandler(RaiseAppearanceChanged);
			this.isAxisElementEventListener = isAxisElementEventListener;
			axis.LayoutChanged += new EventHandler(RaiseLayoutChanged);
			axis.LayoutCompleted += new EventHandler(EnableAppearanceChangedListener);
		}
		#endregion

		#region Public Overrides

		/// <summary>
		/// Creates a copy of current object to controlElement
		/// </summary>
		/// <param name="clone">ControlElement to be cloned with current object information.</param>			
		protected override void CopyTo(ControlElement clone)
		{	
			base.CopyTo(clone);	

			InnerAxisElement innerAxisClone = clone as InnerAxisElement;			

			// The clone gets its own pens and brushes, so disposing either element leaves the
			// other's drawing objects usable.
			innerAxisClone.drawingStore.Dispose();
			innerAxisClone.drawingStore =  drawingStore.Clone();

			innerAxisClone.captionSize = captionSize;
			// isLayingOut is not copied, so the clone keeps the value its own constructor gave it.
			innerAxisClone.isAxisElementEventListener = isAxisElementEventListener;
		}

		/// <summary>
		/// Releases the resources used by the object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Container resolves through the axis field. These unsubscriptions must run here,
				// before OnDisposed clears that field.
				lock(this)
				{
					drawingStore.Dispose();
					// The handlers were attached to the same axis in the constructor, so removing
					// them through Container detaches them from that object.
					Container.AppearanceChanged -= new AppearanceChangedEventHandler(RaiseAppearanceChanged);
					Container.LayoutChanged -= new EventHandler(RaiseLayoutChanged);
					Container.LayoutCompleted -= new EventHandler(EnableAppearanceChangedListener);
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Called immediately after the dispose method end executing.Releases the resources used by the object.
		/// </summary>
		protected override void OnDisposed(EventArgs e)
		{
			base.OnDisposed(e);
			// Cleared after base.OnDisposed, so handlers of the Disposed event can still reach the
			// axis.
			axis = null;
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Gets the Axisobject.
		/// </summary>
		protected virtual Object AxisElement
		{
			// Virtual so derived elements can supply the container. If an override returns
			// something that is not an AxisElement, Container becomes null.
			get
			{
				return axis;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the Axis element as container.
		/// </summary>
		public AxisElement Container
		{
			get
			{
				// All drawing and edit-range logic reads the axis through this property. It is
				// null once the element is disposed.
				return AxisElement as AxisElement;
			}
		}

		/// <summary>
		/// Returns whether control is laying out or not.
		/// </summary>
		public virtual bool IsLayingOut
		{
			get
			{
				return isLayingOut;
			}
			set
			{
				isLayingOut = value;
			}
		}
	#region Public Helper Methods

		/// <summary>
		/// Gets or sets the CaptionSize.
		/// </summary>
		public Size CaptionSize
		{
			get
			{
				return captionSize;
			}
			set
			{
				captionSize = value;
			}
		}
		#endregion Public Helper Methods
		#endregion

		#region Public Helper Methods
		/// <summary>
		/// Updates all the grid information that are currently updatable.
		/// </summary>
		/// <param name="arrayList">Represents the collection of grid datastore.</param>
		public void UpdateGridInfo(GridDataStore arrayList)
		{
			Container.UpdateGridInfo(arrayList);
		}

		/// <summary>
		/// Gets the OriginLineDrawingInfo calculated and cached.
		/// </summary>
		/// <returns>OriginLineDrawingInfo instance.</returns>
		public OriginLineDrawingInfo GetOriginLineDrawingInfo()
		{
			return Container.GetOriginLineDrawingInfo();
		}
		
		/// <summary>
		/// Gets the edit mode info collection.
		/// </summary>
		/// <param name="index">Index used to identify the Axis in the multi-axis scenario.</param>
		public GraphEditRangeInfoCollection GetEditRangeData(int index)
		{
			GraphEditRangeInfoCollection editRangeInfoCollection = new GraphEditRangeInfoCollection();
			// Entries are produced only in EditRange mode while this element is visible. Otherwise
			// the empty collection is returned, never null.
			if (Container.InteractionMode == ScaleInteractionMode.EditRange && this.Visible)
			{
				// The minimum is added before the maximum, so when both ticks have drawing info
				// the collection is ordered minimum, maximum.
				AddMinMaxTicksToCollection(editRangeInfoCollection,
					Container.MinDeviceTickValue, EditRangeValue.Minimum,
					Container.EditRangeMode,Container.EditRangeNumericFormatMode,
					Container.EditRangeDateTimeFormatMode,index);
				AddMinMaxTicksToCollection(editRangeInfoCollection,
					Container.MaxDeviceTickValue, EditRangeValue.Maximum,
					Container.EditRangeMode,Container.EditRangeNumericFormatMode,
					Container.EditRangeDateTimeFormatMode,index);
			}
			return editRangeInfoCollection;
		}

		/// <summary>
		/// Gets the edit mode info collection.
		/// </summary>
		public EditRangeInfoCollection GetEditRangeData()
		{
			EditRangeInfoCollection editRangeInfoCollection = new EditRangeInfoCollection();
			// Same rules as the indexed overload: EditRange mode and visible, otherwise an empty
			// collection.
			if (Container.InteractionMode == ScaleInteractionMode.EditRange && this.Visible)
			{
				AddMinMaxTicksToCollection(editRangeInfoCollection,
					Container.MinDeviceTickValue, EditRangeValue.Minimum,
					Container.EditRangeMode,Container.EditRangeNumericFormatMode,
					Container.EditRangeDateTimeFormatMode);
				AddMinMaxTicksToCollection(editRangeInfoCollection,
					Container.MaxDeviceTickValue, EditRangeValue.Maximum,
					Container.EditRangeMode,Container.EditRangeNumericFormatMode,
					Container.EditRangeDateTimeFormatMode);
			}
			return editRangeInfoCollection;
		}
		
		/// <summary>
		/// UpdateRange method.
		/// </summary>
		/// <param name="newLabel">Represents the new label value.</param>
		/// <param name="oldValue">Represents the old value.</param>
		/// <param name="editRangeValue">Represents the EditRangeValue.</param>
		public void UpdateRange(string newLabel, double oldValue, EditRangeValue editRangeValue)
		{
			// An empty label leaves the range unchanged. A null label throws here.
			if (newLabel.Length > 0)
			{
				double newValue;
				bool parseSuccess = Container.TryParseEditRangeLabel(newLabel, out newValue);
				Range newRange;
				// Infinite or NaN values are rejected before the container is asked for a new
				// range. CalculateNewRange may still refuse, for example when the result would be
				// invalid, and then nothing changes.
				if (parseSuccess && !Double.IsInfinity(newValue) && !Double.IsNaN(newValue)
					&& Container.CalculateNewRange(oldValue, newValue, editRangeValue, out newRange))
				{					
					// The current range is pushed before the new one is applied, so the
					// interaction stack holds the value to go back to. Without the service the
					// range is still updated, just not recorded.
					ISaveRangeToStackService serviceInst = this.GetService(typeof(ISaveRangeToStackService)) as ISaveRangeToStackService;
					if (serviceInst != null)
					{
						serviceInst.UpdateInteractionStack(Container,
							Container.Range, Rectangle.Empty, Rectangle.Empty);
					}
					// Runs only after parsing and range calculation both succeeded.
					Container.UpdateRange(newRange);
				}
			}
		}		
		
		#endregion Public Helper Methods
		#region Protected Helper Methods
		/// <summary>
		/// Adds GraphEditRangeInfo instance to collection.
		/// </summary>
		/// <param name="editRangeInfoCollection">Collection to add to.</param>
		/// <param name="formattedLabel">Formatted label value.</param>
		/// <param name="tickValue">Tick value in question.</param>
		/// <param name="bounds">Bounds of the label.</param>
		/// <param name="editRangeValue">Minimum or maximum.</param>
		/// <param name="mode">Operating mode.</param>
		/// <param name="editRangeNumericFormatMode">Edit range format mode.</param>
		/// <param name="editRangeDateTimeFormatMode">Edit range format mode.</param>
		/// <param name="font">Font used to describe the tick.</param>
		/// <param name="index">Index used to identify the Axis in the multi-axis scenario.</param>
		protected void AddInfoToCollection(GraphEditRangeInfoCollection editRangeInfoCollection,
			String formattedLabel, Double tickValue, Rectangle bounds,
			EditRangeValue editRangeValue, EditRangeMode mode,
			NumericFormatMode editRangeNumericFormatMode,
			DateTimeFormatMode editRangeDateTimeFormatMode,
			Font font,int index)
		{
			// Unlike the non-indexed overload, the entry also carries the axis index and AxisType,
			// so multi-axis edits can be routed back to the right axis.
			GraphEditRangeInfo graphEditRangeInfo = new GraphEditRangeInfo(formattedLabel, tickValue, bounds,
				editRangeValue, mode, editRangeNumericFormatMode,editRangeDateTimeFormatMode,
				this.LabelExpandsLeftwards, font,index,AxisType);
			editRangeInfoCollection.Add(graphEditRangeInfo);
		}
		#endregion Protected Methods
		#region Private Helper Methods
		private void AddInfoToCollection(EditRangeInfoCollection editRangeInfoCollection,
			String formattedLabel, Double tickValue, Rectangle bounds,
			EditRangeValue editRangeValue, EditRangeMode mode,
			NumericFormatMode editRangeNumericFormatMode,
			DateTimeFormatMode editRangeDateTimeFormatMode,
			Font font)
		{
			EditRangeInfo editRangeInfo = new EditRangeInfo(formattedLabel, tickValue, bounds,
				editRangeValue, mode, editRangeNumericFormatMode,editRangeDateTimeFormatMode,
				this.LabelExpandsLeftwards, font);
			editRangeInfoCollection.Add(editRangeInfo);
		}
		/// <summary>
		/// Adds the minimum or maximum label to the drawing collection.
		/// </summary>
		/// <param name="editRangeInfoCollection">Drawing info collection.</param>
		/// <param name="tickValue">Tick value.</param>
		/// <param name="editRangeValue">Whether this is the minimum or maximum.</param>
		/// <param name="mode">Editing mode.</param>
		/// <param name="editRangeNumericFormatMode">Numeric format mode.</param>
		/// <param name="editRangeDateTimeFormatMode">Date time format mode.</param>
		/// <param name="index">Index used to identify the Axis in the multi-axis scenario.</param>
		private void AddMinMaxTicksToCollection(GraphEditRangeInfoCollection editRangeInfoCollection,
			Double tickValue, EditRangeValue editRangeValue, EditRangeMode mode,
			NumericFormatMode editRangeNumericFormatMode,
			DateTimeFormatMode editRangeDateTimeFormatMode,int index)
		{
			// A null drawing info adds no entry, so the collection can hold fewer than two items.
			AxisDrawingInfo drawingInfo = Container.GetMinMaxDrawingInfo(tickValue);
			if (drawingInfo != null)
			{	
				ScaleElement.DivisionBase division = drawingInfo.Division;
				// The label is formatted for editing from the division's format mode, which can
				// differ from the text drawn on the axis.
				string formattedLabel = Container.GetEditRangeFormattedLabel(
					division.LabelFormat.Mode,drawingInfo.TickValue);
				// The hit rectangle comes from this element's current Bounds, not from the bounds
				// of a draw call. It is rounded to whole pixels below.
				RectangleF textRectangle = GetMinOrMaxBounds(drawingInfo);				
				this.AddInfoToCollection(editRangeInfoCollection,
					formattedLabel,drawingInfo.TickValue,
					Rectangle.Round(textRectangle),editRangeValue,
					mode,editRangeNumericFormatMode,editRangeDateTimeFormatMode,
					division.LabelFont,index);
			}
		}

		/// <summary>
		/// Adds the minimum or maximum label to the drawing collection.
		/// </summary>
		/// <param name="editRangeInfoCollection">Drawing info collection.</param>
		/// <param name="tickValue">Tick value.</param>
		/// <param name="editRangeValue">Whether this is the minimum or maximum.</param>
		/// <param name="mode">Editing mode.</param>
		/// <param name="editRangeNumericFormatMode">Numeric format mode.</param>
		/// <param name="editRangeDateTimeFormatMode">Date time format mode.</param>
		private void AddMinMaxTicksToCollection(EditRangeInfoCollection editRangeInfoCollection,
			Double tickValue, EditRangeValue editRangeValue, EditRangeMode mode,
			NumericFormatMode editRangeNumericFormatMode,
			DateTimeFormatMode editRangeDateTimeFormatMode)
		{
			AxisDrawingInfo drawingInfo = Container.GetMinMaxDrawingInfo(tickValue);
			if (drawingInfo != null)
			{	
				ScaleElement.DivisionBase division = drawingInfo.Division;
				string formattedLabel = Container.GetEditRangeFormattedLabel(
					division.LabelFormat.Mode,drawingInfo.TickValue);
				RectangleF textRectangle = GetMinOrMaxBounds(drawingInfo);
				this.AddInfoToCollection(editRangeInfoCollection,
					formattedLabel,drawingInfo.TickValue,
					Rectangle.Round(textRectangle),editRangeValue,
					mode,editRangeNumericFormatMode,editRangeDateTimeFormatMode,
					division.LabelFont);
			}
		}
		#endregion Private Helper Methods
		#region Internal methods
		/// <summary>
		/// Gets the min or max rectangle.
		/// </summary>		
		/// <param name="drawingInfo">Represents the AxisDrawingInfo corresponding to the division whose visual bounds need to be calculated.</param>
		/// <returns></returns>
		internal virtual RectangleF GetMinOrMaxBounds(AxisDrawingInfo drawingInfo)
		{
			PointF tickStartScreenCoordinate;
			PointF tickEndScreenCoordinate;
			ScaleElement.DivisionBase division = drawingInfo.Division;
			// The same tick and label placement math as drawing, so the edit box lines up with the
			// drawn label.
			this.CalculateTickStartEndCoordinates(division.TickVisible, (float)drawingInfo.TickStart,
				division.TickLength,this.Bounds,
				out tickStartScreenCoordinate, out tickEndScreenCoordinate);
			PointF labelLocation = CalculateLabelTopLeftCoordinate(drawingInfo,
				tickEndScreenCoordinate);
			// The size is the cached label size. The rectangle is the label's top-left position
			// plus that size.
			return new RectangleF(labelLocation, (SizeF)drawingInfo.LabelSize);
		}
		#endregion Internal methods

		#region Draw Methods
		/// <summary>
		/// Executes before any of the DrawXXX method is called.
		/// </summary>
		/// <param name="args">Represents the ComponentDrawArgsInternal object containing the graphics object and draws within the bounds.</param>
		protected override bool PreDraw(ComponentDrawArgsInternal args)
		{
			return InternalPreDraw(args);
		}

		/// <summary>
		/// Executes after all of the DrawXXX method is called.
		/// </summary>
		/// <param name="args">Represents the ComponentDrawArgsInternal object containing the graphics object and draws within the bounds.</param>
		protected override void PostDraw(ComponentDrawArgsInternal args)
		{
			InternalPostDraw(args);
		}

		/// <summary>
		/// Draws the foreground. Draws into the composite layer.
		/// </summary>
		/// <param name="args">Represents the ComponentDrawArgsInternal object.</param>
		protected override void DrawForeground(ComponentDrawArgsInternal args)
		{
			
			// An empty size skips all drawing, including the caption.
			if (args.Bounds.Size != Size.Empty)
			{
				// Custom divisions are drawn first because their label rectangles are needed
				// below. Major labels that overlap a custom label are skipped, so custom labels
				// take priority.
				RectangleF[] labelRectangles = this.DrawCustomDivision(args);	
				this.DrawBaseLine(args);
				// Major ticks are still drawn when their label is suppressed by an overlap.
				DrawAxisMajorDivisions(args, labelRectangles);
				// Minor divisions draw ticks only, never labels.
				DrawAxisMinorDivisions(args);
				// The caption is drawn last, on top of ticks and labels.
				this.DrawCaption(args);
			}			
		}

		private void DrawTick(ComponentDrawArgsInternal args, AxisDrawingInfo drawingInfo,
			PointF tickStartScreenCoordinate, PointF tickEndScreenCoordinate)
		{
			if (drawingInfo.Division.TickVisible)
			{
				// The pen comes from a shared cache and is reconfigured on every call. It is not
				// kept past this render.
				Pen tickPen = drawingStore.GetPen(
					drawingInfo.Division.TickColor, drawingInfo.Division.LineWidth);
				TickHelper.RenderTick(args.Graphics, tickStartScreenCoordinate,
					tickEndScreenCoordinate, tickPen);
			}
		}

		private void DrawLabelText(ComponentDrawArgsInternal args,
			AxisDrawingInfo drawingInfo, RectangleF labelDrawRectangle)			
		{
			SolidBrush labelForeBrush = drawingStore.GetBrush(
				drawingInfo.Division.LabelForeColor);
			// Text is drawn at the rectangle's location without clipping, so the rectangle only
			// positions the label.
			args.Graphics.DrawString(drawingInfo.LabelText,
				drawingInfo.Division.LabelFont,labelForeBrush, 
				labelDrawRectangle.Location);
		}

		private void DrawLabelBackColor(ComponentDrawArgsInternal args,
			AxisDrawingInfo drawingInfo, RectangleF labelDrawRectangle)
		{
			SolidBrush labelBackBrush = drawingStore.GetBrush(
				drawingInfo.Division.LabelBackColor);
			DrawLabelBackColor(args.Graphics, drawingInfo.LabelText,
				labelDrawRectangle, drawingInfo.Division.LabelFont,
				drawingInfo.Division.LabelForeColor, labelBackBrush);
		}

		private void DrawLabelBackColor(Graphics g,
			String labelText, RectangleF labelRectangle, Font labelFont,
			Color labelForeColor, SolidBrush labelBackBrush)
		{
			// The background is filled first, then the text is drawn over it.
			g.FillRectangle(labelBackBrush,labelRectangle);
			SolidBrush labelForeBrush = drawingStore.GetBrush(labelForeColor);
			g.DrawString(labelText,labelFont,labelForeBrush,labelRectangle.Location);
		}

		private RectangleF[] DrawCustomDivision(ComponentDrawArgsInternal args)
		{
			// Hashtable enumeration gives no defined order. Drawing order among custom divisions
			// is therefore unspecified.
			IDictionaryEnumerator ide = Container.ValueTable.CustomDivisionsHashTable.GetEnumerator();
			PointF tickStartScreenCoordinate;
			PointF tickEndScreenCoordinate;
			
			AxisDrawingInfo drawingInfo = null;
			ScaleElement.DivisionBase division = null;
			ArrayList labelRectangleList = new ArrayList();

			while (ide.MoveNext())
			{	
				drawingInfo = (AxisDrawingInfo)ide.Value;
				division = drawingInfo.Division;
				this.CalculateTickStartEndCoordinates(division.TickVisible, (float)drawingInfo.TickStart,
					division.TickLength,args.Bounds,
					out tickStartScreenCoordinate,out tickEndScreenCoordinate);
				DrawTick(args, drawingInfo, tickStartScreenCoordinate, tickEndScreenCoordinate);
				if (division.LabelVisible)
				{
					PointF labelLocation = CalculateLabelTopLeftCoordinate(drawingInfo,
						tickEndScreenCoordinate);
					RectangleF labelDrawRectangle = new RectangleF(labelLocation,
						drawingInfo.LabelSize);
					// The label background is filled only when its color differs from this
					// element's BackColor. Otherwise only the text is drawn.
					if (division.LabelBackColor != BackColor)
					{
						DrawLabelBackColor(args, drawingInfo, labelDrawRectangle);
					}
					else
					{
						DrawLabelText(args, drawingInfo, labelDrawRectangle);
					}
					// Every visible custom label is recorded, including ones drawn without a
					// background fill, so major labels avoid all of them.
					labelRectangleList.Add(labelDrawRectangle);
				}				
			}
			// Returns an empty array when no custom label is visible. The overlap test then
			// rejects nothing.
			return  (RectangleF[])labelRectangleList.ToArray(typeof(RectangleF));
		}
		private void DrawBaseLine(ComponentDrawArgsInternal args)
		{
			if (Container.BaseLineVisible)
			{
				
				RectangleF baseLineRectangle = GetBaseLineRectangle(args.Bounds);
				Brush baseLineBrush = drawingStore.GetBrush(Container.BaseLineColor);
				args.Graphics.FillRectangle(baseLineBrush, baseLineRectangle);
			}

		}

		private void DrawAxisMajorDivisions(ComponentDrawArgsInternal args,
			RectangleF [] labelRectangles)
		{
			IDictionaryEnumerator ide = Container.ValueTable.MajorDivisionsHashTable.GetEnumerator();
			PointF tickStartScreenCoordinate;
			PointF tickEndScreenCoordinate;
			AxisDrawingInfo drawingInfo = null;
			ScaleElement.DivisionBase division = null;
			// The fill-or-text choice is made once, from AxisMajorDivisions' back color, and
			// applies to every major division in this pass.
			if (Container.AxisMajorDivisions.LabelBackColor != BackColor)
			{
				while (ide.MoveNext())
				{	
					drawingInfo = (AxisDrawingInfo)ide.Value;					
					division = drawingInfo.Division;					
					this.CalculateTickStartEndCoordinates(division.TickVisible,
						(float)drawingInfo.TickStart,division.TickLength,
						args.Bounds,out tickStartScreenCoordinate,
						out tickEndScreenCoordinate);
					DrawTick(args, drawingInfo, tickStartScreenCoordinate, tickEndScreenCoordinate);
					if (division.LabelVisible)
					{
						PointF labelLocation = CalculateLabelTopLeftCoordinate(drawingInfo,
							tickEndScreenCoordinate);
						RectangleF labelDrawRectangle = new RectangleF(labelLocation,
							drawingInfo.LabelSize);
						if (!ScaleElement.LabelOverlapWithCustom(labelDrawRectangle,labelRectangles))
						{
							DrawLabelBackColor(args, drawingInfo, labelDrawRectangle);
						}
					}								
				}
				// Prevents the text-only loop below from drawing the same divisions a second time.
				return;
			}
			while (ide.MoveNext())
			{	
				drawingInfo = (AxisDrawingInfo)ide.Value;					
				division = drawingInfo.Division;					
				this.CalculateTickStartEndCoordinates(division.TickVisible,
					(float)drawingInfo.TickStart,division.TickLength,
					args.Bounds,out tickStartScreenCoordinate,
					out tickEndScreenCoordinate);
				DrawTick(args, drawingInfo, tickStartScreenCoordinate, tickEndScreenCoordinate);
				if (division.LabelVisible)
				{					
					PointF labelLocation = CalculateLabelTopLeftCoordinate(drawingInfo,
						tickEndScreenCoordinate);
					RectangleF labelDrawRectangle = new RectangleF(labelLocation,
						drawingInfo.LabelSize);
					if (!ScaleElement.LabelOverlapWithCustom(
						labelDrawRectangle, labelRectangles))
					{
						DrawLabelText(args, drawingInfo, labelDrawRectangle);
					}
				}				
			}
		}
		
		private void DrawAxisMinorDivisions(ComponentDrawArgsInternal args)
		{
		
			IDictionaryEnumerator ide = Container.ValueTable.MinorDivisionsHashTable.GetEnumerator();
			PointF tickStartScreenCoordinate;
			PointF tickEndScreenCoordinate;			
			AxisDrawingInfo drawingInfo = null;
			ScaleElement.DivisionBase division = null;
				
			while (ide.MoveNext())
			{	
				drawingInfo = (AxisDrawingInfo)ide.Value;
				division = drawingInfo.Division;					
				this.CalculateTickStartEndCoordinates(division.TickVisible,
					(float)drawingInfo.TickStart,division.TickLength,
					args.Bounds,out tickStartScreenCoordinate,
					out tickEndScreenCoordinate);
				DrawTick(args, drawingInfo, tickStartScreenCoordinate, tickEndScreenCoordinate);
			}
		}
		
		private void DrawCaption(ComponentDrawArgsInternal args)
		{
			// The caption element is shared through the container. Its colors and font are
			// overwritten from the axis properties on every draw, so values set directly on it do
			// not persist.
			if (ShouldDrawCaption())
			{				
				// Bounds are computed from the full axis bounds. The caption is then drawn into
				// that sub-rectangle.
				Rectangle captionBounds = CalculateCaptionBounds(args.Graphics, args.Bounds);
				SetCaptionElementOrientation();
				// Set caption colors to be the same as the axis
				Container.CaptionElement.ForeColor = Container.CaptionForeColor;
				Container.CaptionElement.BackColor= Container.CaptionBackColor;
				Container.CaptionElement.Font = Container.CaptionFont;
				Container.CaptionElement.DrawWithLayout(new ComponentDrawArgsInternal(args.Graphics, captionBounds), true);
			}
		}			
				
		#endregion Draw Methods

		#region event handlers		

		/// <summary>
		/// Called when the Appearance changed happens in the Container element.
		/// </summary>
		/// <param name="sender">AxisElementObject</param>
		/// <param name="e">Contains the information those need to pass to chain of event listeners.</param>
		public void RaiseAppearanceChanged(object sender, AppearanceChangedEventArgs e)
		{
			this.OnAppearanceChanged();
		}

		/// <summary>
		/// Called when the LayoutChanged happens in the Container element.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void RaiseLayoutChanged(object sender, EventArgs e)
		{
			// Layout is forwarded only when this element was created as a listener. The appearance
			// handler is detached either way, until LayoutCompleted attaches it again.
			if(isAxisElementEventListener)
				this.OnLayoutChanged(e, true);
			// Removing a delegate that is not currently attached is a no-op, so repeated
			// LayoutChanged events are harmless here.
			axis.AppearanceChanged -= new AppearanceChangedEventHandler(RaiseAppearanceChanged);
		}

		/// <summary>
		/// Enables the AppearanceChanged Listener, if the container is PlotArea.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void EnableAppearanceChangedListener(object sender, EventArgs e)
		{
			axis.AppearanceChanged += new AppearanceChangedEventHandler(RaiseAppearanceChanged);
		}
		#endregion
		#region protected Overrides
		/// <summary>
		/// Raises the ManagerChanging event, cross-wiring the current ManagerChanging event listener.
		/// </summary>
		/// <param name="e">E.</param>
		protected override void OnManagerChanging(ControlElementManagerChangingEventArgs e)
		{
			base.OnManagerChanging (e);
			// Forwarded after the base raise, so the axis element's listeners see the manager
			// change too.
			axis.RaiseManagerChanging(e);
		}
		/// <summary>
		/// Raises the ManagerChanged event, cross-wiring the current ManagerChanged event listener.
		/// </summary>
		/// <param name="e">EventArgs.Empty.</param>
		protected override void OnManagerChanged(EventArgs e)
		{
			base.OnManagerChanged (e);
			// Forwarded after the base raise, in the same way as ManagerChanging.
			axis.RaiseManagerChanged(e);
		}
		#endregion
		#region DrawingStore
		/// <remarks>
		/// Caches the pens and brushes that are needed for drawing, so that the same
		/// objects are reused for every draw and only their color and width change.
		/// </remarks>
		private class DrawingStore : IDisposable, ICloneable
		{
			/// <summary>
			/// These static colors are only initial values. Every pen and brush gets its real color
			/// and width when fetched.
			/// </summary>
			static private Color cachedColor1 = Color.Empty;
			static private Color cachedColor2 = Color.Empty;

			private Pen pen1;
			private Pen pen2;
			private SolidBrush brush1;
			private SolidBrush brush2;

			public DrawingStore()
			{
				pen1 = new Pen( cachedColor1 );
				pen2 = new Pen( cachedColor1 );
				brush1 = new SolidBrush( cachedColor2 );
				brush2 = new SolidBrush( cachedColor2 );
			}

			/// <summary>
			/// The returned pen is shared and is changed by the next GetPen call. Callers use it
			/// immediately and never keep it. System colors and other colors go to separate pens.
			/// </summary>
			public Pen GetPen( Color color, float width )
			{
				Pen cachedObject = null;
				if( color.IsSystemColor )
				{
					cachedObject = pen2;
				}
				else
				{
					cachedObject = pen1;
				}
				cachedObject.Color = color;
				cachedObject.Width = width;

				return cachedObject;
			}

			/// <summary>
			/// As with GetPen, the returned brush is shared and is overwritten by the next call for
			/// the same color kind.
			/// </summary>
			public SolidBrush GetBrush( Color color )
			{
				SolidBrush cachedObject = null;
				if( color.IsSystemColor )
				{
					cachedObject = brush2;
				}
				else
				{
					cachedObject = brush1;
				}
				cachedObject.Color = color;
				return cachedObject;
			}

			#region IDisposable Members

			/// <summary>
			/// The clone holds independent copies of the pens and brushes, carrying over their last
			/// color and width.
			/// </summary>
			public DrawingStore Clone()
			{
				DrawingStore clone = new DrawingStore();
				clone.Dispose();
				clone.pen1 = ( this.pen1.Clone() as Pen );
				clone.pen2 = ( this.pen2.Clone() as Pen );
				clone.brush1 = ( this.brush1.Clone() as SolidBrush );
				clone.brush2 = ( this.brush2.Clone() as SolidBrush );
				return clone;
			}

			object ICloneable.Clone()
			{
				return this.Clone();
			}			
			public void Dispose()
			{
				if( this.pen1 != null )
				{
					this.pen1.Dispose();
					this.pen1 = null;
				}
				this.pen2.Dispose();
				if( this.brush1 != null )
				{
					this.brush1.Dispose();
					this.brush1 = null;
				}
				this.brush2.Dispose();
			}
			#endregion
		}
		#endregion

	}
	#region ColorScaleInnerAxisElementCollection
	/// <summary>
	/// Presents the color scales as one list while keeping the same inner axis element at the same
	/// index in all four side managers. Every mutation applies to all four. Reads and change events
	/// come from the right manager only.
	/// </summary>
	class ColorScaleInnerAxisElementCollection : ControlSubObjectCollection
	{
		private ColorScaleManager topManager;
		private ColorScaleManager bottomManager;
		private ColorScaleManager leftManager;
		private ColorScaleManager rightManager;

		public ColorScaleInnerAxisElementCollection(ColorScaleManager topManager,
			ColorScaleManager bottomManager, ColorScaleManager leftManager,
			ColorScaleManager rightManager)
		{
			this.topManager = topManager;
			this.bottomManager = bottomManager;
			this.leftManager = leftManager;
			this.rightManager = rightManager;

			// Only the right manager's changes are forwarded. The base class uses them to hook
			// Disposed on added items and unhook it on removed ones.
			rightManager.Children.CollectionChanged += new CollectionChangeEventHandler(this.OnCollectionChanged);
		}

		#region Overrides
		/// <summary>
		/// Gets or sets the ColorScaleElement at the sppecified index.
		/// </summary>
		public override ControlElement this[int index]
		{
			get
			{
				// Callers see ColorScaleElement containers, while the managers store their inner
				// axis elements.
				ColorScaleInnerAxisElement element = rightManager.Children[index] as ColorScaleInnerAxisElement;
				return element.ColorScaleContainer;
			}
			set
			{
				// Assigning the element already at this index does nothing and skips validation.
				if (this[index] != value)
				{
					// Validation runs before any manager is touched, so a rejected item leaves all
					// four unchanged.
					this.ValidateArgs(value);
					ColorScaleElement colorScaleElement  = value as ColorScaleElement;					
					topManager.Children[index] = colorScaleElement.InnerAxisElement;
					bottomManager.Children[index] = colorScaleElement.InnerAxisElement;
					leftManager.Children[index] = colorScaleElement.InnerAxisElement;
					rightManager.Children[index] = colorScaleElement.InnerAxisElement;
				}				
			}
			
		}
		/// <summary>
		/// Returns true if the collection entries are synchronized. Returns false otherwise.
		/// </summary>
		public override bool IsSynchronized
		{
			get
			{
				return rightManager.Children.IsSynchronized;
			}
		}
		/// <summary>
		/// Returns true if the collection size is fixed. Returns false otherwise.
		/// </summary>
		public override bool IsFixedSize
		{
			get
			{
				return rightManager.Children.IsFixedSize;
			}
		}
		/// <summary>
		/// Returns true if the collection is read only. Returns false otherwise.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return rightManager.Children.IsReadOnly;
			}
		}
		/// <summary>
		/// Gets the SyncRoot object.
		/// </summary>
		public override object SyncRoot
		{
			get
			{
				return rightManager.Children.SyncRoot;
			}
		}
		/// <summary>
		/// Adds the ColorScaleElement to the collection.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override int Add(ControlElement item)
		{
			this.ValidateArgs(item);
			ColorScaleElement colorScaleElement   =  item as ColorScaleElement;
			// The returned index comes from the top manager. It equals the other three only while
			// all four are always changed together.
			int index =topManager.Children.Add(colorScaleElement.InnerAxisElement);
			bottomManager.Children.Add(colorScaleElement.InnerAxisElement);
			leftManager.Children.Add(colorScaleElement.InnerAxisElement);
			rightManager.Children.Add(colorScaleElement.InnerAxisElement);
			return index;
		}
		/// <summary>
		/// Clears the collection entries.
		/// </summary>
		public override void Clear()
		{
			// Clearing all four keeps them at equal counts. A Clear that reached only some of them
			// would break every index-based operation.
			topManager.Children.Clear();
			bottomManager.Children.Clear();
			leftManager.Children.Clear();
			rightManager.Children.Clear();
		}
		/// <summary>
		/// Gets the count of the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				return rightManager.Children.Count;
			}
		}
		/// <summary>
		/// Checks whether the collection contains the element or not.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool Contains(ControlElement item)
		{
			ColorScaleElement colorScaleElement   =  item as ColorScaleElement;
			// Membership is checked on the right manager alone, relying on all four holding the
			// same items.
			return rightManager.Children.Contains(colorScaleElement.InnerAxisElement);
		}
		/// <summary>
		/// Copies the collection to the array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public override void CopyTo(ControlElement [] array, int index)
		{
			// Copies what the right manager stores, i.e. the inner axis elements, not the
			// containers returned by the indexer.
			rightManager.Children.CopyTo(array,index);
		}
		/// <summary>
		/// Returns the index of the element in the collection.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override int IndexOf(ControlElement item)
		{
			ColorScaleElement colorScaleElement = item as ColorScaleElement;
			return rightManager.Children.IndexOf(colorScaleElement.InnerAxisElement);
		}
		/// <summary>
		/// Inserts the element at the index to the collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public override void Insert(int index, ControlElement item)
		{	
			this.ValidateArgs(item);			
			ColorScaleElement colorScaleElement  = item as ColorScaleElement;
			topManager.Children.Insert(index, colorScaleElement.InnerAxisElement);
			bottomManager.Children.Insert(index, colorScaleElement.InnerAxisElement);
			leftManager.Children.Insert(index, colorScaleElement.InnerAxisElement);
			// Inserting at the same index in each manager keeps positions aligned.
			rightManager.Children.Insert(index, colorScaleElement.InnerAxisElement);
		}

		/// <summary>
		/// Returns the enumerator.
		/// </summary>
		/// <returns></returns>
		public override IEnumerator GetObjectEnumerator()
		{
			return rightManager.Children.GetObjectEnumerator();
		}

		/// <summary>
		/// Returns the ienumerator.
		/// </summary>
		/// <returns></returns>
		public override IEnumerator GetEnumerator()
		{
			return rightManager.Children.GetEnumerator();
		}

		/// <summary>
		/// Removes the item at the index from the collection.
		/// </summary>
		/// <param name="index"></param>
		public override void RemoveAt(int index)
		{
			// Removing from all four at the same index keeps them aligned.
			topManager.Children.RemoveAt(index);
			bottomManager.Children.RemoveAt(index);
			leftManager.Children.RemoveAt(index);
			rightManager.Children.RemoveAt(index);
		}

		/// <summary>
		/// Called when collection is changed. Handles the internal arraylist.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			OnCollectionChanged(e);
		}
		#endregion
		#region protected Override
		/// <summary>
		/// Removes the disposed inner axis element and its parent colorscale element.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnItemDisposed(object sender, EventArgs e)
		{			
			// The item is removed by its container because this list works in terms of
			// ColorScaleElement. Removal then goes through the overrides that update all four
			// managers.
			IList parent = this as IList;
			ColorScaleInnerAxisElement colorScaleInnerAxisElement = sender as ColorScaleInnerAxisElement;
			if (parent != null)
			{				
				parent.Remove(colorScaleInnerAxisElement.ColorScaleContainer);
			}			
		}
		#endregion
	}
	#endregion
	#region ControlSubObjectCollection
	class ControlSubObjectCollection:ControlElementCollection{
		/// <summary>		
		/// Constructs a ControlSubObjectCollection instance.
		/// </summary>
		public ControlSubObjectCollection()
		{
		}
		/// <summary>
		/// Constructs a ControlSubObjectCollection instance with the specific item.
		/// </summary>
		/// <param name="item">A specific item.</param>
		public ControlSubObjectCollection(ControlElementCollection item):base(item)
		{
		}
		/// <summary>
		/// Constructs a ControlSubObjectCollection instance with the specific item.
		/// </summary>
		/// <param name="item">A specific item.</param>
		public ControlSubObjectCollection(ControlElement [] item):base(item)
		{
		}
		#region Protected methods
		/// <summary>
		/// Adds and Removes the collection changed event handler to the item added or removed.
		/// </summary>
		/// <param name="e">A specific CollectionChangeEventArgs instance.</param>
		protected override void OnCollectionChanged(CollectionChangeEventArgs e)
		{
			// Added items get a Disposed handler so a disposed element leaves the collection by
			// itself. Removed items lose the handler so a later disposal does not touch this
			// collection. Other actions need no change.
			ControlElement element = e.Element as ControlElement;
				switch(e.Action)
				{
					case CollectionChangeAction.Add:
						element.Disposed +=new EventHandler(OnItemDisposed);
						break;
					case CollectionChangeAction.Remove:
						element.Disposed -=new EventHandler(OnItemDisposed);
						break;
					default:
						break;
				}
			base.OnCollectionChanged(e);
		}		
		/// <summary>
		/// Validates the item added to the collection. Calls ValidateArgs of the baseclass. Checks whether the item is not null and the item is not parented to any other elements.
		/// Throws exception on failure.
		/// </summary>
		/// <param name="item">Item to validate.</param>
		protected override void ValidateArgs(ControlElement item)
		{
			if(item == null)
			{
				throw ExceptionBuilder.CollectionArgumentNull();
			}
			// An element that already has an owner cannot be added.
			if(item.Owner != null)
			{
				throw ExceptionBuilder.AlreadyOwned(item.Object);
			}
			// Duplicates are rejected. The index check guards against IndexOf returning a value
			// outside the current count.
			int index = this.IndexOf(item);
			if(index >= 0 && index < this.Count)
			{
				throw ExceptionBuilder.AlreadyInCollection(item.Object);
			}
		}
		/// <summary>
		/// Used to remove the item when the subobject is disposed and reparent the collection.
		/// </summary>
		/// <param name="sender">The element that raises the event.</param>
		/// <param name="e">EventArgs.Empty.</param>
		protected virtual void OnItemDisposed(object sender, EventArgs e)
		{			
			IList parent = this as IList;
			if (parent != null)
			{				
				parent.Remove(sender);
			}
		}
		#endregion
	}
	#endregion
	#region ColorScaleInnerAxisElementSubObjectCollection
	/// <summary>
	/// Used where the same element must sit in more than one collection.
	/// </summary>
	class ColorScaleInnerAxisElementSubObjectCollection:ControlSubObjectCollection{
		/// <summary>
		/// Constructs ColorScaleInnerAxisElementSubObjectCollection.
		/// </summary>
		public ColorScaleInnerAxisElementSubObjectCollection()
		{
		}
		#region Protected Override Methods
		/// <summary>
		/// Validates the item added to the collection. Calls ValidateArgs of the baseclass. Checks whether the item is not null and the item is not parented to any other elements(does not check for ownership).
		/// Throws exception on failure.
		/// </summary>
		/// <param name="item">Item to validate.</param>
		protected override void ValidateArgs(ControlElement item)
		{
			// Unlike the base class, this skips the Owner check, so an element that already has an
			// owner can be added. Null and duplicates are still rejected.
			if(item == null)
			{
				throw ExceptionBuilder.CollectionArgumentNull();
			}			
			int index = this.IndexOf(item);
			if(index >= 0 && index < this.Count)
			{
				throw ExceptionBuilder.AlreadyInCollection(item.Object);
			}
		}
		#endregion
	}
	#endregion
}
