using System;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// An editor for an <see cref="AnnotationCaptionAlignment"/>.
	/// </summary>
	internal class AnnotationCaptionAlignmentEditor : UITypeEditor
	{
		/// <summary>
		/// Gets a value indicating what kind of UI is displayed when editing values.
		/// </summary>
		/// <param name="context">The component's context.</param>
		/// <returns>Returns UITypeEditorEditStyle.Modal.</returns>	
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Indicates whether the value should be presented graphically, or if the value's ToString() method supplies 
		/// the best presentation.
		/// </summary>
		/// <param name="context">The component's context.</param>
		/// <returns>Returns true to display the graphically.</returns>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Paints the value in a representative, graphical way.
		/// </summary>
		/// <param name="e">A <see cref="PaintValueEventArgs"/> that has information about the 
		/// value to display.</param>
		public override void PaintValue(PaintValueEventArgs e)
		{
			AnnotationCaptionAlignment alignment = e.Value as AnnotationCaptionAlignment;
			if(null != alignment)
			{
				// Use the bounds alignment editor to draw.
				BoundsAlignmentEditor editor = new BoundsAlignmentEditor();
				// The caption alignment's inner Alignment is passed on with the same context,
				// graphics and bounds, so the thumbnail matches the bounds alignment editor.
				PaintValueEventArgs args = new PaintValueEventArgs(e.Context, alignment.Alignment, e.Graphics, e.Bounds);
				editor.PaintValue(args);
			}
			else
			{
				// Values of another type fall back to the base painting.
				base.PaintValue(e);
			}
		}

		/// <summary>
		/// Called when the editor should be shown.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="provider">The provider.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The edited value, which should be the same type as the object to edit.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object returnValue = value;
			AnnotationCaptionAlignment alignment = value as AnnotationCaptionAlignment;
			// Without an alignment value, provider or editor service, the base editor decides the
			// result; a missing service keeps the original value.
			if(null != value && null != alignment && null != provider)
			{
				IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if(null != editorService)
				{
					// ComplexAnnotation and IntensityAnnotation each get their own dialog and are
					// tested before the general case; a null context also uses the general dialog.
					if(null != context && context.Instance is ComplexAnnotation)
					{
						// Show the modal dialog for a complex annotation.
						using(ComplexAnnotationCaptionAlignmentEditorUI featurePlotEditor = new ComplexAnnotationCaptionAlignmentEditorUI(context, alignment))
						{
							// Cancelling the dialog leaves returnValue as the original alignment.
							if(DialogResult.OK == editorService.ShowDialog(featurePlotEditor))
								returnValue = featurePlotEditor.SelectedValue;
						}
					}
                    else if (null != context && context.Instance is IntensityAnnotation)
                    {
                        // Show the modal dialog for an intensity annotation.
                        using (IntensityAnnotationCaptionAlignmentEditorUI featurePlotEditor = new IntensityAnnotationCaptionAlignmentEditorUI(context, alignment))
                        {
                            if (DialogResult.OK == editorService.ShowDialog(featurePlotEditor))
                                returnValue = featurePlotEditor.SelectedValue;
                        }
                    }
					else
					{
						// Show the modal dialog for any other annotation.
						using(AnnotationCaptionAlignmentEditorUI featurePlotEditor = new AnnotationCaptionAlignmentEditorUI(context, alignment))
						{
							if(DialogResult.OK == editorService.ShowDialog(featurePlotEditor))
								returnValue = featurePlotEditor.SelectedValue;
						}
					}
				}
			}
			else
			{
				returnValue = base.EditValue (context, provider, value);
			}
			return returnValue;
		}
	}
}
