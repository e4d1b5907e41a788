/*
 * Builds the UI model for one group definition by turning its ordered contents into subgroups of
 * property view models. The constructor walks the contents once: runs of plain properties share a
 * subgroup, while each table opens its own subgroup of array view models sized by the table's
 * count tag. HasContent is true when the group has commands or any subgroup has content, and
 * subgroup content changes are passed on as a HasContent property change. Dispose detaches those
 * handlers and disposes every subgroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.MAX;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Represents the UI model for a TeststandGroup
    /// </summary>
    public class GroupViewModel : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Kept in creation order, which follows the order of the definition's contents.
        /// </summary>
        private List<SubgroupViewModel> _subGroups;
        private GroupDefinition _groupDefinition;

        /// <summary>
        /// GroupViewModel constructor.
        /// </summary>
        internal GroupViewModel(PropertyBag bag, GroupDefinition groupDefinition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
        {
            _groupDefinition = groupDefinition;
            _subGroups = new List<SubgroupViewModel>();
            // Subgroup that the next plain property joins; null means the next property opens a
            // new one. Example: contents P1, P2, T, P3 with T counted give subgroups [P1, P2],
            // [T's arrays], [P3].
            SubgroupViewModel curSubgroup = null;
            foreach (ContentDefinition contentDefinition in _groupDefinition.Contents)
            {
                if (contentDefinition is PropertyDefinition)
                {
                    if (null == curSubgroup)
                    {
                        curSubgroup = AddSubgroup();
                    }

                    PropertyDefinition prop = (PropertyDefinition)contentDefinition;
                    PropertyViewModel viewModel = new PropertyViewModel(bag, prop, manager, customModelFactory);
                    curSubgroup.AddPropertyViewModel(viewModel);
                }
                else if (contentDefinition is TableDefinition)
                {
                    // A table always gets a fresh subgroup, even one left empty because its count
                    // tag is None.
                    SubgroupViewModel subgroup = AddSubgroup();
                    TableDefinition tabDef = (TableDefinition)contentDefinition;

                    AttributeTag count = tabDef.Count;
                    // With no count tag no array models are added and curSubgroup is left as it
                    // was, so properties after the table keep joining the subgroup before it.
                    if (count != AttributeTag.None)
                    {
                        foreach(PropertyDefinition innerProp in tabDef.Properties)
                        {
                            PropertyArrayViewModel viewModel2 = new PropertyArrayViewModel(
                                bag, innerProp, manager, count);
                            subgroup.AddPropertyViewModel(viewModel2);
                        }
                        // To group with the next subgroups.
                        curSubgroup = null;
                    }
                }
            }
        }

        private SubgroupViewModel AddSubgroup()
        {
            SubgroupViewModel subgroup = new SubgroupViewModel();
            _subGroups.Add(subgroup);
            // With commands, HasContent is already true and cannot change, so subgroup
            // notifications are only needed without commands.
            if (Commands.Count == 0)
            {
                // A subgroup becomes visible, so we need to notify the model
                subgroup.HasContentChanged += new EventHandler(Subgroup_HasContentChanged);
            }
            return subgroup;
        }


        /// <summary>
        /// Cleanup usage of the subgroups.
        /// </summary>
        public void Dispose()
        {
            foreach (SubgroupViewModel subgroup in _subGroups)
            {
                // Removal matches by target and method, so a new delegate detaches the handler
                // added in AddSubgroup; if none was added this does nothing.
                subgroup.HasContentChanged -= new EventHandler(Subgroup_HasContentChanged);
                subgroup.Dispose();
            }
        }


        /// <summary>Caption from definition</summary>
        public string Caption
        {
            get
            {
                return _groupDefinition.Caption;
            }
        }

        /// <summary>
        /// Commands from definition.
        /// </summary> 
        public List<CommandDefinition> Commands
        {
            get
            {
                return _groupDefinition.Commands;
            }
        }


        /// <summary>
        /// List of subgroups from the SubgroupViewModel.
        /// </summary> 
        public IEnumerable<SubgroupViewModel> Subgroups
        {
            get
            {
                return _subGroups;
            }
        }

        public bool HasContent
        {
            get
            {
                // Commands alone make the group show content; otherwise any subgroup with content
                // does, and a group with neither yields false.
                if (Commands.Count > 0)
                {
                    return true;
                }

                foreach (SubgroupViewModel subgroup in Subgroups)
                {
                    if (subgroup.HasContent)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// When the content from any subgroup has changed.
        /// </summary>
        void Subgroup_HasContentChanged(object sender, EventArgs e)
        {
            // Raised as this group's HasContent change, since that value is derived from the
            // subgroups.
            OnPropertyChanged("HasContent");
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged Members
    }
}
