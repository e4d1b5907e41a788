using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Represents a Web Forms control in the toolbox.
    /// </summary>
    [Serializable]
    internal class WebFormsToolboxItem : AbstractToolboxItem
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public WebFormsToolboxItem()
            : base()
        {
        }

        /// <summary>
        /// Initializes an instance of this class with the specifed type of tool to be used when the instance is placed on a form.
        /// </summary>
        /// <param name="toolType">The type of tool the toolbox item will create when it is placed on a form.</param>
        public WebFormsToolboxItem(Type toolType)
            : base(toolType)
        {
        }

        /// <summary>
        /// Needed because the class is serializable, so the base state can be restored from the
        /// serialized data.
        /// </summary>
        private WebFormsToolboxItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets a WebControlConfiguration for the ToolboxItem.
        /// </summary>
        protected override WebControlConfiguration GetControlConfiguration()
        {
            // A new configuration is built on each call, so changes made by one caller do not
            // reach others.
            WebControlConfiguration config = new WebControlConfiguration();
            // Adds the Web Forms compilation assemblies that the toolbox controls need.
            WebControlConfiguration.AddWebFormsCompilationAssemblies(config);
            return config;
        }
    }
}
