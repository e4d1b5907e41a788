#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms;

#endregion

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Provides autoformatting for Meter controls.
	/// </summary>
	internal class MeterAutoFormatEditor : AutoFormatEditor
	{
		/// <summary>
		/// Constructs an instance using the given Type to determine the type of AutoFormat
		/// and the given ISite as the context in which the collection resides.
		/// </summary>
		/// <param name="formatType">The Type of the AutoFormat being edited.</param>
		/// <param name="site">The Site in which the collection resides.</param>
		public MeterAutoFormatEditor(Type formatType, ISite site) : 
			base(formatType, site, MeterAutoFormat.Top)
		{
		}

		/// <inheritdoc/>
        protected override IControlBase CreateFormatPreviewControl()
		{
			// A default Meter is enough to show the format preview.
			return new Meter();
		}

		/// <inheritdoc/>
		protected override Rectangle GetFormatPreviewBounds()
		{
			Rectangle bounds = base.GetFormatPreviewBounds();
			// The meter is round, so the preview bounds are made square to keep it from being
			// stretched.
			return GraphicsUtility.GetSquareBoundsFromRectangle(bounds);
		}
    }
}
