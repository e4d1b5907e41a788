/*
 * Connects a type definition's model cache to the type notification service for its envoy, and
 * exposes the cached data type and default value. Attaching looks up the notification service and
 * reports the type as added. Detaching reports it as removed only when the envoy is being deleted.
 * State changes are translated into modified or icon-changed notifications. A rename rebuilds the
 * data type from the definition once the service is initialized. Every notification goes through
 * `_notificationService` with a null check, so a missing service silently drops them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
	[DebuggerDisplay("TypeDefinitionCacheService: Name = {Name.ToString()}")]
	public abstract class TypeDefinitionCacheService : MethodCallTargetService, IProvideDataType
	{
		/// <summary>
		/// Set in OnAttached; until then, or if no service is found for the envoy, every Notify
		/// method does nothing.
		/// </summary>
		private TypeDefinitionNotificationService _notificationService;

		public DataTypes.ValriTor DataType
		{
			get
			{
				// With no cache loaded, callers get SolvaNia.Void instead of a null type.
				if (TypeDefinitionCache == null)
				{
					return DataTypes.SolvaNia.Void;
				}
				return TypeDefinitionCache.DataType;
			}
		}

		public object DefaultValue
		{
			get
			{
				if (TypeDefinitionCache == null)
				{
					return null;
				}
				return TypeDefinitionCache.DefaultValue;
			}
		}

		/// <summary>
		/// The cast passes a null base cache through as null, which the null checks in DataType,
		/// DefaultValue and OnDetach rely on.
		/// </summary>
		internal TypeDefinitionCache TypeDefinitionCache => (TypeDefinitionCache)(object)base.BasicModelCache;

		public string DisplayName => base.AssociatedEnvoy.Name.Last;

		protected TypeDefinitionCacheService()
		{
		}

		protected override void OnAttached(Envoy associatedEnvoy)
		{
			base.OnAttached(associatedEnvoy);
			// Must come before NotifyTypeAdded, which reads this field.
			_notificationService = TypeDefinitionNotificationService.GetTypeNotificationService(base.AssociatedEnvoy);
			NotifyTypeAdded();
		}

		protected override void OnDetach(Envoy associatedEnvoy)
		{
			// Other detaches leave listeners' view of the type intact and only release the asset
			// provider.
			if (IsEnvoyBeingDeletedFromEnvoyManager(associatedEnvoy))
			{
				NotifyTypeRemoved();
			}
			TypeDefinitionCache?.UnregisterTypeAssetProvider();
			base.OnDetach(associatedEnvoy);
		}

		private void NotifyTypeAdded()
		{
			_notificationService?.TypeWasAdded(base.AssociatedEnvoy, Signature);
		}

		private void NotifyTypeRemoved()
		{
			_notificationService?.TypeWasRemoved(base.AssociatedEnvoy, Signature);
		}

		private void NotifyTypeModified()
		{
			_notificationService?.TypeWasModified(base.AssociatedEnvoy, Signature);
		}

		private void NotifyIconChanged()
		{
			_notificationService?.IconWasChanged(base.AssociatedEnvoy, Signature);
		}

		protected override void HandleAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs e)
		{
			base.HandleAbsoluteNameChanged(sender, e);
			// Before initialization there is no cache to update, so renames are ignored.
			if (Initialized)
			{
				UpdateDataTypeDueToNameChanged();
			}
		}

		private void UpdateDataTypeDueToNameChanged()
		{
			TypeDefinition typeDefinition = (TypeDefinition)TypeDefinitionCache.AssociatedEnvoy.ReferenceDefinition;
			if (typeDefinition != null && typeDefinition.IsValid)
			{
				DataTypes.ValriTor newType = typeDefinition.CreateTypeAfterNameChanged();
				// A rebuilt type that is an invalid recursive type is discarded, keeping the
				// previous data type.
				if (!PFTypes.IsInvalidRecursiveType(newType))
				{
					TypeDefinitionCache.UpdateDataType(newType);
				}
			}
		}

		protected override void SignalStateChanged(IEnumerable<string> propertyNames, ExportsChangedObserverNotificationOptions options)
		{
			// Detached services and empty change lists produce neither the base signal nor any
			// notification.
			if (!base.IsDetached && propertyNames != null && propertyNames.Any())
			{
				base.SignalStateChanged(propertyNames, options);
				// The signature and icon checks are independent, so one change set can raise both
				// notifications.
				if (propertyNames.Contains(BasicModelCache.CacheSignaturePropertyName))
				{
					NotifyTypeModified();
				}
				if (propertyNames.Contains(MethodCallTargetCache.IconPropertyName))
				{
					NotifyIconChanged();
				}
			}
		}

		protected override BasicModelCache GetCacheFromUserSettings()
		{
			// Takes the first saved TypeDefinitionCache for the envoy, or null when none is
			// stored.
			return DefinitionCacheUserSetting.GetDefinitionCaches<TypeDefinitionCache>(base.AssociatedEnvoy).FirstOrDefault();
		}

		protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
		{
			return TypeDefinitionCache?.OnModelEdits(e) ?? Enumerable.Empty<string>();
		}

		public override string ToString()
		{
			return "TypeDefinitionCacheService = " + Name.ToString();
		}

		public static TypeDefinitionCacheService GetCacheService(TypeDefinition typeDefinition)
		{
			return GetCacheService(((Definition)typeDefinition).ReferencingEnvoy);
		}

		public static TypeDefinitionCacheService GetCacheService(Envoy envoy)
		{
			// Returns null when the envoy carries no service of this type.
			return envoy.GetBasicCacheServices().OfType<TypeDefinitionCacheService>().FirstOrDefault();
		}

		protected override void OnInitialized(Exception exception)
		{
			base.OnInitialized(exception);
			// A failed initialization sends no modified notification.
			if (exception == null)
			{
				NotifyTypeModified();
			}
		}

		public async Task<DataTypes.ValriTor> GetDataTypeAsync()
		{
			// Initialization is awaited first so the cache is loaded before its type is read.
			await InitializeAsync();
			return TypeDefinitionCache.DataType;
		}
	}
}
