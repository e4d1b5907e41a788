using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class MeterAutoFormatEditor : AutoFormatEditor
	{
		//*****************************************************************************
		/// <summary>
		/// Initializes a new instance of the <see cref="MeterAutoFormatEditor"/> class
		/// </summary>
		/// <param name="formatType"></param>
		/// <param name="site"></param>
		//*****************************************************************************
		public MeterAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, MeterAutoFormat.Top)
		{
		}

		//*****************************************************************************
		/// <summary>
		/// Creates the control the format attributes are be applied to.
		/// </summary>
		/// <returns>Creates a control to be used in the format preview.</returns>
		//*****************************************************************************
		protected override IControlBase CreateFormatPreviewControl()
		{
			return new Meter();
		}

		protected override Rectangle GetFormatPreviewBounds()
		{
			Rectangle rectangle = base.GetFormatPreviewBounds();
			// The preview rectangle is squared so the round meter is not drawn stretched, for
			// example 200 by 120 becomes a square.
			return GraphicsUtility.GetSquareBoundsFromRectangle(rectangle);
		}
	}
}
