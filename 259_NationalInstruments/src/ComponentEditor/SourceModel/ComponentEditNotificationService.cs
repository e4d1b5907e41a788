using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	///     Service that encapsulates observing a Component model and raising semantic, compiler symbol and ComponentSubtype changes on
	///     individual component configurations.
	/// </summary>
	public sealed class ComponentEditNotificationService : EnvoyService
	{
		ComponentDefinition _componentDefinition;

		/// <summary>
		///     Fired when a given ComponentConfiguration or the entire component definition changes semantically.
		///     If the component definition changes, the event args will be a ComponentDefinitionChangedEventArgs instance and its
		///     ComponentDefinition property will contain the component definition.  Otherwise, the event args will be of type
		///     ComponentConfigurationChangedEventArgs and its Configuration property will contain the affected configuration.
		/// </summary>
		public event EventHandler<ComponentEditedEventArgs> SemanticChange;

		/// <summary>
		///     Fired when a given ComponentConfiguration or the entire component definition has its compiler symbols modified.
		///     If the component definition changes, the event args will be a ComponentDefinitionChangedEventArgs instance and its
		///     ComponentDefinition property will contain the component definition.  Otherwise, the event args will be of type
		///     ComponentConfigurationChangedEventArgs and its Configuration property will contain the affected configuration.
		/// </summary>
		public event EventHandler<ComponentEditedEventArgs> CompilerSymbolChanged;

		/// <summary>
		///     Fired when the ComponentItemProperties for a ComponentConfiguration has its Exported property changed.
		///     The ComponentItemPropertiesChangedEventArgs.Configuration property will contain the ComponentConfiguration with the
		///     changed exports and .ComponentItemProperties will contain the changed properties.
		/// </summary>
		public event EventHandler<ComponentItemPropertiesChangedEventArgs> ExportsChanged;

		/// <summary>
		///     Fired when the associated element of the ComponentDefinition is renamed
		/// </summary>
		public event EventHandler<ComponentNamedChangeEventArgs> ComponentNameChanged;

		/// <summary>
		///     Fired when the associated element of the ComponentDefinition is about to be renamed
		/// </summary>
		public event EventHandler<EventArgs> ComponentRenameStarted;

		/// <summary>
		///     Fired when the associated element of the ComponentDefinition is done being renamed
		/// </summary>
		public event EventHandler<EventArgs> ComponentRenameFinished;

		/// <summary>
		///		Fired when the component subtype of the employed ComponentConfiguration has changed
		/// </summary>
		public event EventHandler<ComponentConfigurationChangedEventArgs> ComponentSubtypeChanged;

		public ComponentEditNotificationService()
		{
		}

		#region EnvoyService overrides

		/// <summary>
		///     If a ComponentDefinition is being observed, stops observing it
		/// </summary>
		/// <param name="associatedEnvoy"></param>
		protected override void OnDetach(Envoy associatedEnvoy)
		{
			// Passing null unsubscribes from the current definition's transaction manager, so a
			// detached service never sees later transactions.
			SetComponentDefinitionToObserve(null);
			base.OnDetach(associatedEnvoy);
		}

		/// <summary>
		///     When the model is loaded, observe the Component's ComponentDefinition and transaction state
		/// </summary>
		/// <param name="associatedEnvoy">The associated envoy.</param>
		protected override void OnModelLoaded(Envoy associatedEnvoy)
		{
			var componentDefinition = AssociatedEnvoy.GetAssociatedComponentDefinition();
			SetComponentDefinitionToObserve(componentDefinition);
		}

		/// <summary>
		///     Stops observing the ComponentDefinition
		/// </summary>
		/// <param name="associatedEnvoy"></param>
		protected override void OnModelClosing(Envoy associatedEnvoy)
		{
			// Closing stops observation; a later OnModelLoaded can subscribe again because the
			// field is null again.
			SetComponentDefinitionToObserve(null);
		}

		#endregion

		#region Private Methods

		void SetComponentDefinitionToObserve(ComponentDefinition componentDefinition)
		{
			// Early return keeps a second load of the same definition from subscribing the handler
			// twice, which would raise every event twice per transaction.
			if (_componentDefinition == componentDefinition)
				return;

			// Unsubscribe from the old definition before replacing it, or a closed model would
			// keep raising events into this service.
			if (_componentDefinition != null)
				_componentDefinition.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;

			_componentDefinition = componentDefinition;

			if (_componentDefinition != null)
				_componentDefinition.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
		}

		void FireCompilerSymbolChangedEvent(ChangedComponentConfigurationSet configurationsWithCompilerSymbolChanges)
		{
			EventHandler<ComponentEditedEventArgs> compilerSymbolChanged = CompilerSymbolChanged;
			if (compilerSymbolChanged == null || configurationsWithCompilerSymbolChanges == null)
				return;

			var componentDefinitionChangedEventArgs = new ComponentDefinitionChangedEventArgs(_componentDefinition);
			if (configurationsWithCompilerSymbolChanges == ChangedComponentConfigurationSet.ComponentDefinitionChanged)
			{
				compilerSymbolChanged(this, componentDefinitionChangedEventArgs);
				return;
			}

			foreach (var configurationWithCompilerSymbolChange in configurationsWithCompilerSymbolChanges.ComponentConfigurations)
			{
				var componentConfigurationChangedEventArgs =
					new ComponentConfigurationChangedEventArgs(configurationWithCompilerSymbolChange);
				compilerSymbolChanged(this, componentConfigurationChangedEventArgs);
			}
		}

		void FireComponentSubtypeChangedEvent(ChangedComponentConfigurationSet configurationsWithComponentSubtypeChanges)
		{
			EventHandler<ComponentConfigurationChangedEventArgs> componentSubtypeChanged = ComponentSubtypeChanged;
			if (componentSubtypeChanged == null || configurationsWithComponentSubtypeChanges == null)
				return;

			// Subtype changes are reported only per configuration, so the whole-definition
			// sentinel is not expected here.
			Log.Assert(1407665384, configurationsWithComponentSubtypeChanges != ChangedComponentConfigurationSet.ComponentDefinitionChanged,
				"The component definition doesn't have a component subtype");
			foreach (var configurationWithComponentSubtypeChange in configurationsWithComponentSubtypeChanges.ComponentConfigurations)
			{
				var componentSubtypeChangedEventArgs =
					new ComponentConfigurationChangedEventArgs(configurationWithComponentSubtypeChange);
				componentSubtypeChanged(this, componentSubtypeChangedEventArgs);
			}
		}

		void FireSemanticChangeEvent(ChangedComponentConfigurationSet configurationsWithSemanticChanges)
		{
			EventHandler<ComponentEditedEventArgs> semanticChange = SemanticChange;
			if (semanticChange == null || configurationsWithSemanticChanges == null)
				return;

			var componentDefinitionChangedEventArgs = new ComponentDefinitionChangedEventArgs(_componentDefinition);
			if (configurationsWithSemanticChanges == ChangedComponentConfigurationSet.ComponentDefinitionChanged)
			{
				semanticChange(this, componentDefinitionChangedEventArgs);
				return;
			}

			foreach (var configurationWithSemanticChange in configurationsWithSemanticChanges.ComponentConfigurations)
			{
				var componentConfigurationChangedEventArgs = new ComponentConfigurationChangedEventArgs(configurationWithSemanticChange);
				semanticChange(this, componentConfigurationChangedEventArgs);
			}
		}

		void ComponentNameChangeEventFired(QualifiedName oldName, QualifiedName newName)
		{
			EventHandler<ComponentNamedChangeEventArgs> componentNameChanged = ComponentNameChanged;
			if (componentNameChanged == null)
				return;

			// Nothing fires when either name is empty or the names are equal. The last identifier
			// of the absolute envoy name is replaced; for example A.B.C with old name X.Y becomes
			// A.B.Y, since ReplaceIdentifier gets oldName.Last.
			if (!oldName.IsEmpty && !newName.IsEmpty && oldName != newName)
			{
				var componentDefinitionEnvoy = _componentDefinition.ReferencingEnvoy;
				var oldComponentDefinitionEnvoyName = componentDefinitionEnvoy.MakeAbsoluteQualifiedName();
				var newComponent = oldComponentDefinitionEnvoyName.ReplaceIdentifier(oldName.Last, oldComponentDefinitionEnvoyName.NumberOfIdentifiers - 1);
				componentNameChanged(this, new ComponentNamedChangeEventArgs(componentDefinitionEnvoy, newComponent));
			}
		}

		/// <summary>
		///     Fires the <see cref="ComponentRenameFinished" /> event.
		/// </summary>
		public void ComponentRenameFinishedEventFired()
		{
			ComponentRenameFinished?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		///     Fires the <see cref="ComponentRenameStarted" /> event.
		/// </summary>
		public void ComponentRenameStartedEventFired()
		{
			ComponentRenameStarted?.Invoke(this, EventArgs.Empty);
		}

		void FireExportsChangedEvent(ChangedComponentConfigurationSet configurationsWithExportsChanges)
		{
			EventHandler<ComponentItemPropertiesChangedEventArgs> exportsChanged = ExportsChanged;
			if (exportsChanged == null || configurationsWithExportsChanges == null)
				return;

			foreach (var changedConfiguration in configurationsWithExportsChanges.ComponentConfigurations)
			{
				foreach (var changedComponentItemProperties in configurationsWithExportsChanges.GetComponentItemPropertiesList(changedConfiguration))
				{
					var eventArgs = new ComponentItemPropertiesChangedEventArgs(changedConfiguration, changedComponentItemProperties);
					exportsChanged(this, eventArgs);
				}
			}
		}

		#region Transaction state changed event
		/// <summary>
		/// Only finished transactions are examined, and rolled back or cancelled ones count too
		/// because their undo also changes the model. All items are gathered first and each event
		/// fires at most once per configuration, or once for the whole definition.
		/// </summary>
		void OnTransactionStateChanged(object sender, TransactionEventArgs eventArgs)
		{
			switch (eventArgs.TransactionInfo.State)
			{
				case TransactionState.Committed:
				case TransactionState.RolledBack:
				case TransactionState.Cancelled:
					break;
				default:
					return;
			}

			ChangedComponentConfigurationSet configurationsWithChanges = null;
			ChangedComponentConfigurationSet configurationsWithSemanticChanges = null;
			ChangedComponentConfigurationSet configurationsWithComponentSubtypeChanges = null;
			ChangedComponentConfigurationSet configurationsWithExportsChanges = null;
			QualifiedName oldName = default(QualifiedName);
			QualifiedName newName = default(QualifiedName);

			foreach (var tItem in eventArgs.Transactions)
			{
				ComponentConfiguration changedComponentConfiguration;
				if (!IsSemanticTransactionItemOnTheComponent(tItem, out changedComponentConfiguration))
					continue;

				// Note: This also covers the case where a ComponentConfiguration is added or removed
				configurationsWithSemanticChanges = UpdateConfigurationsWithChanges(configurationsWithSemanticChanges, changedComponentConfiguration);

				// Once the compiler-symbol set has collapsed to the whole-definition sentinel,
				// nothing further can narrow it, so the check is skipped.
				if (configurationsWithChanges != ChangedComponentConfigurationSet.ComponentDefinitionChanged &&
					DidTransactionChangeCompilerSymbol(tItem))
				{
					configurationsWithChanges = UpdateConfigurationsWithChanges(configurationsWithChanges, changedComponentConfiguration);
				}

				if (DidTransactionChangeComponentSubtype(tItem))
				{
					configurationsWithComponentSubtypeChanges = UpdateConfigurationsWithChanges(configurationsWithComponentSubtypeChanges, changedComponentConfiguration);
				}

				if (DidTransactionChangeExports(tItem))
				{
					var changedComponentItemProperties = tItem.TargetElement as ComponentItemProperties;
					var ownerTransactionItem = tItem as OwnerComponentTransactionItem;
					// A removed properties element is replaced with a default one that keeps only
					// its envoy, so listeners see the defaulted export state. This is skipped when
					// the envoy itself is removed in the same transaction, since the removal
					// branch below reports that case from the old properties.
					if (changedComponentItemProperties != null && ownerTransactionItem != null
						&& RemovingComponentItemProperties(ownerTransactionItem, eventArgs.TransactionInfo.State)
						&& !RemoveOfAssociatedEnvoyInTransactions(changedComponentItemProperties, eventArgs))
					{
						// The component item properties are being removed due to the rollback of the transaction
						// or the commit of a different transaction.  We'll replace the actual component item
						// properties with a defaulted component item properties since they've been removed, but
						// we'll keep the old envoy around.
						changedComponentItemProperties = new ComponentItemProperties
						{
							AssociatedEnvoy = changedComponentItemProperties.AssociatedEnvoy
						};
					}

					configurationsWithExportsChanges = UpdateConfigurationsWithChanges(configurationsWithExportsChanges, changedComponentConfiguration, changedComponentItemProperties);
				}

				// A removed envoy's exported state survives only on the properties items removed
				// alongside it, so those are searched to report the lost export.
				if (IsRemoveOfMember(tItem))
				{
					// When an envoy is removed from the ComponentDefinition, all associated ComponentItemProperties are removed
					// from the various ComponentConfigurations.  The only way to get the old exported value is by
					// looking in other transaction items for the component item properties being removed.
					var targetEnvoy = (Envoy)((OwnerComponentTransactionItem)tItem).TargetElement;
					configurationsWithExportsChanges =
						UpdateConfigurationsWithChangesForRemovedExportedEnvoy(configurationsWithExportsChanges, targetEnvoy, eventArgs.Transactions);
				}

				if (IsComponentNameChange(tItem))
				{
					PropertyTransactionItem propertyTransactionItem = (PropertyTransactionItem)tItem;
					oldName = (QualifiedName)propertyTransactionItem.OldValue;
					newName = (QualifiedName)propertyTransactionItem.NewValue;
				}
			}

			// Events fire only after the whole transaction has been scanned. Subtype and semantic
			// changes are raised in this order after compiler symbols, and exports and rename come
			// last.
			FireCompilerSymbolChangedEvent(configurationsWithChanges);
			FireComponentSubtypeChangedEvent(configurationsWithComponentSubtypeChanges);
			// Note: Component level changes are encapsulated as semantic changes
			FireSemanticChangeEvent(configurationsWithSemanticChanges);
			FireExportsChangedEvent(configurationsWithExportsChanges);
			ComponentNameChangeEventFired(oldName, newName);
		}

		bool RemovingComponentItemProperties(OwnerComponentTransactionItem transactionItem, TransactionState transactionState)
		{
			// Undoing an add and committing a remove both leave the properties
			// element gone.
			bool addingDuringARollback = transactionItem.ChangeType == OwnerComponentChangeType.Add && transactionState == TransactionState.RolledBack;
			bool removingDuringACommit = transactionItem.ChangeType == OwnerComponentChangeType.Remove && transactionState == TransactionState.Committed;
			return addingDuringARollback || removingDuringACommit;
		}

		bool RemoveOfAssociatedEnvoyInTransactions(ComponentItemProperties componentItemProperties, TransactionEventArgs eventArgs)
		{
			foreach (var ownerComponentTransactionItem in eventArgs.Transactions.OfType<OwnerComponentTransactionItem>())
			{
				if (ownerComponentTransactionItem.ChangeType != OwnerComponentChangeType.Remove)
					continue;

				Envoy targetEnvoy = ownerComponentTransactionItem.TargetElement as Envoy;
				if (targetEnvoy == null)
					continue;

				if (componentItemProperties.AssociatedEnvoy != targetEnvoy)
					continue;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Every removed properties item for the envoy is used. One that was not exported, or whose
		/// old owner was not a configuration, adds nothing, because un-exported properties
		/// change no exports.
		/// </summary>
		ChangedComponentConfigurationSet UpdateConfigurationsWithChangesForRemovedExportedEnvoy(ChangedComponentConfigurationSet configurationsWithExportsChanges, Envoy removedEnvoy, IEnumerable<TransactionItem> otherTransactionItems)
		{
			foreach (var ownerComponentTransactionItem in otherTransactionItems.OfType<OwnerComponentTransactionItem>())
			{
				if (ownerComponentTransactionItem.ChangeType != OwnerComponentChangeType.Remove)
					continue;

				ComponentItemProperties targetComponentItemProperties = ownerComponentTransactionItem.TargetElement as ComponentItemProperties;
				if (targetComponentItemProperties == null)
					continue;

				if (targetComponentItemProperties.AssociatedEnvoy != removedEnvoy)
					continue;

				var oldOwner = ownerComponentTransactionItem.OldOwner as ComponentConfiguration;
				if (!targetComponentItemProperties.Exported || oldOwner == null)
					continue;

				configurationsWithExportsChanges =
					UpdateConfigurationsWithChanges(configurationsWithExportsChanges, oldOwner, targetComponentItemProperties);
			}

			return configurationsWithExportsChanges;
		}

		bool IsSemanticTransactionItemOnTheComponent(TransactionItem transactionItem, out ComponentConfiguration changedComponentConfiguration)
		{
			// Adding or removing a member, renaming, and moving an external file's storage path
			// affect the whole definition, so the configuration is null. Null makes
			// UpdateConfigurationsWithChanges return the whole-definition sentinel.
			if (IsAddOrRemoveOfMember(transactionItem))
			{
				changedComponentConfiguration = null;
				return true;
			}
			
			if (IsNameChange(transactionItem))
			{
				changedComponentConfiguration = null;
				return true;
			}

			if (IsExternalFileStoragePathChange(transactionItem))
			{
				changedComponentConfiguration = null;
				return true;
			}

			if (!transactionItem.Hints.Has(TransactionHints.Semantic))
			{
				changedComponentConfiguration = null;
				return false;
			}

			if (IsElementOnTheComponent(transactionItem.TargetElement, out changedComponentConfiguration))
				return true;

			// Moves are matched by their old or new owner too, so an element moved into or out of
			// the component still counts even when the element itself is outside it.
			var ownerTransactionItem = transactionItem as OwnerComponentTransactionItem;
			if (ownerTransactionItem != null)
			{
				var oldOwner = ownerTransactionItem.OldOwner;
				if (oldOwner != null && IsElementOnTheComponent(oldOwner, out changedComponentConfiguration))
					return true;
				var newOwner = ownerTransactionItem.NewOwner;
				if (newOwner != null && IsElementOnTheComponent(newOwner, out changedComponentConfiguration))
					return true;
			}

			return false;
		}

		bool IsNameChange(TransactionItem transactionItem)
		{
			return transactionItem.PropertyName == "Name";
		}

		bool IsComponentNameChange(TransactionItem transactionItem)
		{
			var propertyTransactionItem = transactionItem as PropertyTransactionItem;
			var envoy = transactionItem.TargetElement as Envoy;
			return propertyTransactionItem != null &&
				envoy != null &&
				envoy.IsComponentContentReferenceRoot() &&
				propertyTransactionItem.PropertyName == "Name" &&
				propertyTransactionItem.NewValue != propertyTransactionItem.OldValue;
		}

		bool IsExternalFileStoragePathChange(TransactionItem transactionItem)
		{
			var envoy = transactionItem.TargetElement as Envoy;
			return envoy != null &&
				envoy.IsExternalFile() &&
				transactionItem.PropertyName == "StoragePath";
		}

		bool IsAddOrRemoveOfMember(TransactionItem transactionItem)
		{
			return IsChangeTypeOfMember(transactionItem, OwnerComponentChangeType.Add, OwnerComponentChangeType.Remove);
		}

		bool IsRemoveOfMember(TransactionItem transactionItem)
		{
			return IsChangeTypeOfMember(transactionItem, OwnerComponentChangeType.Remove);
		}
		
		bool IsChangeTypeOfMember(TransactionItem transactionItem, params OwnerComponentChangeType[] changeTypes)
		{
			// At least one change type is required, or no item could ever match.
			Verifier.VerifyArgumentIsNotNullOrEmpty(changeTypes, nameof(changeTypes));

			// A member is an envoy in the envoy manager referenced by this definition's envoy; add
			// or remove items for other envoys are ignored.
			if (transactionItem is OwnerComponentTransactionItem ownerTransactionItem && changeTypes.Contains(ownerTransactionItem.ChangeType))
			{
				if (ownerTransactionItem.TargetElement is Envoy targetEnvoy && _componentDefinition.ReferencingEnvoy != null
					&& _componentDefinition.ReferencingEnvoy.GetReferencedEnvoyManager() == targetEnvoy.EnvoyManager)
				{
					return true;
				}
			}
			return false;
		}

		bool IsElementOnTheComponent(Element element, out ComponentConfiguration componentConfiguration)
		{
			// The definition itself, its file, and any descendant count as on the component. The
			// configuration stays null when no ancestor configuration exists, which then means the
			// whole definition changed.
			if (element == _componentDefinition ||
				_componentDefinition.File == element ||
				_componentDefinition.IsAncestorOf(element))
			{
				componentConfiguration = element as ComponentConfiguration;
				if (componentConfiguration == null)
				{
					// It is possible for the transaction item to affect the component but occur in a different part of the element tree.
					// For example, if the CompilerSymbolTable changes, it is not owned by the ComponentConfiguration but by the build spec that
					// owns the ComponentDefinition.
					componentConfiguration = element.GetFirstAncestorOfType<ComponentConfiguration>();
				}
				return true;
			}

			componentConfiguration = null;
			return false;
		}

		bool DidTransactionChangeCompilerSymbol(TransactionItem transactionItem)
		{
			return transactionItem.TargetElement is CompilerSymbolTable || transactionItem.TargetElement is CompilerSymbol;
		}

		bool DidTransactionChangeComponentSubtype(TransactionItem transactionItem)
		{
			return transactionItem.TargetElement is ComponentConfiguration && transactionItem.PropertyName == ComponentConfiguration.ComponentSubtypeIdentifierPropertyName;
		}

		bool DidTransactionChangeExports(TransactionItem transactionItem)
		{
			var componentItemProperties = transactionItem.TargetElement as ComponentItemProperties;
			if (componentItemProperties == null)
				return false;

			// For ModifyPropertyTransactionItems we just need to check the property name
			if (transactionItem.PropertyName == "Exported")
				return true;

			// For OwnerComponentTransactionItems, ComponentItemProperties can get created when an envoy is exported
			var ownerTransactionItem = transactionItem as OwnerComponentTransactionItem;
			if (ownerTransactionItem != null && InsertingNonDefaultPropertiesOrRollingBack(ownerTransactionItem, componentItemProperties))
				return true;

			return false;
		}

		/// <summary>
		/// A new properties element matters only when its Exported value differs from the default,
		/// or when a rollback undoes the add. A Remove always matters, because the Exported state
		/// it carried disappears.
		/// </summary>
		bool InsertingNonDefaultPropertiesOrRollingBack(OwnerComponentTransactionItem ownerTransactionItem, ComponentItemProperties componentItemProperties)
		{
			// When a new piece of ComponentItemProperties is added due to an envoy being exported, the ComponentChangeType is Add.   If on the other hand, a
			// transaction including the insertion of a piece of ComponentItemProperties is rolled back, the type is Remove.
			return ownerTransactionItem.ChangeType == OwnerComponentChangeType.Add &&
				(componentItemProperties.Exported != ComponentItemProperties.Default.Exported ||
					ownerTransactionItem.ParentTransaction.State == TransactionState.RolledBack)
				||
				ownerTransactionItem.ChangeType == OwnerComponentChangeType.Remove;
		}

		/// <summary>
		/// Null configurations or the sentinel collapse the set to the whole-definition sentinel.
		/// Otherwise the set is created lazily, so a null result means no change of that kind and
		/// no event.
		/// </summary>
		ChangedComponentConfigurationSet UpdateConfigurationsWithChanges(ChangedComponentConfigurationSet configurationsWithChanges,
			ComponentConfiguration changedComponentConfiguration, ComponentItemProperties changedComponentItemProperties = null)
		{
			if (configurationsWithChanges == ChangedComponentConfigurationSet.ComponentDefinitionChanged ||
				changedComponentConfiguration == null)
			{
				return ChangedComponentConfigurationSet.ComponentDefinitionChanged;
			}

			if (configurationsWithChanges == null)
				configurationsWithChanges = new ChangedComponentConfigurationSet();

			configurationsWithChanges.Add(changedComponentConfiguration, changedComponentItemProperties);
			return configurationsWithChanges;
		}

		#region ChangedComponentConfigurationSet class
		class ChangedComponentConfigurationSet
		{
			/// <summary>
			/// Shared sentinel meaning the whole definition changed; it is compared by reference
			/// and is never added to.
			/// </summary>
			public static readonly ChangedComponentConfigurationSet ComponentDefinitionChanged = new ChangedComponentConfigurationSet();

			readonly HashSet<ComponentConfiguration> _changedConfigurations = new HashSet<ComponentConfiguration>();
			readonly Dictionary<ComponentConfiguration, HashSet<ComponentItemProperties>> _changedComponentItemProperties
				= new Dictionary<ComponentConfiguration, HashSet<ComponentItemProperties>>();

			/// <summary>
			/// A configuration is recorded even when no properties are given; properties are kept
			/// per configuration without duplicates.
			/// </summary>
			public void Add(ComponentConfiguration changedComponentConfiguration, ComponentItemProperties componentItemProperties)
			{
				_changedConfigurations.Add(changedComponentConfiguration);
				if (componentItemProperties == null)
					return;

				if (!_changedComponentItemProperties.ContainsKey(changedComponentConfiguration))
					_changedComponentItemProperties[changedComponentConfiguration] = new HashSet<ComponentItemProperties>();
				_changedComponentItemProperties[changedComponentConfiguration].Add(componentItemProperties);
			}

			public IEnumerable<ComponentConfiguration> ComponentConfigurations
			{
				get { return _changedConfigurations; }
			}

			public IEnumerable<ComponentItemProperties> GetComponentItemPropertiesList(ComponentConfiguration changedComponentConfiguration)
			{
				if (_changedComponentItemProperties.ContainsKey(changedComponentConfiguration))
					return _changedComponentItemProperties[changedComponentConfiguration];
				return Enumerable.Empty<ComponentItemProperties>();
			}
		}
		#endregion
		#endregion

		#endregion
	}
}
