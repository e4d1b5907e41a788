/*
 * Designer for NetworkVariableDataSource that offers an "Edit Bindings ..." verb and a smart-tag
 * action list. The action list shows the connection and write timeouts and an edit-bindings
 * command. Both the verb and the command open the modal editor for the Bindings property through
 * DesignUtility. The designer's own action list is placed ahead of the base lists, and no list
 * opens its panel by itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using NationalInstruments.NetworkVariable.WindowsForms;

#pragma warning disable 436 /* Type conflicts with imported type */

namespace NationalInstruments.NetworkVariable.Internal.Design.WindowsForms
{
    internal class NetworkVariableDataSourceDesigner : ComponentBaseDesigner
    {
        /// <summary>
        /// Shared by the verb, the action method and the action item description, so it must match
        /// the data source's property name.
        /// </summary>
        private const string BindingsPropertyName = "Bindings";
        private const string EditBindingsText = "Edit Bindings ...";

        public NetworkVariableDataSourceDesigner()
        {
            // The verb is registered when the designer is created, so it shows in the component's
            // context menu from the start.
            Verbs.Add(new DesignerVerb(EditBindingsText, OnEditBindings));
        }

        private void OnEditBindings(object sender, EventArgs e)
        {
            DesignUtility.LaunchEditor(Component, BindingsPropertyName);
        }

        private NetworkVariableDataSource DataSource
        {
            // Null when the designed component is not a NetworkVariableDataSource.
            get { return Component as NetworkVariableDataSource; }
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                DesignerActionListCollection baseActionLists = base.ActionLists;
                DesignerActionListCollection actionLists = new DesignerActionListCollection();
                
                // Add our action lists before the base action lists
                actionLists.Add(new NetworkVariableDataSourceDesignerActionList(DataSource));
                actionLists.AddRange(baseActionLists);

                // Setting AutoShow to false keeps the smart-tag panel from popping up on its own.
                // It is applied to the base lists too, because the loop walks the combined
                // collection.
                foreach (DesignerActionList actionList in actionLists)
                {
                    actionList.AutoShow = false;
                }
                return actionLists;
            }
        }

        /// <summary>
        /// Action list bound to the data source through the generic base class, which supplies
        /// Target and the named property helpers.
        /// </summary>
        private class NetworkVariableDataSourceDesignerActionList : DesignerActionListBase<NetworkVariableDataSource>
        {
            private const string DataSourceCategory = "Data Source";

            private const string MemberNameConnectionTimeout = "ConnectionTimeout";
            private const string DisplayNameConnectionTimeout = "Connection Timeout";

            private const string MemberNameWriteTimeout = "WriteTimeout";
            private const string DisplayNameWriteTimeout = "Write Timeout";

            private const string MemberNameEditBindings = "EditBindings";
            private const string DisplayNameEditBindings = "Edit Bindings ...";

            public NetworkVariableDataSourceDesignerActionList(NetworkVariableDataSource source)
                : base(source)
            { }

            /// <summary>
            /// Items appear in the order they are added. The member names must match the public
            /// property and method names below, or the designer cannot resolve them.
            /// </summary>
            protected override void AddActionItems()
            {
                AddPropertyItem(MemberNameConnectionTimeout, DisplayNameConnectionTimeout, DataSourceCategory);
                AddPropertyItem(MemberNameWriteTimeout, DisplayNameWriteTimeout, DataSourceCategory);
                // The item's description is taken from the Bindings property through
                // GetPropertyDescription.
                AddMethodItem(MemberNameEditBindings, DisplayNameEditBindings, DataSourceCategory, GetPropertyDescription(BindingsPropertyName), false);
            }

            protected override void Refresh()
            { }

            /// <summary>
            /// TimeSpanEditor provides the drop-down editor. Reads and writes go through the base
            /// helpers under the same name used in AddPropertyItem.
            /// </summary>
            [Editor(typeof(NationalInstruments.Internal.Design.TimeSpanEditor), typeof(UITypeEditor))]
            public TimeSpan ConnectionTimeout
            {
                get { return GetPropertyValue<TimeSpan>(MemberNameConnectionTimeout); }
                set { SetPropertyValue(MemberNameConnectionTimeout, value); }
            }

            [Editor(typeof(NationalInstruments.Internal.Design.TimeSpanEditor), typeof(UITypeEditor))]
            public TimeSpan WriteTimeout
            {
                get { return GetPropertyValue<TimeSpan>(MemberNameWriteTimeout); }
                set { SetPropertyValue(MemberNameWriteTimeout, value); }
            }

            public void EditBindings()
            {
                // Opens the same Bindings editor as the designer verb, but against Target instead
                // of the designer's Component.
                DesignUtility.LaunchEditor(Target, BindingsPropertyName);
            }
        }
    }
}
