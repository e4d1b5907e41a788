using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemManagement;

using SR = NationalInstruments.SystemApi.Resources.LocalizedStrings;

namespace NationalInstruments.SystemApi.SystemManagement
{
	/// <summary>
	/// Provides base functionality for <see cref="IDiscoveryBackEnd"/> implementations as well as a backing 
	/// implementation for <see cref="ISystemApiBackEnd"/>.
	/// </summary>
	public abstract class SystemApiDiscoveryBackEndBase : DiscoveryBackEndBase<SystemApiResource>, IRemoteDiscoveryBackEnd, ISystemApiBackEnd
	{
        /// <summary>
        /// Represents a resource change operation.
        /// </summary>
		private sealed class SystemApiResourceChange : SystemApiResource
		{
			public SystemApiResourceChange(string resourceId, PropertyBag propertyBag, ResourceChangeMode changeMode, ResourceDependencyMode dependencyMode) : base(resourceId, propertyBag)
			{
				ChangeMode = changeMode;
                DependencyMode = dependencyMode;
			}

			public PropertyBag WritableBag => (PropertyBag)Bag;

			public ResourceChangeMode ChangeMode { get; }

            public ResourceDependencyMode DependencyMode { get; }
        }

		/// <summary>
		/// Used as the SystemApi discovery back end identifier.
		/// </summary>
		internal const string Identifier = @"SystemApi";

        internal const string BuiltInExpertName = "nisyscfg";

		protected SystemApiDiscoveryBackEndBase(ICompositionHost host)
		{
			Host = host;
		}

		/// <summary>
		/// Gets the host of this back end.
		/// </summary>
		protected ICompositionHost Host { get; }

        /// <inheritdoc />
        public override Type ResourceAccessorInterfaceType => typeof(ISystemApiBackEnd);

		/// <inheritdoc/>
		public override string BackEndIdentifier => Identifier;

		/// <inheritdoc/>
		public IDiscoveryResource SystemResource => ScopedSystemResource;

        private SystemApiResource _scopedSystemBag;
		/// <summary>
		/// Gets the scoped virtual device.
		/// </summary>
		protected SystemApiResource ScopedSystemResource {
			get { lock (Lock) { return _scopedSystemBag; } }
		}

        /// <summary>
        /// Resets the specified device.
        /// </summary>
        public abstract Task<DeploymentResult> ExecuteDeviceResetAsync(IDiscoveryResource resource, ResetMode mode);

        /// <summary>
        /// Runs a self test on the specified device.
        /// </summary>
        public abstract Task<DeploymentResult> ExecuteSelfTestAsync(IDiscoveryResource resource, SelfTestMode mode);

        /// <summary>
        /// Runs a self calibration on the specified device.
        /// </summary>
        public abstract Task<DeploymentResult> ExecuteSelfCalibrationAsync(IDiscoveryResource resource);

        /// <summary>
        /// Refreshes the specified attributes of a resource.
        /// </summary>
        public abstract Task<IReadOnlyPropertyBag> ExecutePopulateRefreshAsync(IDiscoveryResource resource, IEnumerable<AttributeTag> tagsToPopulate);

        /// <summary>
        /// Restarts the specified resource.
        /// </summary>
        public abstract Task<DeploymentResult> ExecuteRestartAsync(IDiscoveryResource resource);

        /// <summary>
        /// Upgrades the firmware of a resource from a file.
        /// </summary>
        public abstract Task<FirmwareDeploymentResult> ExecuteFirmwareFileUpgradeAsync(IDiscoveryResource resource, string filePath, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress);

        /// <summary>
        /// Upgrades the firmware of a resource to a version.
        /// </summary>
        public abstract Task<FirmwareDeploymentResult> ExecuteFirmwareVersionUpgradeAsync(IDiscoveryResource resource, string version, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress);

        /// <summary>
        /// Erases the firmware of a resource.
        /// </summary>
        public abstract Task<FirmwareDeploymentResult> ExecuteFirmwareEraseAsync(IDiscoveryResource resource, IProgress<FirmwareDeploymentResult> progress);

        /// <summary>
        /// Updates the firmware status of a resource.
        /// </summary>
        public abstract Task<FirmwareDeploymentResult> ExecuteUpdateFirmwareStatusAsync(IDiscoveryResource resource);

        /// <summary>
        /// Gets all cached resources, including hidden ones.
        /// </summary>
        protected abstract IEnumerable<SystemApiResource> AllCachedResources { get; }

        /// <summary>
        /// Creates a new item from the specified bag.
        /// </summary>
        protected abstract Task<SystemApiCreationDeploymentResult> CreateItemAsync(PropertyBag bagToCreate);

        /// <summary>
        /// Saves the specified bag to the resource.
        /// </summary>
        protected abstract Task<ResourceChangeDeploymentResult> SaveItemAsync(SystemApiResource resourceToSave, PropertyBag bagToSave);

        /// <summary>
        /// Removes the specified resource.
        /// </summary>
        protected abstract Task<DeploymentResult> RemoveItemAsync(SystemApiResource resourceToRemove, DeleteMode mode);

		/// <inheritdoc />
        /// <summary>
        /// Sets the back end up for a registered remote system; a local back end has nothing to set up.
        /// </summary>
        public virtual Task InitializeAsync(IRemoteSystem remoteSystem) => Task.CompletedTask;

        /// <summary>
        /// Called before the system is unregistered; nothing to do unless a remote back end overrides it.
        /// </summary>
        public virtual Task PreUnregisterAsync() => Task.CompletedTask;

		public override Task RefreshResourceAsync(IDiscoveryResource resource) => ExecutePopulateRefreshAsync(resource, Enumerable.Empty<AttributeTag>());

