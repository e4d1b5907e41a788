/*
 * Builds one PropertyViewModel per property definition in a group and exposes them with the
 * group's caption and commands. HasContent decides whether the group has anything to show. For
 * groups without commands, the constructor subscribes to each property model's change events so
 * that HasContent can be re-raised when a property's IsPresent or ShouldDisplay changes. Dispose
 * detaches that handler and disposes every child view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Config.Data.SystemApi;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    public class GroupViewModel : IDisposable, INotifyPropertyChanged
    {
        List<PropertyViewModel> _propertyModels;
        GroupDefinition _groupDefinition;

        public GroupViewModel(SysPropertyBag bag, GroupDefinition groupDefinition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
        {
            _groupDefinition = groupDefinition;

            _propertyModels = new List<PropertyViewModel>();

            foreach (var propertyDef in _groupDefinition.Properties)
            {
                var viewModel = new PropertyViewModel(bag, propertyDef, manager, customModelFactory);
                // Listening is only needed without commands, because HasContent is true whenever
                // commands exist and property changes cannot alter it.
                if (groupDefinition.Commands.Count == 0)
                {
                    viewModel.Model.PropertyChanged += Model_PropertyChanged;
                }
                _propertyModels.Add(viewModel);
            }
        }

        public void Dispose()
        { 
            // Unsubscribing is harmless for groups that never subscribed, so every child is
            // handled the same way.
            foreach (PropertyViewModel viewModel in _propertyModels)
            {
                viewModel.Model.PropertyChanged -= Model_PropertyChanged;
                viewModel.Dispose();
            }
        }

        public string Caption
        {
            get
            {
                return _groupDefinition.Caption;
            }
        }

        public List<CommandDefinition> Commands
        {
            get { return _groupDefinition.Commands; }
        }

        public IEnumerable<PropertyViewModel> Properties
        {
            get { return _propertyModels; }
        }

        /// <summary>
        /// True if the group has any command, or if at least one property is both present and meant
        /// to be displayed; a group with neither returns false.
        /// </summary>
        public bool HasContent
        {
            get
            {
                if (Commands.Count > 0)
                {
                    return true;
                }

                foreach (PropertyViewModel model in Properties)
                {
                    if (model.Model.IsPresent && model.Model.ShouldDisplay)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two names feed HasContent, so other property changes raise nothing.
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
            {
                OnPropertyChanged("HasContent");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
