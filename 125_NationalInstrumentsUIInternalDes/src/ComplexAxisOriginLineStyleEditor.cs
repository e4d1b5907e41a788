using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// The UITypeEditor for AxisStyleEditor controls.
	/// </summary>
	internal class ComplexAxisOriginLineStyleEditor : LineStyleEditor
	{
		/// <summary>
		/// Property used to return the origin line color.
		/// </summary>
		protected override System.Drawing.Color LineColor
		{
			get
			{
				// The preview uses the edited axis's origin-line color when the instance resolves
				// to a ComplexAxis; otherwise it keeps the base color.
				System.Drawing.Color color = base.LineColor;
				if (DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexAxis)) is ComplexAxis complexAxis)
				{
					color = complexAxis.OriginLineColor;
				}
				return color;
			}
		}
	}
}
