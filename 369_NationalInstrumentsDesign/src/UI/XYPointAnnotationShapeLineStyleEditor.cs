/*
 * Line-style editor whose preview colour follows an XY point annotation. When the edited instance
 * resolves to an XYPointAnnotation, LineColor returns that annotation's ShapeLineColor; otherwise
 * it returns the base colour.
 */
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for XYPointAnnotionShapeLineStyleEditor.
	/// </summary>
	internal class XYPointAnnotationShapeLineStyleEditor : LineStyleEditor
	{
		protected override Color LineColor
		{
			get
			{
				Color lineColor = base.LineColor;
				XYPointAnnotation xyAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYPointAnnotation)) as XYPointAnnotation;
				if (xyAnnotation != null)
					lineColor = xyAnnotation.ShapeLineColor;
				return lineColor;
			}
		}
	}
}
