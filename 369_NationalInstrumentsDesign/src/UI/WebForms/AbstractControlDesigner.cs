/*
 * Web Forms designer base that keeps a control's sub-object components in the designer host's
 * container and registers the control library in web.config. Initialize sites the sub-objects at
 * once. While the root designer is still loading, it instead unsites them and waits for
 * LoadComplete. Dispose unsites them again. Siting walks the component's collection properties
 * recursively, adding or removing each IComponent it finds through one shared ContainerAction
 * delegate.
 */
namespace NationalInstruments.Design.UI.WebForms
{
	#region Using Directives

	// Base Api
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Configuration;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.WebControls;

	using NationalInstruments;
	using NationalInstruments.Design;
	using NationalInstruments.UI;
	using NationalInstruments.UI.WebForms;
	using NationalInstruments.Restricted;

	#endregion

	internal abstract class AbstractControlDesigner : ControlDesigner
	{
		protected AbstractControlDesigner()
		{}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Make sure the web.config is updated with the UI namespace info
			if(DesignUtility.AutomaticallyUpdateAspProjects)
				this.UpdateWebConfig();

			// When we first load the designer's host container may be empty and sub-objects may not be added.
			// Set up to detect when the designer is ready.  Otherwise, we can site sub objects right away.
			if(RootDesigner != null && RootDesigner.IsLoading)
			{
				UnsiteSubObjects(component);
				RootDesigner.LoadComplete += new EventHandler(this.OnDesignerLoadComplete);
			}
			else
				SiteSubObjects(component);
		}

		protected override void Dispose(bool disposing)
		{
			// Removing a new delegate works because delegate equality compares target and method;
			// it does nothing if OnDesignerLoadComplete already removed itself.
			if(disposing && RootDesigner != null)
				RootDesigner.LoadComplete -= new EventHandler(this.OnDesignerLoadComplete);
			UnsiteSubObjects(this.Component);
			base.Dispose(disposing);
		}

		protected virtual void OnDesignerLoadComplete(object sender, EventArgs e)
		{
			if(this.Component != null)
			{
				// Unsubscribes before siting so the handler acts once per designer.
				if(RootDesigner != null)
					RootDesigner.LoadComplete -= new EventHandler(OnDesignerLoadComplete);

				SiteSubObjects(this.Component);
			}
		}

		/// <summary>
		/// Unlike Initialize, this does nothing when RootDesigner is null or still loading.
		/// </summary>
		protected void SiteSubObjectsIfDesignerLoaded(IComponent component)
		{
			if(component != null && RootDesigner != null && !RootDesigner.IsLoading)
				SiteSubObjects(component);
		}
		
		protected virtual WebControlConfiguration GetControlConfiguration()
		{
			WebControlConfiguration config = new WebControlConfiguration();
			WebControlConfiguration.AddWebFormsCompilationAssemblies(config);
			// Both namespaces share the "ni" tag prefix, each mapped to the assembly that defines
			// the named type, so controls from either namespace are used under one prefix.
			config.AddTagPrefixEntry("ni", "NationalInstruments.UI", typeof(IControlBase).Assembly);
			config.AddTagPrefixEntry("ni", "NationalInstruments.UI.WebForms", typeof(ControlBase).Assembly);
			return config;
		}

		private void UpdateWebConfig()
		{
			IWebApplication webApp = this.GetService(typeof(IWebApplication)) as IWebApplication;

			if(webApp != null)
			{
				Configuration config = webApp.OpenWebConfiguration(false);
				if(config != null)
				{
					WebControlConfiguration controlConfig = GetControlConfiguration();
					// HasUpdates is checked first so web.config is written only when some entry is
					// missing.
					if(controlConfig != null && controlConfig.HasUpdates(config))
					{
						controlConfig.ApplyUpdates(config);
						config.Save();
					}
				}
			}
		}

		private delegate void ContainerAction(IContainer container, IComponent component);

		protected void SiteSubObjects(IComponent component)
		{
			this.ProcessSubObjects(component, new ContainerAction(ContainerAddAction));
		}

		protected void UnsiteSubObjects(IComponent component)
		{
			this.ProcessSubObjects(component, new ContainerAction(ContainerRemoveAction));
		}

		private void ProcessSubObjects(IComponent component, ContainerAction action)
		{
			if(component != null)
			{
				// Without an IDesignerHost that has a container, nothing is added or removed.
				IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if(host != null && host.Container != null)
					AbstractControlDesigner.ProcessSubObjectsRecursive(host.Container, component, action);
			}
		}

		private static void ProcessSubObjectsRecursive(IContainer container, IComponent component, ContainerAction action)
		{
			if(container != null && component != null && action != null)
			{
				// Prevent recusion in the case of HTML controls siting controls who are simple managed objects
				if(!(component is Control))
					action(container, component);
				
				// Iterate through each of the components children to site them
				foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(component))
				{
					// Only collection properties that are serialized and not design-time only are
					// walked, and only members that are IComponent are visited.
					if(typeof(ICollection).IsAssignableFrom(pd.PropertyType) && !pd.DesignTimeOnly && (pd.SerializationVisibility != DesignerSerializationVisibility.Hidden))
					{
						try
						{
							ICollection collection = pd.GetValue(component) as ICollection;
							if(collection != null)
							{
								foreach(object obj in collection)
								{
									if(obj is IComponent)
										AbstractControlDesigner.ProcessSubObjectsRecursive(container, (IComponent)obj, action);
								}
							}
						}
						catch // Some properties (i.e. EventHandlerList) can thow exceptions on attempting to get collection.
						{}
					}
				}
			}
		}

		private static void ContainerAddAction(IContainer container, IComponent component)
		{
			if(container != null && component != null)
				container.Add(component);
		}

		private static void ContainerRemoveAction(IContainer container, IComponent component)
		{
			if(container != null && component != null)
				container.Remove(component);
		}
	}
}
