/*
 * Lets a property grid edit a ComplexDouble value in a drop-down. GetEditStyle reports the
 * drop-down style. EditValue asks the provider for the Windows Forms editor service, shows the
 * control built by CreateEditorUI, and returns that control's Value once the drop-down closes. Any
 * other type of value, or a missing provider or service, is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides an editing interface for a <seealso cref="ComplexDouble"/>.
    /// </summary>
    internal class ComplexDoubleEditor : UITypeEditor
    {
        /// <summary>
        /// Filled from the provider on each EditValue call and used only within that call.
        /// </summary>
        private IWindowsFormsEditorService _editorService;

        /// <summary>
        /// The constructor.
        /// </summary>
        public ComplexDoubleEditor()
        {
        }

        /// <see cref="UITypeEditor.GetEditStyle"/>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <see cref="UITypeEditor.EditValue"/>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null && value is ComplexDouble)
            {
                ComplexDouble originalValue = (ComplexDouble)value;
                this._editorService = 
                    provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (this._editorService != null)
                {
                    using (ComplexDoubleEditorUI complexImageEditorUI = 
                        this.CreateEditorUI(originalValue))
                    {
                        // DropDownControl returns only after the drop-down closes, so the read of
                        // Value below sees the user's final edit, or the original value if Escape
                        // restored it.
                        this._editorService.DropDownControl(complexImageEditorUI);
                        value = complexImageEditorUI.Value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Creates a <see cref="ComplexDoubleEditorUI"/> based on the current value.
        /// </summary>
        /// <param name="value">The initial complex value.</param>
        /// <returns>Returns the newly created <see cref="ComplexDoubleEditorUI"/>.</returns>
        protected virtual ComplexDoubleEditorUI CreateEditorUI(ComplexDouble value)
        {
            // Virtual so a derived editor can supply its own control; EditValue disposes whatever
            // control is returned here.
            return new ComplexDoubleEditorUI(value);
        }
    }
}
