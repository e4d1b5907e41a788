/*
 * Base designer that seals InitializeNewComponent, so derived designers set up a new component by
 * overriding InitializeNewComponentCore. It also offers a property lookup helper and a way to open
 * a property's modal editor through DesignUtility.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

#pragma warning disable 436 /* Type conflicts with imported type */

namespace NationalInstruments.Internal.Design
{
    internal class ComponentBaseDesigner : ComponentDesigner
    {
        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            // Only InitializeNewComponentCore runs here, and the base ComponentDesigner
            // implementation is not called.
            InitializeNewComponentCore(defaultValues);
        }

        protected static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties, string propertyName)
        {
            // The string indexer of PropertyDescriptorCollection returns null when no property has
            // that name.
            PropertyDescriptor propertyDescriptor = properties[propertyName];
            return propertyDescriptor;
        }

        protected virtual void InitializeNewComponentCore(IDictionary defaultValues)
        { }

        protected void LaunchModalPropertyEditor(string propertyName)
        {
            DesignUtility.LaunchEditor(Component, propertyName);
        }
    }
}
