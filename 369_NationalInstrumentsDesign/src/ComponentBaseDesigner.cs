/*
 * Designer base that sends new-component setup through an overridable hook and opens a named
 * property's modal editor on the designed component.
 */
namespace NationalInstruments.Design
{
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    internal class ComponentBaseDesigner : ComponentDesigner
    {
        /// <summary>
        /// Sealed, so subclasses customize creation only by overriding InitializeNewComponentCore;
        /// the base ComponentDesigner setup is not invoked from here.
        /// </summary>
        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            this.InitializeNewComponentCore(defaultValues);
        }

        protected virtual void InitializeNewComponentCore(IDictionary defaultValues)
        {
        }

        protected void LaunchModalPropertyEditor(string propertyName)
        {
            DesignUtility.LaunchEditor(this.Component, propertyName);
        }
    }
}
