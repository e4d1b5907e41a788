namespace NationalInstruments.UI.WebForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI.WebControls;

	using NationalInstruments.Restricted;
	using NationalInstruments.UI.WebForms.Internal;

	/// <summary>
	/// Represents a Web Forms slide control to display numeric values.
	/// </summary>
	/// <include file='XmlReferences/Web.xml' path='//class[@name="Slide"]/doc/*'/>
	/// <seealso cref = "ISlide" />
	/// <seealso cref = "WebControl" />
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.SlideDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[Description("A Measurement Studio Web Forms slide control to display numeric values.")]
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[LicenseProvider(typeof(WebFormsLicenseProvider))]
	public class Slide : LinearNumericPointer, ISlide
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Slide"/> class.
		/// </summary>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Slide"]/constructor[not(@name)]/doc/*'/>
		public Slide()
		{
			// This call is here because we have a license manager assembly
			LicenseManager.Validate(typeof(Slide), this).Dispose();
			// The licence check above runs first, so a failed check throws before any property is
			// set. The slide then replaces the inherited pointer colour with its own default, and
			// the serialize and reset overrides below compare against the same field, so an
			// untouched slide saves no PointerColor.
			this.PointerColor = DefaultSlidePointerColor;
			this.SlideStyle = DefaultSlideStyle;
		}
		
		#endregion
		
		#region Public Methods and Properties (sorted in Alphabetical order by the Property or Method name)

		/// <summary>
		/// Gets or sets the SlideStyle.
		/// </summary>
		/// <value>The SlideStyle.</value>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Slide"]/property[@name="SlideStyle"]/doc/*'/>
		[Category("Appearance")]
		[Description("The style that determines the appearance of the slide.")]
		public SlideStyle SlideStyle
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.SlideManager.SlideStyle;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// Null is rejected so the manager always holds a style; reset restores
				// RaisedWithRoundedGrip rather than clearing it.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				this.SlideManager.SlideStyle = value;
			}
		}

		/// <summary>
		/// Determines if the SlideStyle property should be serialized.
		/// </summary>
		/// <returns>If the SlideStyle property should be serialized.</returns>
		private bool ShouldSerializeSlideStyle()
		{
			// The designer finds this method and ResetSlideStyle by name, so both must keep the
			// SlideStyle suffix. The style is saved only when it differs from the default field.
			return (this.SlideStyle != DefaultSlideStyle);
		}

		/// <summary>
		/// Resets SlideStyle property back to its default value.
		/// </summary>
		private void ResetSlideStyle()
		{
			this.SlideStyle = DefaultSlideStyle;
		}
		
		#endregion
		
        #region Internal Methods and Properties
        /// <summary>
        /// Width and height are both read from the manager's default slide size, so the pair always
        /// match one size.
        /// </summary>
        internal override Unit DefaultWidth
        {
            get
            {
                Size defaultSlideSize = SlideManager.DefaultSlideSize;
                return Unit.Pixel(defaultSlideSize.Width);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                Size defaultSlideSize = SlideManager.DefaultSlideSize;
                return Unit.Pixel(defaultSlideSize.Height);
            }
        }

        internal override NumericPointerWebInteractionMode DefaultInteractionMode
        {
            get { return NumericPointerWebInteractionMode.RangeDrag; }
        }

        /// <summary>
        /// Compares against the same WhiteSmoke field the constructor assigns, so a fresh slide
        /// reports nothing to save.
        /// </summary>
        internal override bool ShouldSerializePointerColor()
        {
            return (!this.PointerColor.Equals(DefaultSlidePointerColor));
        }

        internal override void ResetPointerColor()
        {
            PointerColor = DefaultSlidePointerColor;
        }

        internal override Restricted.ControlBaseManager CreateManager()
        {
            return new SlideManager(Broker);
        }
        #endregion

		#region Private Methods and Properties

		private static readonly Color DefaultSlidePointerColor = Color.WhiteSmoke;
		private static readonly SlideStyle DefaultSlideStyle = SlideStyle.RaisedWithRoundedGrip;

		private SlideManager SlideManager
		{
			get
			{
				// The as cast yields null instead of throwing if Manager is another type;
				// CreateManager returns a SlideManager.
				return Manager as SlideManager;
			}
		}
		#endregion
	}
}