		/// <inheritdoc />
		public override T ResolveResourceToData<T>(IDiscoveryResource resource)
		{
			if (typeof(T) == typeof(IReadOnlyPropertyBag))
			{
				// A resource that is not a SystemApiResource yields null.
				return ((resource as SystemApiResource)?.Bag) as T;
			}

		    if (typeof(T) == typeof(AvailableHardwareInfo))
		    {
		        return GetHardwareInfoForResource(resource) as T;
		    }

		    return default;
        }

		/// <summary>
		/// Gets an <see cref="InstalledSoftwareQueryStatus"/> for this system.
		/// </summary>
		/// <param name="installedSoftwarePackages">The installed software packages. This parameter is only initialized if the result is
		/// <see cref="InstalledSoftwareQueryStatus.Completed"/>.</param>
		public virtual InstalledSoftwareQueryStatus GetInstalledSoftwareQueryResult(out IReadOnlyDictionary<string, Package> installedSoftwarePackages)
		{
			installedSoftwarePackages = EmptyPackages;
			return InstalledSoftwareQueryStatus.Completed;
		}

        internal static readonly Dictionary<string, Package> EmptyPackages = new Dictionary<string, Package>(0);

		/// <inheritdoc />
		public IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource) => (resource as SystemApiResource)?.Bag;

		/// <inheritdoc />
		public IDiscoveryResource GetLinkParentForResource(IDiscoveryResource resource) => (resource as SystemApiResource)?.LinkParent;

		/// <inheritdoc />
		public IEnumerable<IDiscoveryResource> GetLinkChildrenForResource(IDiscoveryResource resource) => (resource as SystemApiResource)?.LinkChildren ?? Enumerable.Empty<IDiscoveryResource>();

        /// <summary>
        /// Sorts resources by parent/child relationships while maintaining a consistent sort order. Network adapters will be sorted before all
        /// other devices.
        /// </summary>
        public override IEnumerable<IDiscoveryResource> OrderByDependencies(IEnumerable<IDiscoveryResource> resources)
		{
            // The LabVIEW dependency editor splits devices by disconnected graphs. If it can, it puts
            // the network adapters in one section and all other devices in another section. Unfortunately,
            // the sort order in the dependency editor is not stable, so devices tend to move around in our UI.
            // We can get around this by putting the network adapters in their own graph. The result will
            // be two separate sections in the dependency editor, one which contains only network adapters.

		    var groupedResources = resources
		        .GroupBy(DetermineSortGroup)
		        .OrderBy(g => g.Key);

			// Groups come out in enum order: system resources, other hardware, network adapters,
			// then non-SystemApi resources.
			return groupedResources.SelectMany(group => group.Key == ResourceSortGroup.NetworkAdapters ? OrderByNetworkAdapters(group) : group.OrderByDependencies(item => GetLinkParentForResource(item)?.ToEnumerable() ?? Enumerable.Empty<IDiscoveryResource>()));
            
			IEnumerable<IDiscoveryResource> OrderByNetworkAdapters(IEnumerable<IDiscoveryResource> networkAdapterResources)
			{
                // For now, order them by DriverItemName. If we find a better way of sorting, we can update this later.
				return networkAdapterResources.OrderBy(networkAdapterResource => (string)GetBagForResource(networkAdapterResource)[AttributeTag.DriverItemName0]);
			}
		}

		protected override IEnumerable<SystemApiResource> GetDependenciesOfResource(SystemApiResource resource)
		{
			if (resource == SystemResource)
			{
				// The system resource depends on every visible root, meaning every resource
				// without a link parent except itself.
				return VisibleCachedResources.Where(x => !ReferenceEquals(x, SystemResource) && x.LinkParent == null);
			}

			var deps = new HashSet<SystemApiResource>();
			GetDependenciesRecursive(deps, resource);
			// A cycle back to the start would add the resource to its own set, so it is removed.
			deps.Remove(resource);
			return deps;
		}

		private void GetDependenciesRecursive(HashSet<SystemApiResource> allDependencies, SystemApiResource currentItem)
		{
			var linkedChildren = currentItem.LinkChildren.Cast<SystemApiResource>();
			// Only unvisited children recurse, which stops cycles in the link graph from recursing
			// forever.
			var notYetVisited = linkedChildren.Except(allDependencies).ToList();
            allDependencies.AddRange(linkedChildren);

			foreach (var child in notYetVisited)
			{
				GetDependenciesRecursive(allDependencies, child);
			}
		}

		/// <summary>
		/// Returns all cached resources with a property bag matching the predicate.
		/// </summary>
		/// <param name="predicate">The predicate used to check if a resource should be included.</param>
		public IEnumerable<IDiscoveryResource> GetResourcesWhere(Func<IReadOnlyPropertyBag, bool> predicate)
		{
			lock (Lock)
			{
				var results = new List<IDiscoveryResource>();
				foreach (var resource in VisibleCachedResources)
				{
				    try
				    {
				        // The predicate runs under the lock, so it must not call back into code
				        // that waits on another thread taking this lock.
				        if (predicate(resource.Bag))
				            results.Add(resource);
				    }
				    catch (PropertyNotExistException)
				    {
                        // Must tolerate this exception to handle when a requested property is not available.
                        // This can happen when querying for properties that are not applicable to
                        // all resource types.
				    }
                }

				return results;
			}
		}

		/// <inheritdoc />
		public override Task PrepareForExportAsync()
		{
			lock (Lock)
			{
				// Clears staged changes, icons and driver queries so a new export starts empty.
				_orderedResourceChanges.Clear();
				_resourceIconsForExport.Clear();
				_driverPackageQueries.Clear();
			}

			return base.PrepareForExportAsync();
		}
		
		/// <inheritdoc />
		public override IDiscoveryResource PrepareTemporaryResourceForChange(ResourceChangeMode changeMode, IDiscoveryResource existingResource, ResourceDependencyMode dependencyMode)
		{
			lock (Lock)
			{
				ThrowIfDisposed();
				var result = PrepareBagForChange(changeMode, existingResource);
				var newBag = result.Item1;

				var resourceChange = new SystemApiResourceChange(result.Item2, newBag, changeMode, dependencyMode);
				_orderedResourceChanges.Add(resourceChange);
				return resourceChange;
			}
		}

