/*
 * Design-time support for controls that implement INumericPointer: a smart-tag action list, a
 * scale type editor, and three drop-down editors that preview pointer styles, scale positions and
 * value sources. The action list reads and writes the target control's properties by member name
 * through its base class, and adds interval items that depend on the current coercion mode. Each
 * drop-down editor derives from PreviewDropDownEditor, fixes its item and editor sizes, and
 * overrides Draw to paint one candidate value into a preview rectangle. The scale position editor
 * draws temporary axes for its list entries and hand-drawn tick marks for the small grid swatch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using NationalInstruments.UI;
using System.Drawing.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Smart-tag action list whose properties forward to the target's property with the same member
	/// name through GetPropertyValue and SetPropertyValue, so each edit lands on the control
	/// itself.
	/// </summary>
	internal abstract class NumericPointerDesignerActionList<TControl, TService> : ControlBaseDesignerActionList<TControl, TService>
		where TControl : class, INumericPointer
		where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
	{
		/// <summary>
		/// The MemberName constants are used to look up properties and methods by name, so each
		/// must match its property or method name exactly; the DisplayName constants are the labels
		/// shown in the panel.
		/// </summary>
		protected const string MemberNameValue = "Value";
		protected const string DisplayNameValue = "Value";
		protected const string MemberNameRange = "Range";
		protected const string DisplayNameRange = "Range";
		protected const string MemberNameCoercionMode = "CoercionMode";
		protected const string DisplayNameCoercionMode = "Coercion Mode";
		protected const string MemberNameCoercionIntervalBase = "CoercionIntervalBase";
		protected const string DisplayNameCoercionIntervalBase = "Coercion Interval Base";
		protected const string MemberNameCoercionInterval = "CoercionInterval";
		protected const string DisplayNameCoercionInterval = "Coercion Interval";
		protected const string MemberNamePointerColor = "PointerColor";
		protected const string DisplayNamePointerColor = "Pointer Color";
		protected const string MemberNameRangeFills = "RangeFills";
		protected const string MemberNameEditRangeFills = "EditRangeFills";
		protected const string DisplayNameEditRangeFills = "Edit Range Fills ...";
		protected const string MemberNameCustomDivisions = "CustomDivisions";
		protected const string MemberNameEditCustomDivisions = "EditCustomDivisions";
		protected const string DisplayNameEditCustomDivisions = "Edit Custom Divisions ...";

		public NumericPointerDesignerActionList(TControl target, TService designerService)
			: base(target, designerService)
		{ }

		#region Public Properties

		#region Display

		public double Value
		{
			get { return GetPropertyValue<double>(MemberNameValue); }
			set { SetPropertyValue(MemberNameValue, value); }
		}

		/// <summary>
		/// RefreshProperties.Repaint asks the property browser to redraw after the value changes;
		/// the coercion properties below carry the same attribute.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public Range Range
		{
			get { return GetPropertyValue<Range>(MemberNameRange); }
			set { SetPropertyValue(MemberNameRange, value); }
		}

		#endregion Display

		#region Behavior
		[RefreshProperties(RefreshProperties.Repaint)]
		public NumericCoercionMode CoercionMode
		{
			get { return GetPropertyValue<NumericCoercionMode>(MemberNameCoercionMode); }
			set { SetPropertyValue(MemberNameCoercionMode, value); }
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		[AmbientValue(double.NaN)]
		public double CoercionIntervalBase
		{
			get { return GetPropertyValue<double>(MemberNameCoercionIntervalBase); }
			set { SetPropertyValue(MemberNameCoercionIntervalBase, value); }
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public double CoercionInterval
		{
			get { return GetPropertyValue<double>(MemberNameCoercionInterval); }
			set { SetPropertyValue(MemberNameCoercionInterval, value); }
		}

		public Color PointerColor
		{
			get { return GetPropertyValue<Color>(MemberNamePointerColor); }
			set { SetPropertyValue(MemberNamePointerColor, value); }
		}

		#endregion Behavior

		#endregion Public Properties

		#region Public Methods

		#region PropertyItems

		/// <summary>
		/// Always adds Coercion Mode, then adds items chosen by the current mode instance: the same
		/// object as None adds only Coercion Interval, the same object as ToInterval adds Coercion
		/// Interval Base and then Coercion Interval, and any other mode adds neither.
		/// </summary>
		public void AddCoercionModePropertyItem()
		{
			AddPropertyItem(
				MemberNameCoercionMode,
				DisplayNameCoercionMode,
				CategoryBehavior);
			if (object.ReferenceEquals(CoercionMode, NumericCoercionMode.None))
				AddPropertyItem(
					MemberNameCoercionInterval,
					DisplayNameCoercionInterval,
					CategoryBehavior);
			else if (object.ReferenceEquals(CoercionMode, NumericCoercionMode.ToInterval))
			{
				AddPropertyItem(
					MemberNameCoercionIntervalBase,
					DisplayNameCoercionIntervalBase,
					CategoryBehavior);
				AddPropertyItem(
					MemberNameCoercionInterval,
					DisplayNameCoercionInterval,
					CategoryBehavior);
			}
		}

		#endregion PropertyItems

		#region DesignerVerbs

		/// <summary>
		/// The member name EditRangeFills names the method below that the link invokes, and the
		/// description shown with the link comes from the RangeFills property.
		/// </summary>
		public void AddEditRangeFillsDesignerVerb()
		{
			AddMethodItem(
				MemberNameEditRangeFills,
				DisplayNameEditRangeFills,
				DesignerActionListBase<TControl>.CategoryDefault,
				GetPropertyDescription(MemberNameRangeFills),
				false);
		}

		public void AddEditCustomDivisionsDesignerVerb()
		{
			AddMethodItem(
				MemberNameEditCustomDivisions,
				DisplayNameEditCustomDivisions,
				DesignerActionListBase<TControl>.CategoryDefault,
				GetPropertyDescription(MemberNameCustomDivisions),
				false);
		}

		#endregion DesignerVerbs

		#endregion Public Methods

		#region Designer Verb Invoked Methods

		/// <summary>
		/// Empties Items, then opens the editor for the target's RangeFills property through
		/// DesignUtility; Target must be an IComponent, or the cast throws.
		/// </summary>
		public void EditRangeFills()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameRangeFills);
		}

		public void EditCustomDivisions()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameCustomDivisions);
		}

		#endregion Designer Verb Invoked Methods
	}

	/// <summary>
	/// Scale type editor that takes its preview colors from the edited instance; each color getter
	/// returns Color.Empty when the instance is not an INumericPointer.
	/// </summary>
	internal class NumericPointerScaleTypeEditor : ScaleTypeEditor
	{
		/// <summary>
		/// A gauge is filled with its DialColor; any other control gets its control back color.
		/// </summary>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			if (Instance is IGauge)
			{
				using (Brush backgroundBrush = new SolidBrush(((IGauge)Instance).DialColor))
				{
					graphics.FillRectangle(backgroundBrush, bounds);
				}
			}
			else
			{
				GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds,
							GraphicsUtility.GetBackColorFromControl(Instance));
			}
		}

		protected override Color GetLabelForeColor(object instance)
		{
			INumericPointer numPointer = instance as INumericPointer;
			Color ret = Color.Empty;
			if (numPointer != null)
				ret = numPointer.MajorDivisions.LabelForeColor;
			return ret;
		}

		protected override Color GetLabelBackColor(object instance)
		{
			INumericPointer numPointer = instance as INumericPointer;
			Color ret = Color.Empty;
			if (numPointer != null)
				ret = numPointer.MajorDivisions.LabelBackColor;
			return ret;
		}

		protected override Color GetAxisMajorTickColor(object instance)
		{
			INumericPointer numPointer = instance as INumericPointer;
			Color ret = Color.Empty;
			if (numPointer != null)
				ret = ((ScaleDivisions)numPointer.MajorDivisions).TickColor;
			return ret;
		}

		protected override Color GetAxisMinorTickColor(object instance)
		{
			INumericPointer numPointer = instance as INumericPointer;
			Color ret = Color.Empty;
			if (numPointer != null)
				ret = numPointer.MinorDivisions.TickColor;
			return ret;
		}
	}
	/// <summary>
	/// Drop-down list of pointer styles with one preview per entry; subclasses do the drawing in
	/// DrawStylePreview.
	/// </summary>
	internal abstract class NumericPointerStyleEditor : PreviewDropDownEditor
	{
		protected abstract void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args);

		/// <summary>
		/// Returning false means the property grid shows no small swatch beside the value, so
		/// previews appear only in the drop-down.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		#region Protected Properties

		/// <summary>
		/// Each entry is 124 high with a 132-wide preview, inside an editor 300 wide that shows two
		/// entries at a time.
		/// </summary>
		protected override int ItemHeight
		{
			get { return 124; }
		}

		protected override int PreviewWidth
		{
			get { return 132; }
		}

		protected override int EditorWidth
		{
			get { return 300; }
		}

		private const int DefaultNumberOfItemsToShowInEditor = 2;

		protected override int NumberOfItemsToShowInEditor
		{
			get { return DefaultNumberOfItemsToShowInEditor; }
		}

		#endregion Protected Properties

		/// <summary>
		/// Gets the INumericPointer from Instance, adjusts the bounds for that control, and passes
		/// the style and a ComponentDrawArgs to DrawStylePreview; nothing is drawn if either the
		/// pointer or the style cannot be obtained.
		/// </summary>
		protected override void Draw(Graphics g, Rectangle bounds, object item)
		{
			INumericPointer numericPointer = DesignUtility.GetInstanceOfType(Instance, typeof(INumericPointer)) as INumericPointer;
			if (numericPointer != null)
			{
				NumericPointerStyle numericPointerStyle = item as NumericPointerStyle;
				if (numericPointerStyle != null)
				{
					Rectangle designModePreviewBounds = DesignUtility.GetDesignModePreviewBounds(numericPointer, bounds);
					ComponentDrawArgs drawArgs = new ComponentDrawArgs(g, designModePreviewBounds);
					DrawStylePreview(numericPointerStyle, drawArgs);
				}
			}
		}
	}
	/// <summary>
	/// Drop-down editor for NumericScalePosition: list entries show axis strips on the sides a
	/// position names, and the grid swatch shows plain tick marks.
	/// </summary>
	internal class NumericScalePositionEditor : PreviewDropDownEditor
	{
		// NumericScalePosition is not a flags enum: the sides that a position puts the scale on are told apart here
		// (LeftRight stands for the vertical sides, TopBottom for the horizontal ones).
		private static bool HasSide(NumericScalePosition position, NumericScalePosition side)
		{
			// A single side matches itself or the pair that contains it, so HasSide(LeftRight,
			// Left) is true; a pair matches if either of its sides matches, so HasSide(Right,
			// LeftRight) is true and HasSide(TopBottom, LeftRight) is false; any other side value
			// gives false.
			switch (side)
			{
				case NumericScalePosition.Left:
				case NumericScalePosition.Right:
				case NumericScalePosition.Top:
				case NumericScalePosition.Bottom:
					return position == side
						|| (position == NumericScalePosition.LeftRight && (side == NumericScalePosition.Left || side == NumericScalePosition.Right))
						|| (position == NumericScalePosition.TopBottom && (side == NumericScalePosition.Top || side == NumericScalePosition.Bottom));
				case NumericScalePosition.LeftRight:
					return HasSide(position, NumericScalePosition.Left) || HasSide(position, NumericScalePosition.Right);
				case NumericScalePosition.TopBottom:
					return HasSide(position, NumericScalePosition.Top) || HasSide(position, NumericScalePosition.Bottom);
				default:
					return false;
			}
		}

		/// <summary>
		/// Square 65 by 65 previews in an editor 150 wide.
		/// </summary>
		protected override int ItemHeight
		{
			get { return 65; }
		}

		protected override int PreviewWidth
		{
			get { return 65; }
		}

		protected override int EditorWidth
		{
			get { return 150; }
		}

		/// <summary>
		/// Gives the base the converter that TypeDescriptor registers for NumericScalePosition.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(NumericScalePosition)); }
		}

		protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds,
						GraphicsUtility.GetBackColorFromControl(Instance));
		}

		/// <summary>
		/// Shrinks the bounds by 2 on every side, then draws a YAxis strip 6 wide against the left
		/// and/or right edge, or an XAxis strip 6 high against the top and/or bottom; vertical
		/// sides are checked first, so a position is never drawn with both axis kinds.
		/// </summary>
		protected override void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, object item)
		{
			if (item is NumericScalePosition)
			{
				NumericScalePosition position = (NumericScalePosition)item;

				bounds.Inflate(-PreviewPadding, -PreviewPadding);

				if (HasSide(position, NumericScalePosition.LeftRight))
				{
					// One axis is configured, drawn once for each matching side, and then disposed
					// by the using block.
					using (YAxis axis = new YAxis())
					{
						ConfigureAxis(axis);

						if (HasSide(position, NumericScalePosition.Left))
						{
							Rectangle axisRect = new Rectangle(bounds.X, bounds.Y,
								PreviewScaleSize, bounds.Height);
							axis.Draw(new ComponentDrawArgs(g, axisRect), YAxisPosition.Left);
						}

						if (HasSide(position, NumericScalePosition.Right))
						{
							Rectangle axisRect = new Rectangle(bounds.Right - PreviewScaleSize, bounds.Y,
								PreviewScaleSize, bounds.Height);
							axis.Draw(new ComponentDrawArgs(g, axisRect), YAxisPosition.Right);
						}
					}
				}
				else if (HasSide(position, NumericScalePosition.TopBottom))
				{
					using (XAxis axis = new XAxis())
					{
						ConfigureAxis(axis);

						if (HasSide(position, NumericScalePosition.Top))
						{
							Rectangle axisRect = new Rectangle(bounds.X, bounds.Y,
								bounds.Width, PreviewScaleSize);
							axis.Draw(new ComponentDrawArgs(g, axisRect), XAxisPosition.Top);
						}

						if (HasSide(position, NumericScalePosition.Bottom))
						{
							Rectangle axisRect = new Rectangle(bounds.X, bounds.Bottom - PreviewScaleSize,
								bounds.Width, PreviewScaleSize);
							axis.Draw(new ComponentDrawArgs(g, axisRect), XAxisPosition.Bottom);
						}
					}
				}
			}
		}

		/// <summary>
		/// Grid swatch: fills the back color, then draws ticks in the control's ForeColor, or in
		/// WindowText when the instance is not an INumericPointer; any item that is not a
		/// NumericScalePosition is passed to the base.
		/// </summary>
		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			if (item is NumericScalePosition)
			{
				NumericScalePosition position = (NumericScalePosition)item;

				GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds,
							GraphicsUtility.GetBackColorFromControl(Instance));

				Color tickColor = Color.Empty;
				if (Instance is INumericPointer)
				{
					INumericPointer control = (INumericPointer)Instance;
					tickColor = control.ForeColor;
				}
				else
					tickColor = SystemColors.WindowText;

				if (HasSide(position, NumericScalePosition.TopBottom))
					DrawHorizontalPaintValuePreview(graphics, bounds, position, tickColor);

				if (HasSide(position, NumericScalePosition.LeftRight))
					DrawVerticalPaintValuePreview(graphics, bounds, position, tickColor);
			}
			else
				base.DrawPreview(graphics, bounds, item);
		}

		/// <summary>
		/// With ConfigureAxis, this 0 to 20 range gets majors at 0, 10 and 20 and minors every 2.5
		/// between them.
		/// </summary>
		private static readonly Range PreviewRange = new Range(0, 20);

		/// <summary>
		/// Thickness of an axis strip in the drop-down previews; also used as the major tick
		/// length.
		/// </summary>
		private const int PreviewScaleSize = 6;
		private const int PreviewPadding = 2;
		/// <summary>
		/// Length and spacing of the swatch's hand-drawn ticks.
		/// </summary>
		private const int PreviewPaintValueTickLength = 4;
		private const int PreviewPaintValueTickInterval = 4;

		private static void DrawHorizontalPaintValuePreview(Graphics g, Rectangle bounds,
			NumericScalePosition position, Color tickColor)
		{
			using (System.Drawing.Pen pen = new System.Drawing.Pen(tickColor))
			{
				// Starting at Left plus Width % 4 puts the last tick at Right - 4: with a width of
				// 30 the start is Left+2, and ticks fall at +2, +6 … +26, seven in all.
				int x = bounds.Left + bounds.Width % PreviewPaintValueTickInterval;
				for (; x < bounds.Right; x += PreviewPaintValueTickInterval)
				{
					// Top ticks hang down from the top edge; bottom ticks rise from the bottom
					// edge.
					if (HasSide(position, NumericScalePosition.Top))
					{
						Point p1 = new Point(x, bounds.Y);
						Point p2 = new Point(x, bounds.Y + PreviewPaintValueTickLength);
						g.DrawLine(pen, p1, p2);
					}
					if (HasSide(position, NumericScalePosition.Bottom))
					{
						Point p1 = new Point(x, bounds.Bottom);
						Point p2 = new Point(x, bounds.Bottom - PreviewPaintValueTickLength);
						g.DrawLine(pen, p1, p2);
					}
				}
			}
		}

		private static void DrawVerticalPaintValuePreview(Graphics g, Rectangle bounds,
			NumericScalePosition position, Color tickColor)
		{
			using (System.Drawing.Pen pen = new System.Drawing.Pen(tickColor))
			{
				// Same spacing rule as the horizontal swatch, applied down the height.
				int y = bounds.Top + bounds.Height % PreviewPaintValueTickInterval;
				for (; y < bounds.Bottom; y += PreviewPaintValueTickInterval)
				{
					if (HasSide(position, NumericScalePosition.Left))
					{
						Point p1 = new Point(bounds.Left, y);
						Point p2 = new Point(bounds.Left + PreviewPaintValueTickLength, y);
						g.DrawLine(pen, p1, p2);
					}
					if (HasSide(position, NumericScalePosition.Right))
					{
						Point p1 = new Point(bounds.Right, y);
						Point p2 = new Point(bounds.Right - PreviewPaintValueTickLength, y);
						g.DrawLine(pen, p1, p2);
					}
				}
			}
		}

		/// <summary>
		/// Fixed spacing with labels hidden: majors every 10 from 0, with tick length 6, and minors
		/// every 2.5 from 0, over PreviewRange.
		/// </summary>
		private static void ConfigureAxis(Axis axis)
		{
			axis.AutoSpacing = false;
			axis.MajorDivisions.Base = 0;
			axis.MajorDivisions.Interval = 10;
			axis.MajorDivisions.LabelVisible = false;
			axis.MajorDivisions.TickLength = PreviewScaleSize;
			axis.MinorDivisions.Base = 0;
			axis.MinorDivisions.Interval = 2.5;
			axis.MinorDivisions.TickVisible = true;
			axis.Range = PreviewRange;
		}
	}
	
	/// <summary>
	/// Drop-down editor for numeric value sources, in which each entry previews the candidate
	/// control itself.
	/// </summary>
	internal class NumericValueSourceEditor : PreviewDropDownEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		#region Protected Properties

		protected override int ItemHeight
		{
			get { return 124; }
		}

		protected override int PreviewWidth
		{
			get { return 132; }
		}

		protected override int EditorWidth
		{
			get { return 300; }
		}

		private const int DefaultNumberOfItemsToShowInEditor = 2;

		protected override int NumberOfItemsToShowInEditor
		{
			get { return DefaultNumberOfItemsToShowInEditor; }
		}

		/// <summary>
		/// Gives the base the converter that TypeDescriptor registers for INumericValueSource.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(INumericValueSource)); }
		}

		#endregion Protected Properties

		/// <summary>
		/// The bounds are adjusted for the item, then the item draws itself if it is an
		/// IControlBase or a ControlEntity; any other item leaves the entry blank.
		/// </summary>
		protected override void Draw(Graphics g, Rectangle bounds, object item)
		{
			Rectangle designModePreviewBounds = DesignUtility.GetDesignModePreviewBounds(item, bounds);

			if (item is IControlBase)
			{
				IControlBase control = (IControlBase)item;
				control.Draw(new ComponentDrawArgs(g, designModePreviewBounds));
			}
			else if (item is ControlEntity)
			{
				ControlEntity control = (ControlEntity)item;
				control.Draw(new ComponentDrawArgs(g, designModePreviewBounds));
			}
		}
	}
}
