using System;
using System.Web.UI;
using System.Web.UI.Design;
using System.Configuration;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Reflection;
using NationalInstruments.Common;

#pragma warning disable 0419 // ambiguous reference in cref attribute

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// A basic implementation of System.Web.UI.Design.WebControlToolboxItem
    /// which contains boilerplate serialization code so that all other necessary
    /// toolbox item classes for the web UI do not have duplicate serialization code.
    /// </summary>
    [Serializable]
    internal abstract class AbstractToolboxItem : WebControlToolboxItem
    {
        /// <summary>
        /// Default parameterless constructor.
        /// </summary>
        protected AbstractToolboxItem()
        {
        }
        /// <summary>
        /// Must be overridden to return a WebControlConfiguration object that describes
        /// what configuration changes will need to be taken on a web.config file to ensure
        /// that a web application containing a given web UI will be able to run.
        /// </summary>
        /// <returns>A WebControlConfiguration object.</returns>
        protected abstract WebControlConfiguration GetControlConfiguration();

        /// <summary>
        /// Initializes a new instance of the AbstractToolboxItem class.
        /// </summary>
        /// <param name="toolType">The type of control being added to the toolbox.</param>
        protected AbstractToolboxItem(Type toolType): base(toolType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AbstractToolboxItem class.
        /// </summary>
        /// <param name="info">A System.Runtime.Serialization.SerializationInfo object that contains the information to use to deserialize a AbstractToolboxItem object.</param>
        /// <param name="context">A System.Runtime.Serialization.StreamingContext object that indicates where the binary stream to be deserialized is located.</param>
        protected AbstractToolboxItem(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        /// <summary>
        /// Gets the type corresponding to the current toolbox item, in the context of the specified host.
        /// </summary>
        /// <remarks>
        /// When automatic updating of ASP.NET projects is enabled, the web.config of
        /// the web application is updated first.
        /// </remarks>
        /// <param name="host">The host of the current item.</param>
        /// <param name="assemblyName">The assembly name.</param>
        /// <param name="typeName">The type name.</param>
        /// <param name="reference">If true, an assembly load via reference; if false, via load from.</param>
        protected override Type GetType(IDesignerHost host, AssemblyName assemblyName, string typeName, bool reference)
        {
            // The web.config update only happens when automatic updating is turned on and a host
            // is present, and it runs before the type is resolved.
            if (DesignUtility.AutomaticallyUpdateAspProjects && host != null)
            {
                UpdateWebConfig(host);
            }
            
            return base.GetType(host, assemblyName, typeName, reference);
        }

        /// <summary>
        /// Updates the web.config file of the web application in which the control using
        /// this toolbox item is being utilized. Each WebUI toolbox item must implement the
        /// GetControlConfiguration method so that it can be utilized by all other WebUI
        /// toolbox items.              
        /// </summary>
        /// <param name="host">The designer host that allows us to access
        /// services from Visual Studio.</param>
        private void UpdateWebConfig(IDesignerHost host)
        {            
            if (host != null)
            {
                // This following call should return you the web.config Configuration object.
                IWebApplication webApplication = host.GetService(typeof(IWebApplication)) as IWebApplication;

                if (webApplication != null)
                {
                    //Now open the web.config for Write access.
                    Configuration config = webApplication.OpenWebConfiguration(false);

                    if (config != null)
                    {
                        WebControlConfiguration webConfig = GetControlConfiguration();

                        if (webConfig != null)
                        {
                            // The file is saved only when something changes, so dropping the same
                            // control again leaves web.config as it was.
                            if (webConfig.HasUpdates(config))
                            {
                                // Now update the web.config and also save the changes.
                                webConfig.ApplyUpdates(config);
                                // A failed save throws from here and ends GetType before the base
                                // type lookup runs.
                                config.Save();
                            }
                        }
                    }
                }
            }
        }
    }    
}
