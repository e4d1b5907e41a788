namespace NationalInstruments.UI.WebForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI.WebControls;
	using NationalInstruments.Restricted;
	using NationalInstruments.UI.WebForms.Internal;

	/// <summary>
	/// Represents a Web Forms thermometer control to display numeric values.
	/// </summary>
	/// <include file='XmlReferences/Web.xml' path='//class[@name="Thermometer"]/doc/*'/>
	/// <seealso cref = "IThermometer" />
	/// <seealso cref = "LinearNumericPointer" />
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.ThermometerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[Description("A Measurement Studio Web Forms thermometer control to display numeric values.")]
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[LicenseProvider(typeof(WebFormsLicenseProvider))]
	public class Thermometer : LinearNumericPointer, IThermometer
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Thermometer"/> class.
		/// </summary>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Thermometer"]/constructor[not(@name)]/doc/*'/>
		public Thermometer()
		{
			// This call is here because we have a license manager assembly
			LicenseManager.Validate(typeof(Thermometer), this).Dispose();
		}
		#endregion
		#region Public Methods and Properties

		/// <summary>
		/// Gets or sets the ThermometerStyle.
		/// </summary>
		/// <value>The ThermometerStyle.</value>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Thermometer"]/property[@name="ThermometerStyle"]/doc/*'/>
		[Category("Appearance")]
		[Description("The style that determines the appearance of the thermometer.")]
		public ThermometerStyle ThermometerStyle
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.ThermometerManager.ThermometerStyle;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// Null is rejected so the manager always holds a style.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				this.ThermometerManager.ThermometerStyle = value;
			}
		}

		/// <summary>
		/// Determines if the ThermometerStyle property should be serialized.
		/// </summary>
		/// <returns>If the ThermometerStyle property should be serialized.</returns>
		private bool ShouldSerializeThermometerStyle()
		{
			// The thermometer style uses the same shared PropertyStyle key as the tank. The
			// designer finds this method and the reset by name.
			return this.ThermometerManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
		}

		/// <summary>
		/// Resets ThermometerStyle property back to its default value.
		/// </summary>
		private void ResetThermometerStyle()
		{
			this.ThermometerManager.ResetValue(NumericPointerManager.PropertyStyle);
		}

		/// <summary>
		/// Gets or sets the MaximumBulbDiameter.
		/// </summary>
		/// <value>The MaximumBulbDiameter.</value>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Thermometer"]/property[@name="MaximumBulbDiameter"]/doc/*'/>
		[Description("The maximum bulb diameter.")]
		[Category("Appearance")]
		public float MaximumBulbDiameter
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.ThermometerManager.MaximumBulbDiameter;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// The order of the checks matters. NaN fails value <= 0, so it passes this test
				// and is caught by the next one. Negative infinity is rejected here, and positive
				// infinity only by the next check. For example, 0 and -1.5 are rejected here,
				// while 12.5 reaches the manager.
				if (value <= 0)
					throw ExceptionBuilder.ArgumentOutOfRangeNegativeOrZero("value");
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				this.ThermometerManager.MaximumBulbDiameter = value;
			}
		}

		/// <summary>
		/// Determines if the MaximumBulbDiameter property should be serialized.
		/// </summary>
		/// <returns>If the MaximumBulbDiameter property should be serialized.</returns>
		private bool ShouldSerializeMaximumBulbDiameter()
		{
			// Saving and resetting go through the manager's key; the reset does not pass through
			// the range checks in the setter.
			return this.ThermometerManager.ShouldSerializeValue(ThermometerManager.PropertyMaximumBulbDiameter);
		}

		/// <summary>
		/// Resets MaximumBulbDiameter property back to its default value.
		/// </summary>
		private void ResetMaximumBulbDiameter()
		{
			this.ThermometerManager.ResetValue(ThermometerManager.PropertyMaximumBulbDiameter);
		}
		#endregion

		#region Private
		private ThermometerManager ThermometerManager
		{
			get
			{
				// The as cast yields null instead of throwing if Manager is another type;
				// CreateManager returns a ThermometerManager.
				return Manager as ThermometerManager;
			}
		}

		#endregion

		#region Internal

		internal override Unit DefaultWidth
		{
			get
			{
				// Width is the local 78-pixel constant, while height comes from
				// ThermometerManager.DefaultThermometerSize. A change to the manager's default
				// size therefore moves only the height.
				return Unit.Pixel(DefaultThermometerWidth);
			}
		}

		internal override Unit DefaultHeight
		{
			get
			{
				Size defaultThermometerSize = NationalInstruments.Restricted.ThermometerManager.DefaultThermometerSize;
				return Unit.Pixel(defaultThermometerSize.Height);
			}
		}

		internal override Color DefaultFillColor
		{
			// The thermometer fills red by default, overriding the inherited default fill colour.
			get { return Color.Red; }
		}

		internal override ControlBaseManager CreateManager()
		{
			return new ThermometerManager(Broker);
		}
		#endregion

		private const int DefaultThermometerWidth = 78;
	}
}
