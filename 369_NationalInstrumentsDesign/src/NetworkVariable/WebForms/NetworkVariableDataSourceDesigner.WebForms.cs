using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Web.UI;
using System.ComponentModel.Design;

using NationalInstruments.NetworkVariable.WebForms;
using NationalInstruments.NetworkVariable;
using System.Configuration;
using NationalInstruments.Design.UI.WebForms;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Design.NetworkVariable.WebForms
{
	/// <summary>
	/// Represents the designer for a network variable data source.
	/// </summary>
	class NetworkVariableDataSourceDesigner : DataSourceDesigner
	{
		private static readonly string DefaultViewName = "DefaultView";
		private const string PropertyNameBindings = "Bindings";

		/// <summary>
		/// Initializes a new instance of the NetworkVariableDataSourceDesigner class.
		/// </summary>
		public NetworkVariableDataSourceDesigner()
		{
			// The verb and the action list item both open the editor for the Bindings property.
			Verbs.Add(new DesignerVerb("Edit Bindings ...", new EventHandler(OnEditBindingsClicked)));
		}

		/// <summary>
		/// Gets the collection of designer action lists.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// The data source's own list comes first, followed by the inherited lists, and
				// none of them opens automatically.
				DesignerActionListCollection lists = base.ActionLists;
				DesignerActionListCollection returnedLists = new DesignerActionListCollection();
				returnedLists.Add(new NetworkVariableDataSourceDesignerActionList(DataSource));
				returnedLists.AddRange(lists);
				foreach (DesignerActionList list in returnedLists)
				{
					list.AutoShow = false;
				}
				return returnedLists;
			}
		}

		/// <summary>
		/// Initializes the designer.
		/// </summary>
		/// <param name="component">The component associated with this designer.</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// The web.config is touched only when automatic project updates are enabled.
			if (DesignUtility.AutomaticallyUpdateAspProjects)
			{
				UpdateWebConfig();
			}
		}

		/// <summary>
		/// Gets the view names associated with this data source.
		/// </summary>
		/// <returns>The view names associated with this data source.</returns>
		public override string[] GetViewNames()
		{
			return new string[] { DefaultViewName };
		}

		/// <summary>
		/// Gets the view associated with the specified view name.
		/// </summary>
		/// <param name="viewName">The name of the view to get.</param>
		/// <returns>The designer's DesignerDataSourceView object for the network variable
		/// data source.</returns>
		public override DesignerDataSourceView GetView(string viewName)
		{
			// Only the single default view exists; any other name yields null.
			DesignerDataSourceView view = null;
			if (viewName == DefaultViewName)
			{
				view = new NetworkVariableDesignerDataSourceView(this, viewName);
			}
			return view;
		}

		/// <summary>
		/// Gets the network variable data source.
		/// </summary>
		NetworkVariableDataSource DataSource
		{
			get
			{
				NetworkVariableDataSource dataSource = Component as NetworkVariableDataSource;
				return dataSource;
			}
		}

		/// <summary>
		/// Handles the "Edit Bindings ..." action.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		void OnEditBindingsClicked(object sender, EventArgs e)
		{
			DesignUtility.LaunchEditor(Component, PropertyNameBindings);
		}

		/// <summary>
		/// Updates the ASP project's web.config file with the configuration section handlers,
		/// controls, and handlers needed for the network variable data source.
		/// </summary>
		private void UpdateWebConfig()
		{
			IWebApplication service = GetService(typeof(IWebApplication)) as IWebApplication;
			if (service != null)
			{
				// The configuration is saved only when some update is actually needed, so an
				// up-to-date file is left unwritten.
				Configuration configFile = service.OpenWebConfiguration(false);
				if (configFile != null)
				{
					WebControlConfiguration controlConfig = GetControlConfiguration();
					if (controlConfig != null && controlConfig.HasUpdates(configFile))
					{
						controlConfig.ApplyUpdates(configFile);
						configFile.Save();
					}
				}
			}
		}

		/// <summary>
		/// Gets the web control configuration.
		/// </summary>
		/// <returns>The web control configuration.</returns>
		private WebControlConfiguration GetControlConfiguration()
		{
			// The configuration adds the compilation assemblies and registers the "ni" tag prefix
			// for the data source namespace.
			WebControlConfiguration controlConfig = new WebControlConfiguration();
			WebControlConfiguration.AddNetworkVariableCompilationAssemblies(controlConfig);
			controlConfig.AddTagPrefixEntry("ni", "NationalInstruments.NetworkVariable.WebForms",
					typeof(NetworkVariableDataSource).Assembly);
			return controlConfig;
		}

		/// <summary>
		/// Represents the designer action list for a network variable data source.
		/// </summary>
		private class NetworkVariableDataSourceDesignerActionList : DesignerActionListBase<NetworkVariableDataSource>
		{
			#region Settings

			private const string CategoryDataSource = "Data Source";

			private const string MemberNameConnectionCacheExpiration = "ConnectionCacheExpiration";
			private const string DisplayNameConnectionCacheExpiration = "Connection cache expiration";

			private const string MemberNameConnectionTimeout = "ConnectionTimeout";
			private const string DisplayNameConnectionTimeout = "Connection timeout";

			/// <summary>
			/// EditBindings must match the public method name below, and the description is taken
			/// from the Bindings property.
			/// </summary>
			private const string MemberNameEditBindings = "EditBindings";
			private const string DisplayNameEditBindings = "Edit Bindings ...";

			private const string MemberNameBindings = "Bindings";

			#endregion

			/// <summary>
			/// Initializes a new instance of the NetworkVariableDataSourceDesignerActionList
			/// class with the specified network variable data source.
			/// </summary>
			/// <param name="source">The network variable data source.</param>
			public NetworkVariableDataSourceDesignerActionList(NetworkVariableDataSource source)
				: base(source)
			{
			}

			/// <summary>
			/// Adds the action items to the list.
			/// </summary>
			protected override void AddActionItems()
			{
				AddPropertyItem(MemberNameConnectionCacheExpiration, DisplayNameConnectionCacheExpiration, CategoryDataSource);
				AddPropertyItem(MemberNameConnectionTimeout, DisplayNameConnectionTimeout, CategoryDataSource);
				AddMethodItem(MemberNameEditBindings,
					DisplayNameEditBindings, CategoryDataSource, GetPropertyDescription(MemberNameBindings), false);
			}

			#region Designer-Defined Properties

			/// <summary>
			/// Gets or sets the connection cache expiration.
			/// </summary>
			[Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))] 
			public TimeSpan ConnectionCacheExpiration
			{
				// Getters read straight from the target while setters go through SetPropertyValue.
				get { return Target.ConnectionCacheExpiration; }
				set { SetPropertyValue(MemberNameConnectionCacheExpiration, value); }
			}

			/// <summary>
			/// Gets or sets the connection timeout.
			/// </summary>
			[Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))] 
			public TimeSpan ConnectionTimeout
			{
				get { return Target.ConnectionTimeout; }
				set { SetPropertyValue(MemberNameConnectionTimeout, value); }
			}

			#endregion

			#region Designer-Defined Methods

			/// <summary>
			/// Launches an editor for the data source's binding collection.
			/// </summary>
			public void EditBindings()
			{
				DesignUtility.LaunchEditor(Target, MemberNameBindings);
			}

			#endregion
		}

		/// <summary>
		/// Represents the data source view schema of a network variable data source.
		/// </summary>
		private class NetworkVariableDesignerDataSourceView : DesignerDataSourceView
		{
			NetworkVariableDataSourceDesigner _owner;

			/// <summary>
			/// Initializes a new instance of the NetworkVariableDesignerDataSourceView class
			/// with the specified designer and view name.
			/// </summary>
			/// <param name="owner">The data source designer.</param>
			/// <param name="viewName">The view name.</param>
			public NetworkVariableDesignerDataSourceView(NetworkVariableDataSourceDesigner owner,
				string viewName)
				: base(owner, viewName)
			{
				_owner = owner;
			}

			/// <summary>
			/// Gets whether the data source view can update a network variable.
			/// </summary>
			public override bool CanUpdate
			{
				get { return true; }
			}

			/// <summary>
			/// Gets the schema of the data source view.
			/// </summary>
			public override IDataSourceViewSchema Schema
			{
				get
				{
					// A fresh schema is built on each request, so it reflects the bindings current
					// at that moment.
					return new NetworkVariableDataSourceViewSchema(_owner.DataSource, Name);
				}
			}
		}

		/// <summary>
		/// Represents the schema of a network variable data source.
		/// </summary>
		private class NetworkVariableDataSourceViewSchema : IDataSourceViewSchema
		{
			NetworkVariableDataSource _source;
			string _viewName;

			/// <summary>
			/// Initializes a new instance of the NetworkVariableDataSource class with the
			/// specified network variable data source and view name.
			/// </summary>
			/// <param name="source">The network variable data source.</param>
			/// <param name="viewName">The name of the data source view.</param>
			public NetworkVariableDataSourceViewSchema(NetworkVariableDataSource source,
				string viewName)
			{
				_source = source;
				_viewName = viewName;
			}

			/// <summary>
			/// Gets the name of the data source view.
			/// </summary>
			public string Name
			{
				get { return _viewName; }
			}

			/// <summary>
			/// Gets the child data source view schemas (not supported for network variable
			/// data sources).
			/// </summary>
			/// <returns>An array of IDataSourceViewSchema objects describing the child views of
			/// the data source view.</returns>
			public IDataSourceViewSchema[] GetChildren()
			{
				// Child views are not supported, so null is returned instead of an empty array.
				return null;
			}

			/// <summary>
			/// Gets the field schemas describing the fields of the data source view.
			/// </summary>
			/// <returns>An array of IDataSourceFieldSchema objects describing the fields of the
			/// parent data source view.</returns>
			public IDataSourceFieldSchema[] GetFields()
			{
				// One field per binding, in collection order, named after that binding.
				IDataSourceFieldSchema[] fields = new IDataSourceFieldSchema[_source.Bindings.Count];
				for (int i = 0; i < _source.Bindings.Count; i++)
				{
					fields[i] = new NetworkVariableDataSourceFieldSchema(_source.Bindings[i]);
				}
				return fields;
			}
		}

		/// <summary>
		/// Represents the schema of a field in a network variable data source.
		/// </summary>
		private class NetworkVariableDataSourceFieldSchema : IDataSourceFieldSchema
		{
			NetworkVariableBinding _binding;

			/// <summary>
			/// Initializes a new instance of the NetworkVariableDataSourceFieldSchema class
			/// with the specified network variable binding.
			/// </summary>
			/// <param name="binding">The network variable binding.</param>
			public NetworkVariableDataSourceFieldSchema(NetworkVariableBinding binding)
			{
				_binding = binding;
			}

			/// <summary>
			/// Gets the data type of the schema item.
			/// </summary>
			public Type DataType
			{
				// Every field is typed as object because the binding's value type is not fixed
				// here.
				get { return typeof(object); }
			}

			/// <summary>
			/// Gets whether the schema item is an identity type.
			/// </summary>
			public bool Identity
			{
				get { return false; }
			}

			/// <summary>
			/// Gets whether the schema item is read only.
			/// </summary>
			public bool IsReadOnly
			{
				// A field is read-only only when its binding mode is ReadOnly; other modes allow
				// writes.
				get { return _binding.BindingMode == NetworkVariableBindingMode.Read; }
			}

			/// <summary>
			/// Gets whether the schema item is unique.
			/// </summary>
			public bool IsUnique
			{
				get { return false; }
			}

			/// <summary>
			/// Gets the length of the schema item as a number of characters.
			/// </summary>
			public int Length
			{
				// The value -1 here and for Precision and Scale marks the size as not applicable.
				get { return -1; }
			}

			/// <summary>
			/// Gets the name of the schema item.
			/// </summary>
			public string Name
			{
				get { return _binding.Name; }
			}

			/// <summary>
			/// Gets whether the schema item is nullable.
			/// </summary>
			public bool Nullable
			{
				get { return true; }
			}

			/// <summary>
			/// Gets the number of digits of the schema item.
			/// </summary>
			public int Precision
			{
				get { return -1; }
			}

			/// <summary>
			/// Gets whether the schema item is a primary key.
			/// </summary>
			public bool PrimaryKey
			{
				get { return false; }
			}

			/// <summary>
			/// Gets the number of decimal places, if the schema item is a numeric data type.
			/// </summary>
			public int Scale
			{
				get { return -1; }
			}
		}
	}
}
