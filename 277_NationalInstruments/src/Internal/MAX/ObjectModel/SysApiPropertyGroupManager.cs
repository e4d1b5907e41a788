/*
 * Routes property-bag change events to the property models that registered interest in each tag,
 * and lets callers toggle or query display and writability for named groups of models. The
 * constructor subscribes to the bag's add, change and remove events, and Dispose unsubscribes
 * them. Each event is keyed by the tag's BaseTag in the tag index, and every model registered
 * under it is notified. The group index is separate from the tag index; a model can appear in
 * both, and neither registration depends on the other.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    public class SysApiPropertyGroupManager : IDisposable
    {
        /// <summary>
        /// Held only to unsubscribe in Dispose; set to null afterwards, so a second Dispose does
        /// nothing.
        /// </summary>
        private PropertyBag _bag;
        /// <summary>
        /// Keyed by BaseTag, so a model registered for any tag sharing that base receives events
        /// for all of them.
        /// </summary>
        private Dictionary<AttributeTag, HashSet<SysApiPropertyModel>> _modelsByTag;
        /// <summary>
        /// Group names map to sets, so adding the same model twice to a group has no extra effect.
        /// </summary>
        private Dictionary<string, HashSet<IPropertyModel>> _modelsByGroup;

        public SysApiPropertyGroupManager(PropertyBag bag)
        {
            _modelsByTag = new Dictionary<AttributeTag, HashSet<SysApiPropertyModel>>();
            _modelsByGroup = new Dictionary<string, HashSet<IPropertyModel>>();
            _bag = bag;
            _bag.PropertyAdded += Bag_PropertyAdded;
            _bag.PropertyChanged += Bag_PropertyChanged;
            _bag.PropertyRemoved += Bag_PropertyDeleted;
        }

        public void Dispose()
        {
            if (_bag != null)
            {
                _bag.PropertyAdded -= Bag_PropertyAdded;
                _bag.PropertyChanged -= Bag_PropertyChanged;
                _bag.PropertyRemoved -= Bag_PropertyDeleted;
                _bag = null;
            }
        }

        public void AddPropertiesToModel(SysApiPropertyModel model, params AttributeTag[] tags)
        {
            foreach (var tag in tags)
            {
                AddPropertyToModel(model, tag);
            }
        }

        /// <summary>
        /// Registers the model under every tag it reports as applicable; calling this again is
        /// harmless because the sets ignore duplicates.
        /// </summary>
        public void AddPropertiesToModel(SysApiPropertyModel model)
        {
            foreach (var tag in model.ApplicableTags)
            {
                AddPropertyToModel(model, tag);
            }
        }

        /// <summary>
        /// Only the model's ApplicableTags are unregistered, so tags added through the params
        /// overload outside that list stay registered.
        /// </summary>
        public void RemovePropertiesFromModel(SysApiPropertyModel model)
        {
            foreach (var tag in model.ApplicableTags)
            {
                RemovePropertyFromModel(model, tag);
            }
        }

        private void AddPropertyToModel(SysApiPropertyModel model, AttributeTag tag)
        {
            HashSet<SysApiPropertyModel> modelSet;
            if (!_modelsByTag.TryGetValue(tag.BaseTag, out modelSet))
            {
                modelSet = new HashSet<SysApiPropertyModel>();
                _modelsByTag[tag.BaseTag] = modelSet;
            }
            modelSet.Add(model);
        }

        /// <summary>
        /// The set is kept even when it becomes empty, and an unknown base tag is ignored.
        /// </summary>
        private void RemovePropertyFromModel(SysApiPropertyModel model, AttributeTag tag)
        {
            HashSet<SysApiPropertyModel> modelSet;
            if (_modelsByTag.TryGetValue(tag.BaseTag, out modelSet))
            {
                modelSet.Remove(model);
            }
        }

        /// <summary>
        /// Creates the group on first use, so passing no models still leaves an empty, known group.
        /// </summary>
        public void AddModelsToGroup(string group, params IPropertyModel[] models)
        {
            HashSet<IPropertyModel> modelSet;
            if (!_modelsByGroup.TryGetValue(group, out modelSet))
            {
                modelSet = new HashSet<IPropertyModel>();
                _modelsByGroup[group] = modelSet;
            }
            foreach (var model in models)
            {
                modelSet.Add(model);
            }
        }

        /// <summary>
        /// Group names that were never added are skipped silently rather than failing.
        /// </summary>
        public void SetShouldDisplay(bool shouldDisplay, params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> modelSet;
                if (_modelsByGroup.TryGetValue(group, out modelSet))
                {
                    foreach (var model in modelSet)
                    {
                        model.ShouldDisplay = shouldDisplay;
                    }
                }
            }
        }

        /// <summary>
        /// A model counts only if it is both present and marked for display; the search stops at
        /// the first match, and unknown or empty groups yield false.
        /// </summary>
        public bool AreAnyVisible(params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> modelSet;
                if (_modelsByGroup.TryGetValue(group, out modelSet))
                {
                    foreach (var model in modelSet)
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
                HashSet<IPropertyModel> modelSet;
                if (_modelsByGroup.TryGetValue(group, out modelSet))
                {
                    foreach (var model in modelSet)
                    {
                        model.IsWritable = isWritable;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike AreAnyVisible, this ignores IsPresent, so a writable model that is absent still
        /// makes the result true.
        /// </summary>
        public bool AreAnyWritable(params string[] groups)
        {
            foreach (var group in groups)
            {
                HashSet<IPropertyModel> modelSet;
                if (_modelsByGroup.TryGetValue(group, out modelSet))
                {
                    foreach (var model in modelSet)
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

        private void Bag_PropertyAdded(object sender, PropertyEventArgs e)
        {
            HandlePropertyChange(e.TagID, NotifyCollectionChangedAction.Add);
        }

        private void Bag_PropertyChanged(object sender, PropertyEventArgs e)
        {
            HandlePropertyChange(e.TagID, NotifyCollectionChangedAction.Replace);
        }

        private void Bag_PropertyDeleted(object sender, PropertyEventArgs e)
        {
            HandlePropertyChange(e.TagID, NotifyCollectionChangedAction.Remove);
        }

        /// <summary>
        /// The lookup uses the base tag, and the model also receives the base tag rather than the
        /// event's full tag; with no registered models the event is dropped.
        /// </summary>
        private void HandlePropertyChange(AttributeTag tag, NotifyCollectionChangedAction action)
        {
            HashSet<SysApiPropertyModel> affectedModels;
            if (_modelsByTag.TryGetValue(tag.BaseTag, out affectedModels))
            {
                foreach (var model in affectedModels)
                {
                    model.HandlePropertyChange(action, tag.BaseTag);
                }
            }
        }
    }
}
