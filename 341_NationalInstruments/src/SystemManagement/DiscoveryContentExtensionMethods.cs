using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// Publicly exposes commonly used methods to query and manipulate discovery content. These
	/// methods expose methods that also operate on system diagram content.
	/// </summary>
	[StableApi]
	public static class DiagramDiscoveryUtilities
	{
		/// <summary>
		/// Tries to find a matching discovery content for the diagram content, returning
		/// the same content if it doesn't have a match.
		/// </summary>
		/// <param name="content">
		/// System diagram content to find matching discovery content for. If the content is not rooted, null is returned.
		/// </param>
		/// <returns>Returns a matching discovery content instance or the current content instance.</returns>
		public static ISystemModelContent GetMatchingDiscoveryContentOrSelf(this ISystemModelContent content)
		{
			var discoveryContent = FindMatchingDiscoveryContent(content);
			return discoveryContent ?? content;
		}

		/// <summary>
		/// Tries to find a matching discovery content for the diagram content, returning
		/// null if it does not have a match.
		/// </summary>
		/// <param name="content">System diagram content to find matching discovery content for.<br/>
		/// Returns null if the content is not rooted; does not return a match for the provided content if it does not have a match.
		/// </param>
		/// <returns>Returns a matching discovery content instance or null.</returns>
		public static ISystemModelContent FindMatchingDiscoveryContent(this ISystemModelContent content)
		{
			// Content that is not rooted never matches; null is returned before any lookup.
			if (!content.IsRooted())
			{
				return null;
			}

			// Discovered content is its own match.
			if (content.IsDiscoveredContent())
			{
				return content;
			}

			return HardwareMatchmaker.GetMatchingDiscoveryContent<ISystemModelContent>(content);
		}

		/// <summary>
		/// Tries to find the matching discovery content for a diagram content (i.e., via the instance of that type or a cable immediately upstream from it) and return
		/// a reference to the system controller for it. If no controller found or no matching discovery content, returns null.
		/// </summary>
		/// <param name="content">The diagram content to find the matching discovery content for.</param>
		/// <returns>Returns the matching system controller or null if no match was found.</returns>
		public static ISystemModelContent FindMatchingDiscoverySystemController(ISystemModelContent content)
		{
			var discoveryContent = FindMatchingDiscoveryContent(content);
			return discoveryContent?.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
		}

		/// <summary>
		/// Gets the matching discovery content's <see cref="DiscoverySymbols.HardwareAlias"/>; <see cref="string.Empty"/> if there is no alias.
		/// </summary>
		/// <param name="diagramContent">The system diagram content to get the hardware alias for its matching discovery content.</param>
		/// <returns>Returns the hardware alias of the matching discovery content; <see cref="string.Empty"/> if no alias and no match.</returns>
		public static string GetDiscoveryContentHardwareAlias(this ISystemModelContent diagramContent)
		{
			var discoveryContent = FindMatchingDiscoveryContent(diagramContent);
			// The discovery copy is read only when its alias is read-only; otherwise the alias set
			// on the diagram content wins.
			if (!(discoveryContent != null && DiscoveryUtilities.IsHardwareAliasReadOnly(discoveryContent) ? discoveryContent : diagramContent).TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias))
			{
				return string.Empty;
			}

			return hardwareAlias;
		}

		/// <summary>
		/// Determines whether the discovery driver is not installed for the matching discovery content of a diagram content.
		/// </summary>
		/// <param name="diagramContent">The system diagram content to get the status of driver installation for its matching discovery content.</param>
		/// <returns>Returns whether the driver is not installed for the matching discovery content. Also, returns false if there is no match.</returns>
		public static bool IsDiscoveryContentDriverNotInstalled(ISystemModelContent diagramContent)
		{
			var discoveryContent = FindMatchingDiscoveryContent(diagramContent);
			return discoveryContent != null && discoveryContent.CheckValueIsTrue(DiscoverySymbols.DriverNotInstalled);
		}

		/// <summary>
		/// Attempts to find the matching discovery content for a diagram content -- or traverses upstream to find a cable -- that is connected to a system controller.
		/// </summary>
		/// <param name="diagramContent">The diagram content to find the connected system controller for.</param>
		/// <returns>Returns the connected system controller, if any; null otherwise.</returns>
		public static ISystemModelContent FindConnectedSystemController(ISystemModelContent diagramContent)
		{
			if (DiscoveryUtilities.IsSystemController(diagramContent))
			{
				return diagramContent;
			}

			// Null catalog or matchmaker is tolerated only for the matchmaker; the catalog cast
			// assumes it implements IDiscoveredHardwareCollection.
			var catalog = diagramContent.Curator.Host.GetSharedExportedValue<IDiscoveryCatalog>();
			var matchMaker = HardwareMatchmaker.GetMatchmaker(diagramContent);

			var matchingDiscoveryContent = matchMaker?.GetMatchingDiscoveryContent<ISystemModelContent>(diagramContent, out _);
			var discoveredController = matchingDiscoveryContent != null ? DiscoveredHardwareCollection.GetControllerOfSystem((IDiscoveredHardwareCollection)catalog, matchingDiscoveryContent) : null;

			// The discoveredController could be null, if the discovery content is discovered but not ready for use,
			//	in which case we still want to walk upstream
			if (discoveredController != null)
			{
				var controllerDiagramContents = matchMaker.GetMatchingSystemDiagramContents<ISystemModelContent>(
						discoveredController, HardwareMatchStates.PartiallyOrExactlyMatched);
				// E11.1: If multiple diagram content matches, we can't determine which one we would be using, so fall back to cable traversal;
				// we can consider joint deployment before enabling aggregation of matches for this scenario
				if (EnumerableHelper.HasExactly(controllerDiagramContents, 1))
				{
					return controllerDiagramContents.First();
				}
			}

			return CableTraversalUtilities.TraverseUpstreamCablesAndFindContent(diagramContent, DiscoveryUtilities.IsSystemController);
		}

		/// <summary>
		/// Determines whether the diagram content is in a remote system by looking at the matching discovery content and falling back to
		/// our ability to walk upstream past cables to the system controller and looking at that system controller's matching discovery content.
		/// <para/>
		/// Returns false if we can't determine (i.e. not discovered, not connected to a right system controller, etc.)
		/// </summary>
		/// <param name="diagramContent">Diagram content</param>
		/// <returns>True if we can determine that the content is in a remote system, false otherwise</returns>
		public static bool IsInRemoteSystem(this ISystemModelContent diagramContent)
		{
			var matchingDiscoveryContent = FindMatchingDiscoveryContent(diagramContent);
			if (matchingDiscoveryContent != null)
			{
				return DiscoveryUtilities.IsContentInRemoteSystem(matchingDiscoveryContent);
			}

			var systemController = FindConnectedSystemController(diagramContent);
			if (systemController != null)
			{
				// A controller with no discovery match does not count as remote.
				var controllerDiscoveryContent = FindMatchingDiscoveryContent(systemController);

				return controllerDiscoveryContent != null && DiscoveryUtilities.IsContentInRemoteSystem(controllerDiscoveryContent);
			}

			return false;
		}

		/// <summary>
		/// Determines whether a deployment operation (i.e., settings from device/pull settings, self test, self calibration, reboot)
		/// is allowed to operate on the discovered instance of a diagram content (or if its matching system is being operated on).
		/// </summary>
		/// <param name="content">The system diagram content that the deployment operation is to be performed for.</param>
		/// <returns>
		/// Returns whether the deployment operation is allowed for the discovered instance of a specified content.
		/// </returns>
		public static bool CanPerformDeploymentOperationForContent(this ISystemModelContent content)
		{
			return CanPerformDeploymentOperationForDiscoveryContent(FindMatchingDiscoveryContent(content));
		}

		internal static bool CanPerformDeploymentOperationForDiscoveryContent(ISystemModelContent discoveryContent)
		{
			// Requires a match, readiness for use, and no device or system operation in progress.
			return discoveryContent != null
			       && discoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsReadyForUse)
			       && !DeploymentOperationStatusTracker.Instance.IsOperationInProgress(discoveryContent);
		}

		/// <summary>
		/// Determines whether a system operation (i.e., write system date time, restart system) is allowed to operate on
		/// the discovered instance of a diagram content (or if its matching system is being operated on).
		/// </summary>
		/// <param name="content">The system diagram content that the deployment operation is to be performed for.</param>
		/// <returns>
		/// Returns whether the deployment operation is allowed for the discovered instance of a specified content.
		/// </returns>
		internal static bool CanPerformSystemOperationForContent(this ISystemModelContent content)
		{
			var discoveryContent = FindMatchingDiscoveryContent(content);
			// When no system id is found, IsOperationInProgress throws on a null or empty name
			// instead of returning false.
			var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContentOrAncestor(discoveryContent);

			return discoveryContent != null
			       && !DeploymentOperationStatusTracker.Instance.IsOperationInProgress(persistentSystemId);
		}
	}

	/// <summary>
	/// Provides methods relating to deployment that are commonly used by clients.
	/// </summary>
	public static class DeploymentManagerUtilities
	{
		/// <summary>
		/// Begins deploying resource changes.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <param name="changeDescriptor">Describes the configuration of resources to deploy.</param>
		/// <param name="dependencyMode">Determines if and how missing dependency configurations are handled.</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo BeginDeployResourceChanges(
			ISystemModelContent discoveryContent,
			ResourceChangeDescriptor changeDescriptor,
			ResourceDependencyMode dependencyMode)
		{
			var deploymentManager = discoveryContent.Curator.Host
				.GetSharedExportedValue<IDeploymentManager>();
			var discoveryPersistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(discoveryContent);
			// The device is marked busy before the task is created; if creating it throws, the
			// catch releases the mark so the device is not left locked.
			var trackingObject = DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent);
			try
			{
				var resultTask = deploymentManager.DeployResourceChangesAsync(
					discoveryPersistentSystemId,
					changeDescriptor,
					dependencyMode);
				return new OperationTrackingInfo(discoveryContent, resultTask, trackingObject);
			}
			catch
			{
				trackingObject.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Begins a self-calibration operation on the hardware.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo BeginSelfCalibrateHardware(ISystemModelContent discoveryContent)
		{
			var deploymentManager = discoveryContent.Curator.Host
				.GetSharedExportedValue<IDeploymentManager>();
			var productOperations = discoveryContent.Curator.Host
				.GetSharedExportedValue<IProductDeploymentOperations>();
			// Track the operation for progress.
			var trackingObject = DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent);
			
			try
			{
				var resultTask = ExecuteOperationAsync(deploymentManager,
					productOperations.SelfCalibrate,
					discoveryContent,
					false);
				return new OperationTrackingInfo(discoveryContent, resultTask, trackingObject);
			}
			catch
			{
				trackingObject.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Begins a self test operation on the hardware.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <param name="selfTestMode">The mode of the self test operation (self test mode 0-3). See the device documentation for more information.</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo BeginSelfTestHardware(ISystemModelContent discoveryContent, int selfTestMode)
		{
			var deploymentManager = discoveryContent.Curator.Host
				.GetSharedExportedValue<IDeploymentManager>();
			var productOperations = discoveryContent.Curator.Host
				.GetSharedExportedValue<IProductDeploymentOperations>();
			// Track the operation for progress.
			var trackingObject = DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent);
			
			try
			{
				var resultTask = ExecuteOperationAsync(deploymentManager,
					productOperations.SelfTest,
					discoveryContent,
					false,
					selfTestMode);
				return new OperationTrackingInfo(discoveryContent, resultTask, trackingObject);
			}
			catch
			{
				trackingObject.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Begins a reset operation on the hardware.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <param name="resetMode">The reset mode to perform (factory reset = 0, external reset = 1)</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo BeginResetHardware(ISystemModelContent discoveryContent, int resetMode)
		{
			var deploymentManager = discoveryContent.Curator.Host
				.GetSharedExportedValue<IDeploymentManager>();
			var productOperations = discoveryContent.Curator.Host
				.GetSharedExportedValue<IProductDeploymentOperations>();
			// Track the operation for progress.
			var trackingObject = DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent);
			
			try
			{
				var resultTask = ExecuteOperationAsync(deploymentManager,
					productOperations.ResetDevice,
					discoveryContent,
					false,
					resetMode);
				return new OperationTrackingInfo(discoveryContent, resultTask, trackingObject);
			}
			catch
			{
				trackingObject.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Begins a system operation that writes the new system time to the target device.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <param name="systemTime">The date time to set.</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo BeginWriteSystemDateTime(ISystemModelContent discoveryContent, DateTimeData systemTime)
		{
			var deploymentManager = discoveryContent.Curator.Host
				.GetSharedExportedValue<IDeploymentManager>();
			var systemOperations = discoveryContent.Curator.Host
				.GetSharedExportedValue<ISystemDeploymentOperations>();
			// Track the operation for progress.
			var trackingObject = DeploymentOperationStatusTracker.Instance.BeginSystemOperation(discoveryContent);

			try
			{
				var resultTask = ExecuteOperationAsync(deploymentManager,
					systemOperations.WriteSystemDateTime,
					discoveryContent,
					true,
					systemTime);
				return new OperationTrackingInfo(discoveryContent, resultTask, trackingObject);
			}
			catch
			{
				trackingObject.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Begins a system operation that restarts the system.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo BeginSystemRestart(ISystemModelContent discoveryContent)
		{
			var deploymentManager = discoveryContent.Curator.Host
				.GetSharedExportedValue<IDeploymentManager>();
			var systemOperations = discoveryContent.Curator.Host
				.GetSharedExportedValue<ISystemDeploymentOperations>();
			// Takes the nearest hardware content walking up from this content; First throws when
			// none exists.
			var discoveredFirstHardwareContent = KindUtilities.OfKind<HardwareKind>(discoveryContent.SelfAndAncestorContent).First();
			// Track the operation for system progress if this is the content of our system controller
			// or track the operation for device progress otherwise
			var trackingObject = ReferenceEquals(discoveredFirstHardwareContent, discoveryContent)
				? DeploymentOperationStatusTracker.Instance.BeginSystemOperation(discoveredFirstHardwareContent)
				: DeploymentOperationStatusTracker.Instance.BeginOperation(discoveredFirstHardwareContent);
			
			try
			{
				var resultTask = ExecuteOperationAsync(deploymentManager,
					systemOperations.RestartSystem,
					discoveryContent,
					true);
				return new OperationTrackingInfo(discoveryContent, resultTask, trackingObject);
			}
			catch
			{
				trackingObject.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Creates a failure tracking info for a disconnected hardware.
		/// </summary>
		/// <param name="discoveryContent">The content of the resources to deploy changes to.</param>
		/// <returns>
		/// Returns a tuple with two fields. The first field ("TrackingObject") is an object that can be used to track the operation by checking if
		/// its IsInProgress method is true. The second field is the task that represents the operation itself (which should not
		/// be marked as succeeded if the user cancels the operation before it is performed).
		/// </returns>
		public static OperationTrackingInfo CreateDisconnectedFailureTrackingInfo(ISystemModelContent discoveryContent)
		{
			var result = CreateDisconnectedResult(false);
			// No tracker is passed because nothing was marked busy.
			return new OperationTrackingInfo(discoveryContent, Task.FromResult(result), null);
		}

		/// <summary>
		/// Handles an "invalid state" exception so that the normal error returned is converted to an error denoting that a
		/// device or system is disconnected.
		/// </summary>
		private static async Task<DeploymentResult> ExecuteOperationAsync(IDeploymentManager deploymentManager, 
			IDeploymentOperation<DeploymentResult> operation,
			ISystemModelContent discoveryContent,
			bool isSystem)
		{
			try
			{
				return await deploymentManager.ExecuteAsync(operation, discoveryContent);
			}
			catch (InvalidStateException)
			{
				return CreateDisconnectedResult(isSystem);
			}
		}

		/// <summary>
		/// Handles an "invalid state" exception so that the normal error returned is converted to an error denoting that a
		/// device or system is disconnected.
		/// </summary>
		private static async Task<DeploymentResult> ExecuteOperationAsync<TInput>(IDeploymentManager deploymentManager,
			IDeploymentOperation<TInput, DeploymentResult> operation,
			ISystemModelContent discoveryContent,
			bool isSystem,
			TInput input)
		{
			try
			{
				return await deploymentManager.ExecuteAsync(operation, discoveryContent, input);
			}
			catch (InvalidStateException)
			{
				return CreateDisconnectedResult(isSystem);
			}
		}

		private static DeploymentResult CreateDisconnectedResult(bool isSystem)
		{
			// -1 is negative, so StatusFailed reports this result as a failure.
			return new DeploymentResult(-1, isSystem
				? LocalizedStrings.SystemDiagramCommands_SystemNotConnected
				: LocalizedStrings.SystemDiagramCommands_DeviceNotConnected);
		}
	}
}
