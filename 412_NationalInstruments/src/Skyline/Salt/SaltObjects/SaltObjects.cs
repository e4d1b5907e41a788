/*
 * Defines the JSON shapes exchanged for managed systems, package queries and key management, each
 * mapped by Json.NET through snake_case JsonProperty names that often differ from the C# property
 * names. Several classes share one wrapper shape: a last_updated_timestamp beside a data field
 * whose type varies between untyped, a keyword list, a string dictionary, connection state and
 * activation details. The larger classes nest the smaller ones: package queries send
 * SystemConfiguration lists and return PackageData lists, and key requests send MinionKeyAction
 * lists. No property has a default, so a missing field leaves lists and dictionaries null and
 * value types at zero, false or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltObjects
{
	/// <summary>
	/// Data is typed as Object, so Json.NET fills it with a JSON token for objects and arrays, or a
	/// plain value for strings, numbers and booleans. Callers must check its runtime type before
	/// using it.
	/// </summary>
	public class ManagedSystemDataProperty
	{
		[JsonConstructor]
		public ManagedSystemDataProperty()
		{
		}

		/// <summary>
		/// DateTime is not nullable, so a timestamp missing from the JSON leaves DateTime.MinValue.
		/// </summary>
		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }

		[JsonProperty("data")]
		public Object Data { get; set; }
	}

	public class SystemPatchRequestData
	{
		[JsonConstructor]
		public SystemPatchRequestData()
		{
		}

		/// <summary>
		/// If Keywords or Properties is left unset, Json.NET with default settings writes that
		/// field as an explicit null rather than omitting it.
		/// </summary>
		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }
		[JsonProperty("alias")]
		public string Alias { get; set; }
		[JsonProperty("workspace")]
		public string Workspace { get; set; }
	}

	public class SystemConfiguration
	{
		[JsonConstructor]
		public SystemConfiguration()
		{
		}

		[JsonProperty("feed_uris")]
		public List<string> FeedUris { get; set; }
		[JsonProperty("os_architectures")]
		public List<string> OsArchitectures { get; set; }
	}

	public class GetAvailablePackagesByQueryRequestData
	{
		[JsonConstructor]
		public GetAvailablePackagesByQueryRequestData()
		{
		}

		/// <summary>
		/// As a plain bool, ReturnDuplicates is always written, and it reads as false when the
		/// field is absent.
		/// </summary>
		[JsonProperty("return_duplicates")]
		public bool ReturnDuplicates { get; set; }
		/// <summary>
		/// The JSON name is configurations, so renaming this C# property leaves the wire name
		/// unchanged.
		/// </summary>
		[JsonProperty("configurations")]
		public List<SystemConfiguration> SystemConfigurations { get; set; }
	}

	public class PackageData
	{
		[JsonConstructor]
		public PackageData()
		{
		}

		[JsonProperty("architecture")]
		public string Architecture { get; set; }
		[JsonProperty("breaks")]
		public List<string> Breaks { get; set; }
		[JsonProperty("conflicts")]
		public List<string> Conflicts { get; set; }
		[JsonProperty("depends")]
		public List<string> Depends { get; set; }
		[JsonProperty("description")]
		public string Description { get; set; }
		[JsonProperty("display_name")]
		public string DisplayName { get; set; }
		[JsonProperty("display_version")]
		public string DisplayVersion { get; set; }
		[JsonProperty("enhances")]
		public List<string> Enhances { get; set; }
		[JsonProperty("essential")]
		public bool Essential { get; set; }
		[JsonProperty("filename")]
		public string FileName { get; set; }
		[JsonProperty("hardware_support")]
		public List<string> HardwareSupport { get; set; }
		[JsonProperty("homepage")]
		public string Homepage { get; set; }
		/// <summary>
		/// InstalledSize and Size are long, so an absent size reads as 0 and looks the same as a
		/// reported size of 0.
		/// </summary>
		[JsonProperty("installed_size")]
		public long InstalledSize { get; set; }
		[JsonProperty("maintainer")]
		public string Maintainer { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("plugin")]
		public string Plugin { get; set; }
		[JsonProperty("predepends")]
		public List<string> Predepends { get; set; }
		[JsonProperty("priority")]
		public string Priority { get; set; }
		[JsonProperty("provides")]
		public List<string> Provides { get; set; }
		[JsonProperty("recommends")]
		public List<string> Recommends { get; set; }
		[JsonProperty("release_notes")]
		public string ReleaseNotes { get; set; }
		[JsonProperty("replaces")]
		public List<string> Replaces { get; set; }
		[JsonProperty("section")]
		public string Section { get; set; }
		[JsonProperty("size")]
		public long Size { get; set; }
		[JsonProperty("source")]
		public string Source { get; set; }
		/// <summary>
		/// Like Essential and UserVisible, this bool reads as false when store_product is absent,
		/// so false can mean either absent or false.
		/// </summary>
		[JsonProperty("store_product")]
		public bool StoreProduct {get; set; }
		[JsonProperty("suggests")]
		public List<string> Suggests { get; set; }
		[JsonProperty("tags")]
		public List<string> Tags { get; set; }
		[JsonProperty("user_visible")]
		public bool UserVisible { get; set; }
		[JsonProperty("version")]
		public string Version {get; set;}
	}

	public class GetAvailablePackagesByQueryResponseData
	{
		[JsonConstructor]
		public GetAvailablePackagesByQueryResponseData()
		{
		}

		[JsonProperty("packages")]
		public List<PackageData> Packages { get; set; }
	}

	public class ManagedSystemKeywords
	{
		[JsonConstructor]
		public ManagedSystemKeywords()
		{
		}

		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }

		[JsonProperty("data")]
		public List<string> Data { get; set; }
	}

	public class ManagedSystemProperties
	{
		[JsonConstructor]
		public ManagedSystemProperties()
		{
		}

		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }

		[JsonProperty("data")]
		public Dictionary<string, string> Data { get; set; }
	}

	public class ManagedSystemActivationData
	{
		[JsonConstructor]
		public ManagedSystemActivationData()
		{
		}

		[JsonProperty("activated")]
		public bool Activated { get; set; }

		[JsonProperty("license_name")]
		public string LicenseName { get; set; }

		[JsonProperty("license_version")]
		public string LicenseVersion { get; set; }
	}

	public class ManageKeysRequestData
	{
		[JsonConstructor]
		public ManageKeysRequestData()
		{
		}

		/// <summary>
		/// IsAsync is written and read under the JSON name asynchronous.
		/// </summary>
		[JsonProperty("asynchronous")]
		public bool IsAsync { get; set; }

		[JsonProperty("key_actions")]
		public List<MinionKeyAction> KeyActions { get; set; }
	}

	public class ManagedSystemConnectedData
	{
		[JsonConstructor]
		public ManagedSystemConnectedData()
		{
		}

		[JsonProperty("state")]
		public ManagedSystemState State { get; set; }
	}

	/// <summary>
	/// Unlike the wrappers whose data is a list or dictionary, data here is a nested object, and
	/// its state field holds the ManagedSystemState value.
	/// </summary>
	public class ManagedSystemConnected
	{
		[JsonConstructor]
		public ManagedSystemConnected()
		{
		}

		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }

		[JsonProperty("data")]
		public ManagedSystemConnectedData Data { get; set; }
	}

	public class ActivationInformation
	{
		[JsonConstructor]
		public ActivationInformation()
		{
		}

		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }

		[JsonProperty("data")]
		public ManagedSystemActivationData Data { get; set; }
	}

	/// <summary>
	/// SystemData is a flat record. Its JSON names minion_id, os and ipaddr map to Id, OsFamily and
	/// IpAddress, so a search by C# name will not find the wire names.
	/// </summary>
	public class SystemData
	{
		[JsonConstructor]
		public SystemData()
		{
		}

		[JsonProperty("comments")]
		public string Comments { get; set; }
		[JsonProperty("cpu_arch")]
		public string CpuArch { get; set; }
		[JsonProperty("device_class")]
		public string DeviceClass { get; set; }
		[JsonProperty("hostname")]
		public string HostName { get; set; }
		[JsonProperty("ipaddr")]
		public string IpAddress { get; set; }
		[JsonProperty("last_updated_timestamp")]
		public DateTime LastUpdatedTimestamp { get; set; }
		[JsonProperty("master")]
		public string Master { get; set; }
		/// <summary>
		/// Id is read from minion_id here, while MinionKeyAction reads its Id from a field named
		/// id.
		/// </summary>
		[JsonProperty("minion_id")]
		public string Id { get; set; }
		[JsonProperty("model_name")]
		public string ModelName { get; set; }
		[JsonProperty("model_number")]
		public string ModelNumber { get; set; }
		[JsonProperty("os")]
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
