using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using NationalInstruments.Design.UI.WebForms;

namespace NationalInstruments.Design.NetworkVariable.WebForms
{
    /// <summary>
    /// Toolbox item for the Network Variable Data Source control
    /// </summary>
    [Serializable]
    class NetworkVariableDataSourceToolboxItem : AbstractToolboxItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkVariableDataSourceToolboxItem"/> class
        /// </summary>
        public NetworkVariableDataSourceToolboxItem()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkVariableDataSourceToolboxItem"/> class
        /// </summary>
        public NetworkVariableDataSourceToolboxItem(Type toolType)
        : base(toolType)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkVariableDataSourceToolboxItem"/> class using serialized data.
        /// </summary>
        private NetworkVariableDataSourceToolboxItem(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }

        /// <summary>
        /// Gets the configuration of the created control.
        /// </summary>
        protected override WebControlConfiguration GetControlConfiguration()
        {
            // A new configuration is built on every call, so changes one caller makes to the
            // returned object do not carry over to the next control dropped.
            WebControlConfiguration configuration = new WebControlConfiguration();
            // Adds the network variable compilation assemblies that the page needs in order to
            // compile the dropped data source control.
            WebControlConfiguration.AddNetworkVariableCompilationAssemblies(configuration);
            return configuration;
        }
    }
}
