/*
 * Keeps every mapping as an owned component and maintains a transacted index from each source tree
 * to the mappings that read from it, which FindFromSource queries. New instance and
 * superimposition mappings are created here and added as components, and Superimpose clones a
 * mapping's product roots into a superimposition, optionally under a chosen parent, and makes
 * every copied node read-only. While a model is parsed, superimpositions register themselves by id
 * through IParsedMappings, and a parse-complete fixup discards that table. When generating, the
 * mappings are emitted in dependency order, after an optional element describing recomposable
 * catalog source trees.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
internal class MappingManager : Content, IMappingManager, IMergeTarget, IParsedMappings
{
	public MappingManager()
	{
		m_mappings = new OwnerComponentCollection(this);
		// The lambda hands the transacted dictionary a way to reach this same field from its
		// owning MappingManager.
		m_sources = new TransactedDictionary<Tree, TransactedSet<Mapping>>(this, o => ((MappingManager)o).m_sources);
	}
	#region Initialization
	
	public override System.Xml.Linq.XName XmlElementName
	{
		get
		{
			return System.Xml.Linq.XName.Get(ElementName, VendorNamespace);
		}
	}
	
	[XmlParserFactoryMethod(ElementName, VendorNamespace)]
	public static MappingManager Create(IElementCreateInfo elementCreateInfo)
	{
		var contentManager1 = new MappingManager();
		contentManager1.Init(elementCreateInfo);
		return contentManager1;
	}
	
	protected override void Init(IElementCreateInfo info)
	{
		base.Init(info);
		if (info.ForParse)
		{
			// Parse has finished, so the parsed mappings are no longer 
			// needed.  Clear them out to make sure that we parse again.
			info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
			{
				((IParsedMappings)this).ClearParsedMappings();
			});
		}
	}
	#endregion Initialization
	#region SourceModelElement
	
	public override IEnumerable<Element> Components
	{
		get
		{
			return m_mappings;
		}
	}
	#endregion SourceModelElement
	#region IMappingManager
	
	/// <summary>
	/// The mapping must already list the source. The per-source set is created lazily the first
	/// time a source is seen.
	/// </summary>
	void IMappingManager.AddSource(Tree source, Mapping mapping)
	{
		Log.Assert(1066250925, mapping.Sources.Contains(source), "MappingManager assertion failure");
		TransactedSet<Mapping> mappings;
		if (!m_sources.TryGetValue(source, out mappings))
		{
			mappings = new TransactedSet<Mapping>(this, "ResourceModelMappings", o => ((MappingManager)o).m_sources[source]);
			m_sources.Add(source, mappings);
		}
		mappings.Add(mapping);
	}
	
	/// <summary>
	/// The set is emptied of this mapping but stays in the dictionary even when it becomes empty,
	/// so FindFromSource then returns an empty sequence for that source.
	/// </summary>
	void IMappingManager.RemoveSource(Tree source, Mapping mapping)
	{
		// Make sure the "Composition group" between a source and a mapping is maintained.
		Log.Assert(3546121563u, mapping.Sources.Contains(source), "MappingManager assertion failure");
		
		TransactedSet<Mapping> mappings;
		if (m_sources.TryGetValue(source, out mappings))
		{
			Log.Assert(1746378360u, mappings.Contains(mapping), "MappingManager assertion failure");
		
			mappings.Remove(mapping);
		}
		else
		{
			Log.Assert(3199465932u, false, "mapping not found");
		}
	}
	
	void IMappingManager.AddMapping(Mapping mapping)
	{
		AddComponent(mapping);
	}
	#endregion IMappingManager
	#region IMergeTarget
	
	/// <summary>
	/// Only Mapping elements are added and reported as added. Any other element in toMerge is
	/// silently ignored.
	/// </summary>
	public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
	{
		List<Element> addedElements = new List<Element>();
		foreach (var mapping in toMerge.OfType<Mapping>())
		{
			addedElements.Add(mapping);
			AddComponent(mapping);
		}
		return new MergeResult { ElementsAdded = addedElements };
	}
	#endregion IMergeTarget
	
	public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
	{
		// Sort the mappings by dependency order since we won't be able to match
		// mappings to sources properly unless the source mapping comes first.
		List<Mapping> sortedMappings = Components.OfType<Mapping>().OrderByDependencies(
			m => m.Sources.Select(source => source.Owner).OfType<Mapping>()).ToList();
			
		// Generate the Unknown Catalog Item Source Trees element, which parses
		// the original source trees that were found in the app model.
		var sourceTrees = sortedMappings.OfType<InstanceMapping>().Where(
			x => x.Original is ICatalogTree &&
				 SystemModelSerializationUtilities.IsRecomposableCatalogItemContent(x.Original)).ToList();
		// The extra element is yielded before any mapping, and only when at least one instance
		// mapping's original is a recomposable catalog tree.
		if (sourceTrees.Any())
		{
			yield return new UnknownCatalogItemSourceTrees(Host, sourceTrees);
		}
		
		// Generate the ordered set of mappings.
		foreach (Mapping mapping in sortedMappings)
		{
			yield return mapping;
		}
	}

	#region IParsedMappings

	/// <summary>
	/// The table is created on first use. A repeated id overwrites the earlier mapping, so the last
	/// registration wins.
	/// </summary>
	void IParsedMappings.AddParsedMapping(string id, Mapping mapping)
	{
		if (m_parsedMappings == null)
		{
			m_parsedMappings = new Dictionary<string, Mapping>();
		}
		m_parsedMappings[id] = mapping;
	}

	/// <summary>
	/// Returns null both for an unknown id and when no table exists, which is the case before any
	/// registration and after ClearParsedMappings.
	/// </summary>
	Mapping IParsedMappings.FindParsedMapping(string id)
	{
		Mapping mapping;
		if (m_parsedMappings == null || !m_parsedMappings.TryGetValue(id, out mapping))
		{
			return null;
		}

		return mapping;
	}

	void IParsedMappings.ClearParsedMappings()
	{
		if (m_parsedMappings != null)
		{
			m_parsedMappings.Clear();
			// Dropping the reference lets the next AddParsedMapping start a fresh table.
			m_parsedMappings = null;
		}
	}
	
	string IParsedMappings.FindParsedRootSuperimpositionId()
	{
		if (m_parsedMappings != null)
		{
			foreach (KeyValuePair<string, Mapping> pair in m_parsedMappings)
			{
				// Dictionary enumeration order is unspecified, so if several entries match, any
				// one of their ids may be returned.
				if (pair.Value is SuperimpositionMapping && pair.Value.ProductName == "Root Superimposition")
				{
					return pair.Key;
				}
			}
		}

		return null;
	}

	#endregion IParsedMappings

	/// <summary>
	/// Returns one superimposed copy per root of the source product, in root order. The parent
	/// check runs before anything is cloned, so a mismatched parent leaves the destination
	/// unchanged.
	/// </summary>
	internal IEnumerable<SystemModelContent> Superimpose(Mapping source, SuperimpositionMapping destination, IProcess desiredParent)
	{
		if (desiredParent != null && desiredParent.Tree != destination.Product)
		{
			throw new InvalidOperationException("Supplied parent process must be under the destination superimposition.");
		}
		destination.CloneContent(source.Product);
		var superimposedContents = new List<SystemModelContent>();
		foreach (SystemModelContent root in source.Product.Roots)
		{
			var copiedContent = destination.FromSource(root);
			if (desiredParent != null)
			{
				destination.Reparent(copiedContent, (Process)desiredParent);			
			}
			
			// Always do this because the superimposed content should always be readonly.
			foreach (SystemModelContent child in copiedContent.SelfAndDescendantContent)
			{
				child.MakePropertiesReadOnly();
			}
				
			superimposedContents.Add(copiedContent);
		}		
		return superimposedContents;
	}

	internal SystemModelContent InstantiateAndSuperimpose(Tree sourceTree, Process desiredParent, SuperimpositionMapping destination)
	{
		// Only the first copied root is kept. If the source tree has no roots, the list is empty
		// and First throws InvalidOperationException.
		SystemModelContent addedRoot = Superimpose(CreateInstance(sourceTree), destination, desiredParent).First();
		destination.UpdatePathCacheOnRootAdded(addedRoot);

		return addedRoot;
	}

	internal InstanceMapping CreateInstance(Tree source)
	{
		// The instance mapping is added as a component before its content is cloned from the
		// source.
		InstanceMapping mapping = CreateMappingFromSource(source);
		mapping.CloneContent(source);
		
		return mapping;
	}

	internal SuperimpositionMapping CreateSuperimposition(string name)
	{
		SuperimpositionMapping superimposition = new SuperimpositionMapping(name);
		AddComponent(superimposition);
		return superimposition;
	}

	internal IEnumerable<T> FindFromSource<T>(Tree source) where T : Mapping
	{
		TransactedSet<Mapping> mappings;
		if (m_sources.TryGetValue(source, out mappings))
		{
			return mappings.OfType<T>();
		}
		return Enumerable.Empty<T>();
	}

	internal T GetFromProduct<T>(Tree product) where T : Mapping
	{
		// Yields null when the product's owner is not a T.
		return product.Owner as T;
	}

	private InstanceMapping CreateMappingFromSource(SystemModelContent source)
	{
		// A source named Pump yields an instance named "Pump Instance". The invariant culture
		// keeps the format independent of the current locale.
		InstanceMapping mapping = new InstanceMapping(string.Format(CultureInfo.InvariantCulture, "{0} Instance", source.Name));
		AddComponent(mapping);

		return mapping;
	}

	private readonly OwnerComponentCollection m_mappings;

	// Only Mapping manager makes modifications to this map; no superimposer or instantier
	// try to add or remove.
	private readonly TransactedDictionary<Tree, TransactedSet<Mapping>> m_sources;

	private const string ElementName = "MappingManager";

	private const string VendorNamespace = "http://vendor.example/SystemDesigner/SystemModelCore";

	/// <summary>
	/// Non-null only while a parse is registering superimpositions, until ClearParsedMappings runs.
	/// </summary>
	private Dictionary<string, Mapping> m_parsedMappings;
}

}
