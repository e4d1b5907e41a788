using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Represents a grouping of propertylikes, property arrays, and commands.
    /// </summary>
    public class GroupViewModel : IDisposable, INotifyPropertyChanged
    {
        private List<SubgroupViewModel> _subGroups;
        private GroupDefinition _groupDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupViewModel"/> class.
        /// </summary>
        /// <param name="bag">propertybag representing the data for this subgroup.</param>
        /// <param name="groupDefinition">Group definition defining the model.</param>
        /// <param name="manager">Property group manager responsible for updating the value of the properties in this group.</param>
        /// <param name="customModelFactory">Custom Model Factory to build customized propertyModel</param>
        public GroupViewModel(PropertyBag bag, GroupDefinition groupDefinition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
        {
            // Messages and Commands must be built before any subgroup, because AddSubgroup checks
            // Commands.Count.
            _groupDefinition = groupDefinition;
            Messages = new List<MessageModel>();
            foreach (MessageDefinition definition in _groupDefinition.Messages)
            {
                MessageModel msgModel = new MessageModel(definition);
                msgModel.PropertyChanged += new PropertyChangedEventHandler(Message_PropertyChanged);
                Messages.Add(msgModel);
            }

            Commands = new List<CommandModel>();
            foreach (var command in _groupDefinition.Commands)
            {
                Commands.Add(new CommandModel(command));
            }

            _subGroups = new List<SubgroupViewModel>();

            // Consecutive properties share one subgroup. This stays null until the first property
            // and is reset after a table with a count tag, so properties after such a table start
            // a new subgroup.
            SubgroupViewModel currentGroup = null;

            foreach (var item in _groupDefinition.Contents)
            {
                if (item is PropertyDefinition)
                {
                    if (currentGroup == null)
                    {
                        currentGroup = AddSubgroup();
                    }

                    PropertyDefinition propertyDef = (PropertyDefinition)item;

                    PropertyViewModel propModel = new PropertyViewModel(bag, propertyDef, manager, customModelFactory);
                    currentGroup.AddPropertyViewModel(propModel);
                }
                else if (item is TableDefinition)
                {
                    // Every table gets its own subgroup. Without a count tag that subgroup stays
                    // empty and currentGroup is not reset, so later properties join the subgroup
                    // from before the table.
                    SubgroupViewModel tableGroup = AddSubgroup();
                    TableDefinition table = (TableDefinition)item;
                    AttributeTag countTag = table.Count;

                    if (countTag != AttributeTag.None)
                    {
                        foreach (var innerProperty in table.Properties)
                        {
                            PropertyArrayViewModel viewModel = new PropertyArrayViewModel(bag, innerProperty, manager, countTag, table.ID);
                            tableGroup.AddPropertyViewModel(viewModel);
                        }

                        currentGroup = null;
                    }
                }
            }
        }

        private SubgroupViewModel AddSubgroup()
        {
            SubgroupViewModel viewModel = new SubgroupViewModel();
            _subGroups.Add(viewModel);

            // A group with commands always reports HasContent true, so subgroup content changes
            // are forwarded only when there are no commands.
            if (Commands.Count == 0)
            {
                viewModel.HasContentChanged += new EventHandler(Subgroup_HasContentChanged);
            }

            return viewModel;
        }

        #region IDisposable Members

        /// <summary>
        /// Cleans up and detaches the viewmodel from the system api property group(s).
        /// </summary>
        public void Dispose()
        {
            // Unhooking first means a HasContentChanged raised while a subgroup is disposed does
            // not reach this group.
            foreach (var group in _subGroups)
            {
                group.HasContentChanged -= Subgroup_HasContentChanged;
                group.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Gets the caption associated with the group.
        /// </summary>
        public string Caption
        {
            get
            {
                return _groupDefinition.Caption;
            }
        }

        /// <summary>
        /// Gets the list of commands that are associated with this group.  These can be mapped
        /// to buttons if desired.
        /// </summary>
        public List<CommandModel> Commands { get; private set; }

        /// <summary>
        /// Gets the list of subgroups associated with this group.
        /// </summary>
        public IEnumerable<SubgroupViewModel> Subgroups
        {
            get
            {
                return _subGroups;
            }
        }

        /// <summary>
        /// Gets the list of messages associated with the group.
        /// </summary>
        public List<MessageModel> Messages { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the group has messages that are set to visible.
        /// </summary>
        public bool HasMessages
        {
            get
            {
                // With no messages, or none visible, this is false.
                foreach (var message in Messages)
                {
                    if (message.IsVisible)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        ///  Gets a value indicating whether the group contains any content that should be displayed.
        /// </summary>
        public bool HasContent
        {
            get
            {
                // Commands count as content on their own, even when none of them is visible.
                if (Commands.Count > 0)
                    return true;

                foreach (var group in Subgroups)
                {
                    if (group.HasContent)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the groupID for this group from its XML definition.
        /// </summary>
        public string GroupID
        {
            get
            {
                return _groupDefinition.ID;
            }
        }

        /// <summary>
        /// Causes the HasMessage property to be re-evaluated.
        /// </summary>
        /// <param name="sender">Message that raised the event.</param>
        /// <param name="e">Event arguments for the property changed event.</param>
        private void Message_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only visibility affects HasMessages; changes to message text or severity raise
            // nothing here.
            if (e.PropertyName == "IsVisible")
            {
                OnPropertyChanged("HasMessages");
            }
        }

        /// <summary>
        /// Handles a subgroup changing its content status.
        /// </summary>
        /// <param name="sender">Sender of the change event.</param>
        /// <param name="e">Property changed event arguments.</param>
        private void Subgroup_HasContentChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("HasContent");
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property in this group model has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Performs the OnPropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
