/*
 * Reads and writes a remote system's date, time and time zone and restarts it, all through an
 * ISystemApiBackEnd. The constructor wraps the three handlers in DeploymentOperation objects and
 * exposes them as read-only interface properties. Reads refresh three time attributes and build a
 * DateTimeData only when all three come back. Writes need the back end to also be an
 * IDiscoveryBackEnd, because they edit a temporary resource copy and then deploy the pending
 * changes.
 */
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    /// <summary>
    /// Provides system deployment operations using System API.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISystemDeploymentOperations))]
    class SystemDeploymentOperations : ISystemDeploymentOperations
    {
        [ImportingConstructor]
        public SystemDeploymentOperations()
        {
            // Each property is set once here and never replaced afterward, since the setters are
            // private.
            ReadSystemDateTime = new DeploymentOperation<ISystemApiBackEnd, DateTimeData>(ExecuteReadSystemDateTimeOperation);
            WriteSystemDateTime = new DeploymentOperation<ISystemApiBackEnd, DateTimeData, DeploymentResult>(ExecuteWriteSystemDateTimeOperation);
            RestartSystem = new DeploymentOperation<ISystemApiBackEnd, DeploymentResult>(ExecuteRestartSystemOperation);
        }

        public IDeploymentOperation<DateTimeData> ReadSystemDateTime { get; private set; }

        public IDeploymentOperation<DateTimeData, DeploymentResult> WriteSystemDateTime { get; private set; }

        public IDeploymentOperation<DeploymentResult> RestartSystem { get; private set; }

        private static async Task<DateTimeData> ExecuteReadSystemDateTimeOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent content)
        {
            // Read the date/time
            var timeResourceBag = await backEnd.ExecutePopulateRefreshAsync(resource, new AttributeTag[]
            {
                SystemAttribute.CurrentTime, SystemAttribute.CurrentTimeOffset, SystemAttribute.TimeZoneOlson
            });
            var propertyBag = timeResourceBag as IReadOnlyPropertyBag;
            // All three attributes must be present; if any one is missing, or the bag is null, the
            // method returns null instead of partial data.
            if (propertyBag != null && propertyBag.ContainsProperty(SystemAttribute.CurrentTime) &&
                propertyBag.ContainsProperty(SystemAttribute.CurrentTimeOffset) && propertyBag.ContainsProperty(SystemAttribute.TimeZoneOlson))
            {
                DateTime timeInRemoteTimeZone = (DateTime)propertyBag[SystemAttribute.CurrentTime];
                string olsonTimeZone = (string)propertyBag[SystemAttribute.TimeZoneOlson];
                // The offset is cast as a boxed int; a value of any other type throws
                // InvalidCastException, which this method does not catch.
                int utcOffset = (int)propertyBag[SystemAttribute.CurrentTimeOffset];
                return new DateTimeData(timeInRemoteTimeZone, olsonTimeZone, utcOffset);
            }

            // Could not retrieve the date/time
            return null;
        }

        private static async Task<DeploymentResult> ExecuteWriteSystemDateTimeOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent content, DateTimeData timeToSet)
        {
            // Writing needs the discovery back end's temporary-resource and deploy methods, which
            // ISystemApiBackEnd does not offer.
            var discoveryBackEnd = backEnd as IDiscoveryBackEnd;
            if (discoveryBackEnd == null)
            {
                // When the back end cannot make resource changes, the method returns a result
                // carrying this fixed code and no data, without changing anything.
                return new DeploymentResult(unchecked((int)0x80004001), null);
            }

            // Override mode with dependencies ignored yields a temporary copy of the resource, and
            // the edits below are made on that copy, not on the original.
            IDiscoveryResource systemResourceForEdit = discoveryBackEnd.PrepareTemporaryResourceForChange(ResourceChangeMode.Override, resource, ResourceDependencyMode.Ignore);
            PropertyBag bag = backEnd.GetWritableBagForResource(systemResourceForEdit);

            // Only the current time and the Olson zone are copied into the bag; the offset held in
            // DateTimeData is not written.
            bag[SystemAttribute.CurrentTime] = timeToSet.CurrentTime;
            bag[SystemAttribute.TimeZoneOlson] = timeToSet.OlsonTimeZone;

            // DeployResourceChangesAsync takes no resource argument, so it must be called after
            // the edits above for them to be included.
            return await discoveryBackEnd.DeployResourceChangesAsync();
        }

        private static Task<DeploymentResult> ExecuteRestartSystemOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            return backEnd.ExecuteRestartAsync(resource);
        }
    }
}
