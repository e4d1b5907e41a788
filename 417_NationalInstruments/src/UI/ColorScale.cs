using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The color scale of an intensity graph (written new: declared nowhere in the tree): an axis on the element
	/// ColorScaleElement, which maps values to the colors of its color map.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ColorScale : Axis, ICloneable
	{
		private ColorScaleElement ColorScaleElement
		{
			get { return Element as ColorScaleElement; }
		}

		internal override ControlElement CreateElement()
		{
			return new ColorScaleElement(this);
		}

		/// <summary>Returns a copy of the color scale, its color map and custom divisions included.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			ColorScale copy = new ColorScale();
			ColorScaleElement.Clone(copy.ColorScaleElement);
			foreach (AxisCustomDivision division in CustomDivisions)
			{
				copy.CustomDivisions.Add((AxisCustomDivision)division.Clone());
			}
			return copy;
		}
	}
}
