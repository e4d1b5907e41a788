/*
 * Exposes the settings of a cartesian graph axis as designer-visible properties that forward to
 * the axis element inherited from Scale, each first checking that the object has not been
 * disposed. The three division objects are created once in the constructor over that same element,
 * so the division properties hand back the same instances for the axis's lifetime. Setters
 * validate before forwarding: Mode must be a defined enum member, caption fonts and origin line
 * styles may not be null, origin line width must be positive, and a null caption is stored as
 * empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The base of the axes of the cartesian graphs (written new: declared nowhere in the tree). Like
	/// <see cref="Scale"/>, each property forwards to the axis element after a disposal check; the members are
	/// those that the axes, the plots and the graph controls call.
	/// </summary>
	public abstract class Axis : Scale
	{
		/// <summary>
		/// Built once over the axis element and never replaced; the designer edits their contents
		/// in place.
		/// </summary>
		private readonly AxisLabeledDivisions majorDivisions;
		private readonly AxisDivisions minorDivisions;
		private readonly ScaleCustomDivisionCollection customDivisions;

		protected Axis()
		{
			// Element must already be set by the Scale base constructor here, since every wrapper
			// is built from the axis element.
			majorDivisions = new AxisLabeledDivisions(AxisElementBase);
			minorDivisions = new AxisDivisions(AxisElementBase);
			// Wraps the element's own custom division collection, so items added through the
			// property land directly on the element.
			customDivisions = new ScaleCustomDivisionCollection(AxisElementBase.CustomDivisions);
		}

		/// <summary>
		/// The as cast yields null when Element is not an AxisElement, so every member below
		/// assumes it is one.
		/// </summary>
		private Internal.AxisElement AxisElementBase
		{
			get { return Element as Internal.AxisElement; }
		}

		[Description("The scaling mode of the axis."), Category("Behavior")]
		public AxisMode Mode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.LightWorldAxisMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined rejects integers cast to AxisMode that name no member, e.g.
				// (AxisMode)99, before they reach the element.
				if (!Enum.IsDefined(typeof(AxisMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AxisMode));
				}
				AxisElementBase.LightWorldAxisMode = value;
			}
		}

		/// <summary>
		/// The designer finds this and ResetMode by their names; whether Mode is written out is
		/// decided by the element for the PropertyMode key.
		/// </summary>
		private bool ShouldSerializeMode()
		{
			return AxisElementBase.ShouldSerializeValue(AxisBaseElement.PropertyMode);
		}

		private void ResetMode()
		{
			// Hands the reset to the element under the same key that ShouldSerializeMode checks.
			AxisElementBase.ResetValue(AxisBaseElement.PropertyMode);
		}

		/// <summary>
		/// Read-only: Content visibility makes the designer serialize the members of the shared
		/// object instead of assigning a new one.
		/// </summary>
		[Description("The major divisions of the axis."), Category("Divisions"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisLabeledDivisions MajorDivisions
		{
			get
			{
				ThrowExceptionIfDisposed();
				return majorDivisions;
			}
		}

		[Description("The minor divisions of the axis."), Category("Divisions"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisDivisions MinorDivisions
		{
			get
			{
				ThrowExceptionIfDisposed();
				return minorDivisions;
			}
		}

		[Description("The custom divisions of the axis."), Category("Divisions"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScaleCustomDivisionCollection CustomDivisions
		{
			get
			{
				ThrowExceptionIfDisposed();
				return customDivisions;
			}
		}

		[Description("The text of the caption of the axis."), Category("Appearance")]
		public string Caption
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.Caption;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null caption is stored as an empty string rather than passed to the element.
				AxisElementBase.Caption = value == null ? string.Empty : value;
			}
		}

		[Description("The font of the caption of the axis."), Category("Appearance")]
		public Font CaptionFont
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.CaptionFont;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				AxisElementBase.CaptionFont = value;
			}
		}

		[Description("The color of the caption text of the axis."), Category("Appearance")]
		public Color CaptionForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.CaptionForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AxisElementBase.CaptionForeColor = value;
			}
		}

		[Description("The background color of the caption of the axis."), Category("Appearance")]
		public Color CaptionBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.CaptionBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AxisElementBase.CaptionBackColor = value;
			}
		}

		[Description("Determines whether the axis is displayed."), Category("Appearance")]
		public bool Visible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.Visible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AxisElementBase.Visible = value;
			}
		}

		[Description("Determines whether the labels of the ends of the axis are always displayed."), Category("Appearance")]
		public bool EndLabelsAlwaysVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.EndLabelsAlwaysVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AxisElementBase.EndLabelsAlwaysVisible = value;
			}
		}

		[Description("Determines whether the origin line is displayed."), Category("Origin Line")]
		public bool OriginLineVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.OriginLineVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AxisElementBase.OriginLineVisible = value;
			}
		}

		[Description("The color of the origin line."), Category("Origin Line")]
		public Color OriginLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.OriginLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AxisElementBase.OriginLineColor = value;
			}
		}

		[Description("The line style of the origin line."), Category("Origin Line")]
		public LineStyle OriginLineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.OriginLineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				AxisElementBase.OriginLineStyle = value;
			}
		}

		[Description("The width of the origin line."), Category("Origin Line")]
		public float OriginLineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElementBase.OriginLineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero and negative widths throw; e.g. 0.5 is accepted, 0 is not.
				if (value <= 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				AxisElementBase.OriginLineWidth = value;
			}
		}
	}
}
