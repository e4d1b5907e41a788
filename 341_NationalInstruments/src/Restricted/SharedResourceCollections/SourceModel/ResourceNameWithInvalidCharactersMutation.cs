using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	/// <summary>
	/// Mutates all the cards alias names by replacing the invalid characters by underscore.
	/// </summary>
	internal class ResourceNameWithInvalidCharactersMutation : ForwardMutation
	{
		/// <summary>
		/// Initialize the mutation instance.
		/// </summary>
		/// <param name="version"> The version to whose milestone this mutation applies. </param>
		/// <param name="dateAdded"> The date on which this mutation was added to the codebase. </param>
		public ResourceNameWithInvalidCharactersMutation(string version, DateTime dateAdded)
			: base(version, dateAdded)
		{
		}

		/// <summary>
		/// This runs only on locals files, and project files are left unchanged.
		/// </summary>
		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			var result = false;
			addedNamespaces = null;

			// We don't need to mutate the projects, only the locals file.
			if (MutationHelpers.IsProjectFile(rootElement))
			{
				return false;
			}

			// We need to get all the resources grouped by type first.
			// Then we need to update the alias names checking for existent names,
			// otherwise we risk replacing a name by a just mutated name.
			foreach (var resourcesPerType in GetAllResourcesGroupedByType(rootElement))
			{
				// Each resource type is renamed on its own, so names only need to be unique within
				// a type.
				result |= UpdateAliasNames(resourcesPerType.Value);
			}
			return result;
		}

		private Dictionary<XName, List<XAttribute>> GetAllResourcesGroupedByType(XElement rootElement)
		{
			var resources = new Dictionary<XName, List<XAttribute>>();
			foreach (var sharedResourceCollection in rootElement.Descendants(
						XName.Get("SharedResourceCollection", "http://www.ni.com/SharedResourceCollection")))
			{
				foreach (var instance in sharedResourceCollection.Descendants(XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore")))
				{
					// This throws if an Instance has no Source attribute.
					var resourceType = instance.Attribute("Source").Value;
					if (!resources.ContainsKey(resourceType))
					{
						resources[resourceType] = new List<XAttribute>();
					}

					foreach (var symbol in instance.Elements(XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore")))
					{
						var nameAttribute = symbol.Attribute(XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel"));
						if (nameAttribute != null)
						{
							resources[resourceType].Add(nameAttribute);
							// Only the first Symbols element that has an alias name counts for
							// each instance.
							break;
						}
					}
				}
			}
			return resources;
		}

		/// <summary>
		/// Makes sure that the names of the given instances are unique, by updating the nameAttributes values with new names.
		/// If there are invalid characters, they are replaced by "_". 
		/// If the resulting name is not unique, a number is appended at the end of the new name until it is unique.
		/// </summary>
		/// <param name="nameAttributes">Alias names of instances in a locals file.</param>
		/// <returns>True if any name changed.</returns>
		private bool UpdateAliasNames(List<XAttribute> nameAttributes)
		{
			// All valid names are collected first, so a repaired name never takes a name that is
			// already valid.
			var usedNames = new HashSet<string> ();
			var invalidValues = new List<Tuple<XAttribute, string>>();
			foreach (var nameAttribute in nameAttributes)
			{
				// Values are stored XML-escaped; they are checked on the unescaped text.
				var instanceName = DeserializeAliasName(nameAttribute.Value);
				if (ValidNameRegex.IsMatch(instanceName))
				{
					usedNames.Add(instanceName);
				}
				else
				{
					invalidValues.Add(new Tuple<XAttribute, string>(nameAttribute, instanceName));
				}
			}

			foreach (var nameAndValue in invalidValues)
			{
				var desiredName = nameAndValue.Item2;
				var uniqueNameAfterReplacingInvalidCharacters = 
					CreateUniqueName(ReplaceInvalidCharacters(desiredName), usedNames);
				// Each repaired name is reserved, so later repairs in the same list cannot reuse
				// it.
				usedNames.Add(uniqueNameAfterReplacingInvalidCharacters);
				nameAndValue.Item1.SetValue(SerializeAliasName(uniqueNameAfterReplacingInvalidCharacters));
			}
			return invalidValues.Any ();
		}

		private string ReplaceInvalidCharacters(string name)
		{
			var result = name;
			foreach (var invalidCharacter in InvalidCharacters)
			{
				result = result.Replace(invalidCharacter, '_');
			}
			return result;
		}

		private string CreateUniqueName(string desiredName, HashSet<string> existentNames)
		{
			if (!existentNames.Contains(desiredName))
			{
				return desiredName;
			}
			// A suffix starts at 2: if "a_b" is taken, the next tries are "a_b_2", then "a_b_3".
			var i = 2;
			while (existentNames.Contains(desiredName + "_" + i)) 
			{
				i++;
			}
			return desiredName + "_" + i;
		}

		private string SerializeAliasName(string value)
		{
			return DataValueSerializer.EscapeStringForXmlContent(value);
		}

		private string DeserializeAliasName(string value)
		{
			return DataValueSerializer.UnescapeStringFromXmlContent(value);
		}

		// The valid characters for a instance names are:
		// - Alphabetic characters
		// - Numeric characters
		// - The percent symbol (%)
		// - The lower-dash ( _ )
		// - The dash ( - )
		// - The period ( . )
		private const string InvalidCharacters = @"/&'""<>|\:" + "\t\n";
		/// <summary>
		/// The regex also rejects tab and newline, and the replace list covers both, so such names
		/// become valid after the rename.
		/// </summary>
		private readonly Regex ValidNameRegex = new Regex(@"^[^/&'""<>|\t\n\\:]*$");
	}
}
