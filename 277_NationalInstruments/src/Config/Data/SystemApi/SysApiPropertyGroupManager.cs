using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Data.SystemApi
{
    /// <summary>
    /// Class to manage assigning properties to models for a SysPropertyBag
    /// </summary>
    public class SysApiPropertyGroupManager : IDisposable
    {
        /// <summary>
        /// The bag whose events this manager listens to. It is set to null by Dispose, which marks
        /// the manager as detached.
        /// </summary>
        SysPropertyBag _bag;
        
        // This mapping groups all different values of an enum together (stipping off its integra.)
        // This means it returns a list for *all* pmiUnitDescription.
        // If we take in a Sys scalar node, we get the desc tag of the PMI we are adding.
        // That way, if ANY pmiUnitDescriptions of any legal value (not just the value we are adding)
        // are changed, we'll update.
        // It doesn't actually matter the value, because we just tell the matching models
        // to update - we don't attempt to directly add ourself to the models, 
        // because different desc have different values
        Dictionary<AttributeTagID, HashSet<SysApiPropertyModel>> _modelsByTag = new Dictionary<AttributeTagID, HashSet<SysApiPropertyModel>>();
        /// <summary>
        /// Group names map to any IPropertyModel, not only bag-driven ones. A model may belong to
        /// several groups, and adding it to the same group twice has no effect.
        /// </summary>
        Dictionary<string, HashSet<IPropertyModel>> _modelsByGroup = new Dictionary<string, HashSet<IPropertyModel>>();

        /// <summary>
        /// The bag must not be null, because its events are subscribed here. Call Dispose to
        /// detach, since the bag's handlers keep this manager reachable for as long as the bag
        /// lives.
        /// </summary>
        public SysApiPropertyGroupManager(SysPropertyBag bag)
        {
            _bag = bag;
            _bag.PropertyAdded += Bag_PropertyAdded;
            _bag.PropertyChanged += Bag_PropertyChanged;
            _bag.PropertyDeleted += Bag_PropertyDeleted;
        }

        public void Dispose()
        {
            // The null check lets Dispose be called more than once.
            if (_bag != null)
            {
                _bag.PropertyAdded -= Bag_PropertyAdded;
                _bag.PropertyChanged -= Bag_PropertyChanged;
                _bag.PropertyDeleted -= Bag_PropertyDeleted;
                _bag = null;
            }
        }

        public void AddPropertiesToModel(SysApiPropertyModel model, params AttributeTagID[] tags)
        {
            foreach (var tag in tags)
            {
                AddPropertyToModel(model, tag);
            }
        }

        /// <summary>
        /// Registers whatever the model's ApplicableTags returns at this moment.
        /// RemovePropertiesFromModel reads it again, so it should return the same tags both times.
        /// </summary>
        public void AddPropertiesToModel(SysApiPropertyModel model)
        {
            foreach (var tag in model.ApplicableTags)
            {
                AddPropertyToModel(model, tag);
            }
        }

        public void RemovePropertiesFromModel(SysApiPropertyModel model)
        {
            foreach (var tag in model.ApplicableTags)
            {
                RemovePropertyFromModel(model, tag);
            }
        }

        /// <summary>
        /// Tags that differ only in their low 12 bits share one entry. For example, 0x12345678 and
        /// 0x12345ABC both become 0x12345000.
        /// </summary>
        void AddPropertyToModel(SysApiPropertyModel model, AttributeTagID tag)
        {
            // Check if we're a generic ID (namely one that doesn't have a data type (the lowest 12 bits)
            AttributeTagID maskedTag = (AttributeTagID)((int)tag & ~0xFFF);
			
            HashSet<SysApiPropertyModel> models;
            if (!_modelsByTag.TryGetValue(maskedTag, out models))
            {
                models = new HashSet<SysApiPropertyModel>();
                _modelsByTag[maskedTag] = models;
            }
            models.Add(model);

        }

        /// <summary>
        /// An unknown tag is ignored. The set stays in the dictionary even when it becomes empty.
        /// </summary>
        void RemovePropertyFromModel(SysApiPropertyModel model, AttributeTagID tag)
        {
            // Check if we're a generic ID (namely one that doesn't have a data type (the lowest 12 bits)
            AttributeTagID maskedTag = (AttributeTagID)((int)tag & ~0xFFF);

            HashSet<SysApiPropertyModel> models;
            if (_modelsByTag.TryGetValue(maskedTag, out models))
            {
                models.Remove(model);
            }
        }

        /// <summary>
        /// The group is created on first use, even if no models are passed in.
        /// </summary>
        public void AddModelsToGroup(string group, params IPropertyModel[] models)
        {
            HashSet<IPropertyModel> tagModels;
            if (!_modelsByGroup.TryGetValue(group, out tagModels))
            {
                tagModels = new HashSet<IPropertyModel>();
                _modelsByGroup[group] = tagModels;
            }

            foreach (var model in models)
            {
                tagModels.Add(model);
            }
        }

        /// <summary>
        /// Group names that were never registered are skipped without error.
        /// </summary>
        public void SetShouldDisplay(bool shouldDisplay, params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> models;
                if (_modelsByGroup.TryGetValue(group, out models))
                {
                    foreach (IPropertyModel model in models)
                    {
                        model.ShouldDisplay = shouldDisplay;
                    }
                }
            }
        }

        /// <summary>
        /// A model counts only if it is both present and meant to be displayed. Returns false when
        /// no groups are given or none are known.
        /// </summary>
        public bool AreAnyVisible(params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> models;
                if (_modelsByGroup.TryGetValue(group, out models))
                {
                    foreach (IPropertyModel model in models)
                    {
                        if (model.IsPresent && model.ShouldDisplay)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void SetIsWritable(bool isWritable, params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> models;
                if (_modelsByGroup.TryGetValue(group, out models))
                {
                    foreach (IPropertyModel model in models)
                    {
                        model.IsWritable = isWritable;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike AreAnyVisible, this does not look at IsPresent.
        /// </summary>
        public bool AreAnyWritable(params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> models;
                if (_modelsByGroup.TryGetValue(group, out models))
                {
                    foreach (IPropertyModel model in models)
                    {
                        if (model.IsWritable)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Bag events map to collection actions: added becomes Add, changed becomes Replace, and
        /// deleted becomes Remove.
        /// </summary>
        void Bag_PropertyAdded(object sender, SysPropertyEventArgs e)
        {
            HandlePropertyChange(e.Tag, NotifyCollectionChangedAction.Add);
        }

        void Bag_PropertyChanged(object sender, SysPropertyEventArgs e)
        {
            HandlePropertyChange(e.Tag, NotifyCollectionChangedAction.Replace);
        }

        void Bag_PropertyDeleted(object sender, SysPropertyEventArgs e)
        {
            HandlePropertyChange(e.Tag, NotifyCollectionChangedAction.Remove);
        }

        /// <summary>
        /// Models receive the masked tag rather than the original one, so every data-type variant
        /// of a tag produces the same notification. A model must not add or remove tags with the
        /// same masked value inside HandlePropertyChange, because changing the set while it is
        /// being enumerated throws InvalidOperationException.
        /// </summary>
        void HandlePropertyChange(AttributeTagID tag, NotifyCollectionChangedAction action)
        {
            // Check if we're a generic ID (namely one that doesn't have a data type (the lowest 12 bits)
            AttributeTagID maskedTag = (AttributeTagID)((int)tag & ~0xFFF);

            HashSet<SysApiPropertyModel> models;
            if (_modelsByTag.TryGetValue(maskedTag, out models))
            {
                foreach (var model in models)
                {
                    model.HandlePropertyChange(action, maskedTag);
                }
            }
        }
    }
}
