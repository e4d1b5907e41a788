using System;
using System.Runtime.Serialization;
using NationalInstruments.Internal.Design.WebForms;
using NationalInstruments.UI.Internal.Design.WebForms;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// UI form specific ToolboxItem implementation. When this toolbox item
    /// is dragged onto the Web Form on the designer, it returns a configuration 
    /// controlConfig. Contains the necessary references to the runtime assemblies.
    /// </summary>
    [Serializable]
    internal class WebFormsToolboxItem : AbstractToolboxItem
    {
        /// <summary>
        /// The parameterless and type constructors are needed for toolbox use; the private one
        /// rebuilds the item when the toolbox deserializes it.
        /// </summary>
        public WebFormsToolboxItem()
        {
        }

        public WebFormsToolboxItem(Type toolType)
            : base(toolType)
        {
        }

        private WebFormsToolboxItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Each call builds a new configuration listing the runtime assemblies the page needs when
        /// the control is dropped.
        /// </summary>
        protected override WebControlConfiguration GetControlConfiguration()
        {
            WebControlConfiguration controlConfiguration = new WebControlConfiguration();

            UIWebControlConfiguration.AddWebFormsCompilationAssemblies(controlConfiguration);

            return controlConfiguration;
        }
    }
}
