using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the editor for the <see cref="ComplexPointAnnotation.ShapeLineStyle"/> property.
    /// </summary>
	internal class ComplexPointAnnotationShapeLineStyleEditor : LineStyleEditor
	{
		/// <summary>
		/// The line color of the line.
		/// </summary>
		protected override Color LineColor
		{
			get
			{
				// If the instance is not a point annotation, the base line colour is kept.
				Color color = base.LineColor;
				ComplexPointAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;

				if (annotation != null)
				{
					color = annotation.ShapeLineColor;
				}
				return color;
			}
		}
	}
}
