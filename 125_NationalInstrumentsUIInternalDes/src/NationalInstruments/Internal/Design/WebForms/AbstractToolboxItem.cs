using System;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI.Design;

namespace NationalInstruments.Internal.Design.WebForms
{
    /// <summary>
    /// The base Toolbox item class for web controls.
    /// </summary>
    [Serializable()]
    abstract class AbstractToolboxItem : System.Web.UI.Design.WebControlToolboxItem
    {
        /// <summary>
        /// Gets the configuration for a web control.
        /// </summary>
        protected abstract WebControlConfiguration GetControlConfiguration();

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        protected AbstractToolboxItem() { }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="toolType">
        /// Initialize the location of this Toolbox item with the given type.
        /// </param>
        protected AbstractToolboxItem(Type toolType) : base(toolType) { }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="info">
        /// The serialization information.
        /// </param>
        /// <param name="context">
        /// The streaming context.
        /// </param>
        protected AbstractToolboxItem(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Gets the type of class that this toolbox item references.
        /// </summary>
        /// <param name="host">
        /// The design time host.
        /// </param>
        /// <param name="assemblyName">
        /// The assembly name.
        /// </param>
        /// <param name="typeName">
        /// The type name.
        /// </param>
        /// <param name="reference">
        /// Indicates if this is the first time that the toolbox item is being used.
        /// </param>
        /// <returns>
        /// Returns the type of the class this toolbox item references.
        /// </returns>
        protected override Type GetType(IDesignerHost host, AssemblyName assemblyName, string typeName, bool reference)
        {
            // The non-short-circuit & evaluates both sides, but the three conditions still must
            // all hold. The config update runs only when the item is first referenced and the
            // automatic update option is on.
            if (host != null & reference && DesignUtility.AutomaticallyUpdateAspProjects)
            {
                UpdateWebConfig(host);
            }
            // The base lookup always runs, whether or not the configuration was updated.
            return base.GetType(host, assemblyName, typeName, reference);
        }

        /// <summary>
        /// Writes the control's required settings into the project's web.config. Each lookup can
        /// return null, and a null at any step skips the update quietly.
        /// </summary>
        private void UpdateWebConfig(IDesignerHost host)
        {
            if (host != null)
            {
                IWebApplication webApp = host.GetService(typeof(IWebApplication)) as IWebApplication;
                if (webApp != null)
                {
                    // The false argument is passed to OpenWebConfiguration on IWebApplication.
                    System.Configuration.Configuration projectConfiguration =
                        webApp.OpenWebConfiguration(false);
                    if (projectConfiguration != null)
                    {
                        WebControlConfiguration controlConfiguration = GetControlConfiguration();
                        // Saving only when HasUpdates reports changes keeps an unchanged
                        // web.config from being rewritten each time a control is added.
                        if (controlConfiguration != null && controlConfiguration.HasUpdates(projectConfiguration))
                        {
                            controlConfiguration.ApplyUpdates(projectConfiguration);
                            projectConfiguration.Save();
                        }
                    }
                }
            }
        }
    }
}
