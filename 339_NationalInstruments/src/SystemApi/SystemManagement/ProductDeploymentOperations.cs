/*
 * Provides one shared set of device deployment operations for every importer of
 * IProductDeploymentOperations, because the part uses CreationPolicy.Shared. The constructor wraps
 * each handler in a DeploymentOperation, and callers reach the handlers through the read-only
 * properties. Self-test, reset and self-calibration pass straight to the back end. The calibration
 * and device-details reads take a snapshot of chosen tags from the resource's property bag, ask
 * for a refresh of those tags, and report whether the values changed. A monitor read turns a
 * MonitorDataTypes flag set into a tag list, refreshes those tags, then copies each requested kind
 * into a MonitorData one kind at a time.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// This class contains deployment operations that are executed against the system.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IProductDeploymentOperations))]
    internal sealed class ProductDeploymentOperations : IProductDeploymentOperations
    {
        [ImportingConstructor]
        public ProductDeploymentOperations()
        {
            // In these generic arguments the first type is the back end and the last is the
            // result. The middle type, when present, is the caller's argument, which here is the
            // raw mode value that the handler converts to an enum.
            SelfTest = new DeploymentOperation<ISystemApiBackEnd, int, DeploymentResult>(ExecuteSelfTestOperationAsync);
            ResetDevice = new DeploymentOperation<ISystemApiBackEnd, int, DeploymentResult>(ExecuteResetDeviceOperationAsync);
            SelfCalibrate = new DeploymentOperation<ISystemApiBackEnd, DeploymentResult>(ExecuteSelfCalibrateOperationAsync);
            // These handlers take no caller argument and report only whether a refresh changed the
            // device's calibration values.
            ReadCalibrationData = new DeploymentOperation<ISystemApiBackEnd, bool>(ExecuteReadCalibrationDataOperationAsync);
            ReadMonitorData = new DeploymentOperation<ISystemApiBackEnd, MonitorDataTypes, MonitorData>(ExecuteReadMonitorDataOperationAsync);
            FormatMaxItemFocusArgument = new DeploymentOperation<ISystemApiBackEnd, string>(ExecuteFormatMaxItemFocusArgumentOperationAsync);
            ReadDeviceDetailsData = new DeploymentOperation<ISystemApiBackEnd, bool>(ExecuteReadDeviceDetailsDataOperationAsync);
        }

        public IDeploymentOperation<int, DeploymentResult> SelfTest { get; private set; }

        public IDeploymentOperation<int, DeploymentResult> ResetDevice { get; private set; }

        public IDeploymentOperation<DeploymentResult> SelfCalibrate { get; private set; }

        public IDeploymentOperation<bool> ReadCalibrationData { get; private set; }

        public IDeploymentOperation<MonitorDataTypes, MonitorData> ReadMonitorData { get; private set; }

        public IDeploymentOperation<string> FormatMaxItemFocusArgument { get; private set; }

        public IDeploymentOperation<bool> ReadDeviceDetailsData { get; private set; }

        /// <summary>
        /// These are the tags that the calibration read compares before and after a refresh. The
        /// same array is used for both snapshots, so both sequences come out in this order and can
        /// be compared item by item.
        /// </summary>
        private static readonly AttributeTag[] _calibrationAttributeTags =
        {
            AttributeTag.CalIntSupport,
            AttributeTag.CalIntLastTime0,
            AttributeTag.CalIntLastTempC0,
            AttributeTag.CalIntDetailsCount,
            AttributeTag.CalIntName0,
            AttributeTag.CalExtSupport,
            AttributeTag.CalExtLastTime,
            AttributeTag.CalExtNextTime,
            AttributeTag.CalExtLastTempC,
        };

        /// <summary>
        /// These are the tags that the device-details read refreshes and compares. It works the
        /// same way as the calibration tag list.
        /// </summary>
        private static readonly AttributeTag[] _deviceDetailsTags =
        {
            AttributeTag.FirmwareRevision,
            AttributeTag.HardwareRevision,
            AttributeTag.ActivatedFeatureCount,
            AttributeTag.ActivatedFeatureID,
            AttributeTag.ActivatedFeatureName
        };

        private static async Task<bool> ExecuteReadDeviceDetailsDataOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            var bag = backEnd.GetBagForResource(resource);
            // ToList takes the snapshot now. GetPropertiesFromBag is deferred, so enumerating it
            // after the refresh would read whatever the bag holds by then instead of the old
            // values.
            var originalValues = GetPropertiesFromBag(bag, _deviceDetailsTags).ToList();

            var populatedBag = await backEnd.ExecutePopulateRefreshAsync(resource, _deviceDetailsTags);
            if (populatedBag == null)
            {
                // A null refresh result is reported as "no change" and not as an error.
                return false;
            }

            var updatedValues = GetPropertiesFromBag(populatedBag, _deviceDetailsTags);
            // The result is true if any value differs, or if a tag appears or disappears. For
            // example, if FirmwareRevision was absent before and present after, the updated
            // sequence is one item longer and SequenceEqual fails.
            return !originalValues.SequenceEqual(updatedValues);
        }

        private static Task<DeploymentResult> ExecuteSelfTestOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, int modeValue)
        {
            // The int goes straight into SelfTestMode, so callers pass the enum's numeric value.
            return backEnd.ExecuteSelfTestAsync(resource, (SelfTestMode)modeValue);
        }

        private static Task<DeploymentResult> ExecuteResetDeviceOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, int modeValue)
        {
            // As with self-test, the int is converted directly to ResetMode before the back end is
            // called.
            return backEnd.ExecuteDeviceResetAsync(resource, (ResetMode)modeValue);
        }

        private static Task<DeploymentResult> ExecuteSelfCalibrateOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            return backEnd.ExecuteSelfCalibrationAsync(resource);
        }

        private static async Task<bool> ExecuteReadCalibrationDataOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            // The check runs against the content's host thread before the bag is read. This call
            // must therefore be made from the UI thread.
            Core.Log.Assert(3879366273, discoveryContent.Curator.Host.CheckAccess(), "Read calibration data cannot be called outside the UI thread");
            var bag = backEnd.GetBagForResource(resource);
            // The snapshot is taken before the refresh for the same reason as in the
            // device-details read. Without ToList, the comparison could end up comparing the bag
            // against itself.
            var originalValues = GetPropertiesFromBag(bag, _calibrationAttributeTags).ToList();

            var populatedBag = await backEnd.ExecutePopulateRefreshAsync(resource, _calibrationAttributeTags);
            if (populatedBag == null)
            {
                return false;
            }

            var updatedValues = GetPropertiesFromBag(populatedBag, _calibrationAttributeTags);
            var bagValuesChanged = !originalValues.SequenceEqual(updatedValues);

            return bagValuesChanged;
        }

        /// <summary>
        /// Tags missing from the bag are skipped, not returned as defaults, and the results follow
        /// the order of the given tags. For example, if a bag holds only CalIntSupport and
        /// CalExtSupport, two values come back.
        /// </summary>
        private static IEnumerable<SysProperty> GetPropertiesFromBag(IReadOnlyPropertyBag bag, IEnumerable<AttributeTag> tags)
        {
            return tags.Where(p => bag.ContainsProperty(p)).Select(p => bag.GetProperty(p));
        }

        /// <summary>
        /// This handler returns a new MonitorData in every case. With MonitorDataTypes.None, or
        /// when the refresh returns null, that MonitorData is returned with nothing copied into it
        /// and no back-end refresh made for None.
        /// </summary>
        private static async Task<MonitorData> ExecuteReadMonitorDataOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, MonitorDataTypes dataToPopulate)
        {
            var monitorData = new MonitorData();
            IReadOnlyPropertyBag populatedBag = null;
            if (dataToPopulate != MonitorDataTypes.None)
            {
                // Only the tags for the requested kinds are refreshed. For each series that means
                // its count tag and its index-0 tags.
                populatedBag = await backEnd.ExecutePopulateRefreshAsync(resource, GetTagsToPopulate(dataToPopulate));
            }

            if (populatedBag != null)
            {
                CopyDataFromBag(dataToPopulate, monitorData, populatedBag);
            }

            return monitorData;
        }

        /// <summary>
        /// The result is wrapped with Task.FromResult because all the work is synchronous. It is
        /// null when the resource has no bag or when every driver GUID is empty.
        /// </summary>
        private Task<string> ExecuteFormatMaxItemFocusArgumentOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            string formattedArgument = null;
            var bag = backEnd.GetBagForResource(resource);
            if (bag != null)
            {
                int driverCount = (int)bag.GetProperty(AttributeTag.NumberOfDrivers);
                // Drivers are scanned in index order, and the first non-empty GUID wins. For
                // example, with NumberOfDrivers 3, an empty DriverUniqueID0 and a set ID1, the
                // loop uses ID1 and stops before index 2.
                for (int driverOffset = 0; driverOffset < driverCount; driverOffset++)
                {
                    // Adding driverOffset to DriverUniqueID0 addresses the tag for that driver's
                    // slot.
                    var driverGuid = (Guid)bag.GetProperty(AttributeTag.DriverUniqueID0 + driverOffset);
                    if (driverGuid != Guid.Empty)
                    {
                        // This is the magic identifier for LabVIEW's Max Item Focus window.
                        const string documentationProjectGuid = "{69E2CB0C-568E-4F46-A6C3-951347899EF4}";

                        // This is the Category above the leaf package libraries that will contain the "Getting Started With Your Instrument" document.
                        const string systemApiProjectsCategory = "{445BED7A-A46D-419A-83AF-EB9A5F6E63ED}";

                        // Navigate to the NIIM for the driver.
                        // Then search based on the products Category, so it adds the fake "Getting Started" 
                        // node alongside the documents to any installed products, even ones not installed by these leaf packages.
                        formattedArgument = string.Format(CultureInfo.InvariantCulture, "NIIM::52~~~~{0:B}~~~~{1}~~{2}~~", driverGuid,
                            documentationProjectGuid, systemApiProjectsCategory);

                        break;
                    }
                }
            }

            return Task.FromResult(formattedArgument);
        }

        /// <summary>
        /// This method fills one MonitorData member for one kind. A missing indexed entry or a
        /// value of the wrong type is logged and not thrown, so one bad kind does not stop
        /// CopyDataFromBag from copying the others. A kind with no matching case does nothing.
        /// </summary>
        private static void CopySpecificData(MonitorDataTypes dataTypeToCopy, MonitorData monitorData, IReadOnlyPropertyBag populatedBag)
        {
            try
            {
                switch (dataTypeToCopy)
                {
                    case MonitorDataTypes.Cpu:
                        var cpuMonitorData = new List<CpuMonitorData>();

                        // The list is filled only if the first CPU's load is present. Otherwise
                        // CpuData is set to an empty list.
                        if (populatedBag.ContainsProperty(AttributeTag.SystemCpuLoadTotal0))
                        {
                            SysProperty cpuCount = populatedBag.GetPropertyOrDefault(AttributeTag.SystemCpuCount, 0);
                            // The count defaults to 0 when absent, so the loop is skipped. With
                            // SystemCpuCount 2, the loop reads LoadTotal0, LoadTotal0+1, LoadIntr0
                            // and LoadIntr0+1.
                            for (int cpuOffset = 0; cpuOffset < (int)cpuCount; cpuOffset++)
                            {
                                cpuMonitorData.Add(new CpuMonitorData((double)populatedBag[AttributeTag.SystemCpuLoadTotal0 + cpuOffset], (double)populatedBag[AttributeTag.SystemCpuLoadIntr0 + cpuOffset]));
                            }
                        }
                        // This assignment comes after the loop. If an entry is missing mid-loop,
                        // the exception skips it, and CpuData keeps its previous value rather than
                        // a partial list.
                        monitorData.CpuData = cpuMonitorData;
                        break;
                    case MonitorDataTypes.Fan:
                        var fanMonitorData = new List<FanMonitorData>();

                        // Fan data follows the CPU pattern. It is gated on the first fan's name,
                        // with the count defaulting to 0 and each name and reading taken by
                        // offset.
                        if (populatedBag.ContainsProperty(AttributeTag.SensorFanName0))
                        {
                            SysProperty fanCount = populatedBag.GetPropertyOrDefault(AttributeTag.SensorFanCount, 0);
                            for (int fanOffset = 0; fanOffset < (int)fanCount; fanOffset++)
                            {
                                fanMonitorData.Add(new FanMonitorData((string)populatedBag[AttributeTag.SensorFanName0 + fanOffset], (uint)populatedBag[AttributeTag.SensorFanReading0 + fanOffset]));
                            }
                        }
                        monitorData.FanData = fanMonitorData;
                        break;

                    case MonitorDataTypes.HardDrive:
                        // Right now we only support one HardDrive
                        if (populatedBag.ContainsProperty(SystemAttribute.Disk0Total) || populatedBag.ContainsProperty(SystemAttribute.Disk0Free))
                        {
                            var hardDriveMonitorData = new List<HardDriveMonitorData>
                            {
                                new HardDriveMonitorData((double)populatedBag.GetPropertyOrDefault(SystemAttribute.Disk0Total, -1), (double)populatedBag.GetPropertyOrDefault(SystemAttribute.Disk0Free, -1))
                            };

                            monitorData.HardDriveMonitorData = hardDriveMonitorData;
                        }
                        break;
                    case MonitorDataTypes.Memory:
                        // Memory data is created if any one of the four values exists. Each absent
                        // value is filled with -1, so -1 marks "not reported", not a real size.
                        if (populatedBag.ContainsProperty(SystemAttribute.MemoryPhysTotal) || populatedBag.ContainsProperty(SystemAttribute.MemoryPhysFree)
                            || populatedBag.ContainsProperty(SystemAttribute.MemoryVirtTotal) || populatedBag.ContainsProperty(SystemAttribute.MemoryVirtFree))
                        {
                            monitorData.MemoryMonitorData = new MemoryMonitorData((double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryPhysTotal, -1), (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryPhysFree, -1),
                                (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryVirtTotal, -1), (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryVirtFree, -1));
                        }
                        break;
                    case MonitorDataTypes.Temperature:
                        var tempMonitorData = new List<TemperatureSensorMonitorData>();

                        // Unlike the other series, temperature has no index-0 presence check and
                        // relies only on the count, which defaults to 0.
                        SysProperty numTempSensors = populatedBag.GetPropertyOrDefault(AttributeTag.SensorTempCount, 0);
                        for (int tempOffset = 0; tempOffset < (int)numTempSensors; tempOffset++)
                        {
                            // A missing sensor name falls back to the localized "not available"
                            // text. The reading and limits use the indexer, so a missing one
                            // raises an exception and is not defaulted.
                            tempMonitorData.Add(new TemperatureSensorMonitorData((string)populatedBag.GetPropertyOrDefault(AttributeTag.SensorTempName0 + tempOffset, Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_NotAvailable),
                                (double)populatedBag[AttributeTag.SensorTempReading0 + tempOffset],
                                (double)populatedBag[AttributeTag.SensorTempLowerCritical0 + tempOffset],
                                (double)populatedBag[AttributeTag.SensorTempUpperCritical0 + tempOffset]));
                        }

                        monitorData.TemperatureSensorData = tempMonitorData;
                        break;
                    case MonitorDataTypes.Voltage:
                        var voltageSensorMonitorData = new List<VoltageSensorMonitorData>();
                        // Voltage data is gated on the first sensor's name. Each sensor needs all
                        // five indexed values, or the exception handler ends this kind's copy.
                        if (populatedBag.ContainsProperty(AttributeTag.SensorVoltName0))
                        {
                            SysProperty numVoltageSensors = populatedBag.GetPropertyOrDefault(AttributeTag.SensorVoltCount, 0);
                            for (int voltageOffset = 0; voltageOffset < (int)numVoltageSensors; voltageOffset++)
                            {
                                voltageSensorMonitorData.Add(new VoltageSensorMonitorData((string)populatedBag[AttributeTag.SensorVoltName0 + voltageOffset],
                                    (double)populatedBag[AttributeTag.SensorVoltReading0 + voltageOffset],
                                    (double)populatedBag[AttributeTag.SensorVoltNominal0 + voltageOffset],
                                    (double)populatedBag[AttributeTag.SensorVoltLowerCritical0 + voltageOffset],
                                    (double)populatedBag[AttributeTag.SensorVoltUpperCritical0 + voltageOffset]));
                            }
                        }

                        monitorData.VoltageSensorData = voltageSensorMonitorData;
                        break;
                    case MonitorDataTypes.Power:
                        var powerSensorMonitorData = new List<PowerSensorMonitorData>();

                        // Power data is gated the same way. Each sensor reads its name, reading
                        // and upper critical limit at the same offset.
                        if (populatedBag.ContainsProperty(AttributeTag.SensorPowerName0))
                        {
                            SysProperty numPowerSensors = populatedBag.GetPropertyOrDefault(AttributeTag.SensorPowerCount, 0);
                            for (int powerOffset = 0; powerOffset < (int)numPowerSensors; powerOffset++)
                            {
                                powerSensorMonitorData.Add(new PowerSensorMonitorData((string)populatedBag[AttributeTag.SensorPowerName0 + powerOffset],
                                    (double)populatedBag[AttributeTag.SensorPowerReading0 + powerOffset],
                                    (double)populatedBag[AttributeTag.SensorPowerUpperCritical0 + powerOffset]));
                            }
                        }

                        monitorData.PowerSensorData = powerSensorMonitorData;
                        break;
                }
            }
            catch (PropertyNotExistException ex)
            {
                // This handler is reached when a count promises more entries than the bag holds.
                // It logs the kind and the tag that is missing.
                Core.Log.ReportErrorInternal(3368017024, string.Format(CultureInfo.InvariantCulture, "System API property counts are inconsistent for monitor data of type {0}. AttributeTag:{1}", dataTypeToCopy, ex.TagID));
            }
            catch (InvalidCastException)
            {
                // This handler catches a value whose stored type does not match the cast, such as
                // a reading that is not a double. It asserts and leaves that kind unset.
                Core.Log.Assert(2249347653, false, string.Format(CultureInfo.InvariantCulture, "Monitor data of type {0} had an unexpected type returned from System API.", dataTypeToCopy));
            }
        }

        private static void CopyDataFromBag(MonitorDataTypes dataToPopulate, MonitorData monitorData, IReadOnlyPropertyBag populatedBag)
        {
            // Every declared enum value is tested against the requested set. Values with no switch
            // case, and any combined values, pass through CopySpecificData without effect.
            foreach (MonitorDataTypes flag in Enum.GetValues(typeof(MonitorDataTypes)))
            {
                if (dataToPopulate.HasFlag(flag))
                {
                    CopySpecificData(flag, monitorData, populatedBag);
                }
            }
        }

        /// <summary>
        /// The yield happens lazily, so the tags are produced only when the back end enumerates
        /// them. Each requested kind contributes its tags once, in the fixed order of these checks.
        /// </summary>
        private static IEnumerable<AttributeTag> GetTagsToPopulate(MonitorDataTypes dataToPopulate)
        {
            if (dataToPopulate.HasFlag(MonitorDataTypes.Cpu))
            {
                // The count tag comes first in each series. CopySpecificData uses it as the loop
                // bound over the index-0 tags that follow.
                yield return AttributeTag.SystemCpuCount;
                yield return AttributeTag.SystemCpuLoadTotal0;
                yield return AttributeTag.SystemCpuLoadIntr0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.Fan))
            {
                yield return AttributeTag.SensorFanCount;
                yield return AttributeTag.SensorFanName0;
                yield return AttributeTag.SensorFanReading0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.HardDrive))
            {
                // Right now we only support one HardDrive
                yield return SystemAttribute.Disk0Total;
                // Only disk 0 is requested, which matches the single entry that the copy step
                // builds.
                yield return SystemAttribute.Disk0Free;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.Memory))
            {
                // All four memory values are requested together, even though the copy step accepts
                // any subset of them.
                yield return SystemAttribute.MemoryPhysTotal;
                yield return SystemAttribute.MemoryPhysFree;
                yield return SystemAttribute.MemoryVirtTotal;
                yield return SystemAttribute.MemoryVirtFree;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.Temperature))
            {
                yield return AttributeTag.SensorTempCount;
                yield return AttributeTag.SensorTempName0;
                yield return AttributeTag.SensorTempReading0;
                yield return AttributeTag.SensorTempLowerCritical0;
                yield return AttributeTag.SensorTempUpperCritical0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.Voltage))
            {
                yield return AttributeTag.SensorVoltCount;
                yield return AttributeTag.SensorVoltName0;
                yield return AttributeTag.SensorVoltReading0;
                yield return AttributeTag.SensorVoltNominal0;
                yield return AttributeTag.SensorVoltLowerCritical0;
                yield return AttributeTag.SensorVoltUpperCritical0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.Power))
            {
                yield return AttributeTag.SensorPowerCount;
                // No lower critical tag is requested for power, which matches the three values
                // read per power sensor.
                yield return AttributeTag.SensorPowerName0;
                yield return AttributeTag.SensorPowerReading0;
                yield return AttributeTag.SensorPowerUpperCritical0;
            }
        }
    }
}
