/*
 * Edits Arc values in the property grid through a drop-down ArcEditorUI seeded with the current
 * start and sweep angles, and paints a pie-shaped preview of the arc. EditValue asks the provider
 * for IWindowsFormsEditorService and keeps it in _service while the drop-down is open. This lets
 * the Canceled handler close the drop-down, since DropDownControl does not return until it closes.
 * A new Arc is built from the UI's angles only when the edit was not canceled.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class ArcEditor : UITypeEditor
    {
        /// <summary>
        /// Set only inside EditValue and cleared once the drop-down has closed, so
        /// OnArcEditorCanceled sees null outside an edit.
        /// </summary>
        private IWindowsFormsEditorService _service;

        /// <summary>
        /// Returns the editor Style, DropDown
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Tells the Editor support for PaintValue
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Paints a preview of the arc.
        /// </summary>
        /// <param name="e"></param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e != null && e.Value != null && e.Value is Arc)
            {
                Arc arc = (Arc)e.Value;
                // GDI+ measures pie angles clockwise with y pointing down, so an Arc with
                // StartAngle 90 is drawn at -90, pointing up instead of down.
                float startAngle = -arc.StartAngle;
                float sweepAngle = -arc.SweepAngle;

                // FillPie in a non-square rectangle draws an elliptical wedge, so the preview is
                // drawn in a square taken from the cell bounds.
                Rectangle rect = GraphicsUtility.GetSquareBoundsFromRectangle(e.Bounds);
                using (NationalInstruments.Restricted.GraphicsScope.CreateClipScope(e.Graphics, e.Bounds))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // Filled first and outlined second, so the outline stays visible on top of the
                    // fill.
                    e.Graphics.FillPie(SystemBrushes.Highlight, rect, startAngle, sweepAngle);
                    e.Graphics.DrawPie(SystemPens.WindowText, rect, startAngle, sweepAngle);
                }
            }
            else
            {
                // Null or non-Arc values fall back to the default painting.
                base.PaintValue(e);
            }
        }

        /// <summary>
        /// Edits the value.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
        IServiceProvider provider, object value)
        {
            object returnValue = value;

            // Without a provider, or for a non-Arc value, the value is returned unchanged.
            if (null != provider && value is Arc)
            {
                Arc currValue = (Arc)value;
                _service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (_service != null)
                {
                    using (ArcEditorUI editorUI = new ArcEditorUI(currValue.StartAngle, currValue.SweepAngle))
                    {
                        // The UI raises Canceled to have the open drop-down closed through
                        // _service.
                        editorUI.Canceled += new EventHandler(this.OnArcEditorCanceled);

                        _service.DropDownControl(editorUI);
                        // A canceled edit returns the original object. An accepted edit returns a
                        // new Arc rather than changing the existing one.
                        if (!editorUI.EditCanceled)
                        {
                            returnValue = new Arc(editorUI.StartAngle, editorUI.SweepAngle);
                        }
                        // Detached before the UI is disposed so the editor holds no handler on it.
                        editorUI.Canceled -= new EventHandler(this.OnArcEditorCanceled);
                    }
                    _service = null;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Handler for the ArcEditor's Cancel event, closes the drop down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnArcEditorCanceled(object sender, EventArgs e)
        {
            // Guards against Canceled firing when no edit is in progress.
            if (_service != null)
            {
                _service.CloseDropDown();
            }
        }
    }
}
