using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Base designer class for component designers.
    /// </summary>
    internal class ComponentBaseDesigner : ComponentDesigner
    {
        /// <summary>
        /// Initializes a new instance of the ComponentBaseDesigner class.
        /// </summary>
        public ComponentBaseDesigner()
        {
        }

        /// <summary>
        /// Initializes the given component with the given values.
        /// </summary>
        /// <param name="defaultValues">An IDictionary of name/value pairs to set on the object.</param>
        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            // Sealed so derived designers hook InitializeNewComponentCore instead; the base
            // ComponentDesigner implementation is not called here.
            InitializeNewComponentCore(defaultValues);
        }

        /// <summary>
        /// Returns the PropertyDescriptor for the specified object
        /// property.
        /// </summary>
        /// <param name="properties">Property descriptors collection.</param>
        /// <param name="propertyName">Name of the property to retrieve.</param>
        /// <returns>The PropertyDescriptor for the specified property.</returns>
        protected static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties, string propertyName)
        {
            // Returns null for an unknown name; the assert flags that only in debug builds, so
            // callers must still handle null in release.
            PropertyDescriptor property = properties[propertyName];
            Debug.Assert(property != null, "No PropertyDescriptor for {0}".FormatInvariant(propertyName));
            return property;
        }

        /// <summary>
        /// Initializes a newly created component with the specified default values.
        /// </summary>
        /// <param name="defaultValues">An IDictionary of name/value pairs to set on the object.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "0#", Justification = "Derived types omit.")]
        protected virtual void InitializeNewComponentCore(IDictionary defaultValues)
        {
        }

        /// <summary>
        /// Launches a modal property editor for a specific property.
        /// </summary>
        /// <param name="propertyName">Name of the property to launch a modal property editor for.</param>
        protected void LaunchModalPropertyEditor(string propertyName)
        {
            // The editor is opened against the designed component, so propertyName must name one
            // of its properties.
            DesignUtility.LaunchEditor(Component, propertyName);
        }
    }
}
