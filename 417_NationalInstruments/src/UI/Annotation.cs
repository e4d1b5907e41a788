namespace NationalInstruments.UI
{
	/// <summary>
	/// A base class of <see cref="FreeFormAnnotation"/> and <see cref="XYPlotAnnotation"/>.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(NationalInstruments.UI.Converters.AnnotationConverter))]
	[System.ComponentModel.Designer("NationalInstruments.UI.Internal.Design.AnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[System.Diagnostics.DebuggerDisplay ( "\\{Caption={Caption}}" )]
	public abstract partial class Annotation : ControlEntity
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Annotation"/> class.
		/// </summary>
		protected Annotation()
		{
		}

		/// <summary>
		/// Gets the associated annotation interaction element.
		/// </summary>
		private NationalInstruments.UI.Internal.AnnotationElement AnnotationElement
		{
			// The "as" cast yields null when Element is not an AnnotationElement, so every member
			// below that dereferences this property would then throw NullReferenceException rather
			// than a descriptive error.
			get{ return Element as NationalInstruments.UI.Internal.AnnotationElement; }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Only the runtime type name is returned, such as the name of a subclass; the caption
			// is not included, and the debugger display uses Caption separately.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture,
				"{0}", GetType().Name);
		}
		#region Public Interface
		#region ArrowColor

		/// <summary>
		/// Gets or sets the color of the arrow.
		/// </summary>
		[System.ComponentModel.Description("The color of the arrow.")]
		
		[System.ComponentModel.Category("Arrow")]
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public System.Drawing.Color ArrowColor
		{
			get
			{
				// Every getter and setter checks disposal first, so using a disposed annotation
				// throws even for a read.
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowColor;
			}
			set
			{
				// The disposal check comes before any access to the element, so a disposed
				// annotation never forwards a value.
				ThrowExceptionIfDisposed();
				AnnotationElement.ArrowColor = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowColor"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowColor()
		{
			// The designer finds this private method by its ShouldSerialize name through
			// reflection. Renaming it or the property breaks persistence; the decision itself is
			// left to the element.
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowColor);
		}

		/// <summary>
		/// Resets the <see cref="ArrowColor"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowColor()
		{
			// The designer finds this private method by its Reset name through reflection. The
			// default value is held by the element, not here.
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowColor);
		}
		#endregion // ArrowColor
		#region ArrowHeadSize
		/// <summary>
		/// Gets or sets the size of the arrow head.
		/// </summary>
		[System.ComponentModel.Description("The size of the arrow head.")]
		[System.ComponentModel.Category("Arrow")]
		public System.Drawing.Size ArrowHeadSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowHeadSize;
			}
			set
			{
				ThrowExceptionIfDisposed();
				
				// validate size
				if (value.IsEmpty || value.Width < 0 || value.Height < 0)
					throw NationalInstruments.UI.Internal.ExceptionBuilder.SizeOutOfRange("value");

				AnnotationElement.ArrowHeadSize = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowHeadSize"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowHeadSize()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowHeadSize);
		}

		/// <summary>
		/// Resets the <see cref="ArrowHeadSize"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowHeadSize()
		{
			AnnotationElement.ResetValue(
			NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowHeadSize);
		}
		#endregion // ArrowHeadSize
		#region ArrowHeadStyle

		/// <summary>
		/// Gets or sets the style of the head of the <see cref="Annotation"/> arrow.
		/// </summary>
		[System.ComponentModel.Description("The style of the arrow head.")]
		[System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.AnnotationArrowStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
		typeof(System.Drawing.Design.UITypeEditor))]
		
		[System.ComponentModel.Category("Arrow")]
		public ArrowStyle ArrowHeadStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowHeadStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected here, so the element never receives a null head style from this
				// setter.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.ArrowHeadStyle = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowHeadStyle"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowHeadStyle()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowHeadStyle);
		}

		/// <summary>
		/// Resets the <see cref="ArrowHeadStyle"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowHeadStyle()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowHeadStyle);
		}
		#endregion // ArrowHeadStyle
		#region ArrowLineStyle

		/// <summary>
		/// Gets or sets the line style of the arrow.
		/// </summary>
		[System.ComponentModel.Description("The style of the arrow line.")]
		[System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.AnnotationArrowLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
		typeof(System.Drawing.Design.UITypeEditor))]
	
		[System.ComponentModel.Category("Arrow")]
		public LineStyle ArrowLineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowLineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected before the element is touched.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.ArrowLineStyle = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowLineStyle"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowLineStyle()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowLineStyle);
		}
		/// <summary>
		/// Resets the <see cref="ArrowLineStyle"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowLineStyle()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowLineStyle);
		}
		#endregion // ArrowLineStyle
		#region ArrowLineWidth

		/// <summary>
		/// Gets or sets the width of the arrow line.
		/// </summary>
		[System.ComponentModel.Category("Arrow")]
		[System.ComponentModel.Description("The width of the arrow line.")]
		public float ArrowLineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowLineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// LineWidth is validated in element.  Check it here to prevent
				// exception at the element level, which means a silly annotation
				// has already been created and has to be destroyed.
				if( value <= 0 )
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.LineWidthOutOfRange("value");

				if( float.IsNaN(value) ||
				    float.IsNegativeInfinity(value) ||
				    float.IsPositiveInfinity(value) )
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");

				AnnotationElement.ArrowLineWidth = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowLineWidth"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowLineWidth()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowLineWidth);
		}
		/// <summary>
		/// Resets the <see cref="ArrowLineWidth"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowLineWidth()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowLineWidth);
		}
		#endregion
		#region ArrowTailAlignment

		/// <summary>
		/// Gets or sets the tail alignment of the WYSIWYG annotation.
		/// </summary>
		[System.ComponentModel.Description("The alignment of the arrow tail around the annotation caption.")]
		[System.ComponentModel.Category("Arrow")]
		public BoundsAlignment ArrowTailAlignment
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowTailAlignment;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected before the element is touched.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.ArrowTailAlignment = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowTailAlignment"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowTailAlignment()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowTailAlignment);
		}
		/// <summary>
		/// Resets the <see cref="ArrowTailAlignment"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowTailAlignment()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowTailAlignment);
		}
		#endregion // ArrowTailAlignment
		#region ArrowTailSize
		/// <summary>
		/// Gets or sets the size of the arrow tail.
		/// </summary>
		[System.ComponentModel.Description("The size of the arrow tail.")]
		[System.ComponentModel.Category("Arrow")]
		public System.Drawing.Size ArrowTailSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowTailSize;
			}
			set
			{
				ThrowExceptionIfDisposed();
				
				// validate size
				if (value.IsEmpty || value.Width < 0 || value.Height < 0)
					throw NationalInstruments.UI.Internal.ExceptionBuilder.SizeOutOfRange("value");

				AnnotationElement.ArrowTailSize = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowTailSize"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowTailSize()
		{
				return AnnotationElement.ShouldSerializeValue(
					NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowTailSize);
		}

		/// <summary>
		/// Resets the <see cref="ArrowTailSize"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowTailSize()
		{
				AnnotationElement.ResetValue(
					NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowTailSize);
		}
		#endregion // ArrowTailSize
		#region ArrowTailStyle

		/// <summary>
		/// Gets or sets the <see cref="ArrowStyle"/> to use when drawing the
		/// tail of a <see cref="Annotation"/> arrow.
		/// </summary>
		[System.ComponentModel.Category("Arrow")]
		[System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.AnnotationArrowStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
		typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("The style of the arrow tail.")]
		public ArrowStyle ArrowTailStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowTailStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Null is rejected before the element is touched.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.ArrowTailStyle = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowTailStyle"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowTailStyle()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowTailStyle);
		}

		/// <summary>
		/// Resets the <see cref="ArrowTailStyle"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowTailStyle()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowTailStyle);
		}
		#endregion // ArrowTailStyle
		#region ArrowVisible

		/// <summary>
		/// Gets or sets a value indicating whether the arrow is
		/// visible.
		/// </summary>
		[System.ComponentModel.Description("Indicates whether the arrow is visible.")]
		[System.ComponentModel.Category("Arrow")]
		public bool ArrowVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AnnotationElement.ArrowVisible = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowVisible"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowVisible()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowVisible);
		}
		/// <summary>
		/// Resets the <see cref="ArrowVisible"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowVisible()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowVisible);
		}
		#endregion // ArrowVisible
		#region ArrowZOrder

		/// <summary>
		/// Gets or sets a value indicating whether the arrow is
		/// above or below all plots.
		/// </summary>
		[System.ComponentModel.Description("Indicates whether the arrow is drawn above or below all plots.")]
		[System.ComponentModel.Category("Arrow")]
		public AnnotationZOrder ArrowZOrder
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ArrowZOrder;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Enum.IsDefined rejects any integer cast to AnnotationZOrder that matches no
				// named member, so a value such as (AnnotationZOrder)99 throws here instead of
				// reaching the element.
				if (!System.Enum.IsDefined(typeof(AnnotationZOrder), value))
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationZOrder));

				AnnotationElement.ArrowZOrder = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ArrowZOrder"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeArrowZOrder()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowZOrder);
		}
		/// <summary>
		/// Resets the <see cref="ArrowZOrder"/> property
		/// to its default value.
		/// </summary>
		private void ResetArrowZOrder()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyArrowZOrder);
		}
		#endregion // ArrowZOrder
		#region Caption

		/// <summary>
		/// Gets or sets the caption.
		/// </summary>
		[System.ComponentModel.Description("The caption text.")]
		[System.ComponentModel.Category("Caption")]
		public string Caption
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.Caption;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// An empty string is accepted; only null throws.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.Caption = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="Caption"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaption()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaption);
		}
		/// <summary>
		/// Resets the <see cref="Caption"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaption()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaption);
		}
		#endregion // Caption
		#region CaptionAlignment

		/// <summary>
		/// The alignment of the caption in relation to the arrow tip or plot area boundry.
		/// </summary>
		[System.ComponentModel.Category("Caption")]
		[System.ComponentModel.Description("The alignment of the annotation caption in relation to the annotation or plot area boundary.")]
		public AnnotationCaptionAlignment CaptionAlignment
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionAlignment;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected before the element is touched.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.CaptionAlignment = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionAlignment"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionAlignment()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionAlignment);
		}
		/// <summary>
		/// Resets the <see cref="CaptionAlignment"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionAlignment()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionAlignment);
		}
		#endregion // CaptionAlignment
		#region CaptionAngle
		/// <summary>
		/// Specifies the angle at which the caption is drawn.
		/// </summary>
		[System.ComponentModel.Description("The angle at which the caption text is drawn.")]
		[System.ComponentModel.Category("Caption")]
		public float CaptionAngle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionAngle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Any finite angle is accepted, including negative values and values beyond a full
				// turn; only NaN and the infinities throw.
				if( float.IsNaN(value) ||
				    float.IsNegativeInfinity(value) ||
				    float.IsPositiveInfinity(value) )
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");

				AnnotationElement.CaptionAngle = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionAngle"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionAngle()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionAngle);
		}
		/// <summary>
		/// Resets the <see cref="CaptionAngle"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionAngle()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionAngle);
		}
		#endregion // CaptionAngle
		#region CaptionBackColor


		/// <summary>
		/// Gets or sets the color to be used when drawing the caption
		/// background.
		/// </summary>
		[System.ComponentModel.Description("The background color of the caption.")]
		[System.ComponentModel.Category("Caption")]
		public System.Drawing.Color CaptionBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AnnotationElement.CaptionBackColor = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionBackColor"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionBackColor()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionBackColor);
		}

		/// <summary>
		/// Resets the <see cref="CaptionBackColor"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionBackColor()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionBackColor);
		}
		#endregion // CaptionBackColor

		#region CaptionFont

		/// <summary>
		/// Gets or sets the font to use when drawing the caption.
		/// </summary>
		[System.ComponentModel.Description("The caption font.")]
		[System.ComponentModel.Category("Caption")]
		public System.Drawing.Font CaptionFont
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionFont;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected before the element is touched. The font instance is handed to
				// the element as given.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");

				AnnotationElement.CaptionFont = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionFont"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionFont()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionFont);
		}
		/// <summary>
		/// Resets the <see cref="CaptionFont"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionFont()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionFont);
		}
		#endregion // CaptionFont
		#region CaptionForeColor

		/// <summary>
		/// Gets or sets the color to be used when drawing the caption
		/// foreground.
		/// </summary>
		[System.ComponentModel.Description("The foreground color of the caption.")]
		[System.ComponentModel.Category("Caption")]
		public System.Drawing.Color CaptionForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AnnotationElement.CaptionForeColor = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionForeColor"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionForeColor()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionForeColor);
		}

		/// <summary>
		/// Resets the <see cref="CaptionForeColor"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionForeColor()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionForeColor);
		}
		#endregion // CaptionForeColor
		#region CaptionZOrder

		/// <summary>
		/// Gets or sets a value indicating whether the caption is
		/// above or below all plots.
		/// </summary>
		[System.ComponentModel.Category("Caption")]
		[System.ComponentModel.Description("Indicates if the caption is drawn above or below all plots.")]
		public AnnotationZOrder CaptionZOrder
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionZOrder;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Uses the same named-member check as ArrowZOrder, so undefined integer casts
				// throw before the element sees them.
				if (!System.Enum.IsDefined(typeof(AnnotationZOrder), value))
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationZOrder));

				AnnotationElement.CaptionZOrder = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionZOrder"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionZOrder()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionZOrder);
		}
		/// <summary>
		/// Resets the <see cref="CaptionZOrder"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionZOrder()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionZOrder);
		}
		#endregion // CaptionZOrder
		#region CaptionVisible
		/// <summary>
        /// Gets or sets a value indicating whether the caption is
        /// visible.
		/// </summary>
		[System.ComponentModel.Category("Caption")]
		[System.ComponentModel.Description("Indicates if the caption is visible.")]
		public bool CaptionVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.CaptionVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				AnnotationElement.CaptionVisible = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="CaptionVisible"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeCaptionVisible()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionVisible);
		}
		/// <summary>
		/// Resets the <see cref="CaptionVisible"/> property
		/// to its default value.
		/// </summary>
		private void ResetCaptionVisible()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyCaptionVisible);
		}
		#endregion // CaptionVisible
		#region InteractionMode
		/// <summary>
        /// Gets or sets a value indicating whether the caption can be
		/// moved interactively at application run time.
		/// </summary>
		[NationalInstruments.UI.Internal.ControlType(
			NationalInstruments.UI.Internal.ControlType.WindowsForms)]
		[System.ComponentModel.Description("Indicates if the caption can be moved interactively at application run time.")]
		[System.ComponentModel.Category("Behavior")]
		public AnnotationInteractionMode InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.InteractionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Only named AnnotationInteractionMode members are accepted; an integer cast to
				// this enum that matches no named member throws before the element is changed.
				if (!System.Enum.IsDefined(typeof(AnnotationInteractionMode), value))
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationInteractionMode));

				AnnotationElement.InteractionMode = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="InteractionMode"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeInteractionMode()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyInteractionMode);
		}
		/// <summary>
		/// Resets the <see cref="InteractionMode"/> property
		/// to its default value.
		/// </summary>
		private void ResetInteractionMode()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyInteractionMode);
		}
		#endregion // InteractionMode
		#region ToolTipMode
		/// <summary>
        /// Gets or sets an enumeration value that corresponds to the
		/// string to display as the tooltip.
		/// </summary>
		[NationalInstruments.UI.Internal.ControlType(
			NationalInstruments.UI.Internal.ControlType.WindowsForms)]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Description("The string to display as the tooltip.")]
		public AnnotationToolTipMode ToolTipMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ToolTipMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Only named AnnotationToolTipMode members are accepted; any other integer cast to
				// this enum throws.
				if (!System.Enum.IsDefined(typeof(AnnotationToolTipMode), value))
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationToolTipMode));

				AnnotationElement.ToolTipMode = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ToolTipMode"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeToolTipMode()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyToolTipMode);
		}
		/// <summary>
		/// Resets the <see cref="ToolTipMode"/> property
		/// to its default value.
		/// </summary>
		private void ResetToolTipMode()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyToolTipMode);
		}
		#endregion // ToolTipMode
		#region ToolTip
		/// <summary>
        /// Gets or sets the custom text of the tooltip.
		/// </summary>
		[NationalInstruments.UI.Internal.ControlType(
			NationalInstruments.UI.Internal.ControlType.WindowsForms)]
		[System.ComponentModel.Description("The custom text of the tooltip.")]
		[System.ComponentModel.Category("Behavior")]
		public string ToolTip
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AnnotationElement.ToolTip;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// No null check is made here, unlike Caption, so null is handed to the element as
				// is.
				AnnotationElement.ToolTip = value;
			}
		}

		/// <summary>
		/// Determines whether to persist the
		/// <see cref="ToolTip"/> property.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if should serialize property; otherwise,
		/// <see langword="false"/>. The default is <see langword="true"/>.
		/// </returns>
		private bool ShouldSerializeToolTip()
		{
			return AnnotationElement.ShouldSerializeValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyToolTip);
		}
		/// <summary>
		/// Resets the <see cref="ToolTip"/> property
		/// to its default value.
		/// </summary>
		private void ResetToolTip()
		{
			AnnotationElement.ResetValue(
				NationalInstruments.UI.Internal.AnnotationElement.PropertyToolTip);
		}
		#endregion // ToolTip
		#endregion // Public Interface

		#region IServiceProvider Members
		/// <include file='DocInclude/IServiceProvider.xml' path='docs/members[@name="IServiceProvider"]/GetService/*'/>
		protected override object GetService(System.Type service) 
		{
			object serviceObj =null;
			// A null service type returns null without calling the base implementation.
			if (service != null)
			{
				// Expose the IAutoAlignmentService for generation of alignment lines.
				if (service == typeof(NationalInstruments.Restricted.IAutoAlignmentService))
				{
					// The element itself is returned as the alignment service, so callers must be
					// able to cast it to IAutoAlignmentService.
					serviceObj = AnnotationElement;
				}
				else
				{
					// Every service type other than the alignment service is resolved by the base
					// class.
					serviceObj = base.GetService(service);
				}
			}
			return serviceObj;
		}
		#endregion
	}
}
