using System;
using System.Drawing;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents the abstract base class implementation of a cursor that can be snapped to a point contained within a
	/// <see cref="PlotBase"/> control.
	/// </summary>
	[Designer("NationalInstruments.UI.Internal.Design.CursorDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[Editor("NationalInstruments.UI.Internal.Design.CursorEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[DebuggerDisplay("\\{SnapMode={SnapMode}}")]
	public abstract class Cursor : ControlEntity, ILegendItemSource, ISupportInitialize
	{
		#region CursorElement
		/// <summary>
		/// Every member goes through this cast, so it depends on Element being the CursorElement
		/// that CreateElement returns. A subclass whose CreateElement returns another element type
		/// would make this null, and every property and method would then throw
		/// NullReferenceException.
		/// </summary>
		private CursorElement CursorElement => Element as CursorElement;
		#endregion // CursorElement

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Cursor"/> class.
		/// </summary>
		protected Cursor()
		{
			// This already needs the element in place while the constructor runs. The subscription
			// is removed in Dispose, so the element's event does not keep this cursor reachable
			// after disposal.
			CursorElement.LegendItemChanged += HandleLegendItemChanged;
		}
		#endregion // Constructor

		#region ToString

		/// <summary>
		/// Returns a string representation of the cursor.
		/// </summary>
		/// <returns>A string representing the cursor.</returns>
		public override string ToString()
		{
			// Only the runtime type name is returned, so two cursors of the same type produce the
			// same string.
			return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
		#endregion // ToString

		#region Dispose
		/// <summary>
		/// Disposes of the resources used by this instance.
		/// </summary>
		/// <param name="disposing">If true, managed resources should be disposed of in addition to
		/// unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock and the IsDisposed check make sure the handler is removed only once,
				// even when Dispose is called again or from two threads at the same time.
				lock (this)
				{
					if (!IsDisposed)
					{
						CursorElement.LegendItemChanged -= HandleLegendItemChanged;
					}
				}
			}
			// This runs after the handler is removed. If it ran first, IsDisposed could already be
			// true and the unsubscribe above would be skipped.
			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region PointStyle Property
        /// <summary>
        /// Gets or sets the style of the point that is displayed in the middle of the crosshairs.
        /// </summary>
        /// <value>
        /// A <see cref="PointStyle"/> enumeration value that specifies the point style of the point that is displayed in
        /// the middle of the crosshairs. The default depends on the class in which the cursor is used.
        /// </value>
        /// <remarks>
        /// If the cursor is used within a Chart control, the default is
        /// <see cref="NationalInstruments.UI.PointStyle.None"/>. Otherwise, the default is
        /// <see cref="NationalInstruments.UI.PointStyle.Plus"/>.
        /// </remarks>
		[Description("The style of the point that is displayed in the middle of the crosshairs.")]
		[Category("Appearance")]
		[Editor("NationalInstruments.UI.Internal.Design.CursorPointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		public PointStyle PointStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				// Every getter and setter checks disposal first, so reading or writing any
				// property of a disposed cursor throws rather than returning a stale value.
				return CursorElement.PointStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// PointStyle is a reference type, so null is rejected before it can reach the
				// element.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				CursorElement.PointStyle = value;
			}
		}
		private bool ShouldSerializePointStyle()
		{
			// The element decides whether the value differs from its default. The designer uses
			// this, and the matching Reset method, to choose what to write out.
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyPointStyle);
		}
		private void ResetPointStyle()
		{
			CursorElement.ResetValue(CursorElement.PropertyPointStyle);
		}
		#endregion // PointStyle Property

		#region PointSize Property
        /// <summary>
        /// Gets or sets the size of the point that is displayed in the middle of the crosshairs.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that specifies the size of the point that is displayed in the middle of
        /// the crosshairs. The default is "4,4".
        /// </value>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Appearance")]
		[Description("The size of the point that is displayed in the middle of the crosshairs.")]
		public Size PointSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.PointSize;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero width or zero height is accepted. Only negative dimensions throw.
				if (value.Width < 0 || value.Height < 0)
				{
        			throw ExceptionBuilder.SizeOutOfRange("value");
				}
				CursorElement.PointSize = value;
			}
		}
		private bool ShouldSerializePointSize()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyPointSize);
		}
		private void ResetPointSize()
		{
			CursorElement.ResetValue(CursorElement.PropertyPointSize);
		}
		#endregion // PointSize Property

		#region Color Property
        /// <summary>
        /// Gets or sets the color of the cursor.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> object that specifies the color of the cursor. The default is
        /// <see cref="Color.Black"/>. 
        /// </value>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Appearance")]
		[Description("The color of the cursor.")]
		public Color Color
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.Color;
			}
			set
			{
				ThrowExceptionIfDisposed();
				CursorElement.Color = value;
			}
		}
		private bool ShouldSerializeColor()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyColor);
		}
		private void ResetColor()
		{
			CursorElement.ResetValue(CursorElement.PropertyColor);
		}
		#endregion // Color Property

		#region LineStyle Property
        /// <summary>
        /// Gets or sets the line style that is used to display the crosshairs of the cursor.
        /// </summary>
        /// <value>
        /// A <see cref="LineStyle"/> that specifies the line style that is used to display the
        /// crosshairs of the cursor. The default is a solid line.
        /// </value>
		[Category("Appearance")]
		[Description("The line style that is used to display the crosshairs of the cursor.")]
		[Editor("NationalInstruments.UI.Internal.Design.CursorLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		public LineStyle LineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected here, so the element never stores a null line style.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				CursorElement.LineStyle = value;
			}
		}
		private bool ShouldSerializeLineStyle()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLineStyle);
		}
		private void ResetLineStyle()
		{
			CursorElement.ResetValue(CursorElement.PropertyLineStyle);
		}
		#endregion // LineStyle Property

		#region LineWidth Property
        /// <summary>
        /// Gets or sets the line width that is used to display the crosshairs of the cursor.
        /// </summary>
        /// <value>
        /// A float that specifies the thickness of the line used to display a cursor. The default
        /// is 1.
        /// </value>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Appearance")]
		[Description("The line width that is used to display the crosshairs of the cursor.")]
		public float LineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A zero width is rejected here, while the crosshair lengths below accept zero.
				// NaN passes this test because every comparison with NaN is false, so the next
				// check is what rejects it. Negative infinity never reaches the next check because
				// it is caught here.
				if (value <= 0)
				{
        			throw ExceptionBuilder.LineWidthOutOfRange("value");
				}
				// Only NaN and positive infinity can still reach this point. For example, 2.5
				// passes both checks, 0 fails the first and NaN fails this one.
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				CursorElement.LineWidth = value;
			}
		}
		private bool ShouldSerializeLineWidth()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLineWidth);
		}
		private void ResetLineWidth()
		{
			CursorElement.ResetValue(CursorElement.PropertyLineWidth);
		}
		#endregion // LineWidth Property

		#region HorizontalCrosshairLength Property
        /// <summary>
        /// Gets or sets the horizontal crosshair length.
        /// </summary>
        /// <value>
        /// A float that specifies the length of the horizontal crosshair. The default is
        /// <see cref="NationalInstruments.UI.NumericDefaults.InfinitySize"/>;
        /// this indicates that the full length of the horizontal plot range
        /// will be used.
        /// </value>
		[Category("Crosshair")]
		[Description("The horizontal crosshair length.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public float HorizontalCrosshairLength
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.HorizontalCrosshairLength;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero is allowed here, unlike LineWidth. NaN is not caught by this comparison and
				// is rejected by the check that follows.
				if (value < 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				// Infinite values are refused by this setter. ResetHorizontalCrosshairLength
				// restores the default without going through this validation.
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				CursorElement.HorizontalCrosshairLength = value;
			}
		}
		private bool ShouldSerializeHorizontalCrosshairLength()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyHorizontalCrosshairLength);
		}
		private void ResetHorizontalCrosshairLength()
		{
			CursorElement.ResetValue(CursorElement.PropertyHorizontalCrosshairLength);
		}
		#endregion // HorizontalCrosshairLength Property

		#region VerticalCrosshairLength Property
        /// <summary>
        /// Gets or sets the  vertical crosshair length.
        /// </summary>
        /// <value>
        /// A float that specifies the length of the vertical crosshair. The default is
        /// <see cref="NationalInstruments.UI.NumericDefaults.InfinitySize"/>;
        /// this indicates that the full length of the vertical plot range
        /// will be used.
        /// </value>
		[Category("Crosshair")]
		[Description("The vertical crosshair length.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public float VerticalCrosshairLength
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.VerticalCrosshairLength;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero is allowed here. NaN passes this comparison and is rejected by the check
				// that follows.
				if (value < 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				// Infinite values are refused by this setter. ResetVerticalCrosshairLength
				// restores the default without going through this validation.
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				CursorElement.VerticalCrosshairLength = value;
			}
		}
		private bool ShouldSerializeVerticalCrosshairLength()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyVerticalCrosshairLength);
		}
		private void ResetVerticalCrosshairLength()
		{
			CursorElement.ResetValue(CursorElement.PropertyVerticalCrosshairLength);
		}
		#endregion // VerticalCrosshairLength Property

		#region SnapMode Property
        /// <summary>
        /// Gets or sets the snap mode for the cursor.
        /// </summary>
        /// <value>
        /// A <see cref="CursorSnapMode"/> enumeration value that specifies how the cursor is snapped. The
        /// default is <see cref="CursorSnapMode.ToPlot"/>.
        /// </value>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Behavior")]
		[Description("The snap mode for the cursor.")]
		[DefaultValue(CursorSnapMode.ToPlot)]
		public CursorSnapMode SnapMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.SnapMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined accepts only declared members, so an integer cast into the enum
				// or a combination of members is rejected.
				if (!Enum.IsDefined(typeof(CursorSnapMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(CursorSnapMode));
				}
				// A subclass check in ValidateCursor runs before the mode is stored. If it throws,
				// the previous snap mode stays in effect.
				ValidateCursor();
				CursorElement.SnapMode = value;
			}
		}
		/// <summary>
		/// There is no ShouldSerializeSnapMode. The designer relies on the DefaultValue attribute
		/// to decide whether SnapMode is serialized, so that attribute must match the element's
		/// default.
		/// </summary>
		private void ResetSnapMode()
		{
			CursorElement.ResetValue(CursorElement.PropertySnapMode);
		}
		#endregion // SnapMode Property

		#region HorizontalCrosshairMode Property
        /// <summary>
        /// Gets or sets the horizontal crosshair mode.
        /// </summary>
        /// <value>
        /// A <see cref="CursorCrosshairMode"/> enumeration value that specifies how the
        /// horizontal crosshair is to be rendered. The default is
        /// <see cref="CursorCrosshairMode.Straight"/>.
        /// </value>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("NationalInstruments.UI.Internal.Design.HorizontalCursorCrosshairModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[Category("Crosshair")]
		[Description("The horizontal crosshair mode.")]
		public CursorCrosshairMode HorizontalCrosshairMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.HorizontalCrosshairMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(CursorCrosshairMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(CursorCrosshairMode));
				}
				CursorElement.HorizontalCrosshairMode = value;
			}
		}
		private bool ShouldSerializeHorizontalCrosshairMode()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyHorizontalCrosshairMode);
		}
		private void ResetHorizontalCrosshairMode()
		{
			CursorElement.ResetValue(CursorElement.PropertyHorizontalCrosshairMode);
		}
		#endregion // HorizontalCrosshairMode Property

		#region VerticalCrosshairMode Property
        /// <summary>
        /// Gets or sets the vertical crosshair mode.
        /// </summary>
        /// <value>
        /// A <see cref="CursorCrosshairMode"/> enumeration value that specifies how the
        /// vertical crosshair is to be rendered. The default is
        /// <see cref="CursorCrosshairMode.Straight"/>.
        /// </value>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("NationalInstruments.UI.Internal.Design.VerticalCursorCrosshairModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[Category("Crosshair")]
		[Description("The vertical crosshair mode.")]
		public CursorCrosshairMode VerticalCrosshairMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.VerticalCrosshairMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(CursorCrosshairMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(CursorCrosshairMode));
				}
				CursorElement.VerticalCrosshairMode = value;
			}
		}
		private bool ShouldSerializeVerticalCrosshairMode()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyVerticalCrosshairMode);
		}
		private void ResetVerticalCrosshairMode()
		{
			CursorElement.ResetValue(CursorElement.PropertyVerticalCrosshairMode);
		}
		#endregion // VerticalCrosshairMode Property

		#region LabelAlignment Property
        /// <summary>
        /// Gets or sets the alignment of the cursor label with respect to the cursor crosshair.
        /// </summary>
        /// <value>
        /// A <see cref="PointAlignment"/> enumeration value that specifies how the cursor label is to be aligned
        /// (for example, to the left, right, top, or bottom) around the cursor crosshair. The default is top-left.
        /// </value>
		[Category("Appearance")]
		[Description("The alignment of the cursor label with respect to the cursor crosshair.")]
		public PointAlignment LabelAlignment
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LabelAlignment;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected here, so the element never stores a null alignment.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				CursorElement.LabelAlignment = value;
			}
		}
		private bool ShouldSerializeLabelAlignment()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLabelAlignment);
		}
		private void ResetLabelAlignment()
		{
			CursorElement.ResetValue(CursorElement.PropertyLabelAlignment);
		}
		#endregion // LabelAlignment Property

		#region LabelBackColor Property
        /// <summary>
        /// Gets or sets the background color of the cursor label.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> object that specifies the background color of the cursor. The default is the
        /// parent plot's label back color.
        /// </value>
		[Category("Appearance")]
		[Description("The background color of the cursor label.")]
		public Color LabelBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LabelBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				CursorElement.LabelBackColor = value;
			}
		}
		private bool ShouldSerializeLabelBackColor()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLabelBackColor);
		}
		private void ResetLabelBackColor()
		{
			CursorElement.ResetValue(CursorElement.PropertyLabelBackColor);
		}
		#endregion // LabelBackColor Property

		#region LabelFont Property
        /// <summary>
        /// Gets or sets the font of the cursor label.
        /// </summary>
        /// <value>
        /// A <see cref="Font"/> object that specifies the font of the cursor label. The default is
        /// the label font of the parent plot.
        /// </value>
		[AmbientValue((string) null)]
		[Category("Appearance")]
		[Description("The font of the cursor label.")]
		public Font LabelFont
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LabelFont;
			}
			set
			{
				ThrowExceptionIfDisposed();
				CursorElement.LabelFont = value;
			}
		}
		private bool ShouldSerializeLabelFont()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLabelFont);
		}
		private void ResetLabelFont()
		{
			CursorElement.ResetValue(CursorElement.PropertyLabelFont);
		}
		#endregion // LabelFont Property

		#region LabelForeColor Property
        /// <summary>
        /// Gets or sets the foreground color of the cursor label.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> object that specifies the foreground color of the cursor. The default is
        /// the parent plot's foreground color.
        /// </value>
		[Category("Appearance")]
		[Description("The foreground color of the cursor label.")]
		public Color LabelForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LabelForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				CursorElement.LabelForeColor = value;
			}
		}
		private bool ShouldSerializeLabelForeColor()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLabelForeColor);
		}
		private void ResetLabelForeColor()
		{
			CursorElement.ResetValue(CursorElement.PropertyLabelForeColor);
		}
		#endregion // LabelForeColor Property

		#region LabelVisible Property
        /// <summary>
        /// Gets or sets a value indicating whether the cursor label is visible.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the cursor labels are visible; otherwise <see langword="false" />.
        /// The default is false. 
        /// </value>
		[Category("Appearance")]
		[Description("Indicates if the cursor label is visible.")]
		public bool LabelVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return CursorElement.LabelVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				CursorElement.LabelVisible = value;
			}
		}
		private bool ShouldSerializeLabelVisible()
		{
			return CursorElement.ShouldSerializeValue(CursorElement.PropertyLabelVisible);
		}
		private void ResetLabelVisible()
		{
			CursorElement.ResetValue(CursorElement.PropertyLabelVisible);
		}
		#endregion // LabelVisible Property

		#region GetBoundsInternal
		/// <summary>
		/// The bounds come from the centre point only, not from the crosshairs or the label.
		/// </summary>
		internal override Rectangle GetBoundsInternal()
		{
			ThrowExceptionIfDisposed();
			return CursorElement.GetPointBounds();
		}
		#endregion // GetBoundsInternal

		#region GetSizeInternal
		/// <summary>
		/// The reported size is PointSize itself, so a size of 0,0 is a legal result.
		/// </summary>
		internal override Size GetSizeInternal()
		{
			ThrowExceptionIfDisposed();
			return CursorElement.PointSize;
		}
		#endregion // GetSizeInternal

		#region DrawInternal
		/// <summary>
		/// The argument is rewrapped as the internal draw type so that the element receives only
		/// the graphics and the bounds.
		/// </summary>
		internal override void DrawInternal(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			// Subclass validation runs before any drawing, so an invalid cursor throws instead of
			// drawing partially. Each Draw method below follows the same order.
			ValidateCursor();
			Element.Draw(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}
		#endregion // DrawInternal

		#region DrawPoint
        /// <summary>
        /// Draws the cursor point onto a <see cref="Graphics"/> object using the specified bounds.
        /// </summary>
        /// <param name="args">The drawing arguments.</param>
		public void DrawPoint(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			ValidateCursor();
			CursorElement.DrawPoint(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}
		#endregion // DrawPoint

		#region DrawLabel
        /// <summary>
        /// Draws the cursor label onto the specified <see cref="Graphics"/> object.
        /// </summary>
        /// <param name="args">The <see cref="ComponentDrawArgs"/> that specifies drawing arguments.</param>
		public void DrawLabel(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			ValidateCursor();
			CursorElement.DrawLabel(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}
		#endregion // DrawLabel

		#region DrawVerticalCrosshair
        /// <summary>
        /// Draws the vertical crosshair of the cursor onto the specified <see cref="Graphics"/> object.
        /// </summary>
        /// <param name="args">The <see cref="ComponentDrawArgs"/> that specifies drawing arguments.</param>
		public void DrawVerticalCrosshair(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			ValidateCursor();
			CursorElement.DrawVerticalCrosshair(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}
		#endregion // DrawVerticalCrosshair

		#region DrawHorizontalCrosshair
        /// <summary>
        /// Draws the horizontal crosshair of the cursor onto the specified <see cref="Graphics"/> object.
        /// </summary>
        /// <param name="args">The <see cref="ComponentDrawArgs"/> that specifies drawing arguments.</param>
		public void DrawHorizontalCrosshair(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			ValidateCursor();
			CursorElement.DrawHorizontalCrosshair(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}
		#endregion // DrawHorizontalCrosshair

		#region DrawLegendItem

        /// <summary>
        /// Draws the legend item of the cursor using the specified drawing arguments.
        /// </summary>
        /// <param name="args">The <see cref="ComponentDrawArgs"/> that specifies drawing arguments.</param>
		public virtual void DrawLegendItem(ComponentDrawArgs args)
		{
			// Unlike the other Draw methods, this one does not call ValidateCursor, and it passes
			// the public arguments directly to the element without rewrapping them.
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			CursorElement.DrawLegendItem(args);
		}
		#endregion // DrawLegendItem

		#region ValidateCursor
		/// <summary>
		/// This does nothing in the base class. Subclasses override it to throw when the cursor's
		/// state cannot be used, and it is called before snap-mode changes and before every draw
		/// except the legend item.
		/// </summary>
		internal virtual void ValidateCursor()
		{
		}
		#endregion // ValidateCursor

		#region CreateElement
		/// <summary>
		/// Every cast in CursorElement relies on this returning a CursorElement. An override must
		/// keep returning that type or a subtype of it.
		/// </summary>
		internal override ControlElement CreateElement()
		{
			return new CursorElement(this);
		}
		#endregion // CreateElement

		#region BeginInit and EndInit Methods

        /// <summary>
        /// Disables automatic recalculations and redraws for this cursor while properties related to
        /// the cursor snap mode and cursor position are being set in a batch.
        /// </summary>
        /// <remarks>
        /// Use this method in conjunction with the <see cref="EndInit"/> method to boost performance.
        /// For example, if you are calling the <see cref="PlotBase.SetCursorPosition(Point)"/> method
        /// three times within an event handler for a single mouse movement, you can boost performance
        /// by using the <see cref="Cursor.BeginInit"/> and <see cref="Cursor.EndInit"/> methods,
        /// as shown in the following example.
        /// <code>[C#] 
        /// private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        /// {
        ///     cartesianGraph1.Cursors[0].BeginInit();
        ///     try
        ///     {
        ///         cartesianGraph1.Cursors[0].SnapMode = CursorSnapMode.FreeForm;
        ///         cartesianGraph1.Cursors[0].SetPosition(new PointD(-5, 8));
        ///         cartesianGraph1.Cursors[0].LabelVisible = true;
        ///     }
        ///     finally
        ///     {
        ///         cartesianGraph1.Cursors[0].EndInit();
        ///     }
        /// }
        /// </code>
        /// </remarks>
		public void BeginInit()
		{
			// This must be paired with EndInit, normally in a finally block. Otherwise the element
			// may stay in batch mode and stop recalculating or redrawing.
			ThrowExceptionIfDisposed();
			CursorElement.BeginInit();
		}
        /// <summary>
        /// Allows recalculations and redraws for this cursor after you have finished setting cursor snap mode
        /// and cursor position properties using the <see cref="BeginInit"/> method.
        /// </summary>
        /// <remarks>
        /// For more information, see the <see cref="BeginInit"/> method.
        /// </remarks>
		public void EndInit()
		{
			// This throws if the cursor was disposed between BeginInit and EndInit, so disposing
			// inside a batch leaves the pair unbalanced.
			ThrowExceptionIfDisposed();
			CursorElement.EndInit();
		}
		#endregion // BeginInit/EndInit Methods

		#region Legend-related Methods
        /// <summary>
        /// The element's sender and arguments are dropped. Listeners always receive
        /// EventArgs.Empty, raised through OnLegendItemChanged so that subclasses can intercept it.
        /// </summary>
        private void HandleLegendItemChanged(object sender, EventArgs e)
		{
			OnLegendItemChanged(EventArgs.Empty);
		}
		#endregion // Legend-related methods

		#region LegendItemChanged Event
        /// <summary>
        /// Occurs when the <see cref="Cursor"/> changes its size or location when the cursor is being used
        /// within the legend of a <see cref="PlotBase"/> control.
        /// </summary>
		[Browsable(false)]
		public event EventHandler LegendItemChanged
		{
			add
			{
				// Handlers are stored under the element's event key. OnLegendItemChanged raises
				// through the same key, so both must keep using EventLegendItemChanged.
				AddEventHandler(CursorElement.EventLegendItemChanged, value);
			}
			remove
			{
				RemoveEventHandler(CursorElement.EventLegendItemChanged, value);
			}
		}
        /// <summary>
        /// Raises the <see cref="LegendItemChanged"/> event.
        /// </summary>
        /// <param name="e">The data for the event.</param>
		protected virtual void OnLegendItemChanged(EventArgs e)
		{
			// Subclasses that override OnLegendItemChanged must call the base method, or
			// subscribers to LegendItemChanged are never notified.
			RaiseEvent(CursorElement.EventLegendItemChanged, e);
		}
		#endregion
	}
}
