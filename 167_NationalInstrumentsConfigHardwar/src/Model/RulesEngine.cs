using System;
using System.Collections.Generic;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// A rules engine over the simple object model.
    /// </summary>
    public class RulesEngine
    {
        /// <summary>
        /// Stores any changes to our rules that are cached.
        /// </summary>
        private Dictionary<string, ChangeInfo> _cachedElements;

        /// <summary>
        /// Initializes a new instance of the RulesEngine class.
        /// </summary>
        public RulesEngine() 
        {
            // Rules start as an empty list, and the cache persists across refreshes so each
            // element's saved defaults survive.
            Rules = new List<Rule>();
            _cachedElements = new Dictionary<string, ChangeInfo>();
        }

        /// <summary>
        /// Gets the rules.
        /// </summary>
        public List<Rule> Rules { get; internal set; }

        /// <summary>
        /// Refreshes the rules for the given found item.
        /// </summary>
        /// <param name="item">The item to refresh.</param>
        /// <param name="bag">The bag to evaluate the rules on.</param>
        public void RefreshRules(FoundItem item, PropertyBag bag)
        {
            if (item == null)
            {
                return;
            }

            // The IDs include elements whose overrides were just cleared, so they are also reset
            // to their defaults below.
            HashSet<string> changedIDs = EvaluateRulesForBag(bag);
            List<GroupViewModel> groups = item.Groups;
            if (groups != null)
            {
                foreach (var group in groups)
                {
                    foreach (var subGroup in group.Subgroups)
                    {
                        foreach (var property in subGroup.Properties)
                        {
                            var propertyDefinition = property.PropertyDefinition;
                            PropertyArrayViewModel arrayProperty = property as PropertyArrayViewModel;

                            // Get the long ID for the property.
                            string longID = string.Concat("p:", propertyDefinition.ItemID, ".", group.GroupID, ".");
                            if (arrayProperty != null)
                            {
                                longID += arrayProperty.TableID + ".";
                            }
                            longID += propertyDefinition.ID;

                            // Check if there were changes to this property.
                            if (changedIDs.Contains(longID))
                            {
                                SetPropertyValues(longID, property);
                            }
                        }
                    }

                    foreach (var message in group.Messages)
                    {
                        var messageDefinition = message.MessageDefinition;

                        // Get the long ID for the message.
                        string longID = string.Concat("m:", messageDefinition.ItemID, ".", group.GroupID, ".", messageDefinition.ID);

                        // Check if there were changes to this message.
                        if (changedIDs.Contains(longID))
                        {
                            SetMessageValues(longID, message);
                        }
                    }

                    foreach (var command in group.Commands)
                    {
                        var commandDefinition = command.CommandDefinition;

                        // Get the long ID for the command.
                        string longID = string.Concat("c:", commandDefinition.ItemID, ".", group.GroupID, ".", commandDefinition.ID);

                        // Check if there were changes to this command.
                        if (changedIDs.Contains(longID))
                        {
                            SetCommandValues(longID, command);
                        }
                    }
                }
            }

            // Update the top level commands.
            List<CommandModel> commands = item.TopLevelCommands;
            if (commands != null)
            {
                foreach (var command in commands)
                {
                    var commandDefinition = command.CommandDefinition;

                    // Get the long ID for the command.
                    string longID = string.Concat("c:", commandDefinition.ItemID, ".", commandDefinition.ID);

                    // Check if there were changes to this command.
                    if (changedIDs.Contains(longID))
                    {
                        SetCommandValues(longID, command);
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the rules from a given bag, and returns any changes made to the rules.
        /// </summary>
        /// <param name="bag">The bag to evaluate the rules with.</param>
        /// <returns>Any changes that were made to the rules.</returns>
        private HashSet<string> EvaluateRulesForBag(PropertyBag bag)
        {
            HashSet<string> ret = new HashSet<string>();

            // Clear out any values that exist in our list of changed elements.
            foreach (var change in _cachedElements)
            {
                // Overrides from the last evaluation are cleared first. An element that no rule
                // matches this time is still reported, so it falls back to its defaults.
                if (change.Value.Overrides.Count > 0)
                {
                    ret.Add(change.Key);
                    // Only Overrides is cleared. The ChangeInfo and its saved defaults stay in the
                    // cache.
                    change.Value.Overrides.Clear();
                }
            }

            // Make sure we have rules.
            if (Rules != null)
            {
                foreach (var rule in Rules)
                {
                    // Every top-level rule is evaluated, and a later rule can overwrite an earlier
                    // rule's value for the same element and change type.
                    rule.Evaluate(bag, _cachedElements);
                }
            }

            // Get all the elements that still have changes.
            foreach (var change in _cachedElements)
            {
                if (change.Value.Overrides.Count > 0)
                {
                    ret.Add(change.Key);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the property values.
        /// </summary>
        /// <param name="longID">The overridden ID that the rules engine uses.</param>
        /// <param name="property">The property that is to be set.</param>
        private void SetPropertyValues(string longID, PropertyViewModelBase property)
        {
            ChangeInfo changesBase;
            if (_cachedElements.TryGetValue(longID, out changesBase))
            {
                var changes = changesBase as PropertyChangeInfo;
                // If the cached change kind does not fit the element, for example a "p:" ID whose
                // entry is not a property change, the element is left alone.
                if (changes == null)
                {
                    return;
                }

                foreach (var model in ModelsFromViewModel(property))
                {
                    // Save the default values if we need to.
                    changes.SaveDefaultsIfNeeded(property.PropertyDefinition);

                    // Update the caption.
                    property.Caption = changes.Caption;

                    // Update if it is writable at the model level.
                    model.IsWritable = changes.IsWritable;

                    // Update the visibility.
                    string placeholder;
                    PropertyVisibility visibility = changes.GetVisibility(property, out placeholder);
                    // AlwaysVisible and every other non-Hidden value display the model. The
                    // placeholder covers the case where the value is missing.
                    model.ShouldDisplay = visibility != PropertyVisibility.Hidden;
                    var singleValueModel = model as SingleValuePropertyModel;
                    if (singleValueModel != null)
                    {
                        singleValueModel.PlaceHolderText = placeholder;
                    }
                }
            }
        }

        /// <summary>
        /// Returns all possible simple property models for a given view model.
        /// </summary>
        /// <param name="model">The view model.</param>
        /// <returns>The simple property models of the view model.</returns>
        private IEnumerable<SimplePropertyModel> ModelsFromViewModel(PropertyViewModelBase model)
        {
            // Any other view model type yields no models, and then SetPropertyValues changes
            // nothing for it, not even the caption.
            var spModel = model as PropertyViewModel;
            var cpModel = model as PropertyArrayViewModel;

            if (spModel != null)
            {
                yield return spModel.Model;
            }
            else if (cpModel != null)
            {
                foreach (var property in cpModel.Models)
                {
                    yield return property;
                }
            }
        }

        /// <summary>
        /// Sets the message values.
        /// </summary>
        /// <param name="longID">The overridden ID that the rules engine uses.</param>
        /// <param name="message">The message that is to be set.</param>
        private void SetMessageValues(string longID, MessageModel message)
        {
            ChangeInfo changesBase;
            if (_cachedElements.TryGetValue(longID, out changesBase))
            {
                var changes = changesBase as MessageChangeInfo;
                if (changes == null)
                {
                    return;
                }

                // Defaults must be saved before the reads below, or the getters would fall back to
                // uninitialised defaults.
                changes.SaveDefaultsIfNeeded(message.MessageDefinition);
                message.IsVisible = changes.IsVisible;
                message.Severity = changes.Severity;
                message.Message = changes.Message;
            }
        }

        /// <summary>
        /// Sets the command values.
        /// </summary>
        /// <param name="longID">The overridden ID that the rules engine uses.</param>
        /// <param name="command">The command that is to be set.</param>
        private void SetCommandValues(string longID, CommandModel command)
        {
            ChangeInfo changesBase;
            if (_cachedElements.TryGetValue(longID, out changesBase))
            {
                var changes = changesBase as CommandChangeInfo;
                if (changes == null)
                {
                    return;
                }

                // Defaults must be saved before IsVisible and IsEnabled are read, or those getters
                // would fall back to false.
                changes.SaveDefaultsIfNeeded(command.CommandDefinition);
                command.IsVisible = changes.IsVisible;
                command.IsEnabled = changes.IsEnabled;
            }
        }
    }
}
