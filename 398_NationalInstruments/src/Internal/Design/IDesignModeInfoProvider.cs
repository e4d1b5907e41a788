/*
 * Declares a hidden internal contract that maps given bounds to design-mode preview bounds.
 */
using System.Drawing;
using System.ComponentModel;
using POINT = System.Drawing.Point;

namespace NationalInstruments.Internal.Design
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal interface IDesignModeInfoProvider
	{
		Rectangle GetDesignModePreviewBounds(Rectangle bounds);
	}
}
