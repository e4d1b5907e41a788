/*
 * A shape-style editor dialog for point annotations: each overridden getter reads the fill color,
 * fill style, line color or line style straight from the annotation held by the base dialog.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
	class XYPointAnnotationShapeStyleEditorDialog : ShapeStyleEditorDialog
	{
		
		public  XYPointAnnotationShapeStyleEditorDialog ()
		{
		}

		public XYPointAnnotationShapeStyleEditorDialog(NationalInstruments.UI.Annotation context, ShapeStyle initialStyle)
			: base(context, initialStyle)
		{
		}

		protected override Color ShapeFillColor
		{
			get 
			{ 
				// The cast throws InvalidCastException if the context annotation is not an
				// XYPointAnnotation, as in every getter below.
				Color result = ((XYPointAnnotation)Annotation).ShapeFillColor;
				return result; 
			}
		}

		protected override LineStyle ShapeLineStyle
		{
			get 
			{ 
				LineStyle result = ((XYPointAnnotation)Annotation).ShapeLineStyle; 
				return result;
			}
		}

		protected override FillStyle ShapeFillStyle
		{
			get 
			{ 
				FillStyle result = ((XYPointAnnotation)Annotation).ShapeFillStyle; 
				return result;
			}
		}

		protected override Color ShapeLineColor
		{
			get 
			{
				Color result = ((XYPointAnnotation)Annotation).ShapeLineColor;
				return result;
			}
		}

		

	}
}
