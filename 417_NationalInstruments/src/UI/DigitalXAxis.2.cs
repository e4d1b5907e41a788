using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The X-axis of a digital waveform graph (the other piece of this class, written new: the element it wraps and
	/// the site it hands to the designer, the members its site provider calls).
	/// </summary>
	public partial class DigitalXAxis
	{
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
