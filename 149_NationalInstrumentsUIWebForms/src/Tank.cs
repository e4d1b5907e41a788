namespace NationalInstruments.UI.WebForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI.WebControls;

	using NationalInstruments.Restricted;

	/// <summary>
	/// Represents a Web Forms tank control to display numeric values.
	/// </summary>
	/// <include file='XmlReferences/Web.xml' path='//class[@name="Tank"]/doc/*'/>
	/// <seealso cref = "ITank" />
	/// <seealso cref = "WebControl" />
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.TankDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[Description("A Measurement Studio Web Forms tank control to display numeric values.")]
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider))]
	public class Tank : LinearNumericPointer, ITank
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Tank"/> class.
		/// </summary>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Tank"]/constructor[not(@name)]/doc/*'/>
		public Tank()
		{
			// This call is here because we have a license manager assembly
			LicenseManager.Validate(typeof(Tank), this).Dispose();
		}
		#endregion
		#region Public Methods and Properties (sorted in Alphabetical order by the Property or Method name)

		/// <summary>
		/// Gets or sets the TankStyle.
		/// </summary>
		/// <value>The TankStyle.</value>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Tank"]/property[@name="TankStyle"]/doc/*'/>
		[Category("Appearance")]
		[Description("The style that determines the appearance of the tank.")]
		public TankStyle TankStyle
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.TankManager.TankStyle;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// Null is rejected so the manager always holds a style.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				this.TankManager.TankStyle = value;
			}
		}

		/// <summary>
		/// Determines if the TankStyle property should be serialized.
		/// </summary>
		/// <returns>If the TankStyle property should be serialized.</returns>
		private bool ShouldSerializeTankStyle()
		{
			// The tank style is tracked under the shared NumericPointerManager.PropertyStyle key,
			// not a tank-specific one, so the save check and the reset both go through the
			// manager. The designer finds these private methods by name.
			return this.TankManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
		}

		/// <summary>
		/// Resets TankStyle property back to its default value.
		/// </summary>
		private void ResetTankStyle()
		{
			this.TankManager.ResetValue(NumericPointerManager.PropertyStyle);
		}
		#endregion

		#region Private
		private TankManager TankManager
		{
			get
			{
				// The as cast yields null instead of throwing if Manager is another type;
				// CreateManager returns a TankManager.
				return Manager as TankManager;
			}
		}

		#endregion
		#region Internal
		internal override Unit DefaultWidth
		{
			get
			{
				// The fully qualified name reaches the type's static DefaultTankSize, not the
				// instance property of the same name on this class. Width and height come from
				// that one size.
				Size defaultTankSize = NationalInstruments.Restricted.TankManager.DefaultTankSize;
				return Unit.Pixel(defaultTankSize.Width);
			}
		}

		internal override Unit DefaultHeight
		{
			get
			{
				Size defaultTankSize = NationalInstruments.Restricted.TankManager.DefaultTankSize;
				return Unit.Pixel(defaultTankSize.Height);
			}
		}

		internal override ControlBaseManager CreateManager()
		{
			return new TankManager(Broker);
		}
		#endregion
	}
}
