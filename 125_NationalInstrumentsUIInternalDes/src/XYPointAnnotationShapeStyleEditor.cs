using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Class to support XYPointAnnotationShapeStyle editor.
    /// </summary>
    internal class XYPointAnnotationShapeStyleEditor : ShapeStyleEditor 
    {        
        /// <summary>
        /// Gets the color used as the background color for the point annotation icon.
        /// </summary>
        protected override Color ShapeFillColor
        {
            get
            {
                // The cast assumes Annotation is an XYPointAnnotation; it throws if the annotation
                // is another type or was never set.
                return ((XYPointAnnotation)this.Annotation).ShapeFillColor;
            }
        }

        /// <summary>
        /// Gets the style of line used to stroke the point annotation icon.
        /// </summary>
        protected override LineStyle ShapeLineStyle
        {
            get
            {
                return ((XYPointAnnotation)this.Annotation).ShapeLineStyle;
            }
        }

        /// <summary>
        /// Gets the style used to fill the point annotation icon.
        /// </summary>
        protected override FillStyle ShapeFillStyle
        {
            get
            {
                return ((XYPointAnnotation)this.Annotation).ShapeFillStyle;
            }
        }

        /// <summary>
        /// Gets the color used to stroke the annotation point icon.
        /// </summary>
        protected override Color ShapeLineColor
        {
            get
            {
                return ((XYPointAnnotation)this.Annotation).ShapeLineColor;
            }
        }

		/// <summary>
		/// The purpose is to override the base method to pass the proper
		/// annotation to the dialog so it can draw an appropriate preview.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// A null context keeps the context stored by an earlier call, so the annotation lookup
			// below can still use it.
			if (context != null)
				Context = context;

			// Set annotation property.
			object val = value;
			// Values that are not a ShapeStyle are returned unchanged without showing a dialog.
			ShapeStyle curShape = value as ShapeStyle;
			if (curShape != null)
			{			
				// Without the Windows Forms editor service no dialog is shown and the original
				// value is returned.
				IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (edSvc != null)
				{
					if (Context != null)
					{
						// Refreshes the annotation from the current instance so the dialog
						// previews with that annotation's colors and styles; null when the
						// instance is not a point annotation.
						this.Annotation = DesignUtility.GetInstanceOfType(Context.Instance, typeof(XYPointAnnotation)) as XYPointAnnotation;
					}
					
					using (XYPointAnnotationShapeStyleEditorDialog dd = new XYPointAnnotationShapeStyleEditorDialog(this.Annotation, curShape))
					{
						// A cancelled dialog leaves val as the original value, so the property
						// does not change.
						if (edSvc.ShowDialog(dd) == DialogResult.OK)
							val = dd.SelectedStyle;
					}
				}                
			}

			return val;
		}
    }
}
