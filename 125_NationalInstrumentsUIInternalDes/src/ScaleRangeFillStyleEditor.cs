/*
 * Edits a scale range fill's style through a modal dialog and paints a preview swatch of the fill.
 * GetPaintValueSupported, PaintValue and EditValue each store a non-null context in _context.
 * Painting and editing both need the ScaleRangeFill that owns the style, found from the context's
 * Instance, and a call may arrive without a context.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ScaleRangeFillStyleEditor : UITypeEditor
    {
        /// <summary>
        /// Last non-null context seen by any of the three methods; shared between calls on this
        /// editor instance.
        /// </summary>
        private ITypeDescriptorContext _context;

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                _context = context;
            }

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
                // The swatch draws the whole owning fill, not the style value passed in e.Value.
                ScaleRangeFill scaleRangeFill = DesignUtility.GetInstanceOfType(_context.Instance, typeof(ScaleRangeFill)) as ScaleRangeFill;

                if (scaleRangeFill != null)
                {
                    GraphicsInternal.DrawScaleRangeFill(new ComponentDrawArgsInternal(e.Graphics, e.Bounds), scaleRangeFill);
                }
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null)
            {
                _context = context;
            }

            ScaleRangeFillStyle scaleRangeFillStyle = value as ScaleRangeFillStyle;

            if (scaleRangeFillStyle != null)
            {
                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

                if (_context != null && editorService != null)
                {
                    ScaleRangeFill scaleRangeFill = DesignUtility.GetInstanceOfType(_context.Instance, typeof(ScaleRangeFill)) as ScaleRangeFill;

                    // The dialog needs the owning numeric pointer, so a fill with any other kind
                    // of owner leaves the value unedited.
                    if (scaleRangeFill != null && scaleRangeFill.Owner is INumericPointer)
                    {
                        using (ScaleRangeFillStyleEditorDialog scaleRangeFillStyleEditorDialog = new ScaleRangeFillStyleEditorDialog(scaleRangeFill.Owner as INumericPointer, scaleRangeFill, scaleRangeFillStyle))
                        {
                            // Only OK replaces the value; cancelling returns the style that was
                            // passed in.
                            if (editorService.ShowDialog(scaleRangeFillStyleEditorDialog) == DialogResult.OK)
                            {
                                value = scaleRangeFillStyleEditorDialog.ScaleRangeFillStyle;
                            }
                        }
                    }
                }
            }

            return value;
        }
    }
}
