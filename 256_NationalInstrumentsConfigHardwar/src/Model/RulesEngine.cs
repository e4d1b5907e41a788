using System;
using System.Collections.Generic;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Keeps state for evaluating rules.
    /// </summary>
    public class RulesEngine
    {
        /// <summary>
        /// The cache of ChangeInfo per long ID persists across refreshes, so elements overridden in
        /// one refresh can be reset in the next.
        /// </summary>
        public RulesEngine()
        {
            Rules = new List<Rule>();
            _cachedElements = new Dictionary<string, ChangeInfo>();
        }

        /// <summary>
        /// Gets the rules.
        /// </summary>
        public List<Rule> Rules { get; internal set; }

        /// <summary>
        /// Refresh the rules engine for the new item.
        /// </summary>
        public void RefreshRules(FoundItem item, PropertyBag bag)
        {
            // With no item, nothing is evaluated and the cache is left unchanged.
            if (item == null)
            {
                return;
            }

            // Rules are evaluated once per refresh, before any view model is touched. The set
            // holds the long IDs of elements whose overrides were cleared or set.
            HashSet<string> newOverrides = EvaluateRulesForBag(bag);

            // Apply any changes to the FoundItem's GroupViewModels with the new evaluated rules
            if (item.Groups != null)
            {
                foreach (var group in item.Groups)
                {
                    foreach (var subgroup in group.Subgroups)
                    {
                        foreach (var property in subgroup.Properties)
                        {
                            PropertyDefinition pd = property.PropertyDefinition;
                            PropertyArrayViewModel table = property as PropertyArrayViewModel;
                            // The ID has the form "p:" + ItemID + "." + GroupID + "." + [TableID +
                            // "."] + ID. For example, item "a", group "g", table "t" and ID "x"
                            // give "p:a.g.t.x". It must match the keys the rules write into the
                            // cache.
                            string longID = "p:" + pd.ItemID + "." + group.GroupID + ".";
                            if (table != null)
                            {
                                longID += table.TableID + ".";
                            }

                            longID += pd.ID;
                            // Elements not in the set keep their current values.
                            if (newOverrides.Contains(longID))
                            {
                                SetPropertyValues(longID, property);
                            }
                        }
                    }

                    foreach (var message in group.Messages)
                    {
                        MessageDefinition md = message.MessageDefinition;
                        // Messages use the same form with an "m:" prefix and no table part.
                        // Commands use "c:".
                        string longID = "m:" + md.ItemID + "." + group.GroupID + "." + md.ID;
                        if (newOverrides.Contains(longID))
                        {
                            SetMessageValues(longID, message);
                        }
                    }

                    foreach (var command in group.Commands)
                    {
                        CommandDefinition cd = command.CommandDefinition;
                        string longID = "c:" + cd.ItemID + "." + group.GroupID + "." + cd.ID;
                        if (newOverrides.Contains(longID))
                        {
                            SetCommandValues(longID, command);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the rules with the given bag. Returns the changed elements by long ID.
        /// </summary>
        private HashSet<string> EvaluateRulesForBag(PropertyBag bag)
        {
            var result = new HashSet<string>();

            // Add to the result any elements that were affected by a rule last time, but will not be this time.
            foreach (var cachedElement in _cachedElements)
            {
                if (cachedElement.Value.Overrides.Count > 0)
                {
                    result.Add(cachedElement.Key);
                    cachedElement.Value.Overrides.Clear();
                }
            }

            if (Rules != null)
            {
                // Rules run in list order and all write into the shared cache.
                foreach (Rule rule in Rules)
                {
                    rule.Evaluate(bag, _cachedElements);
                }
            }

            // Add the elements affected by the rules
            foreach (var cachedElement in _cachedElements)
            {
                // This adds every element with overrides after evaluation. The set merges
                // duplicates with the first pass.
                if (cachedElement.Value.Overrides.Count > 0)
                {
                    result.Add(cachedElement.Key);
                }
            }

            return result;
        }

        /// <summary>
        /// Set property values based on what is cached in _cachedElements - copy on fetch the visibility settings into the model.
        /// </summary>
        private void SetPropertyValues(string longID, PropertyViewModelBase property)
        {
            ChangeInfo elementInfo;

            // IDs missing from the cache, or cached as another kind of element, are ignored.
            if (_cachedElements.TryGetValue(longID, out elementInfo))
            {
                PropertyChangeInfo propertyInfo = elementInfo as PropertyChangeInfo;
                if (propertyInfo == null)
                {
                    return;
                }

                // Set the visibility and defaults in the UI elements.
                foreach (SimplePropertyModel model in ModelsFromViewModel(property))
                {
                    // Defaults are saved before the caption and visibility are read. A table with
                    // no rows gets neither, because the loop body never runs.
                    propertyInfo.SaveDefaultsIfNeeded(property.PropertyDefinition);

                    property.Caption = propertyInfo.Caption;
                    model.IsWritable = propertyInfo.IsWritable;
                    string placeholderText;
                    // Visibility and placeholder come from one call. Only Hidden stops the model
                    // from being displayed.
                    PropertyVisibility visibility = propertyInfo.GetVisibility(property, out placeholderText);
                    model.ShouldDisplay = (visibility != PropertyVisibility.Hidden);

                    SingleValuePropertyModel svpModel = model as SingleValuePropertyModel;
                    if (svpModel != null)
                    {
                        // Only single-value models take a placeholder.
                        svpModel.PlaceHolderText = placeholderText;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a sequence of all of the models that correspond to the given view model.
        /// </summary>
        private IEnumerable<SimplePropertyModel> ModelsFromViewModel(PropertyViewModelBase model)
        {
            // A view model of neither type yields no models and so receives no rule values.
            PropertyViewModel viewModel = model as PropertyViewModel;
            PropertyArrayViewModel tableViewModel = model as PropertyArrayViewModel;

            if (viewModel != null)
            {
                yield return viewModel.Model;
            }

            if (tableViewModel != null)
            {
                foreach (SysApiPropertyModel m in tableViewModel.Models)
                {
                    yield return m;
                }
            }
        }

        /// <summary>
        /// Set message values based on what is cached in _cachedElements.
        /// </summary>
        private void SetMessageValues(string longID, MessageModel message)
        {
            ChangeInfo elementInfo;

            if (_cachedElements.TryGetValue(longID, out elementInfo))
            {
                MessageChangeInfo messageInfo = (elementInfo as MessageChangeInfo);
                if (messageInfo == null)
                {
                    return;
                }

                // Defaults are saved from the definition before the rule values are applied.
                messageInfo.SaveDefaultsIfNeeded(message.MessageDefinition);
                message.IsVisible = messageInfo.IsVisible;
                message.Severity = messageInfo.Severity;
                message.Message = messageInfo.Message;
            }
        }

        /// <summary>
        /// Set command values based on what is cached in _cachedElements.
        /// </summary>
        private void SetCommandValues(string longID, CommandModel command)
        {
            ChangeInfo elementInfo;

            if (_cachedElements.TryGetValue(longID, out elementInfo))
            {
                CommandChangeInfo commandInfo = (elementInfo as CommandChangeInfo);
                if (commandInfo == null)
                {
                    return;
                }

                // Defaults are saved from the definition before the rule values are applied.
                commandInfo.SaveDefaultsIfNeeded(command.CommandDefinition);
                command.IsVisible = commandInfo.IsVisible;
                command.IsEnabled = commandInfo.IsEnabled;
            }
        }

        // Caches the result of the evaluation so we can save time when evaluation multiple properties that
        // apply to the same element.
        private Dictionary<string, ChangeInfo> _cachedElements;
    }
}
