/*
 * Edits a ScaleRangeFill's style in the property grid: it paints a small preview of the fill in
 * the grid cell and opens a modal dialog for changes. GetPaintValueSupported, PaintValue and
 * EditValue each store any non-null context they receive in _context. Painting and editing can
 * therefore still find the ScaleRangeFill when a later call passes null. The dialog opens only
 * when the fill's owner is an INumericPointer, and the chosen style replaces the value only on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Editor used to change options related to a ScaleRangeFill's
    /// ScaleRangeFillStyle, such as CenterOnMidpoint and whether or
    /// not the range fill is drawn outside or inside of the scale. 
    /// </summary>
    internal class ScaleRangeFillStyleEditor : UITypeEditor
    {
        /// <summary>
        /// Last non-null context seen; once set it is never cleared.
        /// </summary>
        private ITypeDescriptorContext _context;
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                _context = context;
            }
            // Always true, so the grid calls PaintValue for this property whatever the context.
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Context != null)
            {
                _context = e.Context;
            }
            if (_context != null)
            {
                NationalInstruments.UI.ScaleRangeFill fill = DesignUtility.GetInstanceOfType(_context.Instance, typeof(NationalInstruments.UI.ScaleRangeFill)) as NationalInstruments.UI.ScaleRangeFill;
                if (fill != null)
                {
                    // The preview is drawn from the fill itself rather than from e.Value, so it
                    // shows the fill's current settings.
                    GraphicsInternal.DrawScaleRangeFill(new ComponentDrawArgsInternal(e.Graphics,e.Bounds),fill);
                }
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the grid show an ellipsis button that leads to EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null)
            {
                _context = context;
            }
            ScaleRangeFillStyle style = value as ScaleRangeFillStyle;
            if (style != null)
            {
                IWindowsFormsEditorService editorService =
                  provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                // Without a cached context or an editor service, no dialog opens and the value
                // returns unchanged.
                if (_context != null && editorService != null)
                {
                    NationalInstruments.UI.ScaleRangeFill rangeFill = DesignUtility.GetInstanceOfType(_context.Instance, typeof(NationalInstruments.UI.ScaleRangeFill)) as NationalInstruments.UI.ScaleRangeFill;
                    // A fill whose Owner is not an INumericPointer gets no dialog, and the value
                    // returns unchanged.
                    if (rangeFill != null && rangeFill.Owner is INumericPointer)
                    {
                        using (ScaleRangeFillStyleEditorDialog dialog = new ScaleRangeFillStyleEditorDialog(
                            rangeFill.Owner as INumericPointer, rangeFill, style))
                        {
                            if (editorService.ShowDialog(dialog) == DialogResult.OK)
                            {
                                // Only OK replaces the value; cancelling returns the style that
                                // came in.
                                value = dialog.ScaleRangeFillStyle;
                            }
                        }
                    }
                }
            }
            return value;
        }
    }
}
