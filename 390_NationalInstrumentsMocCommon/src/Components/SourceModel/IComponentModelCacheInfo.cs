/*
 * Keeps a saved summary of a component definition, with one child record per configuration. Each
 * record holds the configuration's name and subtype identifier, plus two sets of item names: the
 * exported items and the top-level items, each written relative to the configuration's dependency
 * resolution scope. InitializeFromModel builds the records from the definition. OnModelEdits then
 * receives each batch of transactions, updates the matching records in place and returns the names
 * of the properties whose cached values changed. Records are always looked up by configuration
 * name, so that name is the key. Adding or removing a record happens inside a transaction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Stores its per-configuration records as child components and keeps them in step with the
    /// definition as model edits arrive.
    /// </summary>
    internal class ComponentModelCache : MethodCallTargetCache
    {
        /// <summary>
        /// The same constant names the XML element and registers the parser factory below, so saved
        /// caches are read back as this type.
        /// </summary>
        private const string ElementName = "ComponentModelCache";
        
        /// <summary>
        /// Override to define the XML element name for this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, GComponentSchema.XmlNamespace);
            }
        }
        
        /// <summary>
        /// Associated cached configurations for the associated component
        /// </summary>
        internal IEnumerable<ComponentConfigurationModelCache> CachedConfigurations
        {
            get
            {
                // This is a lazy filter over the live Components collection, re-evaluated on every
                // call, so callers that remove children while iterating must copy it first.
                return Components.OfType<ComponentConfigurationModelCache>();
            }
        }

        /// <summary>
        /// Override to specify recursion support at the model level. 
        /// </summary>
        public override RecursionSupport Recursion
        {
            get
            {
                return RecursionSupport.None;
            }
        }

        /// <summary>
        /// Initializes the cache from the component model.
        /// </summary>
        /// <param name="model">The model to initialize from.</param>
        protected override void InitializeFromModel(Element model)
        {
            // The cast throws if the model is not a ComponentDefinition; base initialization runs
            // before any records are added.
            base.InitializeFromModel(model);
            ComponentDefinition component = (ComponentDefinition)model;
            foreach (var configuration in component.Configurations)
            {
                // AddComponentConfiguration skips names that are already cached, so if two
                // configurations share a name only the first gets a record.
                AddComponentConfiguration(configuration);
            }
        }

        /// <summary>
        /// Used when a saved cache is parsed from XML; the object is built empty and filled from
        /// the create info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, GComponentSchema.XmlNamespace)]
        internal static new BasicModelCache Create(IElementCreateInfo elementCreateInfo)
        {
            var newObject = new ComponentModelCache();
            newObject.Initialize(elementCreateInfo);
            return newObject;
        }
        
        /// <summary>
        /// Derived types can override this to return a signature type that reflects the ouput
        /// type when the method logic associated with this cache adapter is called.
        /// </summary>
        public override DataTypes.ValriTor Signature
        {
            // Not a method being cached
            get { return DataTypes.SolvaNia.Unknown; }
        }

        /// <summary>
        /// Each transaction goes through ProcessTransaction, then through the removal and rename
        /// handlers, whatever ProcessTransaction returned. The result is a de-duplicated set of
        /// changed property names, or an empty sequence when nothing relevant happened. For
        /// example, two transactions that both toggle an item's Exported flag produce that property
        /// name once.
        /// </summary>
        internal IEnumerable<string> OnModelEdits(TransactionEventArgs e)
        {
            HashSet<string> propertyChanges = null;
            foreach (var transaction in e.Transactions)
            {
                if(ProcessTransaction(transaction))
                {
                    // The set is created only when the first change is found, so a batch with no
                    // relevant edits allocates nothing.
                    propertyChanges = propertyChanges ?? new HashSet<string>();
                    propertyChanges.Add(transaction.PropertyName);
                }

                // These two handlers detect changes of their own, and each adds "Exported" or
                // "TopLevel" to the same set through the ref argument.
                HandleComponentItemRemoved(transaction, ref propertyChanges);
                HandleComponentItemRenamed(transaction, ref propertyChanges);
            }

            return propertyChanges ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// Handlers are tried in a fixed order and the first one that claims the transaction ends
        /// the chain. Transactions whose target is neither a configuration nor an item's properties
        /// are rejected at once. When the target is an item's properties, configuration is null
        /// here.
        /// </summary>
        private bool ProcessTransaction(TransactionItem transaction)
        {
            ComponentConfiguration configuration = transaction.TargetElement as ComponentConfiguration;
            ComponentItemProperties componentItem = transaction.TargetElement as ComponentItemProperties;
            if (configuration == null && componentItem == null)
            {
                return false;
            }

            if (HandleAddOrRemoveConfiguration(transaction, configuration))
            {
                return true;
            }

            if (HandleConfigurationNameChange(transaction))
            {
                return true;
            }

            if (HandleConfigurationSubtypeChange(transaction, configuration))
            {
                return true;
            }

            if (HandleComponentItemExportedChanged(transaction))
            {
                return true;
            }

            if (HandleComponentItemTopLevelChanged(transaction))
            {
                return true;
            }
            return false;
        }

        private void HandleComponentItemRemoved(TransactionItem transaction, ref HashSet<string> changes)
        {
            // This matches only an ownership change in which item properties leave a
            // configuration; IsValidRemoval filters out other owner changes.
            var removeChange = transaction.AsOwnerChange<ComponentItemProperties, ComponentConfiguration>();
            if (removeChange.IsValidRemoval)
            {
                ComponentItemProperties componentItem = removeChange.Component;
                // The record is found by the old owner's name, because the item no longer belongs
                // to any configuration.
                var cachedConfig = GetConfigurationByName(removeChange.OldOwner.Name);
                // The relative name is computed against the old owner's scope, which is the same
                // way it was computed when the item was cached.
                QualifiedName qualifiedName = MakeMemberNameRelativeToComponentDependencyScope(removeChange.OldOwner, componentItem.AssociatedEnvoyInformation);
                // Remove returns true only if the name was really in the set, so "Exported" and
                // "TopLevel" are reported only when the cache actually lost an entry.
                if(cachedConfig.RemoveExportedItem(qualifiedName))
                {
                    changes = changes ?? new HashSet<string>();
                    changes.Add("Exported");
                }

                if(cachedConfig.RemoveTopLevelItem(qualifiedName))
                {
                    changes = changes ?? new HashSet<string>();
                    changes.Add("TopLevel");
                }
            }
        }

        private void HandleComponentItemRenamed(TransactionItem transaction, ref HashSet<string> changes)
        {
            // This matches a change to the name property on any envoy, which can alter the
            // relative qualified names stored in several records.
            var renamedComponentItem = transaction.AsPropertyChange<Envoy, QualifiedName>(Envoy.NamePropertySymbol.Name);
                
            // If the renamed property is an envoy in an component item
            if (renamedComponentItem.IsValid)
            {
                //  Rename target of configuration is handled elsewhere
                if (renamedComponentItem.TargetElement.ReferenceElement is ComponentConfiguration)
                {
                    // Configuration renames go through HandleConfigurationNameChange, so they are
                    // not rebuilt here.
                    return;
                }

                // A null result means the renamed envoy is not inside a component definition, so
                // there is nothing to rebuild.
                var component = renamedComponentItem.TargetElement.GetSelfOrOwningComponentDefinition();
                if(component == null)
                {
                    return;
                }

                // Instead of patching names one by one, all records are removed and rebuilt from
                // the current configurations, and the old records are kept for the comparison
                // below.
                List<ComponentConfigurationModelCache> oldCachedConfigurations = ClearCachedConfigurations();
                this.AddComponentConfigurations(component.Configurations);

                // Check if any are changed
                foreach (var oldConfig in oldCachedConfigurations)
                {
                    // The rebuilt cache is looked up by each old configuration's name, so a
                    // configuration whose name is no longer present gives null here and is
                    // skipped.
                    ComponentConfigurationModelCache newConfig = GetConfigurationByName(oldConfig.Name);
                    if (newConfig == null)
                    {
                        continue;
                    }
                    // The comparison ignores order. For example, if a top-level item is renamed
                    // from A to B, the old set {A} differs from the new set {B}, so "TopLevel" is
                    // reported.
                    if (!newConfig.TopLevelItems.UnorderedEquals(oldConfig.TopLevelItems))
                    {
                        changes = changes ?? new HashSet<string>();
                        changes.Add("TopLevel");
                    }

                    if (!newConfig.ExportedItems.UnorderedEquals(oldConfig.ExportedItems))
                    {
                        changes = changes ?? new HashSet<string>();
                        changes.Add("Exported");
                    }
                }
            }
        }

        /// <summary>
        /// Removes every record and returns them; the list is copied first because
        /// CachedConfigurations reads the live Components collection that RemoveComponent changes.
        /// </summary>
        private List<ComponentConfigurationModelCache> ClearCachedConfigurations()
        {
            var cachedConfigs = CachedConfigurations.ToList();
            // A transaction is begun only if needed, and the null-conditional commit below acts
            // only when one was returned here.
            using (var active = TransactionManager.BeginTransactionIfNecessary(
                "Clear cached component configurations",
                TransactionPurpose.PersistentModelChange))
            {
                foreach (var config in cachedConfigs)
                {
                    RemoveComponent(config);
                }
                active?.Commit();
            }
            return cachedConfigs;
        }

        private bool HandleComponentItemTopLevelChanged(TransactionItem transaction)
        {
            // Matches a change to the TopLevel flag on item properties; the new boolean decides
            // whether to add or remove.
            var topLevelChange = transaction.AsPropertyChange<ComponentItemProperties, bool>(ComponentItemProperties.TopLevelPropertyName);
            if (topLevelChange.IsValid)
            {
                // The null check only covers an item with no owner; an owner of any other type
                // makes this cast throw.
                var owningConfig = (ComponentConfiguration)topLevelChange.TargetElement.Owner;
                if(owningConfig == null)
                {
                    return false;
                }

                // The record is found by the owning configuration's current name, so a rename must
                // already be reflected in the cache.
                var cachedConfig = GetConfigurationByName(owningConfig.Name);
                QualifiedName qualifiedName = MakeMemberNameRelativeToComponentDependencyScope(owningConfig, topLevelChange.TargetElement.AssociatedEnvoyInformation);
                if (topLevelChange.NewValue)
                {
                    // Adding to a hash set ignores duplicates, so setting the flag on an item that
                    // is already cached changes nothing.
                    cachedConfig.AddTopLevelItem(qualifiedName);
                }
                else
                {
                    cachedConfig.RemoveTopLevelItem(qualifiedName);
                }
                // Returns true whenever the flag changed, even if the set already held or lacked
                // the name, so the property name is always reported for such a transaction.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works the same way as the top-level handler, but on the Exported flag and the
        /// exported-items set.
        /// </summary>
        private bool HandleComponentItemExportedChanged(TransactionItem transaction)
        {
            var exportedChange = transaction.AsPropertyChange<ComponentItemProperties, bool>(ComponentItemProperties.ExportedPropertyName);
            if (exportedChange.IsValid)
            {
                var owningConfig = (ComponentConfiguration)exportedChange.TargetElement.Owner;
                if (owningConfig == null)
                {
                    return false;
                }

                var cachedConfig = GetConfigurationByName(owningConfig.Name);
                QualifiedName qualifiedName = MakeMemberNameRelativeToComponentDependencyScope(owningConfig, exportedChange.TargetElement.AssociatedEnvoyInformation);
                if (exportedChange.NewValue)
                {
                    cachedConfig.AddExportedItem(qualifiedName);
                }
                else
                {
                    cachedConfig.RemoveExportedItem(qualifiedName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reacts only when a configuration moves into or out of the definition this cache's envoy
        /// refers to; moves between other definitions return false.
        /// </summary>
        private bool HandleAddOrRemoveConfiguration(TransactionItem transaction, ComponentConfiguration configuration)
        {
            var ownerChange = transaction.AsOwnerChange<ComponentConfiguration, ComponentDefinition>();
            if (!ownerChange.IsValid)
            {
                return false;
            }
            // OldOwner is checked first, so a move out of this definition is handled as a removal.
            if (ownerChange.OldOwner == AssociatedEnvoy.ReferenceElement)
            {
                RemoveComponentConfiguration(configuration);
                return true;
            }
            else if (ownerChange.NewOwner == AssociatedEnvoy.ReferenceElement)
            {
                AddComponentConfiguration(configuration);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records are keyed by name, so the old name finds the record and it is renamed in place,
        /// keeping its item sets.
        /// </summary>
        private bool HandleConfigurationNameChange(TransactionItem transaction)
        {
            var nameChange = transaction.AsPropertyChange<ComponentConfiguration, string>(ComponentConfiguration.NamePropertyName);
            if (nameChange.IsValid)
            {
                string oldName = nameChange.OldValue;
                string newName = nameChange.NewValue;
                var cachedConfig = GetConfigurationByName(oldName);
                cachedConfig.Name = newName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The record is found by the configuration's current name and takes the new subtype
        /// identifier from the configuration itself, not from the transaction value.
        /// </summary>
        private bool HandleConfigurationSubtypeChange(TransactionItem transaction, ComponentConfiguration configuration)
        {
            var subtypeChange = transaction.AsPropertyChange<ComponentConfiguration, string>(ComponentConfiguration.ComponentSubtypeIdentifierPropertyName);
            if (subtypeChange.IsValid)
            {
                var cachedConfig = GetConfigurationByName(configuration.Name);
                cachedConfig.ComponentSubtypeIdentifier = configuration.ComponentSubtypeIdentifier;
                return true;
            }
            return false;
        }

        private void AddComponentConfigurations(IEnumerable<ComponentConfiguration> configurations)
        {
            foreach (var configuration in configurations)
            {
                AddComponentConfiguration(configuration);
            }
        }

        /// <summary>
        /// Does nothing when a record with this name already exists, which makes repeated calls for
        /// one configuration harmless.
        /// </summary>
        private void AddComponentConfiguration(ComponentConfiguration configuration)
        {
            ComponentConfigurationModelCache cachedInfo = GetConfigurationByName(configuration.Name);
            if (cachedInfo == null)
            {
                // The record is filled outside the transaction; only attaching it as a child
                // counts as the model change.
                cachedInfo = CreateCachedInfo(configuration);
                using (var active = TransactionManager.BeginTransactionIfNecessary("Adding Component Configuration to cache", TransactionPurpose.PersistentModelChange))
                {
                    AddComponent(cachedInfo);
                    active?.Commit();
                }
            }
        }

        /// <summary>
        /// Builds a record from the configuration's current properties. An item that is both
        /// exported and top-level appears in both sets, and its relative name is computed once for
        /// each set.
        /// </summary>
        private ComponentConfigurationModelCache CreateCachedInfo(ComponentConfiguration configuration)
        {
            ComponentConfigurationModelCache cachedInfo = new ComponentConfigurationModelCache();
            cachedInfo.Name = configuration.Name;
            cachedInfo.ComponentSubtypeIdentifier = configuration.ComponentSubtypeIdentifier;
            foreach (ComponentItemProperties item in configuration.Properties)
            {
                if (item.Exported)
                {

                    QualifiedName qualifiedName = MakeMemberNameRelativeToComponentDependencyScope(configuration, item.AssociatedEnvoyInformation);
                    cachedInfo.AddExportedItem(qualifiedName);
                }
                if (item.TopLevel)
                {

                    QualifiedName qualifiedName = MakeMemberNameRelativeToComponentDependencyScope(configuration, item.AssociatedEnvoyInformation);
                    cachedInfo.AddTopLevelItem(qualifiedName);
                }
            }
            return cachedInfo;
        }

        /// <summary>
        /// Does nothing if no record has this name; unlike adding, this always opens a new
        /// transaction and commits it.
        /// </summary>
        private void RemoveComponentConfiguration(ComponentConfiguration configuration)
        {
            ComponentConfigurationModelCache cachedInfo = GetConfigurationByName(configuration.Name);
            if (cachedInfo != null)
            {
                using (IActiveTransaction active = TransactionManager.BeginTransaction("Remove Configuration from cache", TransactionPurpose.PersistentModelChange))
                {
                    RemoveComponent(cachedInfo);
                    active.Commit();
                }
            }
        }

        /// <summary>
        /// A null name returns null. Otherwise the first record with an equal name is returned, or
        /// null if there is none.
        /// </summary>
        private ComponentConfigurationModelCache GetConfigurationByName(string configurationName)
        {
            return configurationName == null
                ? null
                : CachedConfigurations.FirstOrDefault(config => config.Name == configurationName);
        }
        
        /// <summary>
        /// Both the scope and the member are made absolute first, so the relative name is computed
        /// from names in the same form.
        /// </summary>
        private static QualifiedName MakeMemberNameRelativeToComponentDependencyScope(ComponentConfiguration componentConfiguration, EnvoyInformation memberInformation)
        {
            QualifiedName absoluteRootScopeName = componentConfiguration.GetDependencyResolutionScope().MakeAbsoluteQualifiedName();
            QualifiedName memberName = memberInformation.MakeAbsoluteQualifiedName();
            return QualifiedName.MakeRelativeQualifiedName(absoluteRootScopeName, memberName);
        }
    }

    /// <summary>
    /// A saved record for one configuration. Name is the key the parent cache uses to find it, and
    /// the two sets hold item names relative to the configuration's scope.
    /// </summary>
    internal class ComponentConfigurationModelCache : Content
    {
        private const string ElementName = "ComponentConfigurationInfo";
        /// <summary>
        /// Override to define the xml element name for the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, GComponentSchema.XmlNamespace); }
        }

        /// <summary>
        /// The parent renames this in place when the configuration is renamed.
        /// </summary>
        public string Name { get; internal set; }

        private HashSet<QualifiedName> _topLevelItems;
        /// <summary>
        /// The getter creates an empty set on first read, so it never returns null, and it returns
        /// the live set rather than a copy.
        /// </summary>
        public IEnumerable<QualifiedName> TopLevelItems
        {
            get
            {
                return _topLevelItems ?? (_topLevelItems = new HashSet<QualifiedName>());
            }
            private set
            {
                // Used by the property symbol when a value is assigned. Values are copied into a
                // new set, which also drops duplicates.
                _topLevelItems = value.ToHashSet();
            }
        }

        private HashSet<QualifiedName> _exportedItems;
        public IEnumerable<QualifiedName> ExportedItems
        {
            get
            {
                return _exportedItems ?? (_exportedItems = new HashSet<QualifiedName>());
            }
            private set
            {
                _exportedItems = value.ToHashSet();
            }
        }

        /// <summary>
        /// Creates the set on first use; adding a name that is already present has no effect.
        /// </summary>
        internal void AddTopLevelItem(QualifiedName itemName)
        {
            if (_topLevelItems == null)
            {
                _topLevelItems = new HashSet<QualifiedName>();
            }
            _topLevelItems.Add(itemName);
        }

        /// <summary>
        /// Returns false when the set was never created or the name is absent, which lets callers
        /// report only real changes.
        /// </summary>
        internal bool RemoveTopLevelItem(QualifiedName itemName)
        {
            if (_topLevelItems == null)
            {
                return false;
            }
            return _topLevelItems.Remove(itemName);
        }

        internal void AddExportedItem(QualifiedName itemName)
        {
            if (_exportedItems == null)
            {
                _exportedItems = new HashSet<QualifiedName>();
            }
            _exportedItems.Add(itemName);
        }

        internal bool RemoveExportedItem(QualifiedName itemName)
        {
            if (_exportedItems == null)
            {
                return false;
            }
            return _exportedItems.Remove(itemName);
        }

        public string ComponentSubtypeIdentifier { get; internal set; }

        /// <summary>
        /// Used when a saved record is parsed from XML; the property symbols below carry its name,
        /// subtype and item sets.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, GComponentSchema.XmlNamespace)]
        internal static ComponentConfigurationModelCache Create(IElementCreateInfo elementCreateInfo)
        {
            var newObject = new ComponentConfigurationModelCache();
            newObject.Initialize(elementCreateInfo);
            return newObject;
        }
        
        /// <summary>
        /// The <see cref="PropertySymbol"/> for the <see cref="ComponentConfigurationModelCache.ExportedItems"/> property.
        /// </summary>
        public static readonly PropertySymbol ExportedItemsSymbol = ExposeStaticProperty<ComponentConfigurationModelCache>(
                "ExportedItems",
                obj => obj.ExportedItems,
                (obj, value) => obj.ExportedItems = (IEnumerable<QualifiedName>)value,
                PropertySerializers.EnumerableQualifiedNameSerializer,
                    Enumerable.Empty<QualifiedName>());
            
        /// <summary>
        /// The <see cref="PropertySymbol"/> for the <see cref="ComponentConfigurationModelCache.TopLevelItems"/> property.
        /// </summary>
        public static readonly PropertySymbol TopLevelItemsSymbol = ExposeStaticProperty<ComponentConfigurationModelCache>(
                "TopLevelItems",
                obj => obj.TopLevelItems,
                (obj, value) => obj.TopLevelItems = (IEnumerable<QualifiedName>)value,
                PropertySerializers.EnumerableQualifiedNameSerializer,
                Enumerable.Empty<QualifiedName>());
        
        /// <summary>
        /// The <see cref="PropertySymbol"/> for the <see cref="ComponentConfigurationModelCache.Name"/> property.
        /// </summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<ComponentConfigurationModelCache>(
                "Name",
                obj => obj.Name,
                (obj, value) => obj.Name = (string)value,
                PropertySerializers.StringSerializer);


        /// <summary>
        /// The <see cref="PropertySymbol"/> for the <see cref="ComponentConfigurationModelCache.ComponentSubtypeIdentifier"/> property.
        /// </summary>
        public static readonly PropertySymbol ComponentSubtypeIdentifierPropertySymbol =
            ExposeStaticProperty<ComponentConfigurationModelCache>(
                "ComponentSubtypeIdentifier",
                obj => obj.ComponentSubtypeIdentifier,
                (obj, value) => obj.ComponentSubtypeIdentifier = (string)value,
                PropertySerializers.StringSerializer);
    }
}