		private (PropertyBag, string) PrepareBagForChange(ResourceChangeMode changeMode, IDiscoveryResource existingResource)
		{
			// A resource not in the visible cache, including null, gets an empty bag and empty id,
			// which is how creates are staged.
			if (!VisibleCachedResources.Contains(existingResource))
				return (new PropertyBag(), string.Empty);

			var systemApiResource = (SystemApiResource)existingResource;
			// Delete uses the live cached bag; other modes work on a deep clone so edits don't
			// reach the cache before deploy.
			return (changeMode == ResourceChangeMode.Remove ? (PropertyBag)systemApiResource.Bag : systemApiResource.Bag.Clone(true), systemApiResource.ResourceId);
		}

		/// <inheritdoc />
		public PropertyBag GetWritableBagForResource(IDiscoveryResource resource)
		{
			lock (Lock)
			{
				ThrowIfDisposed();
				// Only changes still in the pending list are writable; once deployed or exported
				// the list is cleared and this throws.
				if (resource is SystemApiResourceChange resourceChange && _orderedResourceChanges.Contains(resourceChange))
				{
					return resourceChange.WritableBag;
				}
				throw new InvalidOperationException("The specified resource has not been prepared for change.");
			}
		}

		/// <inheritdoc />
		public void SetIconForItemExport(IDiscoveryResource resource, string iconName, NineGridDictionary iconData)
		{
			lock (Lock)
			{
				ThrowIfDisposed();
				// Icons may only be set for export changes; icons with the same name replace each
				// other.
				if (!(resource is SystemApiResourceChange { ChangeMode: ResourceChangeMode.Export }))
				{
					throw new InvalidOperationException("The specified resource has not been prepared for an export.");
				}

				// Clone so the stored icon's Key can be set without changing the caller's
				// dictionary.
				var nineGridDictionary = iconData.Clone();
				nineGridDictionary.Key = iconName;
				_resourceIconsForExport[iconName] = nineGridDictionary;
			}
		}

		/// <inheritdoc />
		public override async Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync()
		{
			SystemApiResourceChange[] orderedResourceChanges;

            lock (Lock)
            {
                ThrowIfDisposed();
                // Take the staged changes under the lock and clear them, so changes staged during
                // the awaits below go into the next deploy.
                orderedResourceChanges = _orderedResourceChanges.ToArray();
                _orderedResourceChanges.Clear();
            }

		    var deploymentResults = new List<ResourceChangeDeploymentResult>();

            foreach (var resourceChange in orderedResourceChanges)
			{
				if (resourceChange.ChangeMode == ResourceChangeMode.Create)
				{
                    // A create with no changed tags is skipped and adds no result.
                    if (resourceChange.WritableBag.ChangedTags.Any())
                    {
                        var creationResult = await CreateItemAsync(resourceChange.WritableBag);

                        // A newly created network resource is reported as needing refresh, so its
                        // linked resources get updated.
                        if (IsNetworkResource(creationResult.CreatedResource))
                        {
                            await UpdateResourcesAsync(Array.Empty<SystemApiResource>(), Array.Empty<SystemApiResource>(),
                                Array.Empty<SystemApiResource>(), new[] { creationResult.CreatedResource });
                        }
                        deploymentResults.Add(new ResourceChangeDeploymentResult(creationResult.StatusCode, creationResult.Message, Enumerable.Empty<IProcess>()));
					}
				}
				else if (resourceChange.ChangeMode == ResourceChangeMode.Modify)
				{
					if (resourceChange.WritableBag.ChangedTags.Any())
                        deploymentResults.Add(await SaveItemAsync(resourceChange));
				}
				else if (resourceChange.ChangeMode == ResourceChangeMode.Remove)
				{
				    var result = await RemoveItemAsync(resourceChange, ConvertToDeleteMode(resourceChange.DependencyMode));
                    deploymentResults.Add(new ResourceChangeDeploymentResult(result.StatusCode, result.Message, Enumerable.Empty<IProcess>()));
				}

                // Stop at the first failure; later staged changes are dropped because the list was
                // already cleared.
                if (deploymentResults.LastOrDefault()?.Failed ?? false)
                    break;
			}

			// With no changes the aggregate is taken over an empty list.
			return ResourceChangeDeploymentResult.Aggregate(deploymentResults);
		}

		/// <inheritdoc />
		public FirmwareDeploymentResult GetFirmwareStatusResultForResource(IDiscoveryResource resource)
		{
			lock (Lock)
			{
				return _firmwareResults.TryGetValue(resource, out var result) ? result : null;
			}
		}

		/// <summary>
		/// Updates the <see cref="FirmwareDeploymentResult"/> for <paramref name="resource"/> and notifies that the resource has been modified.
		/// </summary>
		protected Task UpdateCachedResourceFirmwareStatusAsync(SystemApiResource resource, FirmwareDeploymentResult result)
		{
			lock (Lock)
			{
				// Only warning or error states are kept; any other state clears the cached result.
				if (result.State.IsWarningState() || result.State.IsErrorState())
					_firmwareResults[resource] = result;
				else
					_firmwareResults.Remove(resource);
			}

			return UpdateModifiedResourceAsync(resource);
		}

		private bool IsNetworkResource(SystemApiResource resource)
		{
			if (resource == null)
				return false;

		    // A null resource was handled above, so Bag is read only for created resources.
		    return resource.Bag.GetConnectsToBusType() == AttrBusType.Lan;
		}

