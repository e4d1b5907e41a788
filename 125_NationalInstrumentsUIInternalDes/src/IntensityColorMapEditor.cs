/*
 * Edits an intensity color map in the designer through a modal dialog. EditValue takes the
 * ColorScale that owns the map from the descriptor context, clones it and shows the clone in
 * IntensityColorMapEditorUI. When the dialog returns OK, the map entries, range, end colors, scale
 * type and interpolation flag are copied from the dialog back onto the original ColorScale. These
 * copies are wrapped in component-change notifications when a change service is available.
 * GetEditStyle makes the property grid offer this editor as a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityColorMapEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Holds the clone made by the most recent edit; it is handed to the dialog and never
        /// written back to the control itself.
        /// </summary>
        private ColorScale _colorScale;
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            // The edited value must be an IntensityColorMap and both context and provider must be
            // present, otherwise editing falls through to the base editor.
            IntensityColorMap colorMap = value as IntensityColorMap;

            if (colorMap != null &&
                provider != null &&
                context != null)
            {
                // The change service is optional; if it is missing, the results are still applied,
                // only without notifications.
                IComponentChangeService compService = provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                System.Windows.Forms.Design.IWindowsFormsEditorService editorService =
                    provider.GetService(
                    typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;

                /// Cast the context instance to ColorScale.
                ColorScale colorScale = context.Instance as ColorScale;

                // Without an owning ColorScale or a dialog service nothing is shown or changed,
                // and the original value is returned as is.
                if (colorScale != null && editorService != null)
                {
                    /// Clone the colorscale; do not display directly on the control.
                    _colorScale = colorScale.Clone() as ColorScale;

                    // The dialog works on the clone, so cancelling leaves the control untouched;
                    // the using block disposes the form after the dialog closes.
                    using (IntensityColorMapEditorUI editWindow = new IntensityColorMapEditorUI(_colorScale))
                    {
                        if (editorService.ShowDialog(editWindow) == DialogResult.OK)
                        {
                            // Each property change is bracketed by OnComponentChanging and
                            // OnComponentChanged so the designer host learns of it, for example
                            // for undo and serialization.
                            if (compService != null)
                            {
                                PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(colorScale);

                                #region ColorMap

                                // The color map is always replaced, even when unchanged, while the
                                // later properties are only touched and reported when their values
                                // differ.
                                PropertyDescriptor member = propertyDescriptors["ColorMap"];
                                compService.OnComponentChanging(colorScale,
                                     member);

                                // Clearing first makes the dialog's entries replace the existing
                                // ones instead of being appended, and keeps the same ColorMap
                                // instance attached to the scale.
                                colorScale.ColorMap.Clear();
                                colorScale.ColorMap.AddRange((editWindow.ColorScale.ColorMap));

                                compService.OnComponentChanged(colorScale,
                                     member,
                                     colorMap,
                                     colorScale.ColorMap);

                                #endregion

                                #region Range

                                // In this branch the new range is taken from the dialog's own
                                // Range property rather than from its ColorScale.
                                if (colorScale.Range != editWindow.Range)
                                {
                                    member = propertyDescriptors["Range"];
                                    compService.OnComponentChanging(colorScale, member);
                                    // The old value is captured before assignment so the changed
                                    // notification can report both the old and the new range.
                                    Range oldRange = colorScale.Range;
                                    colorScale.Range = editWindow.Range;
                                    compService.OnComponentChanged(colorScale,
                                         member,
                                         oldRange,
                                         colorScale.Range);
                                }
                                #endregion

                                #region LowColor

                                // For example, if LowColor was Blue and the dialog left it Blue,
                                // no notification is raised and the property is not reassigned.
                                if (colorScale.LowColor != editWindow.ColorScale.LowColor)
                                {
                                    member = propertyDescriptors["LowColor"];
                                    compService.OnComponentChanging(colorScale,
                                         member);
                                    Color oldLowColor = colorScale.LowColor;
                                    colorScale.LowColor = editWindow.ColorScale.LowColor;
                                    compService.OnComponentChanged(colorScale,
                                         member,
                                         oldLowColor,
                                         colorScale.LowColor);
                                }

                                #endregion

                                #region HighColor

                                if (colorScale.HighColor != editWindow.ColorScale.HighColor)
                                {
                                    member = propertyDescriptors["HighColor"];
                                    compService.OnComponentChanging(colorScale,
                                         member);
                                    Color oldHighColor = colorScale.HighColor;
                                    colorScale.HighColor = editWindow.ColorScale.HighColor;
                                    compService.OnComponentChanged(colorScale,
                                         member,
                                         oldHighColor,
                                         colorScale.HighColor);
                                }

                                #endregion

                                #region ScaleType

                                // Scale type is applied after the range and end colors, following
                                // the same compare, notify and assign pattern.
                                if (colorScale.ScaleType != editWindow.ColorScale.ScaleType)
                                {

                                    member = propertyDescriptors["ScaleType"];
                                    compService.OnComponentChanging(colorScale,
                                         member);
                                    NationalInstruments.UI.ScaleType oldScaleType = colorScale.ScaleType;
                                    colorScale.ScaleType = editWindow.ColorScale.ScaleType;
                                    compService.OnComponentChanged(colorScale,
                                         member,
                                         oldScaleType,
                                         colorScale.ScaleType);
                                }

                                #endregion

                                #region InterpolateColor

                                if (colorScale.InterpolateColor != editWindow.ColorScale.InterpolateColor)
                                {
                                    member = propertyDescriptors["InterpolateColor"];
                                    compService.OnComponentChanging(colorScale,
                                         member);
                                    bool oldInterpolateColor = colorScale.InterpolateColor;
                                    colorScale.InterpolateColor = editWindow.ColorScale.InterpolateColor;
                                    compService.OnComponentChanged(colorScale,
                                         member,
                                         oldInterpolateColor,
                                         colorScale.InterpolateColor);
                                }

                                #endregion

                            }
                            else
                            {
                                // Without a change service every value is assigned unconditionally
                                // and no notifications are raised.
                                colorScale.ColorMap.Clear();
                                colorScale.ColorMap.AddRange(editWindow.ColorScale.ColorMap);

                                /// Update end colors.
                                colorScale.LowColor = editWindow.ColorScale.LowColor;
                                colorScale.HighColor = editWindow.ColorScale.HighColor;
                                colorScale.InterpolateColor = editWindow.ColorScale.InterpolateColor;

                                // Here the range is read from the dialog's ColorScale, unlike the
                                // notifying branch above.
                                colorScale.Range = editWindow.ColorScale.Range;
                                colorScale.ScaleType = editWindow.ColorScale.ScaleType;
                            }
                        }
                    }
                }
            }
            else
            {
                // Inputs that cannot be handled here are passed unchanged to the default
                // UITypeEditor behavior.
                return base.EditValue(context, provider, value);
            }

            // The same object is returned because the results are written into the existing
            // ColorScale's members rather than replacing the property value.
            return value;
        }

        /// <summary>
        /// Modal makes the property grid show an ellipsis button that calls EditValue.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
    }
}
