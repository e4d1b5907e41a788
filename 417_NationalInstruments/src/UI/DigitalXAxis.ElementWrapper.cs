using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The X-axis of a digital waveform graph (the other piece of this class, written new: the element it wraps and
	/// the site it hands to the designer, the members its site provider calls, and the custom divisions that the
	/// Web Forms digital graph restores from view state).
	/// </summary>
	public partial class DigitalXAxis
	{
		private ScaleCustomDivisionCollection customDivisions;

		[System.ComponentModel.Description("The custom divisions of the axis."), System.ComponentModel.Category("Divisions")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ScaleCustomDivisionCollection CustomDivisions
		{
			get
			{
				ThrowExceptionIfDisposed();
				if (customDivisions == null)
				{
					customDivisions = new ScaleCustomDivisionCollection(DigitalXAxisElement.CustomDivisions);
				}
				return customDivisions;
			}
		}

		internal override ControlElement CreateElement()
		{
			return new DigitalXAxisElement(this);
		}

		internal DigitalXAxisElement DigitalXAxisElement
		{
			get { return (DigitalXAxisElement)Element; }
		}

		protected override object GetService(Type service)
		{
			if (service == typeof(UnsitedObjectProvider))
			{
				return new DigitalXAxisSiteProvider(this);
			}
			return base.GetService(service);
		}
	}
}
