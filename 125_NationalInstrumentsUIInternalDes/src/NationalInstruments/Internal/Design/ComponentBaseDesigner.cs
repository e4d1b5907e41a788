/*
 * Gives component designers a fixed entry point for setting up a new component, plus two small
 * helpers. InitializeNewComponent is sealed and only calls the virtual InitializeNewComponentCore,
 * so subclasses customize setup by overriding that core method, whose default does nothing.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using NationalInstruments;


namespace NationalInstruments.Internal.Design
{
    internal class ComponentBaseDesigner : System.ComponentModel.Design.ComponentDesigner
    {
        #region InitializeNewComponent

        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            // The defaultValues dictionary is passed on unchanged, and the base
            // ComponentDesigner.InitializeNewComponent is not called here.
            InitializeNewComponentCore(defaultValues);
        }

        #endregion

        #region Helper methods

        protected static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties, string propertyName)
        {
            // The collection's string indexer returns null when no property has that name, so
            // callers can receive null.
            PropertyDescriptor propertyDescriptor = properties[propertyName];
            return propertyDescriptor;
        }

        protected virtual void InitializeNewComponentCore(IDictionary defaultValues)
        {
        }

        /// <summary>
        /// Launches a modal property editor for the specified property.
        /// </summary>
        protected void LaunchModalPropertyEditor(string propertyName)
        {
            DesignUtility.LaunchEditor(this.Component, propertyName);
        }

        #endregion
    }
}
