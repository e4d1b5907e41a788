/*
 * Describes a tag by its path and workspace, with JSON-mapped fields plus typed views over string
 * entries in its Properties dictionary. Retention type, history lifetime in days and maximum
 * history count are stored as strings under fixed keys. Each typed getter parses its entry back
 * and returns a fallback when the entry is absent or unreadable, and the OrDefault properties then
 * swap a zero for a built-in default. Equality and hashing use only Path and Workspace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
	public class Tag : IEquatable<Tag>
	{
		#region Constructors

		[JsonConstructor]
		public Tag()
		{
		}
		#endregion

		#region Properties

		[JsonProperty("path")]
		public string Path { get; set; }

		[JsonProperty("type")]
		public DataType Type { get; set; }

		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }

		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }

		[JsonProperty("collectAggregates")]
		public bool CollectAggregates { get; set; }

		[JsonProperty("workspace")]
		public string Workspace { get; set; }

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1304:Specify CultureInfo", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
		[JsonIgnore]
		public RetentionType RetentionType
		{
			get
			{
				// Anything not matched below, including a missing dictionary or key, yields None.
				RetentionType retention = RetentionType.None;

				if (this.Properties == null || !this.Properties.TryGetValue(RetentionTypeProp, out string propertyRetentionType))
				{
					return retention;
				}

				// Each member is matched case-insensitively against the string in its EnumMember
				// attribute. A member without that attribute gives null, which no string equals,
				// so that branch is skipped.
				var enumNoneMemberInfo = typeof(RetentionType).GetMember(RetentionType.None.ToString())[0];
				var enumNoneMemberValue = enumNoneMemberInfo.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault();
				var retentionNoneFull = enumNoneMemberValue?.Value;
				if (propertyRetentionType.Equals(retentionNoneFull, StringComparison.OrdinalIgnoreCase))
				{
					return RetentionType.None;
				}

				var enumDurationMemberInfo = typeof(RetentionType).GetMember(RetentionType.Duration.ToString())[0];
				var enumDurationMemberValue = enumDurationMemberInfo.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault();
				var retentionDurationFull = enumDurationMemberValue?.Value;
				if (propertyRetentionType.Equals(retentionDurationFull, StringComparison.OrdinalIgnoreCase))
				{
					return RetentionType.Duration;
				}

				var enumCountMemberInfo = typeof(RetentionType).GetMember(RetentionType.Count.ToString())[0];
				var enumCountMemberValue = enumCountMemberInfo.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault();
				var retentionCountFull = enumCountMemberValue?.Value;
				if (propertyRetentionType.Equals(retentionCountFull, StringComparison.OrdinalIgnoreCase))
				{
					return RetentionType.Count;
				}

				var enumPermanentMemberInfo = typeof(RetentionType).GetMember(RetentionType.Permanent.ToString())[0];
				var enumPermanentMemberValue = enumPermanentMemberInfo.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault();
				var retentionPermanentFull = enumPermanentMemberValue?.Value;
				if (propertyRetentionType.Equals(retentionPermanentFull, StringComparison.OrdinalIgnoreCase))
				{
					return RetentionType.Permanent;
				}

				return retention;
			}
			// Stores the enum member name in uppercase and creates the dictionary on first use.
			// The getter returns a member only when the stored text matches that member's
			// EnumMember value.
			set
			{
				this.Properties = this.Properties ?? new Dictionary<string, string>();
				// API only supports uppercase.
				this.Properties[RetentionTypeProp] = value.ToString().ToUpper();
			}
		}

		[JsonIgnore]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
		public uint HistoryTtlDays
		{
			get
			{
				uint retentionDurationDays = 0;
				// A missing entry, or text that is not a whole number in uint range such as "-3",
				// "abc" or "5000000000", yields 0, while "45" yields 45.
				if (this.Properties == null || !this.Properties.TryGetValue(HistoryTtlDaysProp, out string propertyDays))
				{
					return retentionDurationDays;
				}

				if (uint.TryParse(propertyDays, out uint daysResult))
				{
					retentionDurationDays = daysResult;
				}

				return retentionDurationDays;
			}
			set
			{
				this.Properties = this.Properties ?? new Dictionary<string, string>();
				this.Properties[HistoryTtlDaysProp] = value.ToString();
			}
		}

		[JsonIgnore]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
		public uint MaxHistoryCount
		{
			get
			{
				// Parsed the same way as HistoryTtlDays, so absent or unparsable text gives 0.
				uint count = 0;
				if (this.Properties == null || !this.Properties.TryGetValue(MaxHistoryCountProp, out string propertyCount))
				{
					return count;
				}

				if (uint.TryParse(propertyCount, out uint countResult))
				{
					count = countResult;
				}

				return count;
			}
			set
			{
				this.Properties = this.Properties ?? new Dictionary<string, string>();
				this.Properties[MaxHistoryCountProp] = value.ToString();
			}
		}

		[JsonIgnore]
		public DateTime ExpirationDateOrDefault
		{
			get
			{
				uint historyTtlDays = this.HistoryTtlDays;
				// Zero means there is no usable TTL entry, so the date falls back to 30 days. With
				// "7" stored, the result is UtcNow plus 7 days. Each read takes a fresh UtcNow, so
				// two reads differ.
				return historyTtlDays != 0 ? DateTime.UtcNow.AddDays(historyTtlDays) : DateTime.UtcNow.AddDays(DefaultHistoryTtlDays);
			}
		}

		[JsonIgnore]
		public uint RetentionDaysOrDefault
		{
			get
			{
				uint historyTtlDays = this.HistoryTtlDays;
				// A zero from a missing or invalid entry becomes 30, so this never returns 0.
				return historyTtlDays != 0 ? historyTtlDays : DefaultHistoryTtlDays;
			}
		}

		[JsonIgnore]
		public uint MaxHistoryCountOrDefault
		{
			get
			{
				uint count = this.MaxHistoryCount;
				// Same zero-to-default rule, with a default of 10000.
				return count != 0 ? count : DefaultMaxHistoryCount;
			}
		}
		#endregion

		public override bool Equals(object obj)
		{
			return this.Equals(obj as Tag);
		}

		public bool Equals(Tag other)
		{
			// String == compares ordinally and case-sensitively, and two null paths or workspaces
			// count as equal. Type, properties and keywords are ignored.
			return other != null &&
				   this.Path == other.Path &&
				   this.Workspace == other.Workspace;
		}

		public override int GetHashCode()
		{
			int hashCode = 1125826332;
			// Hashes exactly the fields that Equals compares, so equal tags hash alike. A null
			// string contributes 0.
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Path);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Workspace);
			return hashCode;
		}

		public static bool operator ==(Tag left, Tag right)
		{
			// EqualityComparer handles null operands itself before it calls Equals(Tag), so the
			// other != null check inside Equals does not recurse back here endlessly. Using
			// left.Equals(right) instead would throw when left is null.
			return EqualityComparer<Tag>.Default.Equals(left, right);
		}

		public static bool operator !=(Tag left, Tag right)
		{
			return !(left == right);
		}

		#region Constants

		/// <summary>
		/// Fallbacks used by the OrDefault properties when the stored value reads as zero.
		/// </summary>
		private const uint DefaultHistoryTtlDays = 30;
		private const uint DefaultMaxHistoryCount = 10000;
		/// <summary>
		/// Keys of the Properties entries that back the typed retention properties.
		/// </summary>
		public const string RetentionTypeProp = "nitagRetention";
		public const string HistoryTtlDaysProp = "nitagHistoryTTLDays";
		public const string MaxHistoryCountProp = "nitagMaxHistoryCount";
		#endregion Constants
	}
}
