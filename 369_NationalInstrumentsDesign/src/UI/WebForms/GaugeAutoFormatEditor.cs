/*
 * Gives the base auto-format editor GaugeAutoFormat.Default as its starting format, together with
 * the format type and site, and supplies a new Gauge as the control for the previews.
 */
using System;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Auto format editor for the web gauge.
	/// </summary>
	internal class GaugeAutoFormatEditor : AutoFormatEditor
	{
		public GaugeAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, GaugeAutoFormat.Default)
		{
		}

		protected override IControlBase CreateFormatPreviewControl ()
		{
			return new Gauge();
		}
	}
}
