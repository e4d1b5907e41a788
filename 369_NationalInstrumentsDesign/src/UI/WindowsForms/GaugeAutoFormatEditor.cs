/*
 * AutoFormat editor for gauges that starts from GaugeAutoFormat.Default and previews formats on a
 * newly created Gauge control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
	internal class GaugeAutoFormatEditor : AutoFormatEditor
	{
		public GaugeAutoFormatEditor(Type formatType, ISite site) : base(formatType, site, GaugeAutoFormat.Default) {}

		protected override IControlBase CreateFormatPreviewControl()
		{
			return new Gauge();
		}
	}
}
