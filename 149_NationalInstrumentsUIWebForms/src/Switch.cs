namespace NationalInstruments.UI.WebForms
{
	using NationalInstruments.Restricted;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Represents a Web Forms switch control to display and input Boolean states.
	/// </summary>
	/// <include file='XmlReferences/Web.xml' path='//class[@name="Switch"]/doc/*'/>
	/// <seealso cref = "ISwitch" />
	/// <seealso cref = "WebControl" />
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.SwitchDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[Description("A Measurement Studio Web Forms switch control to display and input Boolean states.")]
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider))]
	public class Switch : Boolean, ISwitch
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Switch"/> class.
		/// </summary>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Switch"]/constructor[not(@name)]/doc/*'/>
		public Switch()
		{
			// This call is here because we have a license manager assembly
			LicenseManager.Validate(typeof(Switch), this).Dispose();
			// Off and on colours both start as Gainsboro. Each is saved only when it differs from
			// its own default field, and each reset writes that field back.
			this.OffColor = DefaultSwitchOffColor;
			this.OnColor = DefaultSwitchOnColor;
		}
		#endregion

		#region Public Methods and Properties (sorted in Alphabetical order by the Property or Method name)

		/// <summary>
		/// Gets or sets the SwitchStyle.
		/// </summary>
		/// <value>The SwitchStyle.</value>
		/// <include file='XmlReferences/Web.xml' path='//class[@name="Switch"]/property[@name="SwitchStyle"]/doc/*'/>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Appearance")]
		[Description("The style of the switch.")]
		public SwitchStyle SwitchStyle
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.SwitchManager.SwitchStyle;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// Null is rejected so the manager always holds a style.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				this.SwitchManager.SwitchStyle = value;
			}
		}

		/// <summary>
		/// Determines if the SwitchStyle property should be serialized.
		/// </summary>
		/// <returns>If the SwitchStyle property should be serialized.</returns>
		private bool ShouldSerializeSwitchStyle()
		{
			// Unlike the colours, whether the style is saved and how it resets are left to the
			// manager, keyed by PropertySwitchStyle. The designer finds these private methods by
			// name, so they must keep the SwitchStyle suffix.
			return this.SwitchManager.ShouldSerializeValue(SwitchManager.PropertySwitchStyle);
		}

		/// <summary>
		/// Resets SwitchStyle property back to its default value.
		/// </summary>
		private void ResetSwitchStyle()
		{
			this.SwitchManager.ResetValue(SwitchManager.PropertySwitchStyle);
		}

		#endregion
		#region Private

		/// <summary>
		/// The switch size is fixed here at 60 by 90 pixels rather than read from the manager.
		/// </summary>
		private const int DefaultSwitchWidth = 60;
		private const int DefaultSwitchHeight = 90;
		private static readonly Color DefaultSwitchOffColor = Color.Gainsboro;
		private static readonly Color DefaultSwitchOnColor = Color.Gainsboro;

		private SwitchManager SwitchManager
		{
			get
			{
				return Manager as SwitchManager;
			}
		}


		internal override ControlBaseManager CreateManager()
		{
			// A disposed switch throws here instead of building a fresh manager.
			ThrowExceptionIfDisposed();
			return new SwitchManager(Broker);
		}

		#endregion
		#region Internal

		internal override Unit DefaultWidth
		{
			get
			{
				return Unit.Pixel(DefaultSwitchWidth);
			}
		}

		internal override Unit DefaultHeight
		{
			get
			{
				return Unit.Pixel(DefaultSwitchHeight);
			}
		}

		internal override BooleanWebInteractionMode DefaultInteractionMode
		{
			get { return BooleanWebInteractionMode.Toggle; }
		}

		/// <summary>
		/// With both defaults at Gainsboro, a switch saves a colour only after it is changed from
		/// Gainsboro.
		/// </summary>
		internal override bool ShouldSerializeOffColor()
		{
			return (!this.OffColor.Equals(DefaultSwitchOffColor));
		}

		internal override void ResetOffColor()
		{
			this.OffColor = DefaultSwitchOffColor;
		}

		internal override bool ShouldSerializeOnColor()
		{
			return (!this.OnColor.Equals(DefaultSwitchOnColor));
		}

		internal override void ResetOnColor()
		{
			this.OnColor = DefaultSwitchOnColor;
		}
		#endregion
	}
}
