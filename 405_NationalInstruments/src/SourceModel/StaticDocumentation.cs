using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.SourceModel
{
	/// <summary>Represents information known about an entity statically </summary>
	public sealed class StaticDocumentation : IDocumentation
	{
		/// <summary>
		/// Both fields start as empty strings in the private constructor, so Name and Description
		/// are never null for an instance built here.
		/// </summary>
		private string _name;
		private string _description;

		///<summary>Retrieves resources for the <paramref name="owner"/> type</summary>
		///<param name="owner">The element to which the requested documentation belongs.</param>
		///<returns>A StaticDocumentation structure containing the retrieved documentation.</returns>
		///<remarks>If the name is not found, the resource base name is used as the name.</remarks>
		public static StaticDocumentation Retrieve(Element owner)
		{
			// The base name is the owner type's short name, so every element of one type shares
			// one cached entry per assembly.
			string resourceBaseName = DocumentationResourceHelpers.GetResourceBaseName(owner);
			return LookupOrLoad(owner, resourceBaseName, true);
		}

		///<summary>Retrieves resources for the <paramref name="owner"/> type</summary>
		///<param name="owner">The element to which the requested documentation belongs.</param>
		///<returns>A StaticDocumentation structure containing the retrieved documentation.</returns>
		public static StaticDocumentation RetrieveForTerminal(Element owner)
		{
			string resourceBaseName = DocumentationResourceHelpers.GetResourceBaseName(owner);
			return LookupOrLoad(owner, resourceBaseName, false);
		}

		///<summary>Retrieves resources for the <paramref name="owner"/> type</summary>
		///<param name="owner">The element to which the requested documentation belongs.</param>
		///<param name="resourceBaseName">Base name of the resource to look up.</param>
		///<returns>A StaticDocumentation containing names of the type being documented.</returns>
		public static StaticDocumentation Retrieve(Element owner, string resourceBaseName)
		{
			return LookupOrLoad(owner, resourceBaseName, true);
		}

		/// <summary>
		/// Retrieves the documentation for a property, using the resources found through <paramref name="host"/>.
		/// </summary>
		public static StaticDocumentation RetrieveForProperty(ICompositionHost host, PropertySymbol propertySymbol)
		{
			StaticDocumentation documentation;
			// Property documentation is cached by symbol alone, so the first call decides the
			// result; a later call with a different host still gets the first one.
			if (_propertyDocuemntationCache.TryGetValue(propertySymbol, out documentation))
			{
				return documentation;
			}

			documentation = new StaticDocumentation();

			DocumentationResourceHelpers.DocumentationStrings documentationStrings = new DocumentationResourceHelpers.DocumentationStrings();
			// Without a host no resources can be loaded, so the property's own name stands in and
			// the description stays empty.
			if (host != null)
			{
				string resourceBaseName = DocumentationResourceHelpers.GetPropertyResourceBaseName(propertySymbol.OwningType, propertySymbol);
				documentationStrings = DocumentationResourceHelpers.GetResources(host, propertySymbol.OwningType, resourceBaseName);
				// As in LookupOrLoad, these strings are replaced with empty strings when the
				// resource lookup finds nothing.
				documentation._name = documentationStrings.Name ?? string.Empty;
				documentation._description = documentationStrings.Description ?? string.Empty;
			}
			else
			{
				documentation._name = propertySymbol.Name;
				documentation._description = String.Empty;
			}

			// Two threads missing at once may both build an entry; the indexer keeps the last one
			// written, and both hold equal strings.
			_propertyDocuemntationCache[propertySymbol] = documentation;

			return documentation;
		}
		
		///<summary>Retrieves resources for the <paramref name="owner"/> type</summary>
		///<param name="owner">The element to which the requested documentation belongs.</param>
		///<param name="resourceBaseName">Base name of the resource to look up.</param>
		///<returns>A StaticDocumentation containing names of the type being documented.</returns>
		public static StaticDocumentation RetrieveForTerminal(Element owner, string resourceBaseName)
		{
			return LookupOrLoad(owner, resourceBaseName, false);
		}

		///<summary>Retrieves resources for the <paramref name="terminal"/></summary>
		///<param name="owner">The element to which the requested documentation belongs.</param>
		///<param name="terminal">The terminal containing the documentation being requested.</param>
		///<returns>A StaticDocumentation containing names of the type being documented.</returns>
		public static StaticDocumentation RetrieveForTerminal(Element owner, Terminal terminal)
		{
			// A terminal's key is the owner key plus "_" and the terminal identifier, for example
			// "Add_x" for terminal "x" on type Add.
			string resourceBaseName = DocumentationResourceHelpers.GetResourceBaseName(owner) + "_" + terminal.TerminalIdentifier;
			return RetrieveForTerminal(owner, resourceBaseName);
		}

		private StaticDocumentation()
		{
			_name = string.Empty;
			_description = string.Empty;
		}

		private static StaticDocumentation LookupOrLoad(Element owner, string resourceBaseName, bool useFallbackNameOnLookupFailure)
		{
			// The assembly full name is prefixed so that types with the same short name in
			// different assemblies do not share an entry.
			string fullName = owner.GetType().Assembly.FullName + resourceBaseName;
			StaticDocumentation result;
			if (_cache.TryGetValue(fullName, out result))
			{
				return result;
			}

			result = new StaticDocumentation();

			// Resources are reached through the element's host, so an element with no file gets no
			// lookup and keeps empty strings.
			if (owner.File != null)
			{
				DocumentationResourceHelpers.DocumentationStrings documentationStrings = DocumentationResourceHelpers.GetResources(owner, resourceBaseName);
				result._name = documentationStrings.Name ?? string.Empty;
				result._description = documentationStrings.Description ?? string.Empty;
			}

			if (string.IsNullOrEmpty(result._name))
			{
				// Terminal lookups pass false, so a terminal with no name resource keeps an empty
				// name instead of showing the raw key.
				if (useFallbackNameOnLookupFailure)
				{
					result._name = resourceBaseName ?? String.Empty;
				}
			}

			// there are tests will created document a file or element without parent, we need return
			// default doc result in this case
			if (owner.File != null)
			{
				// Results for elements with no file are never cached, so a later lookup after the
				// element joins a file still loads real resources.
				_cache[fullName] = result;
			}
			return result;
		}
		#region IDocumentation Members

		///<summary>Gets the documentation name</summary>
		///<value>Name of the documentation.</value>
		public string Name { get { return _name; } }

		///<summary>Gets the documentation description</summary>
		///<value>Description of the documentation.</value>
		public string Description { get { return _description; } }

		///<summary>Gets the documentation instance name</summary>
		///<value><see cref="StaticDocumentation.Name"/>Name of this instance.</value>
		public string InstanceName { get { return Name; } }

		#endregion
		private static readonly ConcurrentDictionary<string, StaticDocumentation> _cache = new ConcurrentDictionary<string, StaticDocumentation>();
		private static readonly ConcurrentDictionary<PropertySymbol, StaticDocumentation> _propertyDocuemntationCache = new ConcurrentDictionary<PropertySymbol, StaticDocumentation>();
	}
}