		private async Task<ResourceChangeDeploymentResult> SaveItemAsync(SystemApiResourceChange resourceChange)
		{
		    // Snapshot the changed tags before saving, because the refresh after a successful save
		    // needs the list as it was before the save.
		    var tagsToRefresh = resourceChange.WritableBag.ChangedTags.ToList();

            // Save the changed properties
            var result = await SaveItemAsync(resourceChange, resourceChange.WritableBag);

			// Status code for a name conflict on save: ghost items holding the alias are renamed
			// first, then the save is retried once. If no ghost conflicts, the original failure is
			// returned unchanged.
			if (result.StatusCode == -2147220613)
			{
				// There may be hidden resources that conflict with this name. If so, the user is nuking the
				// hidden resource, so remove it. Otherwise, be noisy and return the failure.
				var resourceDeviceAliasName = (string)resourceChange.Bag[AttributeTag.DriverUserAlias0];
				var conflictingGhostItems = FindConflictingGhostItems(resourceDeviceAliasName, out var suggestedGhostNameChange);

				if (conflictingGhostItems.Any())
				{
					foreach (var item in conflictingGhostItems)
					{
						// AttributeTag.DriverUserAlias doesn't support remove, so as a workaround, create a new bag with the same tags
						// minus DriverUserAlias, then add back the desired DriverUserAlias value.
						var rebuiltBag = new PropertyBag();
                        // Copy every tag except the alias value, which is overwritten below, so
                        // the rebuilt bag keeps all other properties of the ghost item.
                        foreach(var tag in item.Bag.AttributeTags)
							rebuiltBag.SetProperty(tag, item.Bag[tag], false);

						rebuiltBag[AttributeTag.DriverUserAlias0] = suggestedGhostNameChange;

						// The results of the ghost renames are ignored; only the retried save
						// decides the returned result.
						await SaveItemAsync(item, rebuiltBag);
					}

                    result = await SaveItemAsync(resourceChange, resourceChange.WritableBag);
				}
			}

			if (result.StatusCode == 0)
			{
                // On success, we may have to refresh the modified resource, depending on the changed attributes.
                // Certain changes require a full populate refresh of the resource, which will also update child and parent
                // resources as needed to keep the resource graph consistent.
                var cachedResource = VisibleCachedResources.FirstOrDefault(r => r.ResourceId == resourceChange.ResourceId);

                if(cachedResource != null)
                {
                    await ExecutePopulateRefreshAsync(cachedResource, tagsToRefresh);
                    await UpdateModifiedResourceAsync(cachedResource);
                }
			}

			return result;
		}

		/// <summary>
		/// Given a name a client would like to use as a Device Alias and all the known resources,
		/// return all items that would collide with name by having the same Device Alias name.
		/// Our resource name conflict resolution uses hidden resources. Ghost items share the same
		/// Operational Alias, so to find ones that should be nuked if we are replacing Device Alias name with this same name,
		/// we need to look for hidden resources with the same Device Alias name.
		/// </summary>
		/// <param name="desiredName"></param>
		/// <returns></returns>
		/// <param name="suggestedGhostNameChange"></param>
		internal IEnumerable<SystemApiResource> FindConflictingGhostItems(string desiredName, out string suggestedGhostNameChange)
		{
			lock (Lock)
			{
				suggestedGhostNameChange = null;

				// lock to get consistent snapshot of resource names
				var allKnownResources = AllCachedResources.ToList();

				// Lazy query over the snapshot list; it is evaluated again by each caller
				// enumeration, always against the same snapshot.
				var collisions = allKnownResources.Where(r => IsConflictingGhostItem(r.Bag, desiredName));

				if (collisions.Any())
                {
					// Position where the trailing digit run starts; equals the length when the
					// name has no trailing digits. Example: "Dev12" gives 3, "Dev" gives 3.
					var desiredNameSuffixStart = FindTrailingDigitsPosition(desiredName);

                    // Extract the desired resource name without the "N" from a "<name>N" suffix
					var desiredNameBase = desiredName.Substring(0, desiredNameSuffixStart);

                    // If the target name doesn't end with a "N" number, it will be initially increment to "1".
                    // Otherwise, start from the current "N" to check whether there is a name conflict.
					var desiredNameSuffix = desiredNameSuffixStart == desiredName.Length 
                        ? 1 
				        : int.Parse(desiredName.Substring(desiredNameSuffixStart), CultureInfo.InvariantCulture) + 1;

					// Checks aliases on all cached resources, hidden ones included, so the
					// suggested name collides with none of them.
					while (IsNameWithSuffixUsed(allKnownResources, desiredNameBase, desiredNameSuffix))
                    {
						++desiredNameSuffix;
                    }

					// This name should be used to prevent conflicts.
					suggestedGhostNameChange = desiredNameBase + desiredNameSuffix;
				}

				return collisions;
			}
		}

		/// <summary>
		/// Find trailing digits in my specific upper/lower/digit case. 
		/// </summary>
		/// <param name="desiredName"></param>
		/// <returns></returns>
		private int FindTrailingDigitsPosition(string desiredName)
		{
			var pos = desiredName.Length;
			// Counts back over digits only, so an all-digit name gives 0 and an empty base.
			while (pos > 0 && char.IsDigit(desiredName, pos - 1))
				--pos;
			return pos;
		}

