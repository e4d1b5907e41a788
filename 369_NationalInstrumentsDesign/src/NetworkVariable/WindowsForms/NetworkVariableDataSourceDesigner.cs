/*
 * Designer for a NetworkVariableDataSource that offers binding editing in two ways: a designer
 * verb, and a smart-tag action list holding the two timeout properties and an edit-bindings
 * method. Both ways call DesignUtility.LaunchEditor on the "Bindings" property. That opens the
 * property's modal editor and writes the result back unless the property is read-only or a
 * collection. The action list puts its own entries ahead of those from the base designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.NetworkVariable.WindowsForms;

namespace NationalInstruments.Design.NetworkVariable.WindowsForms
{
    internal class NetworkVariableDataSourceDesigner : ComponentBaseDesigner
    {
        private const string BindingsPropertyName = "Bindings";
        private const string EditBindingsText = "Edit Bindings ...";

        public NetworkVariableDataSourceDesigner()
        {
            // The verb is added in the constructor, so it is in Verbs as soon as the designer
            // exists.
            Verbs.Add(
                new DesignerVerb(
                    EditBindingsText, 
                    OnEditBindings));
        }

        void OnEditBindings(object sender, System.EventArgs e)
        {
            DesignUtility.LaunchEditor(
                Component, 
                BindingsPropertyName);
        }

        NetworkVariableDataSource DataSource
        {
            get
            {
                return Component as NetworkVariableDataSource;
            }
        }

        /// <summary>
        /// Builds a fresh collection on each read: this designer's list first, then the base lists.
        /// AutoShow is cleared on every list so the smart-tag panel does not open on its own.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                DesignerActionListCollection baseList = base.ActionLists;
                DesignerActionListCollection actionLists = new DesignerActionListCollection();
                actionLists.Add(new NetworkVariableDataSourceDesignerActionList(this.DataSource));
                actionLists.AddRange(baseList);
                foreach(DesignerActionList list in actionLists) 
                {
                    list.AutoShow = false;
                }
                return actionLists;
            }
        }

        /// <summary>
        /// The member-name constants match this list's public ConnectionTimeout, WriteTimeout and
        /// EditBindings members, which the action items are added under.
        /// </summary>
        class NetworkVariableDataSourceDesignerActionList : DesignerActionListBase<NetworkVariableDataSource>
        {
            const string DataSourceCategory = "Data Source";
            const string ConnectionTimeoutMemberName = "ConnectionTimeout";
            const string ConnectionTimeoutDisplayName = "Connection Timeout";
            const string WriteTimeoutMemberName = "WriteTimeout";
            const string WriteTimeoutDisplayName = "Write Timeout";
            const string EditBindingsMemberName = "EditBindings";
            const string EditBindingsDisplayName = "Edit Bindings ...";

            public NetworkVariableDataSourceDesignerActionList(NetworkVariableDataSource source)
                : base(source) {}

            protected override void AddActionItems()
            {
                AddPropertyItem(
                    ConnectionTimeoutMemberName,
                    ConnectionTimeoutDisplayName,
                    DataSourceCategory);
                AddPropertyItem(
                    WriteTimeoutMemberName,
                    WriteTimeoutDisplayName,
                    DataSourceCategory);
                // The method item reuses the "Bindings" property's description as its own.
                AddMethodItem(
                    EditBindingsMemberName,
                    EditBindingsDisplayName,
                    DataSourceCategory,
                    GetPropertyDescription(BindingsPropertyName),
                    false);

            }

            protected override void Refresh() {}

            /// <summary>
            /// TimeSpanEditor is attached so the timeout can be edited with that editor from the
            /// smart-tag panel.
            /// </summary>
            [Editor(typeof(TimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public System.TimeSpan ConnectionTimeout
            {
                get
                {
                    return (System.TimeSpan)GetPropertyValue<System.TimeSpan>(ConnectionTimeoutMemberName);;
                }
                set
                {
                    SetPropertyValue(ConnectionTimeoutMemberName, value);
                }
            }
            [Editor(typeof(TimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public System.TimeSpan WriteTimeout
            {
                get
                {
                    return (System.TimeSpan)GetPropertyValue<System.TimeSpan>(WriteTimeoutMemberName);
                }
                set
                {
                    SetPropertyValue(WriteTimeoutMemberName, value);
                }
            }
            public void EditBindings()
            {
                // Target is the data source passed to the constructor, so this follows the same
                // path as the designer verb.
                DesignUtility.LaunchEditor(
                    Target,
                    BindingsPropertyName);
            }
        }
    }
}
