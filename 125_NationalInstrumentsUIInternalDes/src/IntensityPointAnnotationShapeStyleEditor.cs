/*
 * Property-grid editor for an intensity point annotation's ShapeStyle. EditValue finds the
 * annotation behind the edited property and opens IntensityPointAnnotationShapeStyleEditorDialog
 * with it and the current style. The four overridden properties read the shape colors and styles
 * straight from that annotation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	internal class IntensityPointAnnotationShapeStyleEditor : ShapeStyleEditor
    {
		#region Protected properties

		/// <summary>
		/// Each of these getters casts Annotation to IntensityPointAnnotation, so Annotation must
		/// already be set to one.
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

		#region Public methods
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null)
			{
				// A null context keeps the context stored by an earlier call, and Annotation is
				// then looked up from that stored context.
				this.Context = context;
			}
			object tempStyles = value;
			ShapeStyle tempShapeStyle = value as ShapeStyle;
			if (tempShapeStyle != null)
			{
				IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (service != null)
				{
					if (this.Context != null)
					{
						this.Annotation = DesignUtility.GetInstanceOfType(this.Context.Instance, typeof(IntensityPointAnnotation)) as IntensityPointAnnotation;
					}
					using (IntensityPointAnnotationShapeStyleEditorDialog dlg = new IntensityPointAnnotationShapeStyleEditorDialog(this.Annotation, tempShapeStyle))
					{
						// Any result other than OK returns the value that came in. The same
						// happens for a value that is not a ShapeStyle and when no editor service
						// is available.
						if (service.ShowDialog(dlg) == DialogResult.OK)
						{
							tempStyles = dlg.SelectedStyle;
						}
					}
				}
			}
			return (tempStyles);

		}

		#endregion
    }
}
