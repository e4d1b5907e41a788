using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// UITypeEditor for Arc objects.
    /// </summary>
    internal class ArcEditor : UITypeEditor
    {
        #region Overrides
        /// <overloads>
        /// <summary>
        /// Gets the style in which values would be edited (in a modal dialog or a drop down)
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Gets the style used by <see cref="EditValue"/>.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>
        /// that can be used to gain additional context
        /// information.</param>
        /// <returns>A <see cref="UITypeEditorEditStyle"/> value that indicates
        /// the style of editor used by
        /// <see cref="EditValue"/>. If the UITypeEditor
        /// does not support this method, then <see cref="GetEditStyle"/>
        /// will return <see cref="UITypeEditorEditStyle.None"/>.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The value is edited in a drop-down hosted by the editor service, not in a modal
            // dialog.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <overloads>
        /// <summary>
        /// Indicates whether this editor supports painting a representation of an objec's value.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Indicates whether this editor supports painting a representation of an object's value
        /// for the property browser.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>
        /// that can be used to gain additional context
        /// information.</param>
        /// <returns>True is painting is supported.</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Renders a visual representation of the arc.
        /// </summary>
        /// <param name="e">A <see cref="PaintValueEventArgs"/> that indicates what to paint
        /// and where to paint it.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            // Only Arc values are drawn here. Null or other values go to the base class, which
            // paints nothing of its own.
            if (e != null && e.Value != null && e.Value is Arc)
            {
                // We can paint
                Arc arc = (Arc)e.Value;
			
                // Both angles are negated because GDI+ measures angles clockwise while the arc
                // measures them the other way. For example, a start of 90 becomes -90, which is
                // the top of the square in GDI+.
                float startAngle = -arc.StartAngle; // Windows angles are opposite ours
                float sweepAngle = -arc.SweepAngle; // Windows angles are opposite ours

                // The pie is drawn in a square so that it stays circular inside the wide value
                // box.
                Rectangle svBounds = GraphicsUtility.GetSquareBoundsFromRectangle(e.Bounds);

                // The clip keeps the antialiased fill and outline inside the value box.
                using (GraphicsScope.CreateClipScope(e.Graphics, e.Bounds))
                {
                    // because we have an opaque background, don't draw outside into the rest of the property grid
                
                    //All drawing will be Antialias
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    //We just draw the arc shape along with the colors from the system
                    e.Graphics.FillPie(SystemBrushes.Highlight, svBounds, startAngle, sweepAngle);
                    e.Graphics.DrawPie(SystemPens.WindowText, svBounds, startAngle, sweepAngle);
                }
            }
            else
            {
                base.PaintValue(e);
            }
        }
        #endregion

        #region Editing
        /// <summary>
        /// Brings up the custom UI used to edit the arc.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>
        /// that can be used to gain additional context
        /// information.</param>
        /// <param name="provider">A service provider object from which to request
        /// editing services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>Returns an edited value.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object result = value;
            Arc arc = value as Arc;
            // Editing is attempted only with a provider and a non-null Arc. In every other case
            // the value passed in is returned unchanged.
            if (provider != null && arc != default(Arc))
            {
                // The service is stored in a field so the cancel handler can close the drop-down
                // while DropDownControl is still blocking.
                _service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (_service != null)
                {
                    using (ArcEditorUI _ui = new ArcEditorUI(arc.StartAngle, arc.SweepAngle))
                    {
                        // we need to listen to the ArcEditorUI.EditCancel so we can
                        // stop editing state.
                        _ui.Canceled += new EventHandler(OnArcEditorCanceled);
                        // This call blocks until the drop-down closes, either through the cancel
                        // handler or when the user leaves the drop-down.
                        _service.DropDownControl(_ui);
						
                        // A new Arc is built from the control's angles rather than changing the
                        // one passed in. A canceled edit returns the original value.
                        if (!_ui.EditCanceled)
                        {
                            // We are done editing, so set the value to our new value
                            result = new Arc(_ui.StartAngle, _ui.SweepAngle);
                        } 
                        // remove our event handler
                        _ui.Canceled -= new EventHandler(OnArcEditorCanceled);
                    }

                    // remove the service
                    _service = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Closes the drop-down only while an edit is active, because _service is cleared once
        /// EditValue finishes.
        /// </summary>
        private void OnArcEditorCanceled(object sender, EventArgs e)
        {
            // close the dropdown
            if (_service != null)
            {
                _service.CloseDropDown();
            }
        }
        #endregion

        private IWindowsFormsEditorService _service;
    }
}
