using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace NationalInstruments.Internal.Design.WebForms
{
    /// <summary>
    /// Provides custom behavior when ToolboxItem attempts to connect to the Document Object Model (DOM) or create an in-
    /// stance of the network library.
    /// </summary>
    [Serializable]
    internal abstract class AbstractToolboxItem : WebControlToolboxItem
    {
        /// <summary>
        /// Gets the web control configuration for the toolbox item.
        /// </summary>
        /// <returns>Web control configuration updates.</returns>
        protected abstract WebControlConfiguration GetControlConfiguration();

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the
        /// AbstractToolboxItem
        /// class.
        /// </summary>
        protected AbstractToolboxItem()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// AbstractToolboxItem
        /// class.
        /// </summary>
        /// <param name="toolType">
        /// Component type that this item creates.
        /// </param>
        protected AbstractToolboxItem(Type toolType)
            : base(toolType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AbstractToolboxItem class. Deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected AbstractToolboxItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
        #region Methods

        /// <summary>
        /// Retrieves the type of the specified name if the type can be
        /// resolved. Overriden so that we may update the web.config.
        /// </summary>
        /// <param name="host">
        /// ToolboxItem host for designer. This parameter is required only if
        /// the reference parameter is set to true.
        /// </param>
        /// <param name="assemblyName">Name of the assembly to locate.</param>
        /// <param name="typeName">Type name to locate in the specified assembly.</param>
        /// <param name="reference">
        /// If true, adds the type as a reference to the designer host. If false,
        /// only gets the type.
        /// </param>
        /// <returns>
        /// The type with the specified name, the type with the specified
        /// name if the assembly is already loaded, or null if the type
        /// does not exist.
        /// </returns>
        protected override Type GetType(
            IDesignerHost host,
            AssemblyName assemblyName,
            string typeName,
            bool reference)
        {
            // A non-short-circuit & is used, but all operands are plain booleans, so the result is
            // the same as &&. web.config is updated only when a host exists, a reference is being
            // added and the automatic update setting is on.
            if (host != null & reference && DesignUtility.AutomaticallyUpdateAspProjects)
            {
                // The configuration is updated before the base resolves the type, so the assembly
                // entries are already in web.config when the reference is added.
                this.UpdateWebConfig(host);
            }

            return base.GetType(host, assemblyName, typeName, reference);
        }

        private void UpdateWebConfig(IDesignerHost host)
        {
            if (host != null)
            {
                IWebApplication webApp = host.GetService(typeof(IWebApplication))
                    as IWebApplication;
                if (webApp != null)
                {
                    // The argument false asks for the root web.config. Nothing happens when no web
                    // application or configuration is available.
                    Configuration config = webApp.OpenWebConfiguration(false);
                    if (config != null)
                    {
                        WebControlConfiguration configUpdates = GetControlConfiguration();
                        // The file is saved only when an entry is actually missing, so repeated
                        // drops from the toolbox do not rewrite it.
                        if (configUpdates != null && configUpdates.HasUpdates(config))
                        {
                            configUpdates.ApplyUpdates(config);
                            config.Save();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
