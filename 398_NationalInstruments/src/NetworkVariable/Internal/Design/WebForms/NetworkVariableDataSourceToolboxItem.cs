using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Windows.Forms;

using NationalInstruments.Internal.Design.WebForms;

namespace NationalInstruments.NetworkVariable.Internal.Design.WebForms
{
    /// <summary>
    /// Provides custom behavior when ToolboxItem attempts to con-
    /// nect to the Document Object Model (DOM) or create an in-
    /// stance of the NetworkVariableDataSource.
    /// </summary>
    [Serializable]
    internal class NetworkVariableDataSourceToolboxItem : AbstractToolboxItem
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NetworkVariableDataSourceToolboxItem class.
        /// </summary>
        public NetworkVariableDataSourceToolboxItem()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// NetworkVariableDataSourceToolboxItem class.
        /// </summary>
        /// <param name="toolType">
        /// Component type that this item creates.
        /// </param>
        public NetworkVariableDataSourceToolboxItem(Type toolType)
            : base(toolType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NetworkVariableDataSourceToolboxItem
        /// class.
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private NetworkVariableDataSourceToolboxItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the web control configuration for the toolbox item.
        /// </summary>
        /// <returns>Web control configuration updates.</returns>
        protected override WebControlConfiguration GetControlConfiguration()
        {
            // Only the compilation assemblies are registered here. The tag prefix is added by the
            // designer when the component is initialized.
            WebControlConfiguration config = new WebControlConfiguration();
            NetworkVariableWebControlConfiguration.AddNetworkVariableCompilationAssemblies(config);
            return config;
        }
    }
}
