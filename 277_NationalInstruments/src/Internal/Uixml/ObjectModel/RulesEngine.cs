/*
 * Applies rule results to the property, message and command view models of one property bag.
 * RefreshRules first calls EvaluateRulesForBag to get the set of long IDs to update. That method
 * clears and marks cache entries that held overrides from the previous pass, evaluates every rule
 * against the bag and the shared _cachedElements dictionary, and then marks the entries that now
 * hold overrides. RefreshRules rebuilds each element's long ID and, for marked ones, copies the
 * cached change info onto the matching models. Because the cache lives as long as the engine, an
 * element that loses its override is still refreshed once after its overrides are cleared.
 */
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Internal.MAX.ObjectModel;
using SimplePropertyModel = NationalInstruments.Internal.MAX.ObjectModel.SimplePropertyModel;
using NationalInstruments.Internal.SystemApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Engine to handle Rule objects. It refreshes the properties, messages and commands affected by the rules for a bag.
    /// </summary>
    public class RulesEngine
    {
        #region Data Members

        /// <summary>
        /// Mapping from long ID -> change info
        /// </summary>
        private Dictionary<string, ChangeInfo> _cachedElements;

        #endregion

        #region Constructors

        public RulesEngine()
        {
            this.Rules = new List<Rule>();
            // The cache starts empty and persists across RefreshRules calls, carrying override
            // state from one pass to the next.
            this._cachedElements = new Dictionary<string, ChangeInfo>();
        }

        /// <summary>
        /// The list is stored by reference, so later changes to it change the rules used; a null
        /// list is tolerated because EvaluateRulesForBag skips null Rules.
        /// </summary>
        public RulesEngine(List<Rule> rules)
        {
            this.Rules = rules;
            this._cachedElements = new Dictionary<string, ChangeInfo>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the rules used by this instance. Do not confuse with "RuleDefinition".
        /// </summary>
        public List<Rule> Rules { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Refreshes the rules for the bag.
        /// </summary>
        /// <param name="groups">The groups.</param>
        /// <param name="topLevelCommands">The top level commands.</param>
        /// <param name="bag">The bag.</param>
        public void RefreshRules(List<GroupViewModel> groups, List<CommandModel> topLevelCommands, PropertyBag bag)
        {
            // Rules are evaluated once per refresh, before any model is touched; only long IDs in
            // this set are reassigned below.
            HashSet<string> objectsWithChanges = this.EvaluateRulesForBag(bag);

            // reset defaults of each element and set to new value if necessary
            if (groups != null)
            {
                foreach (GroupViewModel groupViewModel in groups)
                {
                    foreach (var subgroup in groupViewModel.Subgroups)
                    {
                        foreach (var item in subgroup.Properties)
                        {
                            PropertyDefinition propDef = item.PropertyDefinition;

                            PropertyArrayViewModel arrayInfo = item as PropertyArrayViewModel;
                            // Property IDs have the form p:ItemID.GroupID.[TableID.]ID; ItemID
                            // "dev", GroupID "g1" and ID "name" give "p:dev.g1.name", or
                            // "p:dev.g1.t.name" inside table "t". The set is built from cache
                            // keys, so a mismatch means the property is never updated.
                            string longID = "p:" + propDef.ItemID + "." + groupViewModel.GroupID + ".";
                            if (arrayInfo != null)
                            {
                                longID += arrayInfo.TableID + ".";
                            }
                            longID += propDef.ID;

                            if (objectsWithChanges.Contains(longID))
                            {
                                this.SetPropertyValues(longID, item);
                            }
                        }
                    }

                    foreach (MessageModel messageModel in groupViewModel.Messages)
                    {
                        MessageDefinition messageDef = messageModel.MessageDefinition;

                        // Message IDs have the form m:ItemID.GroupID.ID, with no table segment.
                        string longID = "m:" + messageDef.ItemID + "." + groupViewModel.GroupID + "." + messageDef.ID;
                        if (objectsWithChanges.Contains(longID))
                        {
                            this.SetMessageValues(longID, messageModel);
                        }
                    }

                    foreach (CommandModel commandModel in groupViewModel.Commands)
                    {
                        CommandDefinition commandDef = commandModel.CommandDefinition;

                        // Commands inside a group include the group ID: c:ItemID.GroupID.ID.
                        string longID = "c:" + commandDef.ItemID + "." + groupViewModel.GroupID + "." + commandDef.ID;
                        if (objectsWithChanges.Contains(longID))
                        {
                            this.SetCommandValues(longID, commandModel);
                        }
                    }
                }
            }

            if (topLevelCommands != null)
            {
                foreach (CommandModel commandModel in topLevelCommands)
                {
                    CommandDefinition commandDef = commandModel.CommandDefinition;

                    // Top-level commands omit the group segment (c:ItemID.ID), which keeps them
                    // distinct from group commands with the same item and ID.
                    string longID = "c:" + commandDef.ItemID + "." + commandDef.ID;
                    if (objectsWithChanges.Contains(longID))
                    {
                        this.SetCommandValues(longID, commandModel);
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs the engine over the bag and checks the rules therein.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <returns>The set of long IDs that have changes specified by a rule.</returns>
        private HashSet<string> EvaluateRulesForBag(PropertyBag bag)
        {
            // build up set of items that have changes in rule
            var objectsWithChanges = new HashSet<string>();

            // reset all changes from last relevant rule
            foreach (var item in this._cachedElements)
            {
                // Entries overridden on the previous pass are marked before being cleared, so an
                // element whose rule no longer applies still gets refreshed this time.
                if (item.Value.Overrides.Count > 0)
                {
                    objectsWithChanges.Add(item.Key);
                    item.Value.Overrides.Clear();
                }
            }

            // evaluate now which have a change
            if (this.Rules != null)
            {
                foreach (Rule rule in this.Rules)
                {
                    // All rules write into the same cache, and later rules in the list run after
                    // earlier ones.
                    rule.Evaluate(bag, this._cachedElements);
                }
            }

            foreach (var item in this._cachedElements)
            {
                // Because this is a set, an entry marked in both loops appears only once.
                if (item.Value.Overrides.Count > 0)
                {
                    objectsWithChanges.Add(item.Key);
                }
            }
            return objectsWithChanges;
        }

        private void SetPropertyValues(string longID, PropertyViewModelBase property)
        {
            ChangeInfo changeInfo;
            if (this._cachedElements.TryGetValue(longID, out changeInfo))
            {
                // Change info of another kind leaves the property untouched.
                if (changeInfo is PropertyChangeInfo propertyInfo)
                {
                    foreach (var model in this.ModelsFromViewModel(property))
                    {
                        // This runs once per model, so an array view model with several models
                        // calls it repeatedly; it runs before any values are read.
                        propertyInfo.SaveDefaultsIfNeeded(property.PropertyDefinition);

                        // The Caption setter raises PropertyChanged only when the value differs,
                        // so repeated assignments across models stay quiet.
                        property.Caption = propertyInfo.Caption;
                        model.IsWritable = propertyInfo.IsWritable;

                        // Any visibility other than Hidden keeps the model displayed; the
                        // placeholder text returned alongside it is applied only to
                        // SingleValuePropertyModel instances.
                        var computedShowPlaceHolder = propertyInfo.GetVisibility(property, out string computedPlaceHolderString);
                        model.ShouldDisplay = computedShowPlaceHolder != PropertyVisibility.Hidden;
                        if (model is SingleValuePropertyModel singleModel)
                        {
                            singleModel.PlaceHolderText = computedPlaceHolderString;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields the single model of a PropertyViewModel or each model of a
        /// PropertyArrayViewModel. Any other view model yields nothing, so SetPropertyValues
        /// changes nothing for it, not even the caption.
        /// </summary>
        private IEnumerable<SimplePropertyModel> ModelsFromViewModel(PropertyViewModelBase model)
        {
            var singleModel = model as PropertyViewModel;
            var manageableModel = model as PropertyArrayViewModel;

            if (singleModel != null)
            {
                yield return singleModel.Model;
            }
            else if (manageableModel != null)
            {
                foreach (var childModel in manageableModel.Models)
                {
                    yield return childModel;
                }
            }
        }

        private void SetMessageValues(string longID, MessageModel message)
        {
            ChangeInfo changeInfo;
            if (this._cachedElements.TryGetValue(longID, out changeInfo))
            {
                // Change info that is not message change info is ignored.
                if (!(changeInfo is MessageChangeInfo messageInfo))
                {
                    return;
                }
                // Defaults are saved from the message definition before visibility, severity and
                // text are copied from the change info.
                messageInfo.SaveDefaultsIfNeeded(message.MessageDefinition);
                message.IsVisible = messageInfo.IsVisible;
                message.Severity = messageInfo.Severity;
                message.Message = messageInfo.Message;
            }
        }

        private void SetCommandValues(string longID, CommandModel command)
        {
            ChangeInfo changeInfo;
            if (this._cachedElements.TryGetValue(longID, out changeInfo))
            {
                if (!(changeInfo is CommandChangeInfo commandInfo))
                {
                    return;
                }
                // Defaults are saved from the command definition before visibility and enabled
                // state are copied from the change info.
                commandInfo.SaveDefaultsIfNeeded(command.CommandDefinition);
                command.IsVisible = commandInfo.IsVisible;
                command.IsEnabled = commandInfo.IsEnabled;
            }
        }

        #endregion
    }
}
