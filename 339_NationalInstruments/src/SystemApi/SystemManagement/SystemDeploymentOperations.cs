/*
 * Exposes three System API operations through the ISystemDeploymentOperations export: reading the
 * system clock and time zone, writing them, and restarting the system. The constructor wraps each
 * private static executor in a DeploymentOperation once, and the public properties keep those
 * instances from then on. Reading asks the backend for a populate refresh of just the three time
 * tags and builds DateTimeData only when all three come back. Writing stages the new values on a
 * temporary copy of the resource and then deploys the backend's pending changes, while restarting
 * hands the resource straight to the backend.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    ///     System API system deployment operations.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISystemDeploymentOperations))]
    internal sealed class SystemDeploymentOperations : ISystemDeploymentOperations
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDeploymentOperations" /> class.
        /// </summary>
        [ImportingConstructor]
        public SystemDeploymentOperations()
        {
            // Each operation's type arguments must match its executor's signature: the backend
            // type, any input type, then the result type.
            ReadSystemDateTime = new DeploymentOperation<ISystemApiBackEnd, DateTimeData>(ExecuteReadSystemDateTimeOperationAsync);
            WriteSystemDateTime = new DeploymentOperation<ISystemApiBackEnd, DateTimeData, DeploymentResult>(
                ExecuteWriteSystemDateTimeOperationAsync);
            RestartSystem = new DeploymentOperation<ISystemApiBackEnd, DeploymentResult>(ExecuteRestartSystemOperationAsync);
        }

        /// <summary>
        /// Gets the read system date time operation.
        /// </summary>
        /// <value>
        /// The read system date time operation.
        /// </value>
        public IDeploymentOperation<DateTimeData> ReadSystemDateTime { get; private set; }

        /// <summary>
        /// Gets the write system date time operation.
        /// </summary>
        /// <value>
        /// The write system date time operation.
        /// </value>
        public IDeploymentOperation<DateTimeData, DeploymentResult> WriteSystemDateTime { get; private set; }

        /// <summary>
        /// Gets the restart system operation.
        /// </summary>
        /// <value>
        /// The restart system operation.
        /// </value>
        public IDeploymentOperation<DeploymentResult> RestartSystem { get; private set; }

        /// <summary>
        /// Executes <see cref="ISystemDeploymentOperations.ReadSystemDateTime"/>.
        /// </summary>
        private static async Task<DateTimeData> ExecuteReadSystemDateTimeOperationAsync(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource, ISystemModelContent content)
        {
            var tagsToPopulate = new[]
            {
                    SystemAttribute.CurrentTime,
                    SystemAttribute.CurrentTimeOffset,
                    SystemAttribute.TimeZoneOlson
            };

            // The refresh is limited to the three listed tags, so only they are asked for.
            var bag = await backEnd.ExecutePopulateRefreshAsync(resource, tagsToPopulate);
            // A null bag means the refresh produced nothing, so the method falls through to the
            // null result.
            if (bag != null)
            {
                // All three tags must be present because the indexer reads below assume each
                // property exists.
                var validTags = bag.ContainsProperty(SystemAttribute.CurrentTime)
                    && bag.ContainsProperty(SystemAttribute.CurrentTimeOffset)
                    && bag.ContainsProperty(SystemAttribute.TimeZoneOlson);

                if (validTags == true)
                {
                    // The casts assume the clock is stored as a DateTime, the zone name as a
                    // string and the offset as an int.
                    var dateTime = (System.DateTime)bag[SystemAttribute.CurrentTime];
                    var olson = (string)bag[SystemAttribute.TimeZoneOlson];
                    var offset = (int)bag[SystemAttribute.CurrentTimeOffset];

                    return new DateTimeData(dateTime, olson, offset);
                }
            }

            // Callers get null both when no bag came back and when any of the three tags was
            // missing.
            return null;
        }

        /// <summary>
        /// Executes <see cref="ISystemDeploymentOperations.WriteSystemDateTime"/>.
        /// </summary>
        private static async Task<DeploymentResult> ExecuteWriteSystemDateTimeOperationAsync(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource, ISystemModelContent content, DateTimeData timeToSet)
        {
            var discoveryBackEnd = backEnd as IDiscoveryBackEnd;
            if (discoveryBackEnd == null)
            {
                // A backend that is not an IDiscoveryBackEnd cannot stage changes, so a fixed
                // error code with no extra data is returned and nothing is modified.
                return new DeploymentResult(-2147467263, null);
            }

            // Changes are staged on a temporary resource prepared in Modify mode, not on the
            // resource itself; the writable bag fetched next belongs to that temporary resource.
            var tempResource = discoveryBackEnd.PrepareTemporaryResourceForChange(ResourceChangeMode.Modify, resource,
                ResourceDependencyMode.IgnoreDependencies);

            var tempBag = backEnd.GetWritableBagForResource(tempResource);
            tempBag[SystemAttribute.CurrentTime] = timeToSet.CurrentTime;
            tempBag[SystemAttribute.TimeZoneOlson] = timeToSet.OlsonTimeZone;

            // The deploy call takes no resource, so it sends whatever changes the backend has
            // staged, including the values set just above.
            return await discoveryBackEnd.DeployResourceChangesAsync();
        }

        /// <summary>
        /// Executes <see cref="ISystemDeploymentOperations.RestartSystem"/>.
        /// </summary>
        private static Task<DeploymentResult> ExecuteRestartSystemOperationAsync(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            return backEnd.ExecuteRestartAsync(resource);
        }
    }
}
