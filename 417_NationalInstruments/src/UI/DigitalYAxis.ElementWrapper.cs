using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The Y-axis of a digital waveform graph (the other piece of this class, written new: the element it wraps and
	/// the site it hands to the designer, the members its site provider calls).
	/// </summary>
	public partial class DigitalYAxis
	{
		internal override ControlElement CreateElement()
		{
			return new DigitalYAxisElement(this);
		}

		internal DigitalYAxisElement DigitalYAxisElement
		{
			get { return (DigitalYAxisElement)Element; }
		}

		protected override object GetService(Type service)
		{
			if (service == typeof(UnsitedObjectProvider))
			{
				return new DigitalYAxisSiteProvider(this);
			}
			return base.GetService(service);
		}
	}
}
