/*
 * Auto-format editor for the meter. It starts the base editor at MeterAutoFormat.Top, previews
 * with a new Meter, and turns the preview rectangle that the base computes into a square centred
 * inside it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
	/// <summary>
	/// Summary description for MeterAutoFormatEditor.
	/// </summary>
	internal class MeterAutoFormatEditor : AutoFormatEditor
	{
		public MeterAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, MeterAutoFormat.Top)
		{
		}

		protected override IControlBase CreateFormatPreviewControl ()
		{
			return new Meter();
		}

		protected override Rectangle GetFormatPreviewBounds()
		{
			Rectangle bounds = base.GetFormatPreviewBounds ();
			// Example: base bounds 0,0,200,120 become 40,0,120,120.
			return GraphicsUtility.GetSquareBoundsFromRectangle(bounds);
		}
	}
}
