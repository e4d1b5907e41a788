/*
 * Runs hardware-level deployment operations on a discovered resource (self-test, device reset,
 * self-calibration, calibration refresh, monitor-data reads, and building a driver focus argument)
 * by passing each request to an ISystemApiBackEnd. The constructor wraps each private handler in a
 * DeploymentOperation and exposes it through a read-only interface property. Monitor reads run in
 * two steps: GetTagsToPopulate turns the requested MonitorDataTypes flags into attribute tags for
 * one refresh call, then CopyDataFromBag walks the same flags and has CopySpecificData fill the
 * matching MonitorData members from the returned bag. The only shared state is the two static tag
 * fields.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    /// <summary>
    /// Provides product deployment operations using System API.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IProductDeploymentOperations))]
    internal class ProductDeploymentOperations : IProductDeploymentOperations
    {
        /// <summary>
        /// Tag built from a raw attribute id with an AInt16 value type; it is requested and read
        /// only when the Clock10Source flag is set.
        /// </summary>
        private static readonly AttributeTag _pxiClock10Source = new AttributeTag(0x0B015000, PropertyType.AInt16);
        /// <summary>
        /// All seven calibration tags are refreshed together in a single populate call by
        /// ExecuteReadCalibrationDataOperation.
        /// </summary>
        private static readonly AttributeTag[] _calibrationAttributeTags = {AttributeTag.CalIntSupport, AttributeTag.CalIntLastTime, AttributeTag.CalIntLastTempC,
                                                                        AttributeTag.CalExtSupport, AttributeTag.CalExtLastTime,  AttributeTag.CalExtNextTime, AttributeTag.CalExtLastTempC};

        /// <summary>
        /// Binds each operation property to its handler once, so every property is non-null as soon
        /// as the shared export is built and is never replaced afterward.
        /// </summary>
        [ImportingConstructor]
        public ProductDeploymentOperations()
        {
            SelfTest = new DeploymentOperation<ISystemApiBackEnd, int, DeploymentResult>(ExecuteSelfTestOperation);
            ResetDevice = new DeploymentOperation<ISystemApiBackEnd, int, DeploymentResult>(ExecuteResetDeviceOperation);
            SelfCalibrate = new DeploymentOperation<ISystemApiBackEnd, DeploymentResult>(ExecuteSelfCalibrateOperation);
            ReadCalibrationData = new DeploymentOperation<ISystemApiBackEnd, bool>(ExecuteReadCalibrationDataOperation);
            ReadMonitorData = new DeploymentOperation<ISystemApiBackEnd, MonitorDataTypes, MonitorData>(ExecuteReadMonitorDataOperation);
            FormatMaxItemFocusArgument = new DeploymentOperation<ISystemApiBackEnd, string>(ExecuteFormatMaxItemFocusArgumentOperation);
        }

        public IDeploymentOperation<int, DeploymentResult> SelfTest { get; private set; }

        public IDeploymentOperation<int, DeploymentResult> ResetDevice { get; private set; }

        public IDeploymentOperation<DeploymentResult> SelfCalibrate { get; private set; }

        public IDeploymentOperation<bool> ReadCalibrationData { get; private set; }

        public IDeploymentOperation<MonitorDataTypes, MonitorData> ReadMonitorData { get; private set; }

        public IDeploymentOperation<string> FormatMaxItemFocusArgument { get; private set; }

        /// <summary>
        /// The caller's int is cast directly to SelfTestMode, so its numeric values must match that
        /// enum's values.
        /// </summary>
        private static Task<DeploymentResult> ExecuteSelfTestOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, int modeValue)
        {
            return backEnd.ExecuteSelfTestAsync(resource, (SelfTestMode)modeValue);
        }

        /// <summary>
        /// Same pattern as self-test: the int mode is cast straight to ResetMode and the back end's
        /// task is returned without awaiting.
        /// </summary>
        private static Task<DeploymentResult> ExecuteResetDeviceOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, int modeValue)
        {
            return backEnd.ExecuteDeviceResetAsync(resource, (ResetMode)modeValue);
        }

        private static Task<DeploymentResult> ExecuteSelfCalibrateOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            return backEnd.ExecuteSelfCalibrationAsync(resource);
        }

        /// <summary>
        /// Reports only whether the refresh produced a bag; the calibration values themselves are
        /// not read or returned here.
        /// </summary>
        private static async Task<bool> ExecuteReadCalibrationDataOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            // Asserts that the caller is on the thread owning the content's host before the back
            // end is asked to refresh.
            Log.Assert(0xE73A6E81, discoveryContent.Curator.Host.CheckAccess(), "Read calibration data cannot be called outside the UI thread");

            var populatedBag = await backEnd.ExecutePopulateRefreshAsync(resource, _calibrationAttributeTags); // Refresh the cal data

            // A null bag gives false; any non-null bag gives true, even if some calibration tags
            // are missing from it.
            return populatedBag != null;
        }

        /// <summary>
        /// Always returns a MonitorData instance; members whose data was not requested or not found
        /// keep their defaults.
        /// </summary>
        private static async Task<MonitorData> ExecuteReadMonitorDataOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, MonitorDataTypes dataToPopulate)
        {
            var monitorData = new MonitorData();

            IReadOnlyPropertyBag populatedBag = null;

            // With None no tags are requested, the back end is not called, and an empty
            // MonitorData is returned.
            if (dataToPopulate != MonitorDataTypes.None)
            {
                populatedBag = await backEnd.ExecutePopulateRefreshAsync(resource, GetTagsToPopulate(dataToPopulate));
            }

            // A null bag from the refresh also yields an empty MonitorData, not an exception.
            if (populatedBag != null)
            {
                CopyDataFromBag(dataToPopulate, monitorData, populatedBag);
            }
            
            return monitorData;
        }

        /// <summary>
        /// Lazy iterator that requests, for each set flag, the count tag (if any) and only the
        /// index-0 tag of each per-item series; CopySpecificData later reads higher indexes by
        /// adding to those tags. Several flags may be set at once, e.g. CpuData together with
        /// FanData yields six tags.
        /// </summary>
        private static IEnumerable<AttributeTag> GetTagsToPopulate(MonitorDataTypes dataToPopulate)
        {
            if (dataToPopulate.HasFlag(MonitorDataTypes.CpuData))
            {
                yield return AttributeTag.SystemCpuCount;
                yield return AttributeTag.SystemCpuLoadTotal0;
                yield return AttributeTag.SystemCpuLoadIntr0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.FanData))
            {
                yield return AttributeTag.SensorFanCount;
                yield return AttributeTag.SensorFanName0;
                yield return AttributeTag.SensorFanReading0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.HardDriveData))
            {
                yield return SystemAttribute.Disk0Total;
                yield return SystemAttribute.Disk0Free;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.MemoryData))
            {
                yield return SystemAttribute.MemoryPhysTotal;
                yield return SystemAttribute.MemoryPhysFree;
                yield return SystemAttribute.MemoryVirtTotal;
                yield return SystemAttribute.MemoryVirtFree;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.TemperatureSensorData))
            {
                yield return AttributeTag.SensorTempCount;
                yield return AttributeTag.SensorTempName0;
                yield return AttributeTag.SensorTempReading0;
                yield return AttributeTag.SensorTempLowerCritical0;
                yield return AttributeTag.SensorTempUpperCritical0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.VoltageSensorData))
            {
                yield return AttributeTag.SensorVoltCount;
                yield return AttributeTag.SensorVoltName0;
                yield return AttributeTag.SensorVoltReading0;
                yield return AttributeTag.SensorVoltNominal0;
                yield return AttributeTag.SensorVoltLowerCritical0;
                yield return AttributeTag.SensorVoltUpperCritical0;
            }
            if (dataToPopulate.HasFlag(MonitorDataTypes.Clock10Source))
            {
                yield return _pxiClock10Source;
            }
        }

        /// <summary>
        /// Loops over every declared enum value rather than over the set bits, so each type is
        /// copied in its own call and one type's failure does not stop the others.
        /// </summary>
        private static void CopyDataFromBag(MonitorDataTypes dataToPopulate, MonitorData monitorData, IReadOnlyPropertyBag populatedBag)
        {
            foreach (MonitorDataTypes monitorDataType in Enum.GetValues(typeof(MonitorDataTypes)))
            {
                // Enum values with no case in the switch below, such as None, pass through
                // CopySpecificData without effect.
                if (dataToPopulate.HasFlag(monitorDataType))
                {
                    CopySpecificData(monitorDataType, monitorData, populatedBag);
                }
            }
        }

        private static void CopySpecificData(MonitorDataTypes dataTypeToCopy, MonitorData monitorData, IReadOnlyPropertyBag populatedBag)
        {
            try // Any of these property gets may fail with PropertyNotExistException if they expected data was not refreshed.
            {
                switch (dataTypeToCopy)
                {
                    case MonitorDataTypes.CpuData:
                        List<CpuMonitorData> cpus = new List<CpuMonitorData>();
                        // The index-0 load tag acts as the sign that CPU data came back; without
                        // it the list stays empty.
                        if (populatedBag.ContainsProperty(AttributeTag.SystemCpuLoadTotal0))
                        {
                            // The count is read again on every pass and defaults to 0, so a
                            // missing count skips the loop; with a count of 2 it reads
                            // Total0/Intr0 and then the tags one past each.
                            for (int i = 0; i < (int)populatedBag.GetPropertyOrDefault(AttributeTag.SystemCpuCount, 0); i++)
                            {
                                // If the count is larger than the entries present, the indexer
                                // throws PropertyNotExistException before the list is assigned, so
                                // CpuData keeps its previous value.
                                cpus.Add(new CpuMonitorData((double)populatedBag[AttributeTag.SystemCpuLoadTotal0 + i], (double)populatedBag[AttributeTag.SystemCpuLoadIntr0 + i]));
                            }
                        }
                        // Unlike the drive and memory cases, the CPU list is assigned even when it
                        // is empty.
                        monitorData.CpuData = cpus;
                        break;
                    case MonitorDataTypes.FanData:
                        List<FanMonitorData> fans = new List<FanMonitorData>();
                        if (populatedBag.ContainsProperty(AttributeTag.SensorFanName0))
                        {
                            for (int i = 0; i < (int)populatedBag.GetPropertyOrDefault(AttributeTag.SensorFanCount, 0); i++)
                            {
                                fans.Add(new FanMonitorData((string)populatedBag[AttributeTag.SensorFanName0 + i], (uint)populatedBag[AttributeTag.SensorFanReading0 + i]));
                            }
                        }
                        monitorData.FanData = fans;
                        break;
                    case MonitorDataTypes.HardDriveData:
                        // Only implementing primary drive (Disk 0)
                        if (populatedBag.ContainsProperty(SystemAttribute.Disk0Total) || populatedBag.ContainsProperty(SystemAttribute.Disk0Free))
                        {
                            // A single-element list for disk 0; a missing total or free value
                            // comes through as -1.0 while the other is kept.
                            List<HardDriveMonitorData> drives = new List<HardDriveMonitorData>(new HardDriveMonitorData[]
                            {
                                new HardDriveMonitorData((double)populatedBag.GetPropertyOrDefault(SystemAttribute.Disk0Total, -1.0),
                                    (double)populatedBag.GetPropertyOrDefault(SystemAttribute.Disk0Free, -1.0))
                            });
                            // HardDriveMonitorData is set only when at least one disk value is
                            // present; otherwise it keeps its default.
                            monitorData.HardDriveMonitorData = drives;
                        }
                        break;
                    case MonitorDataTypes.MemoryData:
                        if (populatedBag.ContainsProperty(SystemAttribute.MemoryPhysTotal) || populatedBag.ContainsProperty(SystemAttribute.MemoryPhysFree)
                            || populatedBag.ContainsProperty(SystemAttribute.MemoryVirtTotal) || populatedBag.ContainsProperty(SystemAttribute.MemoryVirtFree))
                        {
                            // Any one of the four memory values is enough to build the record;
                            // each absent value is filled with -1.0.
                            monitorData.MemoryMonitorData = new MemoryMonitorData(
                                (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryPhysTotal, -1.0),
                                (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryPhysFree, -1.0),
                                (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryVirtTotal, -1.0),
                                (double)populatedBag.GetPropertyOrDefault(SystemAttribute.MemoryVirtFree, -1.0));
                        }
                        break;
                    case MonitorDataTypes.TemperatureSensorData:
                        List<TemperatureSensorMonitorData> temps = new List<TemperatureSensorMonitorData>();
                        // Same index-0 check and count loop as the fan case; each sensor reads
                        // four tags at offset i.
                        if (populatedBag.ContainsProperty(AttributeTag.SensorTempName0))
                        {
                            for (int i = 0; i < (int)populatedBag.GetPropertyOrDefault(AttributeTag.SensorTempCount, 0); i++)
                            {
                                temps.Add(new TemperatureSensorMonitorData((string)populatedBag[AttributeTag.SensorTempName0 + i], (double)populatedBag[AttributeTag.SensorTempReading0 + i],
                                    (double)populatedBag[AttributeTag.SensorTempLowerCritical0 + i], (double)populatedBag[AttributeTag.SensorTempUpperCritical0 + i]));
                            }
                        }
                        monitorData.TemperatureSensorData = temps;
                        break;
                    case MonitorDataTypes.VoltageSensorData:
                        List<VoltageSensorMonitorData> volts = new List<VoltageSensorMonitorData>();
                        if (populatedBag.ContainsProperty(AttributeTag.SensorVoltName0))
                        {
                            for (int i = 0; i < (int)populatedBag.GetPropertyOrDefault(AttributeTag.SensorVoltCount, 0); i++)
                            {
                                // Each voltage sensor reads five tags at offset i, so all five
                                // series must cover the full count or the indexer throws.
                                volts.Add(new VoltageSensorMonitorData((string)populatedBag[AttributeTag.SensorVoltName0 + i], (double)populatedBag[AttributeTag.SensorVoltReading0 + i],
                                    (double)populatedBag[AttributeTag.SensorVoltNominal0 + i], (double)populatedBag[AttributeTag.SensorVoltLowerCritical0 + i],
                                    (double)populatedBag[AttributeTag.SensorVoltUpperCritical0 + i]));
                            }
                        }
                        monitorData.VoltageSensorData = volts;
                        break;
                    case MonitorDataTypes.Clock10Source:
                        // Clock source is set only when the single PXI clock tag is present; there
                        // is no count or index.
                        if (populatedBag.ContainsProperty(_pxiClock10Source))
                        {
                            // The boxed value is converted to int before the enum cast, so a boxed
                            // Int16 or int is accepted; a non-numeric value throws
                            // InvalidCastException, which is caught below.
                            monitorData.Clock10SourceData = (ClockSource)Convert.ToInt32(populatedBag[_pxiClock10Source], CultureInfo.InvariantCulture);
                        }
                        break;
                }
            }
            catch (PropertyNotExistException)
            {
                // Asserting false records the inconsistency rather than throwing, and the data
                // type whose read failed is left unset.
                Log.Assert(0xC8BFDC80, false, String.Format(CultureInfo.InvariantCulture, "System API property counts are inconsistent for monitor data of type {0}.", dataTypeToCopy));
            }
            catch (InvalidCastException)
            {
                // Raised by one of the explicit casts when the bag returns a value type other than
                // the one each field expects.
                Log.Assert(0x86125245, false, String.Format(CultureInfo.InvariantCulture, "Monitor data of type {0} had an unexpected type returned from System API.", dataTypeToCopy));
            }
        }

        /// <summary>
        /// Runs synchronously and wraps its result in a completed task; returns null when the
        /// resource has no bag, no drivers, or only empty driver IDs.
        /// </summary>
        private Task<string> ExecuteFormatMaxItemFocusArgumentOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            string maxItemArgument = null;

            IReadOnlyPropertyBag resourceBag = backEnd.GetBagForResource(resource);
            if (resourceBag != null)
            {
                // Walks the indexed driver-ID tags from DriverUniqueID0 up to NumberOfDrivers and
                // stops at the first non-empty one.
                for (int driverIndex = 0; driverIndex < (int)resourceBag.GetProperty(AttributeTag.NumberOfDrivers); driverIndex++)
                {
                    var driverID = (Guid)resourceBag.GetProperty(AttributeTag.DriverUniqueID0 + driverIndex);
                    if (driverID != Guid.Empty)
                    {
                        // The {0:B} format writes the driver GUID in braces with hyphens; the
                        // other two GUIDs are fixed strings placed into the template as they are.
                        maxItemArgument = String.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("NIIM::52~~~~{0:B}~~~~{1}~~{2}~~"), driverID,
                            "{69E2CB0C-568E-4F46-A6C3-951347899EF4}", "{445BED7A-A46D-419A-83AF-EB9A5F6E63ED}");
                        break;
                    }
                }
            }

            // Task.FromResult suits this handler because all of its work has already finished by
            // this point.
            return Task.FromResult(maxItemArgument);
        }
    }
}
