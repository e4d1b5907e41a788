using System;
using System.Drawing;
using NationalInstruments.UI;


namespace NationalInstruments.Restricted
{
	/// <summary>
	/// This class contains the arguments that are passed in a draw range fill method call.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class LinearNumericPointerRangeFillDrawArgs : ComponentDrawArgsInternal, ILinearRangeFillDrawInfo
	{
		/// <summary>
		/// These fields are set only in the constructor and have no setters, so they stay fixed for
		/// the life of the instance.
		/// </summary>
		private Rectangle m_scaleBounds;
		private ScaleRangeFill m_rangeFill;
		/// <summary>
		/// Map dereferences this field, so it must be non-null when Map is called; Context hands it
		/// out typed as object.
		/// </summary>
		private ILinearNumericPointer m_context;
		private NationalInstruments.UI.NumericScalePosition m_position;
		private bool m_inverted;
		/// <summary>
		/// Map dereferences the style too, so a null style makes Map throw.
		/// </summary>
		private LinearNumericPointerStyle m_Style;

		/// <summary>
		/// Initializes a new instance of the LinearNumericPointerRangeFillDrawArgs class.
		/// </summary>
		/// <param name="graphics">See <see cref="Graphics"/>.</param>
		/// <param name="bounds">The rectangular bounds of the control.</param>
		/// <param name="scaleBounds">The boundaries of the scale.</param>
		/// <param name="rangeFill">The range fill being drawn.</param>
		/// <param name="context">The scale whose drawing information is being requested.</param>
		/// <param name="position">Indicates on which side of the control the scale is positioned.</param>
		/// <param name="inverted">See <see cref="LinearScaleStyleManager.Inverted"/>.</param>
		/// <param name="style">The LinearNumericPointerStyle to use when mapping the range.</param>
		public LinearNumericPointerRangeFillDrawArgs(
			System.Drawing.Graphics graphics,
			System.Drawing.Rectangle bounds,
			System.Drawing.Rectangle scaleBounds,
			ScaleRangeFill rangeFill,
			ILinearNumericPointer context,
			NationalInstruments.UI.NumericScalePosition position,
			bool inverted,
			LinearNumericPointerStyle style)
			: base(graphics, bounds)
		{
			m_scaleBounds = scaleBounds;
			m_rangeFill = rangeFill;
			m_context = context;
			m_position = position;
			m_inverted = inverted;
			m_Style = style;
		}

		/// <summary>
		/// Gets the boundaries of the scale.
		/// </summary>
		/// <value>
		/// A structure of type <see cref="Rectangle"/> containing the boundaries
		/// of the scale.
		/// </value>
		/// <remarks>The scale's boundaries are different from the bounds of the entire control by
		/// the amount of margin that the scale allocates for tick labels and tick marks.</remarks>
		public Rectangle ScaleBounds { get { return m_scaleBounds; } }

		/// <summary>
		/// Gets the range fill that is being logically drawn.
		/// </summary>
		/// <value>The range fill being drawn.</value>
		/// <remarks>
		/// Use the RangeFill property
		/// to determine what range of values will be mapped by the
		/// <see cref="ILinearRangeFillDrawInfo.Map"/> method.
		/// For example, the range of this ScaleRangeFill can be used to coerce the values of
		/// the corners of an arbitrary shape.
		/// The result of the mapping can then serve as an endpoint of a line that represents
		/// the shape's boundary.</remarks>
		public ScaleRangeFill RangeFill { get { return m_rangeFill; } }

		/// <summary>
		/// Gets the scale whose drawing information is being requested.
		/// </summary>
		/// <value>An object that implements the ILinearNumericPointer interface.</value>
		public object Context { get { return m_context; } }

		/// <summary>
		/// Gets a value indicating on which side of the control the scale is positioned.
		/// </summary>
		/// <value>One of the values of the NumericScalePosition enumeration indicating where
		/// the scale is positioned.</value>
		public NationalInstruments.UI.NumericScalePosition Position { get { return m_position; } }

		/// <summary>
		/// Gets a value indicating whether the control's inverted property is set to
		/// true or false.
		/// </summary>
		/// <value>True if the Inverted property is true. False otherwise.</value>
		/// <remarks>The ScaleStyleManager.Inverted value is true if the
		/// numerical values of the scale
		/// increase from top to bottom for a vertical scale, or from right to left
		/// for a horizontal scale.</remarks>
		public bool Inverted { get { return m_inverted; } }

		/// <summary>
		/// Maps the specified value to a pixel along the linear numeric scale.
		/// </summary>
		/// <param name="value">The value to map to a pixel along the linear numeric scale.</param>
		/// <returns>A float representing the mapping of the value to a pixel along the numeric scale.</returns>
		public float Map(double value)
		{
			// The value is clamped to the pointer's range before mapping, so a value outside the
			// range maps to the nearest end of the scale rather than beyond it.
			value = m_context.Range.CoerceToRange(value);
			PointF beginPoint, endPoint;
			// MapValue is given the control bounds from the base class, not ScaleBounds, so the
			// pixel returned is in the control's coordinate space.
			m_Style.MapValue(m_context, this.Bounds, value, out beginPoint, out endPoint);

			// NaN stays as the result for any position not handled below, so callers should check
			// for NaN before drawing with it.
			float pixelValue = Single.NaN;
			// The position picks which end point and which axis carry the answer: Y for a vertical
			// scale on the left or right, X for a horizontal scale on the top or bottom.
			switch (Position)
			{
				// A left scale reads the Y of the begin point, while a right scale reads the Y of
				// the end point.
				case NationalInstruments.UI.NumericScalePosition.Left:
					pixelValue = beginPoint.Y;
					break;
				case NationalInstruments.UI.NumericScalePosition.Right:
					pixelValue = endPoint.Y;
					break;
				// A top scale reads the X of the begin point, while a bottom scale reads the X of
				// the end point.
				case NationalInstruments.UI.NumericScalePosition.Top:
					pixelValue = beginPoint.X;
					break;
				case NationalInstruments.UI.NumericScalePosition.Bottom:
					pixelValue = endPoint.X;
					break;
				default:
					break;
			}
			return pixelValue;
		}
	}
}
