/*
 * Flat description of one system: host and network identity, hardware model and serial, operating
 * system, vendor and version strings, plus a last-updated timestamp. Every field except the
 * timestamp is a string, so values such as the model number travel as text.
 */
using Newtonsoft.Json;
using System;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class SystemData
    {
		[JsonConstructor]
		public SystemData()
		{}
		[JsonProperty("comments")]
		public string Comments { get; set; }
		[JsonProperty("cpu_arch")]
		public string CpuArch { get; set; }
		[JsonProperty("device_class")]
		public string DeviceClass { get; set; }
		[JsonProperty("hostname")]
		public string Hostname { get; set; }
		[JsonProperty("ip_address")]
		public string IpAddress { get; set; }
		/// <summary>
		/// A non-nullable DateTime, so a missing value deserializes as DateTime.MinValue rather
		/// than null.
		/// </summary>
		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }
		[JsonProperty("master")]
		public string Master { get; set; }
		[JsonProperty("minion_id")]
		public string MinionId { get; set; }
		[JsonProperty("model_name")]
		public string ModelName { get; set; }
		[JsonProperty("model_number")]
		public string ModelNumber { get; set; }
		[JsonProperty("os_family")]
		public string OsFamily { get; set; }
		[JsonProperty("os_release")]
		public string OsRelease { get; set; }
		[JsonProperty("serial_number")]
		public string SerialNumber { get; set; }
		[JsonProperty("vendor_name")]
		public string VendorName { get; set; }
		[JsonProperty("version")]
		public string Version { get; set; }
	}
}
