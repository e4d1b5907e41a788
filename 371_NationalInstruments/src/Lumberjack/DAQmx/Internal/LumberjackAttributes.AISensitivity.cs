using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    partial class LumberjackAttributes 
    {
        public partial class ChannelAttributes 
        {
            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIAccel4WireDCVoltageSensitivityUnits(string activeChannel, out AccelSensitivityUnits1 data)
            {
                // Reads through the query manager under id 12566. This is a different id from
                // 8604, although both read AccelSensitivityUnits1, so the two getters are not
                // interchangeable.
                data = jsonTaskQueryManager.GetAttributeValue<AccelSensitivityUnits1>(12566, activeChannel);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIAccel4WireDCVoltageSensitivityUnitsRequest(IEnumerable<string> activeChannel)
            {
                // A string is not an IEnumerable<string>, so the call inside the loop binds to the
                // single-channel overload, and the loop cannot recurse into itself. An empty
                // sequence queues nothing. Each element is queued separately, in enumeration
                // order, and duplicates are passed on as they are.
                foreach (var single in activeChannel)
                {
                    AddAIAccel4WireDCVoltageSensitivityUnitsRequest(single);
                }
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            public Dictionary<string, AccelSensitivityUnits1> GetAllAIAccel4WireDCVoltageSensitivityUnits()
            {
                // Returns the query manager's values for id 12566 as a dictionary keyed by string,
                // typed as AccelSensitivityUnits1.
                return jsonTaskQueryManager.GetAttributeValues<AccelSensitivityUnits1>(12566);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIAccel4WireDCVoltageSensitivityUnits(string activeChannel, AccelSensitivityUnits1 value)
            {
                // The value is stored first and a read-back query is queued after it, so a later
                // GetAIAccel4WireDCVoltageSensitivityUnits for this channel can return what the
                // query manager reports. Skipping the request would leave the stored value
                // unqueried.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12566, value, true, activeChannel);
                AddAIAccel4WireDCVoltageSensitivityUnitsRequest(activeChannel);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIAccel4WireDCVoltageSensitivityUnits(string activeChannel)
            {
                // Reset only removes the stored attribute. Unlike Set, it queues no query, so a
                // read-back for this channel has to be requested separately.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12566, activeChannel);
            }

            /// This value is the sensitivity of the accelerometer. Refer to the accelerometers manual for this value.
            public void AddAIAccelSensitivityRequest(string activeChannel = "")
            {
                // Uses the same id, 1682, as the setter and the getters, so all of them must
                // change together if the id changes.
                jsonTaskQueryManager.AddQueryAttribute(1682, activeChannel);
            }

            /// This value is the sensitivity of the accelerometer. Refer to the accelerometers manual for this value.
            public void GetAIAccelSensitivity(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(1682, activeChannel);
            }

            /// This value is the sensitivity of the accelerometer. Refer to the accelerometers manual for this value.
            public void AddAIAccelSensitivityRequest(IEnumerable<string> activeChannel)
            {
                // Delegates to the single-channel overload once per element. An empty sequence
                // adds no query.
                foreach (var single in activeChannel)
                {
                    AddAIAccelSensitivityRequest(single);
                }
            }

            /// This value is the sensitivity of the accelerometer. Refer to the accelerometers manual for this value.
            public Dictionary<string, double> GetAllAIAccelSensitivity()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(1682);
            }

            /// This value is the sensitivity of the accelerometer. Refer to the accelerometers manual for this value.
            public void SetAIAccelSensitivity(string activeChannel, double value)
            {
                // The value is stored before its query is queued, so the read-back follows the
                // write, the same order as the other setters.
                jsonTaskConfigurationBuilder.AddChannelAttribute(1682, value, true, activeChannel);
                AddAIAccelSensitivityRequest(activeChannel);
            }

            /// This value is the sensitivity of the accelerometer. Refer to the accelerometers manual for this value.
            public void ResetAIAccelSensitivity(string activeChannel)
            {
                // Removes the stored value for id 1682 only. No query is queued here.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(1682, activeChannel);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIAccelSensitivityUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8604, activeChannel);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIAccelSensitivityUnits(string activeChannel, out AccelSensitivityUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AccelSensitivityUnits1>(8604, activeChannel);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIAccelSensitivityUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIAccelSensitivityUnitsRequest(single);
                }
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            public Dictionary<string, AccelSensitivityUnits1> GetAllAIAccelSensitivityUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<AccelSensitivityUnits1>(8604);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIAccelSensitivityUnits(string activeChannel, AccelSensitivityUnits1 value)
            {
                // Stores under id 8604 and then queues the matching query. Writing the enum
                // through 12566 instead would land in the four-wire DC voltage attribute.
                jsonTaskConfigurationBuilder.AddChannelAttribute(8604, value, true, activeChannel);
                AddAIAccelSensitivityUnitsRequest(activeChannel);
            }

            /// The unit used to specify the sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIAccelSensitivityUnits(string activeChannel)
            {
                // Reset queues no follow-up query, so the channel's read-back is not refreshed
                // here.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8604, activeChannel);
            }

            /// This value is the charge sensitivity of the accelerometer.
            public void AddAIAccelChargeSensitivityRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12563, activeChannel);
            }

            /// This value is the charge sensitivity of the accelerometer.
            public void GetAIAccelChargeSensitivity(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12563, activeChannel);
            }

            /// This value is the charge sensitivity of the accelerometer.
            public void AddAIAccelChargeSensitivityRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIAccelChargeSensitivityRequest(single);
                }
            }

            /// This value is the charge sensitivity of the accelerometer.
            public Dictionary<string, double> GetAllAIAccelChargeSensitivity()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12563);
            }

            /// This value is the charge sensitivity of the accelerometer.
            public void SetAIAccelChargeSensitivity(string activeChannel, double value)
            {
                // The charge sensitivity is a double stored under 12563. Its unit lives separately
                // under 12564, so setting one does not change the other.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12563, value, true, activeChannel);
                AddAIAccelChargeSensitivityRequest(activeChannel);
            }

            /// This value is the charge sensitivity of the accelerometer.
            public void ResetAIAccelChargeSensitivity(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12563, activeChannel);
            }

            /// The unit used to specify the charge sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIAccelChargeSensitivityUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12564, activeChannel);
            }

            /// The unit used to specify the charge sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIAccelChargeSensitivityUnits(string activeChannel, out AccelChargeSensitivityUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AccelChargeSensitivityUnits>(12564, activeChannel);
            }

            /// The unit used to specify the charge sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIAccelChargeSensitivityUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIAccelChargeSensitivityUnitsRequest(single);
                }
            }

            /// The unit used to specify the charge sensitivity of an accelerometer.
            public Dictionary<string, AccelChargeSensitivityUnits> GetAllAIAccelChargeSensitivityUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<AccelChargeSensitivityUnits>(12564);
            }

            /// The unit used to specify the charge sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIAccelChargeSensitivityUnits(string activeChannel, AccelChargeSensitivityUnits value)
            {
                // Stores the AccelChargeSensitivityUnits value and then queues its read-back, in
                // that order.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12564, value, true, activeChannel);
                AddAIAccelChargeSensitivityUnitsRequest(activeChannel);
            }

            /// The unit used to specify the charge sensitivity of an accelerometer.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIAccelChargeSensitivityUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12564, activeChannel);
            }

            /// The unit to use to return velocity measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12276, activeChannel);
            }

            /// The unit to use to return velocity measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIVelocityUnits(string activeChannel, out VelocityUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<VelocityUnits>(12276, activeChannel);
            }

            /// The unit to use to return velocity measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIVelocityUnitsRequest(single);
                }
            }

            /// The unit to use to return velocity measurements.
            public Dictionary<string, VelocityUnits> GetAllAIVelocityUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<VelocityUnits>(12276);
            }

            /// The unit to use to return velocity measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIVelocityUnits(string activeChannel, VelocityUnits value)
            {
                // Velocity units go under 12276. The IEPE sensor units enum is a separate
                // attribute, 12279.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12276, value, true, activeChannel);
                AddAIVelocityUnitsRequest(activeChannel);
            }

            /// The unit to use to return velocity measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIVelocityUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12276, activeChannel);
            }

            /// This value specifies a dB reference (sensitivity) for an IEPE sensor (in dbV/unit).
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityIEPESensordBRefRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12277, activeChannel);
            }

            /// This value specifies a dB reference (sensitivity) for an IEPE sensor (in dbV/unit).
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIVelocityIEPESensordBRef(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12277, activeChannel);
            }

            /// This value specifies a dB reference (sensitivity) for an IEPE sensor (in dbV/unit).
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityIEPESensordBRefRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIVelocityIEPESensordBRefRequest(single);
                }
            }

            /// This value specifies a dB reference (sensitivity) for an IEPE sensor (in dbV/unit).
            public Dictionary<string, double> GetAllAIVelocityIEPESensordBRef()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12277);
            }

            /// This value specifies a dB reference (sensitivity) for an IEPE sensor (in dbV/unit).
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIVelocityIEPESensordBRef(string activeChannel, double value)
            {
                // The dB reference, 12277, is stored independently of the sensitivity, 12278.
                // Setting one leaves the other as it was.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12277, value, true, activeChannel);
                AddAIVelocityIEPESensordBRefRequest(activeChannel);
            }

            /// This value specifies a dB reference (sensitivity) for an IEPE sensor (in dbV/unit).
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIVelocityIEPESensordBRef(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12277, activeChannel);
            }

            /// The sensitivity of the velocity sensor expressed in mV / EU - where EU can be mm/sec or inches/sec.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityIEPESensorSensitivityRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12278, activeChannel);
            }

            /// The sensitivity of the velocity sensor expressed in mV / EU - where EU can be mm/sec or inches/sec.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIVelocityIEPESensorSensitivity(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12278, activeChannel);
            }

            /// The sensitivity of the velocity sensor expressed in mV / EU - where EU can be mm/sec or inches/sec.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityIEPESensorSensitivityRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIVelocityIEPESensorSensitivityRequest(single);
                }
            }

            /// The sensitivity of the velocity sensor expressed in mV / EU - where EU can be mm/sec or inches/sec.
            public Dictionary<string, double> GetAllAIVelocityIEPESensorSensitivity()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12278);
            }

            /// The sensitivity of the velocity sensor expressed in mV / EU - where EU can be mm/sec or inches/sec.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIVelocityIEPESensorSensitivity(string activeChannel, double value)
            {
                // Stores the sensitivity and then queues its read-back for the same channel.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12278, value, true, activeChannel);
                AddAIVelocityIEPESensorSensitivityRequest(activeChannel);
            }

            /// The sensitivity of the velocity sensor expressed in mV / EU - where EU can be mm/sec or inches/sec.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIVelocityIEPESensorSensitivity(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12278, activeChannel);
            }

            /// The unit to use to return velocity measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityIEPESensorSensitivityUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12279, activeChannel);
            }

            /// The unit to use to return velocity measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIVelocityIEPESensorSensitivityUnits(string activeChannel, out VelocityIEPESensorSensitivityUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<VelocityIEPESensorSensitivityUnits>(12279, activeChannel);
            }

            /// The unit to use to return velocity measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIVelocityIEPESensorSensitivityUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIVelocityIEPESensorSensitivityUnitsRequest(single);
                }
            }

            /// The unit to use to return velocity measurements when you use an IEPE sensor.
            public Dictionary<string, VelocityIEPESensorSensitivityUnits> GetAllAIVelocityIEPESensorSensitivityUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<VelocityIEPESensorSensitivityUnits>(12279);
            }

            /// The unit to use to return velocity measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIVelocityIEPESensorSensitivityUnits(string activeChannel, VelocityIEPESensorSensitivityUnits value)
            {
                // Stores VelocityIEPESensorSensitivityUnits under 12279 and then queues the query.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12279, value, true, activeChannel);
                AddAIVelocityIEPESensorSensitivityUnitsRequest(activeChannel);
            }

            /// The unit to use to return velocity measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIVelocityIEPESensorSensitivityUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12279, activeChannel);
            }

            /// The unit to use to return load or force measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIForceUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12149, activeChannel);
            }

            /// The unit to use to return load or force measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIForceUnits(string activeChannel, out ForceUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ForceUnits>(12149, activeChannel);
            }

            /// The unit to use to return load or force measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIForceUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIForceUnitsRequest(single);
                }
            }

            /// The unit to use to return load or force measurements.
            public Dictionary<string, ForceUnits> GetAllAIForceUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<ForceUnits>(12149);
            }

            /// The unit to use to return load or force measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIForceUnits(string activeChannel, ForceUnits value)
            {
                // Force units, 12149, are separate from the IEPE force sensitivity units, 12162.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12149, value, true, activeChannel);
                AddAIForceUnitsRequest(activeChannel);
            }

            /// The unit to use to return load or force measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIForceUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12149, activeChannel);
            }

            /// The sensitivity of the sensor expressed in mV / EU - where EU is the engineering unit the sensor measures.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIForceIEPESensorSensitivityRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12161, activeChannel);
            }

            /// The sensitivity of the sensor expressed in mV / EU - where EU is the engineering unit the sensor measures.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIForceIEPESensorSensitivity(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12161, activeChannel);
            }

            /// The sensitivity of the sensor expressed in mV / EU - where EU is the engineering unit the sensor measures.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIForceIEPESensorSensitivityRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIForceIEPESensorSensitivityRequest(single);
                }
            }

            /// The sensitivity of the sensor expressed in mV / EU - where EU is the engineering unit the sensor measures.
            public Dictionary<string, double> GetAllAIForceIEPESensorSensitivity()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12161);
            }

            /// The sensitivity of the sensor expressed in mV / EU - where EU is the engineering unit the sensor measures.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIForceIEPESensorSensitivity(string activeChannel, double value)
            {
                // Stores the double under 12161 and then queues the query, write first.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12161, value, true, activeChannel);
                AddAIForceIEPESensorSensitivityRequest(activeChannel);
            }

            /// The sensitivity of the sensor expressed in mV / EU - where EU is the engineering unit the sensor measures.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIForceIEPESensorSensitivity(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12161, activeChannel);
            }

            /// The unit to use to return load measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIForceIEPESensorSensitivityUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12162, activeChannel);
            }

            /// The unit to use to return load measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIForceIEPESensorSensitivityUnits(string activeChannel, out ForceIEPESensorSensitivityUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ForceIEPESensorSensitivityUnits>(12162, activeChannel);
            }

            /// The unit to use to return load measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIForceIEPESensorSensitivityUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIForceIEPESensorSensitivityUnitsRequest(single);
                }
            }

            /// The unit to use to return load measurements when you use an IEPE sensor.
            public Dictionary<string, ForceIEPESensorSensitivityUnits> GetAllAIForceIEPESensorSensitivityUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<ForceIEPESensorSensitivityUnits>(12162);
            }

            /// The unit to use to return load measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIForceIEPESensorSensitivityUnits(string activeChannel, ForceIEPESensorSensitivityUnits value)
            {
                // Stores the enum under 12162 and then queues its read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12162, value, true, activeChannel);
                AddAIForceIEPESensorSensitivityUnitsRequest(activeChannel);
            }

            /// The unit to use to return load measurements when you use an IEPE sensor.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIForceIEPESensorSensitivityUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12162, activeChannel);
            }

            /// The unit to use to return pressure measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIPressureUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12150, activeChannel);
            }

            /// The unit to use to return pressure measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIPressureUnits(string activeChannel, out PressureUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<PressureUnits>(12150, activeChannel);
            }

            /// The unit to use to return pressure measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIPressureUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIPressureUnitsRequest(single);
                }
            }

            /// The unit to use to return pressure measurements.
            public Dictionary<string, PressureUnits> GetAllAIPressureUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<PressureUnits>(12150);
            }

            /// The unit to use to return pressure measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIPressureUnits(string activeChannel, PressureUnits value)
            {
                // Pressure units, 12150, are stored and then queued for read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12150, value, true, activeChannel);
                AddAIPressureUnitsRequest(activeChannel);
            }

            /// The unit to use to return pressure measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIPressureUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12150, activeChannel);
            }

            /// The unit to use to return torque measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAITorqueUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12151, activeChannel);
            }

            /// The unit to use to return torque measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAITorqueUnits(string activeChannel, out TorqueUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TorqueUnits>(12151, activeChannel);
            }

            /// The unit to use to return torque measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAITorqueUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAITorqueUnitsRequest(single);
                }
            }

            /// The unit to use to return torque measurements.
            public Dictionary<string, TorqueUnits> GetAllAITorqueUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<TorqueUnits>(12151);
            }

            /// The unit to use to return torque measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAITorqueUnits(string activeChannel, TorqueUnits value)
            {
                // Torque units, 12151, are stored and then queued for read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12151, value, true, activeChannel);
                AddAITorqueUnitsRequest(activeChannel);
            }

            /// The unit to use to return torque measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAITorqueUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12151, activeChannel);
            }

            /// The unit to use to return strain gauge measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12178, activeChannel);
            }

            /// The unit to use to return strain gauge measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeUnits(string activeChannel, out BridgeUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<BridgeUnits>(12178, activeChannel);
            }

            /// The unit to use to return strain gauge measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeUnitsRequest(single);
                }
            }

            /// The unit to use to return strain gauge measurements.
            public Dictionary<string, BridgeUnits> GetAllAIBridgeUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<BridgeUnits>(12178);
            }

            /// The unit to use to return strain gauge measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgeUnits(string activeChannel, BridgeUnits value)
            {
                // Bridge units, 12178, are distinct from the electrical units, 12167, and the
                // physical units, 12168.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12178, value, true, activeChannel);
                AddAIBridgeUnitsRequest(activeChannel);
            }

            /// The unit to use to return strain gauge measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgeUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12178, activeChannel);
            }

            /// Specifies the unit in which the raw bridge measurements from an electrical device are.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeElectricalUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12167, activeChannel);
            }

            /// Specifies the unit in which the raw bridge measurements from an electrical device are.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeElectricalUnits(string activeChannel, out BridgeElectricalUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<BridgeElectricalUnits>(12167, activeChannel);
            }

            /// Specifies the unit in which the raw bridge measurements from an electrical device are.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeElectricalUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeElectricalUnitsRequest(single);
                }
            }

            /// Specifies the unit in which the raw bridge measurements from an electrical device are.
            public Dictionary<string, BridgeElectricalUnits> GetAllAIBridgeElectricalUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<BridgeElectricalUnits>(12167);
            }

            /// Specifies the unit in which the raw bridge measurements from an electrical device are.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgeElectricalUnits(string activeChannel, BridgeElectricalUnits value)
            {
                // Stores the electrical units, 12167, and then queues the query.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12167, value, true, activeChannel);
                AddAIBridgeElectricalUnitsRequest(activeChannel);
            }

            /// Specifies the unit in which the raw bridge measurements from an electrical device are.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgeElectricalUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12167, activeChannel);
            }

            /// Specifies the unit in which the physical electrical test point is in.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgePhysicalUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12168, activeChannel);
            }

            /// Specifies the unit in which the physical electrical test point is in.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgePhysicalUnits(string activeChannel, out BridgePhysicalUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<BridgePhysicalUnits>(12168, activeChannel);
            }

            /// Specifies the unit in which the physical electrical test point is in.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgePhysicalUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgePhysicalUnitsRequest(single);
                }
            }

            /// Specifies the unit in which the physical electrical test point is in.
            public Dictionary<string, BridgePhysicalUnits> GetAllAIBridgePhysicalUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<BridgePhysicalUnits>(12168);
            }

            /// Specifies the unit in which the physical electrical test point is in.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgePhysicalUnits(string activeChannel, BridgePhysicalUnits value)
            {
                // Stores the physical units, 12168, and then queues the query.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12168, value, true, activeChannel);
                AddAIBridgePhysicalUnitsRequest(activeChannel);
            }

            /// Specifies the unit in which the physical electrical test point is in.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgePhysicalUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12168, activeChannel);
            }

            /// Specifies the method or equation form that the the DAQmx uses to scale electrical test point measurements to physical test point measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeScaleTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12169, activeChannel);
            }

            /// Specifies the method or equation form that the the DAQmx uses to scale electrical test point measurements to physical test point measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeScaleType(string activeChannel, out ScaleType4 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ScaleType4>(12169, activeChannel);
            }

            /// Specifies the method or equation form that the the DAQmx uses to scale electrical test point measurements to physical test point measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeScaleTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeScaleTypeRequest(single);
                }
            }

            /// Specifies the method or equation form that the the DAQmx uses to scale electrical test point measurements to physical test point measurements.
            public Dictionary<string, ScaleType4> GetAllAIBridgeScaleType()
            {
                return jsonTaskQueryManager.GetAttributeValues<ScaleType4>(12169);
            }

            /// Specifies the method or equation form that the the DAQmx uses to scale electrical test point measurements to physical test point measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgeScaleType(string activeChannel, ScaleType4 value)
            {
                // The scale type, 12169, is stored and then queued. The two-point values that
                // follow use ids 12170 to 12173.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12169, value, true, activeChannel);
                AddAIBridgeScaleTypeRequest(activeChannel);
            }

            /// Specifies the method or equation form that the the DAQmx uses to scale electrical test point measurements to physical test point measurements.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgeScaleType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12169, activeChannel);
            }

            /// This value is the first electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinFirstElectricalValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12170, activeChannel);
            }

            /// This value is the first electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeTwoPointLinFirstElectricalVal(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12170, activeChannel);
            }

            /// This value is the first electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinFirstElectricalValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeTwoPointLinFirstElectricalValRequest(single);
                }
            }

            /// This value is the first electrical value for scaling measurements from the electrical unit to the physical unit.
            public Dictionary<string, double> GetAllAIBridgeTwoPointLinFirstElectricalVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12170);
            }

            /// This value is the first electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgeTwoPointLinFirstElectricalVal(string activeChannel, double value)
            {
                // First electrical value, 12170. It pairs with the first physical value, 12171.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12170, value, true, activeChannel);
                AddAIBridgeTwoPointLinFirstElectricalValRequest(activeChannel);
            }

            /// This value is the first electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgeTwoPointLinFirstElectricalVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12170, activeChannel);
            }

            /// This value is the first physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinFirstPhysicalValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12171, activeChannel);
            }

            /// This value is the first physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeTwoPointLinFirstPhysicalVal(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12171, activeChannel);
            }

            /// This value is the first physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinFirstPhysicalValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeTwoPointLinFirstPhysicalValRequest(single);
                }
            }

            /// This value is the first physical value for scaling measurements from the physical unit to the electrical unit.
            public Dictionary<string, double> GetAllAIBridgeTwoPointLinFirstPhysicalVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12171);
            }

            /// This value is the first physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgeTwoPointLinFirstPhysicalVal(string activeChannel, double value)
            {
                // First physical value, 12171. It pairs with 12170.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12171, value, true, activeChannel);
                AddAIBridgeTwoPointLinFirstPhysicalValRequest(activeChannel);
            }

            /// This value is the first physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgeTwoPointLinFirstPhysicalVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12171, activeChannel);
            }

            /// Specifies the second electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinSecondElectricalValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12172, activeChannel);
            }

            /// Specifies the second electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeTwoPointLinSecondElectricalVal(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12172, activeChannel);
            }

            /// Specifies the second electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinSecondElectricalValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeTwoPointLinSecondElectricalValRequest(single);
                }
            }

            /// Specifies the second electrical value for scaling measurements from the electrical unit to the physical unit.
            public Dictionary<string, double> GetAllAIBridgeTwoPointLinSecondElectricalVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12172);
            }

            /// Specifies the second electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void SetAIBridgeTwoPointLinSecondElectricalVal(string activeChannel, double value)
            {
                // Second electrical value, 12172. It pairs with the second physical value, 12173.
                jsonTaskConfigurationBuilder.AddChannelAttribute(12172, value, true, activeChannel);
                AddAIBridgeTwoPointLinSecondElectricalValRequest(activeChannel);
            }

            /// Specifies the second electrical value for scaling measurements from the electrical unit to the physical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void ResetAIBridgeTwoPointLinSecondElectricalVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12172, activeChannel);
            }

            /// This value is the second physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinSecondPhysicalValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12173, activeChannel);
            }

            /// This value is the second physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void GetAIBridgeTwoPointLinSecondPhysicalVal(string activeChannel, out double data)
            {
                // Reads 12173 through the query manager. The value has to have been queued first,
                // through AddAIBridgeTwoPointLinSecondPhysicalValRequest.
                data = jsonTaskQueryManager.GetAttributeValue<double>(12173, activeChannel);
            }

            /// This value is the second physical value for scaling measurements from the physical unit to the electrical unit.
            /// <param name="activeChannel">The physical channel.</param>
            public void AddAIBridgeTwoPointLinSecondPhysicalValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var single in activeChannel)
                {
                    AddAIBridgeTwoPointLinSecondPhysicalValRequest(single);
                }
            }

            /// This value is the second physical value for scaling measurements from the physical unit to the electrical unit.
            public Dictionary<string, double> GetAllAIBridgeTwoPointLinSecondPhysicalVal()
            {
                // Returns all values the query manager holds for 12173, keyed by string.
                return jsonTaskQueryManager.GetAttributeValues<double>(12173);
            }
        }
    }
}
