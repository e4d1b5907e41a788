/*
 * Builds a JSON registration payload that pairs a caller-supplied client code with a hardware
 * identifier read through WMI. GetPayload fills a ClientRegisterContent and wraps it in a
 * ClientRegisterEntity, whose ToString serializes it with DataContractJsonSerializer. The hardware
 * identifier joins the first non-empty processor ID with the first non-empty MAC address of an
 * IP-enabled adapter.
 */
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// Class to register the current client to the web tech service (e.g. routing service)
    /// </summary>
    internal class ClientRegistrationSupport
    {
        /// <summary>
        /// Get the payload required by the register/test service
        /// </summary>
        /// <param name="clientCode">The product code</param>
        /// <returns>The payload</returns>
        public static string GetPayload(string clientCode)
        {
            var entity = new ClientRegisterEntity
            {
                Payload = new ClientRegisterContent
                {
                    ClientCode = clientCode,
                    HardwareId = GetHardwareId()
                }
            };
            return entity.ToString();
        }

        /// <summary>
        /// Get the hardware Id of the current PC (Cpu Id + MAC Address)
        /// </summary>
        /// <returns>The hardware Id</returns>
        private static string GetHardwareId()
        {
            // If either query finds nothing, that part is empty, so the result can be just "-";
            // for example, CPU "ABC" and MAC "00:11" give "ABC-00:11".
            StringBuilder hardwareId = new StringBuilder();
            hardwareId.Append(GetCpuId());
            hardwareId.Append("-");
            hardwareId.Append(GetMacAddress());
            return hardwareId.ToString();
        }

        /// <summary>
        /// Retrieve the cpu Id.
        /// </summary>
        /// <returns>The Cpu Id.</returns>
        private static string GetCpuId()
        {
            string cpuId = string.Empty;
            using var mc = new ManagementClass("Win32_Processor");
            using var moc = mc.GetInstances();

            // The loop stops at the first instance whose ProcessorId is non-null and non-empty, so
            // on machines with several processors only one ID is used.
            foreach (ManagementObject mo in moc)
            {
                var id = mo?.Properties["ProcessorId"].Value;            
                if (id != null)
                {
                    cpuId = id.ToString();
                }

                if (!string.IsNullOrEmpty(cpuId))
                {
                    break;
                }
            }

            return cpuId;
        }

        /// <summary>
        /// Retrieve the MAC Address.
        /// </summary>
        /// <returns>The MAC Address.</returns>
        private static string GetMacAddress()
        {
            string macAddress = string.Empty;
            using ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            using ManagementObjectCollection moc = mc.GetInstances();

            // Only adapters reporting IPEnabled as true are scanned, and the first one with a
            // non-empty MacAddress is used.
            foreach (var mo in moc.Cast<ManagementObject>().Where(mo => (bool)mo["IPEnabled"]))
            {
                var address = mo["MacAddress"];
                if (address != null)
                {
                    macAddress = address.ToString();
                }

                if (!string.IsNullOrEmpty(macAddress))
                {
                    break;
                }
            }
            
            return macAddress;
        }
    }

    [DataContract]
    internal class ClientRegisterEntity
    {
        [DataMember(Name = "ni_payload")]
        public ClientRegisterContent Payload { get; set; }

        public override string ToString()
        {
            // The JSON uses the DataMember names, giving
            // {"ni_payload":{"ni_client_code":...,"hardware_id":...}}, and Order puts the client
            // code first.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ClientRegisterEntity));
            var ms = new MemoryStream();
            serializer.WriteObject(ms, this);
            byte[] json = new byte[ms.Length];
            // WriteObject leaves the stream position at the end, so without rewinding the read
            // would return no bytes and the array would stay zero-filled.
            ms.Position = 0;
            ms.Read(json, 0, (int)ms.Length);
            var payload = Encoding.UTF8.GetString(json);
            return payload;
        }
    }

    [DataContract]
    internal class ClientRegisterContent
    {
        [DataMember(Name = "ni_client_code", Order = 0)]
        public string ClientCode { get; set; }

        [DataMember(Name = "hardware_id", Order = 1)]
        public string HardwareId { get; set; }
    }

}
