/*
 * Supplies the design-time behavior of a NetworkVariableDataSource on a Web Forms page. The
 * constructor adds an Edit Bindings verb, and ActionLists puts a smart-tag list in front of the
 * base lists. Initialize can also add compilation assemblies and an "ni" tag prefix to web.config.
 * The single default view hands out a schema that reads the component's Bindings each time its
 * fields are requested, giving one field per binding.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Data.Common;
using System.Web.UI.Design;
using System.Configuration;

using NationalInstruments.Internal.Design;
using NationalInstruments.Internal.Design.WebForms;
using NationalInstruments.NetworkVariable.WebForms;

namespace NationalInstruments.NetworkVariable.Internal.Design.WebForms
{
    internal class NetworkVariableDataSourceDesigner : DataSourceDesigner
    {
        private const string DefaultViewName = "DefaultView";
        private const string PropertyNameBindings = "Bindings";

        public NetworkVariableDataSourceDesigner()
        {
            Verbs.Add(
                new DesignerVerb("Edit Bindings ...", new EventHandler(OnEditBindingsClicked)));
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The list built here comes first, so its Data Source items sit above any items
                // the base designer supplies.
                DesignerActionListCollection actionLists = base.ActionLists;
                DesignerActionListCollection list = new DesignerActionListCollection();
                list.Add(
                    new NetworkVariableDataSourceDesignerActionList(DataSource));
                list.AddRange(actionLists);
                // AutoShow is turned off on every list, the base ones included, so none of them
                // opens the smart-tag panel on its own.
                foreach (DesignerActionList action in list)
                {
                    action.AutoShow = false;
                }
                return list;
            }
        }

        public override void Initialize(IComponent component)
        {
            // Runs before the web.config update so that Component and the site-based GetService
            // are available to it.
            base.Initialize(component);
            if (DesignUtility.AutomaticallyUpdateAspProjects)
            {
                UpdateWebConfig();
            }
        }

        public override string[] GetViewNames()
        {
            // Only one view is offered, and GetView matches this exact name; any other name,
            // including a different casing, gives null.
            return new string[] { DefaultViewName };
        }

        public override DesignerDataSourceView GetView(string viewName)
        {
            DesignerDataSourceView result = null;
            if (viewName == DefaultViewName)
            {
                result = new NetworkVariableDesignerDataSourceView(
                    this, viewName);
            }
            return result;
        }

        private NetworkVariableDataSource DataSource
        {
            get
            {
                // The 'as' cast gives null when the designed component is not a
                // NetworkVariableDataSource.
                NetworkVariableDataSource source = Component as NetworkVariableDataSource;
                return source;
            }
        }

        private void OnEditBindingsClicked(object sender, EventArgs e)
        {
            // The Edit Bindings smart-tag method calls LaunchEditor the same way, so the verb and
            // the panel link open the same editor.
            DesignUtility.LaunchEditor(Component, PropertyNameBindings);
        }

        private void UpdateWebConfig()
        {
            // Follows the same steps as AbstractToolboxItem.UpdateWebConfig. The configuration is
            // opened writable (false means not read-only), and Save runs only when HasUpdates
            // reports missing entries, so an up-to-date web.config is not rewritten.
            IWebApplication webApp = GetService(typeof(IWebApplication))
                as IWebApplication;
            if (webApp != null)
            {
                Configuration config = webApp.OpenWebConfiguration(false);
                if (config != null)
                {
                    WebControlConfiguration configUpdates = GetControlConfiguration();
                    if (configUpdates != null && configUpdates.HasUpdates(config))
                    {
                        configUpdates.ApplyUpdates(config);
                        config.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the toolbox item, which adds only the compilation assemblies, this also maps the
        /// "ni" tag prefix to the data source's namespace and assembly.
        /// </summary>
        private static WebControlConfiguration GetControlConfiguration()
        {
            WebControlConfiguration config = new WebControlConfiguration();
            NetworkVariableWebControlConfiguration.AddNetworkVariableCompilationAssemblies(config);
            config.AddTagPrefixEntry(
                "ni",
                "NationalInstruments.NetworkVariable.WebForms",
                typeof(NetworkVariableDataSource).Assembly);
            return config;
        }

        /// <summary>
        /// Its property names must match the names passed to AddPropertyItem, because the smart-tag
        /// panel resolves each item by member name on this list.
        /// </summary>
        private class NetworkVariableDataSourceDesignerActionList :
            DesignerActionListBase<NetworkVariableDataSource>
        {
            private const string CategoryDataSource = "Data Source";
            private const string MemberNameConnectionCacheExpiration = "ConnectionCacheExpiration";
            private const string DisplayNameConnectionCacheExpiration = "Connection Cache Expiration";
            private const string MemberNameConnectionTimeout = "ConnectionTimeout";
            private const string DisplayNameConnectionTimeout = "Connection Timeout";
            private const string MemberNameEditBindings = "EditBindings";
            private const string DisplayNameEditBindings = "Edit Bindings ...";
            private const string MemberNameBindings = "Bindings";

            public NetworkVariableDataSourceDesignerActionList(NetworkVariableDataSource source)
                : base(source)
            {
            }

            /// <summary>
            /// Items appear in the order added, all under the Data Source category. The Edit
            /// Bindings description comes from the Bindings property's DescriptionAttribute, or is
            /// empty if there is none. Passing false keeps the item off the verb menu, where the
            /// constructor already adds an Edit Bindings verb.
            /// </summary>
            protected override void AddActionItems()
            {
                AddPropertyItem(
                    MemberNameConnectionCacheExpiration,
                    DisplayNameConnectionCacheExpiration,
                    CategoryDataSource);
                AddPropertyItem(
                    MemberNameConnectionTimeout,
                    DisplayNameConnectionTimeout,
                    CategoryDataSource);
                AddMethodItem(
                    MemberNameEditBindings,
                    DisplayNameEditBindings,
                    CategoryDataSource,
                    GetPropertyDescription(MemberNameBindings),
                    false);
            }

            /// <summary>
            /// The Editor attribute makes the panel edit the value with TimeSpanEditor. Reads go
            /// straight to Target, while writes go through SetPropertyValue, which sets the value
            /// through the property descriptor, sends change notifications for components without a
            /// site and refreshes the panel.
            /// </summary>
            [Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))]
            public TimeSpan ConnectionCacheExpiration
            {
                get { return Target.ConnectionCacheExpiration; }
                set { SetPropertyValue(MemberNameConnectionCacheExpiration, value); }
            }

            /// <summary>
            /// Works the same way as ConnectionCacheExpiration: read from Target, written through
            /// SetPropertyValue.
            /// </summary>
            [Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))]
            public TimeSpan ConnectionTimeout
            {
                get { return Target.ConnectionTimeout; }
                set { SetPropertyValue(MemberNameConnectionTimeout, value); }
            }

            public void EditBindings()
            {
                DesignUtility.LaunchEditor(Target, MemberNameBindings);
            }
        }

        /// <summary>
        /// Reports the view as updatable whatever the bindings' modes; per-field read-only state
        /// comes from the field schemas.
        /// </summary>
        private class NetworkVariableDesignerDataSourceView : DesignerDataSourceView
        {
            private NetworkVariableDataSourceDesigner _owner;

            public NetworkVariableDesignerDataSourceView(
                NetworkVariableDataSourceDesigner owner,
                string viewName)
                : base(owner, viewName)
            {
                _owner = owner;
            }

            public override bool CanUpdate
            {
                get
                {
                    return true;
                }
            }

            public override IDataSourceViewSchema Schema
            {
                get
                {
                    // A new schema is built on each access, so it reflects the bindings as they
                    // are when GetFields is called.
                    return new NetworkVariableDataSourceViewSchema(
                        _owner.DataSource,
                        this.Name);
                }
            }
        }

        private class NetworkVariableDataSourceViewSchema : IDataSourceViewSchema
        {
            private NetworkVariableDataSource _source;
            private string _viewName;

            public NetworkVariableDataSourceViewSchema(
                NetworkVariableDataSource source,
                string viewName)
            {
                _source = source;
                _viewName = viewName;
            }

            public string Name
            {
                get { return _viewName; }
            }

            public IDataSourceViewSchema[] GetChildren()
            {
                // Null means the view has no child views.
                return null;
            }

            public IDataSourceFieldSchema[] GetFields()
            {
                // Gives one field per binding, in collection order; with no bindings the array is
                // empty.
                IDataSourceFieldSchema[] result =
                    new IDataSourceFieldSchema[_source.Bindings.Count];
                for (int i = 0; i < _source.Bindings.Count; ++i)
                {
                    result[i] = new NetworkVariableDataSourceFieldSchema(
                        _source.Bindings[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Describes a binding as a nullable field of type object, with -1 for length, precision
        /// and scale.
        /// </summary>
        private class NetworkVariableDataSourceFieldSchema : IDataSourceFieldSchema
        {
            private NetworkVariableBinding _binding;

            public NetworkVariableDataSourceFieldSchema(NetworkVariableBinding binding)
            {
                _binding = binding;
            }

            public Type DataType
            {
                get { return typeof(object); }
            }

            public bool Identity
            {
                get { return false; }
            }

            public bool IsReadOnly
            {
                // Only Read bindings are read-only, so ReadWrite and Write bindings show as
                // editable.
                get { return _binding.BindingMode == NetworkVariableBindingMode.Read; }
            }

            public bool IsUnique
            {
                get { return false; }
            }

            public int Length
            {
                get { return -1; }
            }

            public string Name
            {
                get { return _binding.Name; }
            }

            public bool Nullable
            {
                get { return true; }
            }

            public int Precision
            {
                get { return -1; }
            }

            public bool PrimaryKey
            {
                get { return false; }
            }

            public int Scale
            {
                get { return -1; }
            }
        }
    }
}
