using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.Internal.Design.WebForms;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    #region AbstractControlDesigner class

    /// <summary>
    /// Abstract designer class for UI Web Controls who are also user controls.
    /// </summary>
    internal abstract class AbstractControlDesigner : ControlDesigner
    {
        #region Constructor

        /// <summary>
        /// Constructs the AbstractControlDesigner, responsible for the design time
        /// functionality of UI controls for Web.
        /// </summary>
        protected AbstractControlDesigner() : base()
        {
        }

        #endregion

        #region ControlDesigner

        /// <summary>
        /// Associates the component with the designer so the designer can access runtime services.
        /// </summary>
        /// <param name="component">The component with which to associate the designer.</param>
        public override void Initialize(IComponent component)
        {
            // The base must run first, because RootDesigner and the services used below depend on
            // the designer having been initialized.
            base.Initialize(component);
            // web.config is updated before sub-objects are sited, so that it is already current
            // when the components join the container.
            if (NationalInstruments.Internal.Design.DesignUtility.AutomaticallyUpdateAspProjects)
            {
                // update the web.config for this project if its out of date. Do it before siting the subobjects.
                UpdateWebConfig();
            }
            // if the designer is loading (just dropped from the toolbox or just doing a design surface load)
            // dont' add the subcomponents to the site yet. it'll cause them to take on a new name which due
            // to serialization problems (see TrackInstanceCreation) we could get naming problems and duplicate
            // components could be serialized with the same name.
            if (RootDesigner != null && RootDesigner.IsLoading)
            {
                // While loading, the sub-objects are taken out of the container and put back on
                // LoadComplete; siting them now would rename them and could serialize duplicate
                // names.
                UnsiteSubObjects(component);
                RootDesigner.LoadComplete += new EventHandler(this.OnDesignerLoadComplete);
            }
            else
            {
                SiteSubObjects(component);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && RootDesigner != null)
            {
                RootDesigner.LoadComplete -= new EventHandler(this.OnDesignerLoadComplete);
            }
            // remove the subcomponents from the site.
            UnsiteSubObjects(this.Component);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when the designer tells us its finished with its load, we can add the subcomponents to the site now.
        /// </summary>
        protected virtual void OnDesignerLoadComplete(object sender, EventArgs e)
        {
            IComponent component = this.Component;
            if (component != null)
            {
                if (RootDesigner != null)
                {
                    // The handler unsubscribes itself, so it runs at most once per subscription.
                    // Removing a new delegate works because delegate equality compares target and
                    // method.
                    RootDesigner.LoadComplete -= new EventHandler(OnDesignerLoadComplete);
                }
                SiteSubObjects(component);
            }
        }

        /// <summary>
        /// Sites all the objects in this component if the designer is not loading.
        /// </summary>
        /// <param name="component">The component to add.</param>
        /// <remarks>Use this function if you are adding a subobject after the initializenewcomponent.</remarks>
        protected void SiteSubObjectsIfDesignerLoaded(IComponent component)
        {
            // While loading, this does nothing; the LoadComplete handler registered in Initialize
            // sites the objects instead.
            if (component != null && RootDesigner != null && !RootDesigner.IsLoading)
            {
                SiteSubObjects(component);
            }
        }

        /// <summary>
        /// Gets a webConfiguration object that represents the entries that need to be present so the page works at runtime.
        /// This is used during site load to determine if project needs to change.
        /// </summary>
        protected virtual WebControlConfiguration GetControlConfiguration()
        {
            // Create the new configuration
            WebControlConfiguration newConfiguration = new WebControlConfiguration();

            UIWebControlConfiguration.AddWebFormsCompilationAssemblies(newConfiguration);

            // Both assemblies are mapped to the "ni" tag prefix under their own namespaces, so
            // markup can use either one with the same prefix.
            newConfiguration.AddTagPrefixEntry("ni", "NationalInstruments.UI", typeof(IControlBase).Assembly);
            newConfiguration.AddTagPrefixEntry("ni", "NationalInstruments.UI.WebForms", typeof(NationalInstruments.UI.WebForms.ControlBase).Assembly);
            return newConfiguration;
        }

        /// <summary>
        /// Updates the web.config of the web application if it lacks entries the controls need at runtime.
        /// </summary>
        private void UpdateWebConfig()
        {
            IWebApplication webApplication = this.GetService(typeof(IWebApplication)) as IWebApplication;
            if (webApplication != null)
            {
                System.Configuration.Configuration config = webApplication.OpenWebConfiguration(false);
                if (config != null)
                {
                    WebControlConfiguration configuration = GetControlConfiguration();
                    // check if it is out of date.
                    if (configuration != null && configuration.HasUpdates(config))
                    {
                        configuration.ApplyUpdates(config);
                        config.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the subobjects for this component to the container.
        /// </summary>
        protected void SiteSubObjects(IComponent component)
        {
            ProcessSubObjects(component, new ContainerAction(ContainerAddAction));
        }

        /// <summary>
        /// Removes the subobjects from the container.
        /// </summary>
        protected void UnsiteSubObjects(IComponent component)
        {
            ProcessSubObjects(component, new ContainerAction(ContainerRemoveAction));
        }

        private void ProcessSubObjects(IComponent component, ContainerAction action)
        {
            if (component != null)
            {
                // get the container.
                IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null && host.Container != null)
                {
                    ProcessSubObjectsRecursive(host.Container, component, action);
                }
            }
        }

        private static void ProcessSubObjectsRecursive(IContainer container, IComponent component, ContainerAction action)
        {
            if (container != null && component != null && action != null)
            {
                // don't add it to the site if its a user control (ie a control embedded in a control.)
                if (!(component is Control))
                {
                    action(container, component);
                }
                // Only collections that are both serialized and not design-time-only are walked,
                // so sited objects match what is persisted.
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(component))
                {
                    // if the property is a collection and its not a design time only or non serialized one...
                    if (typeof(ICollection).IsAssignableFrom(pd.PropertyType) && !pd.DesignTimeOnly && pd.SerializationVisibility != DesignerSerializationVisibility.Hidden)
                    {
                        // A collection whose getter throws is skipped, and the walk continues with
                        // the next property. Children that are not IComponent are ignored.
                        try
                        {
                            ICollection children = pd.GetValue(component) as ICollection;
                            if (children != null)
                            {
                                // for each child in the collection add it and all its children.
                                foreach (object child in children)
                                {
                                    IComponent childComponent = child as IComponent;
                                    if (childComponent != null)
                                    {
                                        // Recursion follows nested collections to any depth. A
                                        // component reachable from two paths is processed once for
                                        // each path.
                                        ProcessSubObjectsRecursive(container, childComponent, action);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Called by ProcessSubObjectsRecursive if we should add the component.
        /// </summary>
        /// <param name="container">The container to add the component to.</param>
        /// <param name="component">The component to add to the container.</param>
        private static void ContainerAddAction(IContainer container, IComponent component)
        {
            if (container != null && component != null)
            {
                container.Add(component);
            }
        }

        /// <summary>
        /// Called by ProcessSubObjectsRecursive if we should remove the component.
        /// </summary>
        /// <param name="container">The container to remove the component from.</param>
        /// <param name="component">The component to remove from the containter.</param>
        private static void ContainerRemoveAction(IContainer container, IComponent component)
        {
            if (container != null && component != null)
            {
                container.Remove(component);
            }
        }

        /// <summary>
        /// Delegate defining a method to be called on a child of a component
        /// </summary>
        /// <param name="container">The container within which the components reside</param>
        /// <param name="component">The component to be acted upon</param>
        private delegate void ContainerAction(IContainer container, IComponent component);
    }

    #endregion
}
