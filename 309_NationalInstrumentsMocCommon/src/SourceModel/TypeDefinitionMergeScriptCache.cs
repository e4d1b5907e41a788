using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Exports a per host instance of the type definition merge script cache.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(TypeDefinitionMergeScriptCache))]
	[PartMetadata("RootContainer", "")]
	public class TypeDefinitionMergeScriptCache
	{
		/// <summary>
		/// Handles caching of merge scripts of various categories.
		/// </summary>
		readonly Dictionary<MergeScriptCacheKey, MergeScriptBuildResult> _mergeScriptCache = new Dictionary<MergeScriptCacheKey, MergeScriptBuildResult>();

		/// <summary>
		/// Private constructor; MEF creates the single shared instance per host.
		/// </summary>
		private TypeDefinitionMergeScriptCache()
		{ }

		/// <summary>
		/// Enters a merge script into the type definition merge script cache.
		/// </summary>
		/// <param name="mergeScriptCategory">The category where the merge script should be added. These can be versions, placeholder, template, for example.</param>
		/// <param name="typeDefinitionType">The type definition type associated with the merge script.</param>
		/// <param name="checksum">If the type is a to-go array or variant then a checksum of the parent definition should be used to distinguish projects from one another. Null otherwise.</param>
		/// <param name="mergeScript">The merge script.</param>
		/// <exception cref="System.InvalidOperationException">A merge script already exists for the given category and type definition.</exception>
		public void AddMergeScript(string mergeScriptCategory, ValriTor typeDefinitionType, string checksum, MergeScriptBuildResult mergeScript)
		{
			// Category must be non-empty because it is part of the key and hashed.
			Verifier.VerifyArgumentIsNotNullOrEmpty(mergeScriptCategory, "mergeScriptCategory");
			var cacheKey = new MergeScriptCacheKey(mergeScriptCategory, typeDefinitionType, checksum);
			lock (_mergeScriptCache)
			{
				// Dictionary.Add throws if the same category, type and checksum were already
				// added.
				_mergeScriptCache.Add(cacheKey, mergeScript);
			}
		}

		/// <summary>
		/// Try to get the merge script for the category and type definition.
		/// </summary>
		/// <param name="mergeScriptCategory">The category where the merge script should be located.</param>
		/// <param name="typeDefinitionType">The type definition type associated with the merge script.</param>
		/// <param name="checksum">If the type is a to-go array or variant then a checksum of the parent definition should be used to distinguish projects from one another. Null otherwise.</param>
		/// <param name="result">The resulting merge script or null if no merge script was found.</param>
		/// <returns>True if found, else false.</returns>
		public bool TryGetMergeScript(string mergeScriptCategory, ValriTor typeDefinitionType, string checksum, out MergeScriptBuildResult result)
		{
			Verifier.VerifyArgumentIsNotNullOrEmpty(mergeScriptCategory, "mergeScriptCategory");
			// Result is set before the lookup so it is null on a miss.
			result = null;
			var cacheKey = new MergeScriptCacheKey(mergeScriptCategory, typeDefinitionType, checksum);
			lock (_mergeScriptCache)
			{
				return _mergeScriptCache.TryGetValue(cacheKey, out result);
			}
		}

		/// <summary>
		/// Internal struct to represent a merge script's key in the cache.
		/// </summary>
		struct MergeScriptCacheKey : IEquatable<MergeScriptCacheKey>
		{
			/// <summary>
			/// Construct a MergeScriptCacheKey
			/// </summary>
			public MergeScriptCacheKey(string mergeScriptCategory, ValriTor typeDefinitionType, string checksum)
			{
				MergeScriptCategory = mergeScriptCategory;
				TypeDefinitionType = typeDefinitionType;
				// A null checksum becomes empty, so null and "" map to the same key and Equals and
				// GetHashCode never see null.
				Checksum = checksum ?? string.Empty;
			}

			/// <summary>
			/// The checksum associated with the merge script.
			/// </summary>
			public string Checksum { get; private set; }

			/// <summary>
			/// The category of merge script.
			/// </summary>
			public string MergeScriptCategory { get; private set; }

			/// <summary>
			/// The type definition type associated with the merge script.
			/// </summary>
			public ValriTor TypeDefinitionType { get; private set; }

			/// <summary>
			/// Determines if the two objects are equal.
			/// </summary>
			public override bool Equals(object obj)
			{
				return (obj is MergeScriptCacheKey) && Equals((MergeScriptCacheKey)obj);
			}

			/// <summary>
			/// Determines if the two objects are equal.
			/// </summary>
			public bool Equals(MergeScriptCacheKey other)
			{
				// All three parts must match; Category is not null-checked here because callers
				// verify it first.
				return MergeScriptCategory.Equals(other.MergeScriptCategory)
					&& TypeDefinitionType.Equals(other.TypeDefinitionType)
					&& Checksum.Equals(other.Checksum);
			}

			/// <summary>
			/// Gets the hash code of the key.
			/// </summary>
			public override int GetHashCode()
			{
				return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(MergeScriptCategory.GetHashCode(), TypeDefinitionType.GetHashCode()), Checksum.GetHashCode());
			}

			/// <summary>
			/// Determines if the two objects are equal.
			/// </summary>
			public static bool operator ==(MergeScriptCacheKey left, MergeScriptCacheKey right)
			{
				// Goes through the boxed Equals(object) override, so it matches the IEquatable
				// comparison.
				return object.Equals(left, right);
			}

			/// <summary>
			/// Determines if the two objects are not equal.
			/// </summary>
			public static bool operator !=(MergeScriptCacheKey left, MergeScriptCacheKey right)
			{
				return !object.Equals(left, right);
			}
		}
	}
}
