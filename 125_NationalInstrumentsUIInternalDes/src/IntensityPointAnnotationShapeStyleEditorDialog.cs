/*
 * Shape-style dialog for intensity point annotations. The base dialog receives the annotation and
 * the starting style, and these overrides supply the shape fill and line colors and styles from
 * that annotation.
 */
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class IntensityPointAnnotationShapeStyleEditorDialog : ShapeStyleEditorDialog
    {
		#region Constructors

		public IntensityPointAnnotationShapeStyleEditorDialog()
		{
		}

		public IntensityPointAnnotationShapeStyleEditorDialog(Annotation context, ShapeStyle initialStyle) :
			base(context, initialStyle)
		{
		}

		#endregion

		#region Protected properties

		/// <summary>
		/// Annotation must be an IntensityPointAnnotation for these getters to work, because the
		/// cast throws for any other annotation type.
		/// </summary>
		protected override Color ShapeFillColor
		{
			get
			{
				Color tempColor = ((IntensityPointAnnotation)this.Annotation).ShapeFillColor;
				return tempColor;
			}
		}

		protected override LineStyle ShapeLineStyle
		{
			get
			{
				LineStyle tempColor = ((IntensityPointAnnotation)this.Annotation).ShapeLineStyle;
				return tempColor;
			}
		}

		protected override FillStyle ShapeFillStyle
		{
			get
			{
				FillStyle tempColor = ((IntensityPointAnnotation)this.Annotation).ShapeFillStyle;
				return tempColor;
			}
		}

		protected override Color ShapeLineColor
		{
			get
			{
				Color tempColor = ((IntensityPointAnnotation)this.Annotation).ShapeLineColor;
				return tempColor;
			}
		}

		#endregion
    }
}