		/// <summary>
		/// Ghost items share the same Device Alias name in hidden hardware resource items, so to find ones that should be cleaned up
		/// if we are replacing OperationalAlias name with this same name, we need to look for the one with our soon-to-be ex-Ops Alias name as Device Alias name.
		/// </summary>
		/// <param name="bag"></param>
		/// <param name="desiredName"></param>
		/// <returns></returns>
		private bool IsConflictingGhostItem(IReadOnlyPropertyBag bag, string desiredName)
        {    
			return 
				bag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, -1) == (int)IsPresentStatus.NotPresent &&
				bag.GetExpertIndexedStringValues(AttributeTag.DriverUserAlias0).Contains(desiredName);// Present unless onreq. Quick check.
		}

		/// <summary>
		/// Check collection of resources for name with Suffix used.
		/// </summary>
		/// <param name="allKnownResources"></param>
		/// <param name="desiredNameBase"></param>
		/// <param name="numericSuffix"></param>
		/// <returns></returns>
		private bool IsNameWithSuffixUsed(IReadOnlyList<SystemApiResource> allKnownResources, string desiredNameBase, int numericSuffix)
        {
			var name = desiredNameBase + numericSuffix;
			return allKnownResources.Any(r => r.Bag.GetExpertIndexedStringValues(AttributeTag.DriverUserAlias0).Contains(name)); // Present unless onreq. Quick check.
        }

		/// <summary>
		/// Writes a set of elements that represent the resources prepared via `ResourceChangeMode.Export`.
		/// </summary>
		/// <param name="xmlWriter"></param>
        /// <param name="cancellationToken"></param>
		public override async Task ExportResourceConfigurationAsync(XmlWriter xmlWriter, System.Threading.CancellationToken cancellationToken)
		{
		    var runtimePackages = new List<Task<IEnumerable<DriverRuntimePackageInfo>>>();

            SystemApiResourceChange[] copyOfOrderedResourceChanges;
		    IReadOnlyDictionary<string, NineGridDictionary> copyOfResourceIcons;
            lock (Lock)
            {
                ThrowIfDisposed();
                cancellationToken.ThrowIfCancellationRequested();
                copyOfOrderedResourceChanges = _orderedResourceChanges.ToArray();
                copyOfResourceIcons = _resourceIconsForExport.ToDictionary(p => p.Key, p => p.Value);
                // Queries start under the lock but are awaited outside it, so the lock is not held
                // across awaits.
                foreach (var query in _driverPackageQueries.Values)
                {
                    runtimePackages.Add(query(cancellationToken));
                }

                // Icons and driver queries stay registered; only PrepareForExportAsync clears
                // them.
                _orderedResourceChanges.Clear();
            }

            // The hash set drops packages returned by more than one query before grouping.
            var combinedPackages = (await Task.WhenAll(runtimePackages))
                .SelectMany(x => x)
                .ToHashSet();
            var uniquePackages = MakeRuntimePackagesUnique(combinedPackages);

            ExportPropertyBagElements(xmlWriter, copyOfOrderedResourceChanges);
		    ExportIconElements(xmlWriter, copyOfResourceIcons);
		    ExportInstallerPackageElements(xmlWriter, uniquePackages);
		}
		
		/// <summary>
		/// Keeps a single package for each runtime package.
		/// </summary>
		private IEnumerable<DriverRuntimePackageInfo> MakeRuntimePackagesUnique(HashSet<DriverRuntimePackageInfo> runtimePackages)
        {
            var persistedPackages = new List<DriverRuntimePackageInfo>();
            
            // One package is kept per runtime value.
            var groupsByRuntime = runtimePackages.ToLookup(x => x.Runtime);
            var groupsByStoreItem = runtimePackages
                .Where(x => x.StoreItem != null)
                .ToLookup(x => x.StoreItem);
		    
            foreach (var group in groupsByRuntime)
            {
                // Out of all of the duplicate packages associated with the same runtime package,
                // select the one with the largest number of dependencies. Dependencies make adding
                // X64 and X86 duplicates less likely.
                var newItem = group
                    .OrderByDescending(x => groupsByStoreItem[x.StoreItem].Count())
                    .First();
                persistedPackages.Add(newItem);
            }

            return persistedPackages;
        }
		
		/// <summary>
		/// Exports a <see cref="XElement"/> for each of the resource changes of type <see cref="ResourceChangeMode.Export"/>.
		/// </summary>
		private void ExportPropertyBagElements(XmlWriter xmlWriter, SystemApiResourceChange[] orderedResourceChanges)
		{
            xmlWriter.WriteStartElement("CombinedItems");
            var index = 1;
            foreach (var resourceChange in orderedResourceChanges)
            {
                Log.Assert(1885052807, resourceChange.ChangeMode == ResourceChangeMode.Export, "This method should only be called for the Export change mode.");
                // If no attributes were set in this resource change, don't include it in the export.
                if (resourceChange.Bag.AttributeTags.Any())
                {
                    var bagElement = resourceChange.Bag.ToXElement();
                    bagElement.SetAttributeValue("Index", index.ToString(CultureInfo.InvariantCulture));
                    bagElement.WriteTo(xmlWriter);
                    index++;
                }
            }
            xmlWriter.WriteEndElement();
        }

		/// <summary>
		/// Exports a <see cref="XElement"/> for each of the resource icons that were set.
		/// </summary>
		private void ExportIconElements(XmlWriter xmlWriter, IReadOnlyDictionary<string, NineGridDictionary> resourceIcons)
		{
            if (resourceIcons.Any())
            {
                xmlWriter.WriteStartElement("Icons");
                foreach (var resourceIcon in resourceIcons.Values)
                {
                    NineGridParsing.SaveDictionary(resourceIcon, xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }
        }

		/// <summary>
		/// Exports a <see cref="XElement"/> for each of the <see cref="Package"/>s that have been 
		/// configured for deployment.
		/// </summary>
		private void ExportInstallerPackageElements(XmlWriter xmlWriter, IEnumerable<DriverRuntimePackageInfo> runtimePackages)
        {
            if (runtimePackages.Any())
            {
                xmlWriter.WriteStartElement("InstallerPackages");
                foreach (var driverRuntimeProperty in runtimePackages)
                {
                    var namedVersion = driverRuntimeProperty.ToXElement();
                    namedVersion.WriteTo(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }
        }

		/// <summary>
		/// Determines whether a <see cref="HardwareIdentifier"/> can be retrieved from the resource.
		/// </summary>
		/// <param name="resource">The resource to retrieve hardware information from.</param>
		private AvailableHardwareInfo GetHardwareInfoForResource(IDiscoveryResource resource)
		{
			var bag = GetBagForResource(resource);
			var hardwareIdentifier = bag?.GetHardwareIdentifier();

		    if (hardwareIdentifier == null)
                return null;

            // Ensure this is a device or chassis so that only hardware is returned
            if (!(bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsDevice, false)
                && !(bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false))
            {
                return null;
            }

            var serialNumber = (string)bag.GetPropertyOrDefault(AttributeTag.SerialNumber, string.Empty);
			var userAlias = (string)bag.GetPropertyOrDefault(AttributeTag.SystemUserComment, string.Empty);
			var connectedSystemName = GetConnectedSystemName();

		    var info = new AvailableHardwareInfo(hardwareIdentifier, serialNumber, null, userAlias, null, null, resource,
		        RegistrationState.InMemoryDataSource, connectedSystemName);

		    return info;
        }

		private string GetConnectedSystemName()
		{
			// If this is the development scoped system resource, we have to use the DriverUserAlias
			// instead of the hostname.
			var bag = ScopedSystemResource?.Bag;
			if (bag != null)
			{
				string hostName = (string)bag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);
				// Falls back to the IP address when the alias is empty; both missing gives an
				// empty string.
				return string.IsNullOrEmpty(hostName) ? (string)bag.GetPropertyOrDefault(AttributeTag.TcpAddrIP0, string.Empty) : hostName;
			}
		    return string.Empty;
		}

        /// <summary>
        /// Experts that could not be loaded by the system back end.
        /// This method returns a copy of the experts currently known to be failing.
        /// </summary>
        public virtual IReadOnlyCollection<ExpertDetails> FailedExperts { get; } = Array.Empty<ExpertDetails>();

        /// <summary>
        /// Gets a message from an error or the detailed results if it exists. If the error code is
        /// a failure and no detailed results exist, this will resolve the error code to a string.
        /// </summary>
        /// <param name="errorCode">The error code reported by a back end operation.</param>
        /// <param name="detailedResults">The detailed results.</param>
        /// <returns>A string containing the detailed results if they exist. Otherwise, a string representing the resolved error code, if the error code is a failure.</returns>
        protected string GetSystemApiResultMessage(int errorCode, string detailedResults)
        {
            // Do not resolve the message to a string if the error is actually a warning or information code.
            return DeploymentResult.StatusFailed(errorCode) && string.IsNullOrEmpty(detailedResults)
                ? ResolveErrorCodeToString(errorCode)
                : detailedResults;
        }

        /// <summary>
        /// Converts the results of a system API operation to a <see cref="DeploymentResult"/>, resolving the error code
        /// into a message if no detailed results were provided.
        /// </summary>
        protected DeploymentResult ConvertToDeploymentResult(int errorCode, string detailedResults)
        {
            var message = GetSystemApiResultMessage(errorCode, detailedResults);
            return new DeploymentResult(errorCode, message);
        }

        /// <summary>
        /// Converts the results of a system API operation to a <see cref="ResourceChangeDeploymentResult"/>, 
        /// resolving the error code into a message if no detailed results were provided.
        /// </summary>
        protected ResourceChangeDeploymentResult ConvertToResourceDeploymentResult(int errorCode, string detailedResults, bool requiresRestart)
        {
            var message = GetSystemApiResultMessage(errorCode, detailedResults);
            return new ResourceChangeDeploymentResult(errorCode, message, Enumerable.Empty<IProcess>(), requiresRestart);
        }

        /// <summary>
        /// Converts the results of a system API operation to a <see cref="FirmwareDeploymentResult"/>, 
        /// resolving the error code into a message if no detailed results were provided.
        /// </summary>
        protected FirmwareDeploymentResult ConvertToFirmwareDeploymentResult(int errorCode, string detailedResults, FirmwareUpdateState state, int percentComplete, bool isErase)
        {
            // Failures and success states use the plain result message; other states get a state
            // message prepended to the details.
            if (DeploymentResult.StatusFailed(errorCode) || state.IsSuccessState())
            {
                var message = GetSystemApiResultMessage(errorCode, detailedResults);
                return new FirmwareDeploymentResult(errorCode, message, detailedResults, state, percentComplete);
            }

            // An error state with a non-failing code is given a generic failure code, so the
            // result reads as failed.
            if (state.IsErrorState())
                errorCode = -2147467259;

            var stateMessage = ResolveFirmwareStateToString(state, isErase);
            // Trim drops the blank line when either the state message or the details are empty.
            var detailedMessage = (stateMessage + _blankLine + detailedResults).Trim();

            return new FirmwareDeploymentResult(errorCode, detailedMessage, detailedResults, state, percentComplete);
        }

        /// <summary>
        /// Resolve an error code to a string description via a custom resolver, or via SystemApi.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        protected virtual string ResolveErrorCodeToString(int errorCode)
        {
            switch (errorCode)
            {
                case -2147467263:
                    return SR.SystemApiDiscoveryBackEnd_NotImplementedError;
                case -2147220614:
                    return SR.SystemApiDiscoveryBackEnd_NameSyntaxError;
                case -2147220610:
                    return SR.SystemApiDiscoveryBackEnd_ResourceHasDependenciesErrorMessage;
                case -2147220604:
                    return SR.SystemApiDiscoveryBackEnd_ResourceSimulatedError;
                case -2147220601:
                    return SR.SystemApiDiscoveryBackEnd_BadFirmwareImage;
                case -2147220602:
                    return SR.SystemApiDiscoveryBackEnd_WrongFirmwareItem;
                case -2147220590:
                    return SR.SystemApiDiscoveryBackEnd_FirmwareExpertVersion;
            }

            // Known codes map to local strings first; otherwise a shared resolver is used if
            // available, else a generic message holding the number.
            var resolver = Host.GetSharedExportedValueOrDefault<IErrorCodeResolver>();
            var resolvedString = resolver?.ResolveErrorCodeToString(errorCode);
            return !string.IsNullOrEmpty(resolvedString) 
                ? resolvedString 
                : string.Format(CultureInfo.InvariantCulture, SR.SystemApiDiscoveryBackEnd_GenericErrorMessageFormat, errorCode);
        }

        /// <summary>
        /// Convert a firmware update state value into a user readable message.
        /// </summary>
        protected virtual string ResolveFirmwareStateToString(FirmwareUpdateState state, bool isErase)
        {
            switch (state)
            {
                case FirmwareUpdateState.ReadyPendingAutoRestart:
                    return SR.FirmwareStateMessage_ReadyPendingAutoRestart;
                case FirmwareUpdateState.Verifying:
                    return SR.FirmwareStateMessage_VerifyingNewImage;
                case FirmwareUpdateState.InProgress:
                    if (isErase)
                        return SR.FirmwareStateMessage_ErasingFlashImage;
                    return SR.FirmwareStateMessage_WritingFlashingNewImage;
                case FirmwareUpdateState.Waiting:
                    return SR.FirmwareStateMessage_UpdateModeWaitingForImage;
                case FirmwareUpdateState.Corrupt:
                    return SR.FirmwareStateMessage_CorruptCannotRun;
                case FirmwareUpdateState.DeviceNotFound:
                case FirmwareUpdateState.NoInterfaces:
                    break;
                case FirmwareUpdateState.ReadyPendingUserRestart:
                    return SR.FirmwareStateMessage_ReadyPendingUserRestart;
                case FirmwareUpdateState.ReadyPendingUserAction:
                    return SR.FirmwareStateMessage_ReadyPendingUserAction;
                case FirmwareUpdateState.Error:
                    return SR.FirmwareStateMessage_UpdateFailure;
            }

            return string.Empty;
        }

        /// <inheritdoc />
        protected sealed override bool IsResourceRelevant(SystemApiResource resource)
        {
            var knownResourceBag = resource.Bag;
            return IsResourceRelevant(knownResourceBag);
        }

        /// <summary>
        /// Returns true if a resource's property bag indicates the resource is relevant for this back end.
        /// A relevant resource is one that should be included when determining the resource group's root resource.
        /// </summary>
        protected virtual bool IsResourceRelevant(IReadOnlyPropertyBag bag)
        {
			// Don't track any virtual devices or generic IpDevices unless it is the only configured driver on all backends.
			// To avoid creating "links" with generic devices, ignore any other resources created with the generic
			// network driver when there are other non-network drivers.
			return bag[AttributeTag.DriverProgName0] != (SysProperty)"network" || (int)bag[AttributeTag.NumberOfDrivers] > 1;
        }

        /// <inheritdoc />
        protected override bool IsSameResource(SystemApiResource existingResource, SystemApiResource newResource)
        {
            return existingResource.IsSameResource(newResource);
        }

        /// <summary>
        /// Performs an update of discovery resources that have been added, changed, and removed from this system.
        /// </summary>
        protected Task ProcessUpdateNotificationAsync(HardwareManagerUpdateEventArgs args)
        {
            return UpdateResourcesAsync(() => ProcessUpdateNotificationCore(args));
        }

        private ResourceUpdates ProcessUpdateNotificationCore(HardwareManagerUpdateEventArgs args)
        {
            // Added only if relevant, not already cached, and not also removed in this same
            // notification.
            var addedResources = args.AddedResources
                .Where(IsResourceRelevant)
                .Where(r => GetCachedResource(r) == null)
                .Where(r => args.RemovedResources.All(s => !s.IsSameResource(r)))
                .ToList();

			var modifiedResources = new List<SystemApiResource>();

			// Changed resources are grouped as removed resources and added resources. When a resource is
			// modified, track the removal as a modified resource. This will resolve the resource's children
			// and parent link after the forall.
            foreach (var resource in args.ChangedResources.Where(IsResourceRelevant))
            {
                // A changed resource that is already cached is updated in place; an uncached one
                // is treated as added unless already added or removed.
                var cachedResource = GetCachedResource(resource);
                if (cachedResource != null)
                {
                    modifiedResources.Add(cachedResource);
                }
                else if (addedResources.All(r => !r.IsSameResource(resource))
                    && args.RemovedResources.All(r => !r.IsSameResource(resource)))
                {
                    addedResources.Add(resource);
                }
            }

            var removedResources = args.RemovedResources
                .Concat(args.ChangedResources.Where(r => !IsResourceRelevant(r)))
                .Select(r => GetCachedResource(r))
                .Where(r => r != null)
                .ToList();

            return new ResourceUpdates(addedResources, modifiedResources, removedResources,
                args.ResourcesRequiringRefresh);
        }

        /// <inheritdoc />
        protected override bool UpdateResourceIfModified(SystemApiResource existingResource, SystemApiResource newResource)
        {
            // The whole bag is replaced when any value differs, so callers holding the old bag
            // keep stale data.
            var isModified = !existingResource.Bag.IsIdenticalTo(newResource.Bag);
            if (isModified)
            {
                existingResource.Bag = newResource.Bag;
            }
            return isModified;
        }

        /// <inheritdoc />
        protected override void PostProcessResources(IReadOnlyList<SystemApiResource> addedResources, IReadOnlyList<SystemApiResource> modifiedResources, IReadOnlyList<SystemApiResource> removedResources)
        {
            // Firmware results are keyed by resource, so removed resources drop theirs to avoid
            // keeping them alive.
            foreach (var resource in removedResources)
            {
                _firmwareResults.Remove(resource);
                resource.RemoveParentAndChildren();
            }

            // Links are rebuilt from scratch on every update, not adjusted incrementally.
            UpdateLinkNames();
        }

        private SystemApiResource GetCachedResource(SystemApiResource resource)
        {
            return VisibleCachedResources.FirstOrDefault(r => r.ResourceId == resource.ResourceId);
        }

        private void UpdateLinkNames()
        {
            var resourcesByLink = new Dictionary<string, List<SystemApiResource>>();
            foreach (var resource in VisibleCachedResources)
            {
                // Clear every link first so links to resources that vanished or changed do not
                // survive.
                resource.RemoveParentAndChildren();
                // Resources are matched when a child's connects-to name equals a parent's provides
                // name, for example "bus:N,lnk:X" on both.
                var connectsToName = FormatCombinedLinkName(resource.Bag, true);
                if (!string.IsNullOrEmpty(connectsToName))
                {
                    if (!resourcesByLink.TryGetValue(connectsToName, out var resources))
                    {
                        resources = new List<SystemApiResource>();
                        resourcesByLink[connectsToName] = resources;
                    }
                    resources.Add(resource);
                }
            }

            _scopedSystemBag = null;
            foreach (var resource in VisibleCachedResources)
            {
                var providesName = FormatCombinedLinkName(resource.Bag, false);
                List<SystemApiResource> children = null;
                if (!string.IsNullOrEmpty(providesName))
                {
                    resourcesByLink.TryGetValue(providesName, out children);
                }
                // Null children clears the list for resources that provide no matching link.
                resource.SetChildren(children);

                // The scoped system resource is reassigned to the last matching resource, and it
                // stays cleared when none matches.
                if (resource.Bag.HasService(ServiceType.CfpRtPlatformRole))
                {
                    _scopedSystemBag = resource;
                }
            }
        }

        /// <summary>
        /// Formats a combined link name using the bus type (connects or provides) and link method.
        /// </summary>
        private static string FormatCombinedLinkName(IReadOnlyPropertyBag bag, bool connect)
        {
            var busType = (int)bag.GetPropertyOrDefault(connect ? AttributeTag.ConnectsToBusType : AttributeTag.ProvidesBusType, (int)AttrBusType.Unknown);
            var linkName = GetBestLinkName(bag, connect);
            if (string.IsNullOrEmpty(linkName))
            {
                return null;
            }
            return $"bus:{busType},lnk:{linkName}";
        }

        private static string GetBestLinkName(IReadOnlyPropertyBag bag, bool connect)
        {
            // Do not allow "lnk:<GUID>" strings to match a
            // serial connection; some ASRL masters report
            // this incorrect connection info.
            if (connect && bag.GetConnectsToBusType() == AttrBusType.Serial)
            {
                foreach (var linkName in bag.GetExpertIndexedStringValues(AttributeTag.DriverConnectsToLinkName0))
                {
                    if (!string.IsNullOrEmpty(linkName) && !Guid.TryParse(linkName, out _))
                    {
                        return linkName;
                    }
                }
            }

            return (string)bag.GetPropertyOrDefault(connect ? AttributeTag.ConnectsToLinkName : AttributeTag.ProvidesLinkName, string.Empty);
        }

	    /// <summary>
		/// Called to convert a <see cref="ResourceDependencyMode"/> to a <see cref="DeleteMode"/>.
		/// </summary>
		private static DeleteMode ConvertToDeleteMode(ResourceDependencyMode mode)
		{
			switch (mode)
			{
				case ResourceDependencyMode.DeleteDependenciesOnly:
					return DeleteMode.DeleteDependencies;
				case ResourceDependencyMode.DeleteDependentsOnly:
					return DeleteMode.DeleteDependents;
				// Any other dependency mode, including the default, deletes both dependencies and
				// dependents.
				default:
					return DeleteMode.DeleteDependenciesAndDependents;
			}
		}

        /// <inheritdoc />
        public void RegisterDriverRuntimeQuery(IDiscoveryResource resource, Func<CancellationToken, Task<IEnumerable<DriverRuntimePackageInfo>>> query)
        {
            // Registered under the lock like the other members that use it; a later
            // registration for the same resource replaces the earlier one.
            lock (Lock)
            {
                _driverPackageQueries[resource] = query;
            }
        }
		
		/// <summary>
		/// Notifies the project and deployment systems that the resource has been modified.
		/// </summary>
		protected Task UpdateModifiedResourceAsync(SystemApiResource modifiedResource)
		{
			// Call BackEndStateChanged so that the deployment system is notified. Otherwise, changing attributes within
			// an "optional" context to the resource will not be deployed.
			return UpdateResourcesAsync(Array.Empty<SystemApiResource>(), new []{ modifiedResource }, Array.Empty<SystemApiResource>(), Array.Empty<SystemApiResource>());
		}

        /// <summary>
        /// Determines the group a resource is sorted into.
        /// </summary>
        private ResourceSortGroup DetermineSortGroup(IDiscoveryResource resource)
        {
            var systemApiResource = resource as SystemApiResource;
            if (systemApiResource == null)
            {
                return ResourceSortGroup.NotSystemApi;
            }

            // Both the scoped system resource and its link parent sort into the system group.
            if (systemApiResource == ScopedSystemResource || systemApiResource == ScopedSystemResource?.LinkParent)
            {
                return ResourceSortGroup.SystemResources;
            }

            if (systemApiResource.Bag.HasService(ServiceType.LocalNetInterface))
            {
                return ResourceSortGroup.NetworkAdapters;
            }

            return ResourceSortGroup.OtherHardware;
        }

        private enum ResourceSortGroup
        {
            SystemResources,
            OtherHardware,
            NetworkAdapters,
            NotSystemApi
        }

        private readonly Dictionary<IDiscoveryResource, Func<CancellationToken, Task<IEnumerable<DriverRuntimePackageInfo>>>> _driverPackageQueries =
            new Dictionary<IDiscoveryResource, Func<CancellationToken, Task<IEnumerable<DriverRuntimePackageInfo>>>>();

        private readonly List<SystemApiResourceChange> _orderedResourceChanges = new List<SystemApiResourceChange>();

        private readonly IDictionary<string, NineGridDictionary> _resourceIconsForExport = new Dictionary<string, NineGridDictionary>();

        private readonly IDictionary<IDiscoveryResource, FirmwareDeploymentResult> _firmwareResults = new Dictionary<IDiscoveryResource, FirmwareDeploymentResult>();

        /// <summary>
        /// A line break made up of two new lines.
        /// </summary>
        private static readonly string _blankLine = $"{Environment.NewLine}{Environment.NewLine}";
	}
}
