/*
 * Defines system model source elements and their helpers: a Tree that holds root processes and
 * channels and flattens them for traversal, cloning and merging; a handler that reacts to exported
 * type-definition changes inside transactions; a per-type cache over transaction items; and a
 * container that persists catalog trees as raw XML and rebuilds them on demand. In that container,
 * RecomposableItemSerializer.Generate writes each stored catalog tree as nested elements. TryParse
 * reads that markup back as one string, the Items property setter stores it, and GetItem parses it
 * into CatalogTree components on its first call. Further helpers check content for the Unknown
 * kind, run the validation services for a content's kind, and register soft front panel catalog
 * items, their kind and their symbols.
 */
using System.Threading.Tasks;
using NationalInstruments.SoftFrontPanel.Design;
using Foundation;
using NationalInstruments.Compiler;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using NationalInstruments.Common;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.IO.Compression;
using System.IO.Pipes;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;
using Microsoft.Win32;
using NationalInstruments;
using NationalInstruments.MocCommon;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using System.Security.Cryptography;
using System.Transactions;
using NationalInstruments.SourceModel.Persistence;

#pragma warning disable 1591
#pragma warning disable 184
#pragma warning disable 105
#pragma warning disable 436
#pragma warning disable 108
#pragma warning disable 109
#pragma warning disable 1579

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Top-level container of system model content: its components are the root processes and
	/// channels, and it has no parent of its own. Traversal, descendant lookups and cloning all go
	/// through those roots.
	/// </summary>
	internal class Tree : SystemModelContent, ITree, ISystemModelContent, NationalInstruments.SourceModel.IMergeTarget
	{
		private const string ElementName = "Tree";
		
		/// <summary>
		/// Built with the degenerate kind, so the tree itself carries no real kind; the parser
		/// passes a null name and sets state later through Initialize.
		/// </summary>
		public Tree(string name)
		: base(name, NationalInstruments.SourceModel.KindInfo.DegenerateKind)
		{
		}
		
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore");
			}
		}
		
		/// <summary>
		/// Parser factory for the Tree element: it builds an unnamed tree first and then applies
		/// the parsed create info, so properties are set only after construction.
		/// </summary>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("Tree", "http://www.ni.com/SystemDesigner/SystemModelCore")]
		public static NationalInstruments.SourceModel.Tree Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			NationalInstruments.SourceModel.Tree element = new NationalInstruments.SourceModel.Tree(null);
			element.Initialize(elementCreateInfo);
			return element;
		}
		
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> Roots
		{
			get
			{
				// Only components that implement ISystemModelContent count as roots; other
				// components are skipped.
				return Components.OfType<NationalInstruments.SourceModel.ISystemModelContent>();
			}
		}
		
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.IProcess> DescendantProcesses
		{
			get
			{
				// Walks every root with an always-true predicate and keeps only the processes, so
				// processes nested at any depth are included and channels and ports are dropped.
				return Traverse((NationalInstruments.SourceModel.SystemModelContent x) => true, false).OfType<NationalInstruments.SourceModel.IProcess>();
			}
		}
		
		public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.SystemModelContent> Traverse(System.Func<NationalInstruments.SourceModel.SystemModelContent, bool> predicate, bool prefilter)
		{
			// The tree yields nothing for itself; it concatenates each root's own traversal in
			// root order, so predicate and prefilter work exactly as in each root's Traverse.
			return Roots.Cast<NationalInstruments.SourceModel.SystemModelContent>().SelectMany((NationalInstruments.SourceModel.SystemModelContent x) => x.Traverse(predicate, prefilter));
		}
		
		public void AddRoot(NationalInstruments.SourceModel.SystemModelContent modelContent)
		{
			// Only Process and Channel instances may become roots; anything else, including a
			// Port, is rejected before it is added.
			if (!(modelContent is NationalInstruments.SourceModel.Process)
			    && !(modelContent is NationalInstruments.SourceModel.Channel))
			{
				throw new ArgumentException("Must be Process or Channel", "modelContent");
			}
			
			AddComponent(modelContent);
		}
		
		public void RemoveRoot(NationalInstruments.SourceModel.Process process)
		{
			// Only processes can be removed through this method, although AddRoot also accepts
			// channels.
			RemoveComponent(process);
		}
		
		public override NationalInstruments.SourceModel.IProcess Parent
		{
			get
			{
				return null;
			}
		}
		
		public IDictionary<NationalInstruments.SourceModel.SystemModelContent, NationalInstruments.SourceModel.SystemModelContent> CloneContent(NationalInstruments.SourceModel.Tree sourceTree, bool link, NationalInstruments.SourceModel.SymbolCopySelector symbolCopySelector)
		{
			// Flattens the whole source tree with an always-true predicate and clones that
			// sequence, so every content item in the source is offered for cloning.
			return CloneContent(sourceTree.Traverse((NationalInstruments.SourceModel.SystemModelContent x) => true, false), link, symbolCopySelector);
		}
		
		public IDictionary<NationalInstruments.SourceModel.SystemModelContent, NationalInstruments.SourceModel.SystemModelContent> CloneContent(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> depthFirstTraversal, bool link, NationalInstruments.SourceModel.SymbolCopySelector symbolCopySelector)
		{
			// Passes null as the third argument to CloneContentInternal; the returned map pairs
			// each source content with its clone.
			return CloneContentInternal(depthFirstTraversal, link, null, symbolCopySelector);
		}
		
		protected override NationalInstruments.SourceModel.SystemModelContent CreateNewInstance(string name)
		{
			// A Tree is never cloned as a node itself; cloning copies its content, and each copied
			// top-level item comes back through AddClonedChild.
			throw new InvalidOperationException("Tried to clone a Tree.");
		}
		
		protected override void AddClonedChild(NationalInstruments.SourceModel.SystemModelContent child)
		{
			// Cloned children become direct components, which makes them roots of this tree.
			AddComponent(child);
		}
		
		public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> GetSelfAndDescendantContent(System.Func<NationalInstruments.SourceModel.ISystemModelContent, bool> includeDescendants)
		{
			// The tree is always the first item returned; descendants follow only when
			// includeDescendants accepts the tree itself.
			var items = new NationalInstruments.SourceModel.ISystemModelContent[] {this};
			if (includeDescendants(this))
			{
				// Each component then applies the same predicate to its own subtree, so a rejected
				// node keeps itself in the result but prunes its descendants.
				var traversal = Components.OfType<NationalInstruments.SourceModel.ISystemModelContent>().SelectMany(component => component.GetSelfAndDescendantContent(includeDescendants));
				return items.Concat(traversal);
			}
			
			return items;
		}
		
		public NationalInstruments.SourceModel.MergeResult Merge(NationalInstruments.SourceModel.MergeScriptResolver resolver, IEnumerable<NationalInstruments.SourceModel.Element> toMerge)
		{
			var addedElements = new List<NationalInstruments.SourceModel.Element>();
			// Only Process elements are merged as new roots; other element types in toMerge are
			// ignored and are not listed in ElementsAdded.
			foreach (var process in toMerge.OfType<NationalInstruments.SourceModel.Process>())
			{
				AddRoot(process);
				addedElements.Add(process);
			}
			
			return new NationalInstruments.SourceModel.MergeResult()
			       {
			       	ElementsAdded = addedElements
			       };
		}
		
		/// <summary>
		/// Gets identifier of this content for serialization.
		/// </summary>
		ContentId NationalInstruments.SourceModel.ISystemModelContent.Identifier
		{
			get
			{
				// Explicit interface member that returns the inherited Identifier.
				return Identifier;
			}
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Reacts to export changes on a type-definition dependency by updating the owning content's
	/// data type. The work runs inside a transaction and is also queued to run again after the
	/// transaction.
	/// </summary>
	internal sealed class TypeDefinitionDependencySymbolTargetExportChanged : NationalInstruments.SourceModel.DependencySymbolTargetExportChanged
	{
		/// <summary>
		/// Objects are made only through this factory, which initializes them with the create info
		/// for new elements.
		/// </summary>
		public static NationalInstruments.SourceModel.TypeDefinitionDependencySymbolTargetExportChanged Create(NationalInstruments.PanelCommon.SourceModel.TypeDefinitionDependency dependency, NationalInstruments.SourceModel.DynamicPropertySymbol symbol)
		{
			var element = new NationalInstruments.SourceModel.TypeDefinitionDependencySymbolTargetExportChanged(dependency, symbol);
			element.Initialize(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
			return element;
		}
		
		private TypeDefinitionDependencySymbolTargetExportChanged(NationalInstruments.PanelCommon.SourceModel.TypeDefinitionDependency dependency, NationalInstruments.SourceModel.DynamicPropertySymbol symbol)
		: base(dependency, symbol)
		{
		}
		
		public override System.Threading.Tasks.Task OnExportsChangedAsync(NationalInstruments.SourceModel.Envoys.Envoy envoy, NationalInstruments.SourceModel.ExportsChangedData data)
		{
			// Returns early when the shared helper rejects the change, when a property change
			// leaves the cache signature untouched, or when the change is an unresolve.
			if (!DependencyTargetExportChangedHelpers.ShouldProcessExportChange(this, envoy, data)
			    || (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
			    || data.IsForUnresolve)
			{
				return NationalInstruments.Core.AsyncHelpers.CompletedTask;
			}
			
			// When the shared handler defers the work, the only action taken is to request
			// semantic analysis for a cache signature change.
			if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
			{
				if (data.IsForPropertyChange && data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
				{
					// A transaction is started only if none is active, and it is committed only
					// when this code started it; otherwise the enlistment joins the caller's
					// transaction.
					using (var activeTransaction = TransactionManager.BeginTransactionIfNecessary("Trigger semantic analysis", NationalInstruments.SourceModel.TransactionPurpose.Other))
					{
						TransactionRecruiter.EnlistToTriggerSemanticAnalysis(Owner, "Trigger semantic analysis");
						
						if (activeTransaction != null) activeTransaction.Commit();
					}
				}
				
				return NationalInstruments.Core.AsyncHelpers.CompletedTask;
			}
			
			// Runs the update inside a transaction managed by the shared helper; the lambda below
			// is the body of that transaction.
			DependencyTargetExportChangedHelpers.TransactUpdateFromDependency
				(this, envoy, data, "Updating process from TypeDefinition", () =>
				 {
				 	// Both this element and the envoy must still be attached to a rooted model;
				 	// otherwise nothing is updated.
				 	if (!Rooted || !envoy.Rooted) return;
				 	Action onSuccess = () =>
				 	{
				 		// Rooted is checked again because this delegate also runs later as a
				 		// post-transaction side effect, when the element or envoy may already be
				 		// detached.
				 		if (Rooted && envoy.Rooted)
				 		{
				 			// The data type is pushed for any change that is not a property
				 			// change, or when the data type or the cache signature property
				 			// changed.
				 			if (!data.IsForPropertyChange
				 			    || data.HasChangedProperty("TypeDefinitionDataType")
				 			    || data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
				 			{
				 				// Reads the stored value of type ValriTor and passes it, with
				 				// OnValueChanged as the callback, to the shared type-definition
				 				// export handler.
				 				ValriTor dataType = GetCurrentValue<ValriTor>();
				 				NationalInstruments.MocCommon.SourceModel.TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, (NationalInstruments.SourceModel.Content)Owner, dataType, data, OnValueChanged<ValriTor>);
				 			}
				 		}
				 	};
				 	
				 	// Runs the update now, inside the transaction, and then registers the same
				 	// delegate to run again after the transaction.
				 	onSuccess();
				 	// if transaction succeeds, anonymous code added to queue and executed.  If operation fails (doesn't resolve), Undo/redo still works
				 	TransactionManager.AttachAnonymousPostTransactionSideEffect(this, onSuccess);
				 	
				 	
				 	// A default-value change needs no data-type update here; it only asks for
				 	// semantic analysis of the owner.
				 	if (data.HasChangedProperty("TypeDefinitionDefaultDefaultValue"))
				 		TransactionRecruiter.EnlistToTriggerSemanticAnalysis(Owner, "Default Value");
				 });
			
			// All work is done synchronously, so an already completed task is returned on every
			// path.
			return NationalInstruments.Core.AsyncHelpers.CompletedTask;
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// This provides type-filtered access to a collection of transaction items,
	/// via the caches provided by IProvideFilteredTransactionCaches.
	/// </summary>
	public class TypeFilteredTransactionCache
	{
		/// <summary>
		/// Initializes a new instance of type-filtered transaction cache with the specified parameters.
		/// </summary>
		/// <param name="items">Items the cache will filter</param>
		public TypeFilteredTransactionCache(IEnumerable<NationalInstruments.SourceModel.TransactionItem> items)
		{
			// Copies the items once, so later changes to the source sequence do not affect this
			// cache.
			_items = items.ToList();
		}
		
		/// <summary>
		/// Provides access to the transaction items of the specified type.
		/// </summary>
		/// <typeparam name="T">The type to retrieve</typeparam>
		/// <returns>The transaction items</returns>
		public IEnumerable<T> OfType<T>()
		{
			List<NationalInstruments.SourceModel.TransactionItem> items;
			// Each type is filtered at most once: a second call for the same T returns the stored
			// list instead of scanning the items again.
			if (_cache.TryGetValue(typeof(T), out items))
			{
				return items.Cast<T>();
			}
			
			// The filter keeps the original item order. For example, with items [a, b, c] where
			// only a and c are T, the stored list is [a, c], and it is keyed by typeof(T) for
			// later calls.
			items = _items.Where(item => item is T).ToList();
			_cache[typeof(T)] = items;
			return items.Cast<T>();
		}
		/// <summary>
		/// Stores the current transaction items.
		/// </summary>
		private readonly List<NationalInstruments.SourceModel.TransactionItem> _items;
		/// <summary>
		/// This stores the filtered caches - the data cached is the minimum requested based on the requests for derived data.
		/// </summary>
		private readonly Dictionary<Type, List<NationalInstruments.SourceModel.TransactionItem>> _cache = new Dictionary<Type, List<NationalInstruments.SourceModel.TransactionItem>>();
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// This is the service that creates TypeFilteredTransactionCaches.
	/// </summary>
	[PreserveAttribute(AllMembers = true)]
	[Export(typeof(NationalInstruments.SourceModel.ICreateFilteredTransactionCaches))]
	internal sealed class TypeFilteredTransactionCacheFactory : NationalInstruments.SourceModel.ICreateFilteredTransactionCaches
	{
		/// <inheritdoc />
		public Type Type
		{
			get
			{
				// Reports which cache type this factory produces.
				return typeof(NationalInstruments.SourceModel.TypeFilteredTransactionCache);
			}
		}
		
		/// <summary>
		/// The method to create type-filtered transaction caches.
		/// </summary>
		/// <param name="items">The items for the cache.</param>
		/// <param name="provider">A provider of caches in case the caching requires other caches.</param>
		/// <returns>The new type-filtered transaction cache.</returns>
		public object Create(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.TransactionItem> items, NationalInstruments.SourceModel.IProvideFilteredTransactionCaches provider)
		{
			// Each call builds a new, independent cache over the given items.
			return new NationalInstruments.SourceModel.TypeFilteredTransactionCache(items);
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Exception for content that does not meet a required contract. It can name the offending
	/// content.
	/// </summary>
	[Serializable]
	public class UnfulfilledContractException : System.Exception, System.Runtime.Serialization.ISerializable
	{
		public UnfulfilledContractException()
		{
		}
		
		public UnfulfilledContractException(string message)
		: base(message)
		{
		}
		
		public UnfulfilledContractException(string message, Exception innerException)
		: base(message, innerException)
		{
		}
		
		public UnfulfilledContractException(string message, NationalInstruments.SourceModel.ISystemModelContent content)
		: base(message)
		{
			// Only this constructor records the offending content; the other constructors leave
			// OffendingContent null.
			OffendingContent = content;
		}
		
		public NationalInstruments.SourceModel.ISystemModelContent OffendingContent { get; private set; }
		
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Adds the offending content to the serialized data under the key "OffendingContent".
			info.AddValue("OffendingContent", OffendingContent);
		}
		
		protected UnfulfilledContractException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
		{
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Holds catalog trees whose items are of unknown kind, so they can be saved and restored.
	/// Saving writes the trees' structure; loading keeps the markup as a string until GetItem first
	/// needs the trees.
	/// </summary>
	internal sealed class UnknownCatalogItemSourceTrees : NationalInstruments.SourceModel.Element, NationalInstruments.SourceModel.ISerializationRoot, NationalInstruments.SourceModel.IHostContainer
	{
		public NationalInstruments.Composition.ICompositionHost Host { get; private set; }
		
		/// <summary>
		/// Takes the Original of each instance mapping and casts it to ICatalogTree; the cast fails
		/// if an Original is not a catalog tree.
		/// </summary>
		public UnknownCatalogItemSourceTrees(NationalInstruments.Composition.ICompositionHost host, IList<NationalInstruments.SourceModel.InstanceMapping> instances)
		: this(host, instances.Select(x => (NationalInstruments.SourceModel.ICatalogTree)x.Original).ToList())
		{}
		
		public UnknownCatalogItemSourceTrees(NationalInstruments.Composition.ICompositionHost host, IList<NationalInstruments.SourceModel.ICatalogTree> trees)
		{
			Host = host;
			_components = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
			_recomposableCatalogTrees = new List<NationalInstruments.SourceModel.ICatalogTree>();
			var currentNames = new HashSet<System.Xml.Linq.XName>();
			// Removes duplicates by catalog item name and keeps the first tree for each name. For
			// example, trees named A, B, A keep only the first A and B.
			foreach (var tree in trees)
			{
				if (currentNames.Add(tree.CatalogItemName))
				{
					_recomposableCatalogTrees.Add(tree);
				}
			}
		}
		
		private UnknownCatalogItemSourceTrees(NationalInstruments.Composition.ICompositionHost host)
		: this(host, new List<NationalInstruments.SourceModel.InstanceMapping>()) {}
		
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore");
			}
		}
		
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("RecomposableCatalog", "http://www.ni.com/SystemDesigner/SystemModelCore")]
		public static UnknownCatalogItemSourceTrees CreateCatalogTree(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Parser factory: it starts with no trees and registers itself with the load context.
			// The Items property setter then stores the raw XML for GetItem to parse later.
			var element = new UnknownCatalogItemSourceTrees(((NationalInstruments.DynamicProperties.IParsableCreateInfo)elementCreateInfo).Host, new List<NationalInstruments.SourceModel.ICatalogTree>());
			LoadContext.SetUnknownItemSourceTree(elementCreateInfo, element);
			return element;
		}
		
		public NationalInstruments.SourceModel.Tree GetItem(System.Xml.Linq.XName catalogItemName)
		{
			// The stored XML is parsed only once: after parsing, the field is set to an empty
			// string, so later calls skip this block and only search the existing components.
			if (!string.IsNullOrEmpty(_catalogItemsXml))
			{
				var recomposableItemXmlParser = new RecomposableItemXmlParser(Host, _catalogItemsXml);
				var trees = recomposableItemXmlParser.Parse();
				foreach (var tree in trees)
				{
					// Every content item under each tree's first root is made read-only, so the
					// rebuilt unknown items cannot be edited.
					foreach (var systemModelContent in tree.Roots.First().SelfAndDescendantContent)
					{
						((NationalInstruments.SourceModel.SystemModelContent)systemModelContent).MakePropertiesReadOnly();
					}
					
					AddComponent(tree);
				}
				
				// Replaces the path map with the one built during parsing; PathFromCatalogRoot
				// reads it afterwards.
				_pathFromCatalogRoot = recomposableItemXmlParser.PathFromCatalogRoot;
				_catalogItemsXml = string.Empty;
			}
			
			// Finds the component by exact XName match and returns null when no tree has that
			// name.
			return Components.OfType<NationalInstruments.SourceModel.CatalogTree>().FirstOrDefault(x => x.CatalogItemName == catalogItemName);
		}
		
		public override IEnumerable<NationalInstruments.DynamicProperties.ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
		{
			get
			{
				// Collects serialization namespaces from every stored tree into a set, so each
				// namespace is listed once, and pairs each with schema version zero.
				var namespaces = new HashSet<string>();
				foreach (var catalogTree in _recomposableCatalogTrees)
				{
					namespaces.AddRange(catalogTree.GetNamespacesForSerialization());
				}
				return namespaces.Select(x => new NationalInstruments.DynamicProperties.ParsableNamespaceVersionCompatibility(x, NationalInstruments.SourceModel.Persistence.NamespaceSchema.VersionZero));
			}
		}
		
		public string GetEscapedContentIdentifier(NationalInstruments.SourceModel.Content content)
		{
			return content.GetEscapedContentIdentifier();
		}
		
		public void CreateEnvoys(NationalInstruments.SourceModel.Element element, NationalInstruments.SourceModel.IElementServices elementServices)
		{
			
		}
		
		public IEnumerable<string> GetNamespacesForSerialization(NationalInstruments.SourceModel.ISystemModelContent content)
		{
			var namespaces = Enumerable.Empty<string>();
			
			return namespaces;
		}
		
		public bool DoNotSetupDerivativeChain(NationalInstruments.SourceModel.ISystemModelContent content)
		{
			return true;
		}
		
		public string PathFromCatalogRoot(NationalInstruments.SourceModel.ISystemModelContent content)
		{
			// Looks up the path recorded during parsing, so the map exists only after GetItem has
			// parsed the stored XML. Content that was not parsed by that call has no entry, and
			// the indexer throws.
			return _pathFromCatalogRoot[content];
		}
		
		public bool IsRecomposable(System.Xml.Linq.XName catalogItemName)
		{
			// Calling this may parse and add the stored trees as a side effect of GetItem.
			return GetItem(catalogItemName) != null;
		}
		
		public override IEnumerable<NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _components;
			}
		}
		public const string ElementName = "RecomposableCatalog";
		private readonly IList<NationalInstruments.SourceModel.ICatalogTree> _recomposableCatalogTrees;
		private string _catalogItemsXml;
		private readonly NationalInstruments.SourceModel.OwnerComponentCollection _components;
		private IReadOnlyDictionary<NationalInstruments.SourceModel.ISystemModelContent, string> _pathFromCatalogRoot;
		private static readonly System.Xml.Linq.XName _namePropertyXName = System.Xml.Linq.XName.Get("Name");
		private static readonly System.Xml.Linq.XName _fullNamePropertyXName = System.Xml.Linq.XName.Get("FullName");
		private static readonly System.Xml.Linq.XName _catalogItemPropertyXName = System.Xml.Linq.XName.Get("Item", "http://www.ni.com/SystemDesigner/SystemModelCore");
		private static readonly System.Xml.Linq.XName _aliasPropertyXName = System.Xml.Linq.XName.Get("AliasName", "http://www.ni.com/SystemDesigner/SystemModel");
		/// <summary>
		/// The Items property: reads return the element itself, so the serializer can reach the
		/// stored trees, and writes store the parsed value as the raw XML string. The property is
		/// marked as first-class content.
		/// </summary>
		public static readonly NationalInstruments.DynamicProperties.PropertySymbol CatalogItemsProperty = NationalInstruments.SourceModel.Element.ExposeStaticProperty<NationalInstruments.SourceModel.UnknownCatalogItemSourceTrees>("Items", owner => owner, (owner, value) => owner._catalogItemsXml = (string)value, RecomposableItemSerializer.Instance, null, NationalInstruments.DynamicProperties.PropertySymbolAttributes.FirstClassContent);
		
		/// <summary>
		/// Custom serializer for the Items property: it writes the catalog trees as nested XML
		/// elements and reads them back as raw markup.
		/// </summary>
		private sealed class RecomposableItemSerializer : NationalInstruments.SourceModel.BaseSystemModelPropertySerializer
		{
			private static NationalInstruments.SourceModel.UnknownCatalogItemSourceTrees.RecomposableItemSerializer _instance;
			
			public static NationalInstruments.SourceModel.UnknownCatalogItemSourceTrees.RecomposableItemSerializer Instance
			{
				get
				{
					// Created on first use and reused after that.
					return _instance ?? (_instance = new NationalInstruments.SourceModel.UnknownCatalogItemSourceTrees.RecomposableItemSerializer());
				}
			}
			
			public override void Generate(NationalInstruments.DynamicProperties.SerializablePropertySymbol symbol, NationalInstruments.SourceModel.Persistence.IElementPropertyGenerator generator, object value)
			{
				// Serializes the deduplicated tree list, not the components built by GetItem.
				var catalogTreeList = ((UnknownCatalogItemSourceTrees)value)._recomposableCatalogTrees;
				var xmlWriter = generator.Generator.XmlWriter;
				
				// The wrapper element uses the nested-element prefix plus the symbol name, and
				// takes the symbol's namespace only when it is non-empty.
				if (!string.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName))
				{
					xmlWriter.WriteStartElement(NationalInstruments.DynamicProperties.PropertySymbol.NestedXmlElementPrefix + symbol.Name, symbol.FullyQualifiedName.NamespaceName);
				}
				else
				{
					xmlWriter.WriteStartElement(NationalInstruments.DynamicProperties.PropertySymbol.NestedXmlElementPrefix + symbol.Name);
				}
				
				foreach (var e in GenerateXElement(catalogTreeList))
				{
					e.WriteTo(xmlWriter);
					// Each element is emptied right after it is written, so its subtree does not
					// stay in memory.
					e.RemoveAll();
				}
				xmlWriter.WriteEndElement();
			}
			
			private IEnumerable<System.Xml.Linq.XElement> GenerateXElement(IList<ICatalogTree> catalogTrees)
			{
				// Each tree becomes one Item element whose Name attribute holds the catalog item
				// name. Only the tree's first root is written, together with its descendants.
				foreach (var catalogTree in catalogTrees)
				{
					var element = new System.Xml.Linq.XElement(_catalogItemPropertyXName);
					element.SetAttributeValue(_namePropertyXName, catalogTree.CatalogItemName);
					RecursivelyGenerateXElement(catalogTree.Roots.First(), element);
					
					yield return element;
				}
			}
			
			private void RecursivelyGenerateXElement(NationalInstruments.SourceModel.ISystemModelContent content, System.Xml.Linq.XElement parent)
			{
				// Each content item is written under its own XML element name, so parsing can pick
				// Process, Port or Channel from the local name.
				var element = new System.Xml.Linq.XElement(((NationalInstruments.SourceModel.Element)content).XmlElementName);
				
				element.SetAttributeValue(_fullNamePropertyXName, content.PathFromCatalogRoot());
				
				string aliasName;
				// The alias is written only when it differs from the content name; when it is
				// missing, parsing falls back to the last path fragment.
				if (content.TryGetValue(NationalInstruments.SystemModel.Symbols.AliasName, out aliasName) && aliasName != content.Name)
				{
					element.SetAttributeValue(_aliasPropertyXName, aliasName);
				}
				
				parent.Add(element);
				
				// Recurses depth first through child components that are system model content,
				// nesting each child element inside its parent's element.
				foreach (var childContent in ((NationalInstruments.SourceModel.Element)content).Components.OfType<NationalInstruments.SourceModel.ISystemModelContent>())
				{
					RecursivelyGenerateXElement(childContent, element);
				}
			}
			
			public override bool TryParse(NationalInstruments.DynamicProperties.SerializablePropertySymbol symbol, NationalInstruments.SourceModel.Persistence.IElementPropertyParser parser, out object value)
			{
				// The whole property element is kept as an unparsed string; parsing into trees is
				// deferred until GetItem is called.
				value = parser.Parser.XmlReader.ReadOuterXml();
				return true;
			}
		}
		
		/// <summary>
		/// Rebuilds catalog trees from the markup written by RecomposableItemSerializer. Every item
		/// is given the unknown kind, and each created content item is recorded with its full path.
		/// </summary>
		private sealed class RecomposableItemXmlParser
		{
			/// <summary>
			/// Gets a readonly dictionary of path from catalog root dictionary.
			/// </summary>
			public IReadOnlyDictionary<NationalInstruments.SourceModel.ISystemModelContent, string> PathFromCatalogRoot
			{
				get
				{
					return _pathFromCatalogRoot;
				}
			}
			
			public RecomposableItemXmlParser(NationalInstruments.Composition.ICompositionHost host, string catalogItemsXml)
			{
				// Resolves the unknown kind once through the shared curator, and every item this
				// parser creates uses it.
				var curator = host.GetSharedExportedValue<ICurator>();
				_unknownKind = curator.GetKind<NationalInstruments.SourceModel.UnknownKind>();
				_catalogItemsXml = catalogItemsXml;
			}
			
			public IEnumerable<NationalInstruments.SourceModel.CatalogTree> Parse()
			{
				IList<NationalInstruments.SourceModel.CatalogTree> recomposableCatalogTrees = new List<NationalInstruments.SourceModel.CatalogTree>();
				// The parsed root is the wrapper property element; its Item children are the
				// stored catalog items.
				var element = System.Xml.Linq.XElement.Parse(_catalogItemsXml);
				if (element != null)
				{
					foreach (var catalogItemElement in element.Elements(_catalogItemPropertyXName))
					{
						// The Name attribute is unescaped before it becomes the catalog item name,
						// and a missing attribute throws.
						var catalogItemName = System.Xml.Linq.XName.Get(ContentReferenceHelpers.Unescape(catalogItemElement.Attribute(_namePropertyXName).Value));
						var catalogTree = new NationalInstruments.SourceModel.CatalogTree(catalogItemName);
						
						// The first child of an Item is the root content. It is created with a
						// null parent, tagged with the catalog item name and added as the tree's
						// root; its children are parsed after that.
						var catalogItemElementFirst = catalogItemElement.Elements().First();
						var firstContent = CreateSystemModelContent(catalogItemElementFirst, null);
						NationalInstruments.DynamicProperties.DynamicPropertyExtensions.SetPropertyValue(firstContent, FacadeSymbols.CatalogItemName, catalogItemName);
						
						catalogTree.AddRoot(firstContent);
						RecursivelyParseSystemModelContentXElement(catalogItemElementFirst, firstContent);
						recomposableCatalogTrees.Add(catalogTree);
					}
				}
				element.RemoveAll();
				return recomposableCatalogTrees;
			}
			
			private void RecursivelyParseSystemModelContentXElement(System.Xml.Linq.XElement parentXElement, NationalInstruments.SourceModel.SystemModelContent parent)
			{
				// Every nested element is attached to its parent and then recursed into, so the
				// rebuilt hierarchy matches the XML nesting.
				foreach (var childElement in parentXElement.Elements())
				{
					// The parent is cast to Process, so child elements are expected only under
					// Process elements.
					var childContent = CreateSystemModelContent(childElement, (NationalInstruments.SourceModel.Process)parent);
					RecursivelyParseSystemModelContentXElement(childElement, childContent);
				}
			}
			
			private NationalInstruments.SourceModel.SystemModelContent CreateSystemModelContent(System.Xml.Linq.XElement element, NationalInstruments.SourceModel.Process parent)
			{
				// Every element must carry a FullName attribute. Its last path fragment becomes
				// the content name; for example, a path of three fragments names the item after
				// the third.
				var path = element.Attribute(_fullNamePropertyXName).Value;
				var pathFrags = path.TokenizeSystemModelContentPaths();
				var lastPathFrag = pathFrags[pathFrags.Length - 1];
				
				NationalInstruments.SourceModel.SystemModelContent systemModelContent = null;
				// The local element name chooses the content type and how it is attached to the
				// parent; any other name throws ModelParserException.
				switch (element.Name.LocalName)
				{
					case "Process":
						systemModelContent = new NationalInstruments.SourceModel.Process(lastPathFrag, _unknownKind);
						if (parent != null) parent.AddSubprocess((NationalInstruments.SourceModel.Process)systemModelContent);
						break;
					case "Port":
						systemModelContent = new NationalInstruments.SourceModel.Port(lastPathFrag, _unknownKind);
						if (parent != null) parent.AddPort((NationalInstruments.SourceModel.Port)systemModelContent);
						break;
					case "Channel":
						systemModelContent = new NationalInstruments.SourceModel.Channel(lastPathFrag, _unknownKind);
						if (parent != null) parent.AddChannel((NationalInstruments.SourceModel.Channel)systemModelContent);
						break;
					default:
						throw new ModelParserException();
				}
				
				var aliasAttr = element.Attribute(_aliasPropertyXName);
				// A missing alias attribute means the alias matched the name when it was written,
				// so the last path fragment is used instead.
				var sourceModelAlias = aliasAttr != null ? aliasAttr.Value : lastPathFrag;
				
				systemModelContent.SetValue(NationalInstruments.SystemModel.Symbols.AliasName, sourceModelAlias);
				
				// Records the full path for each created item; GetItem then exposes this map
				// through PathFromCatalogRoot.
				_pathFromCatalogRoot[systemModelContent] = path;
				return systemModelContent;
			}
			
			private readonly string _catalogItemsXml;
			private readonly NationalInstruments.SourceModel.KindInfo _unknownKind;
			private readonly Dictionary<NationalInstruments.SourceModel.ISystemModelContent, string> _pathFromCatalogRoot = new Dictionary<NationalInstruments.SourceModel.ISystemModelContent, string>();
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Contains helper methods for dealing with the UnknownKind.
	/// </summary>
	public static class UnknownSystemModelContent
	{
		/// <summary>
		/// Checks if a content or any of its ancestors or descendants are Unknown.
		/// </summary>
		/// <param name="content">The content to check</param>
		/// <returns>
		/// True if the content itself or any of its ancestors or descendants is Unknown, otherwise returns false.
		/// </returns>
		public static bool IsSelfAncestorOrDescendantUnknown(this ISystemModelContent content)
		{
			// Checks self first, then ancestors, then descendants, and stops at the first match.
			return content.IsUnknown() || content.HasUnknownAncestor() || HasUnknownDescendant(content);
		}
		
		/// <summary>
		/// Checks if a content has an ancestor that is Unknown.
		/// </summary>
		/// <param name="content">The content to check</param>
		/// <returns>True if one of the ancestors is Unknown, otherwise returns false.</returns>
		public static bool HasUnknownAncestor(this ISystemModelContent content)
		{
			return content.AncestorContent.OfKind<UnknownKind>().Any();
		}
		
		/// <summary>
		/// Checks if a content has a descendant that is Unknown.
		/// </summary>
		/// <param name="content">The content to check</param>
		/// <returns>True if a descendant is Unknown, otherwise returns false.</returns>
		public static bool HasUnknownDescendant(ISystemModelContent content)
		{
			// Skip(1) drops the first item of SelfAndDescendantContent, which is expected to be
			// the content itself, so only true descendants are tested.
			return content.SelfAndDescendantContent.Skip(1).OfKind<UnknownKind>().Any();
		}
		
		/// <summary>
		/// Checks is a content is unknown.
		/// </summary>
		/// <param name="content">The content to check</param>
		/// <returns>True if the content is Unknown, otherwise returns false.</returns>
		public static bool IsUnknown(this ISystemModelContent content)
		{
			return content.IsKind<UnknownKind>();
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Service checked to validate a system model. Validation services can be
	/// attached to any kind or model content. Anybody using NationalInstruments.SourceModel.ISystemModelContent.QueryService`1(NationalInstruments.SourceModel.Envoys.QueryOptions)
	/// asking for services that are ValidationServices will be asking for services that are
	/// defined for the give content's kind.
	/// </summary>
	public abstract class ValidationService
	{
		/// <summary>
		/// Determines whether the model elements are valid.
		/// </summary>
		/// <param name="content">The content to be evaluated for validity.</param>
		/// <param name="metadata">The custom catalog metadata.</param>
		/// <remarks>This gives the opportunity for service-specific validation of the content.
		///  Service implementations should a) check the validity of the content and - b) call the other validation services.</remarks>
		protected abstract void ValidateCore(ISystemModelContent content,CatalogMetadata metadata);
		
		/// <summary>
		/// Runs all available services for this element's kind.
		/// </summary>
		/// <param name="content">Model <see cref="NationalInstruments.SourceModel.ISystemModelContent">
		///  ISystemModelContent</see> to validate.
		/// </param>
		/// <param name="metadata"> Catalog metadata associated with the model content.</param>
		  
		public static void Validate(ISystemModelContent content,CatalogMetadata metadata)
		{
			// Calls ValidateCore on each validation service registered for the content's kind, in
			// the order the query returns them. With no services, nothing is checked.
			foreach (var service in content.QueryService<ValidationService>())
			{
				service.ValidateCore(content,metadata);
			}
		}
	}
}

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Defines behavior of the specified facade (event, process, etc) for fundamental system model operations.
	/// </summary>
	internal abstract class FacadeBehaviorStrategy : NationalInstruments.SourceModel.Envoys.EnvoyService
	{
		/// <summary>
		/// Determines whether the specified content can be removed from Source Model.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns>
		/// <c>true</c> if the specified content can be removed from Source Model; otherwise, <c>false</c>.
		/// </returns>
		public abstract bool CanRemove(ISystemModelContent content);
	}
}

namespace NationalInstruments.SoftFrontPanel.SystemModel
{
	/// <summary>
	/// Registers catalog metadata and a build callback for each soft front panel the provider
	/// supplies.
	/// </summary>
	[NationalInstruments.SourceModel.CatalogBuilder("http://www.ni.com/SoftFrontPanel/SystemModel")]
	internal sealed class SoftFrontPanelCatalogBuilder : NationalInstruments.SourceModel.ICatalogBuilder
	{
		[ImportingConstructor]
		public SoftFrontPanelCatalogBuilder(NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider softFrontPanelProvider)
		{
			// Imported provider; its ordered panels decide which catalog items are registered.
			_softFrontPanelProvider = softFrontPanelProvider;
		}
		
		private readonly NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider _softFrontPanelProvider;
		
		
		
		public void RegisterCallbacksAndMetadata(NationalInstruments.SourceModel.IRegisterCallbacksAndMetadataHelper helper)
		{
			// Iterates in the provider's order and takes the panel value from each entry.
			foreach (var panel in _softFrontPanelProvider.OrderedSoftFrontPanels.Select(s => s.Value))
			{
				// The panel's unique name is the catalog item key for both the metadata and the
				// callback, so the two stay paired.
				var itemName = panel.UniqueName();
				NationalInstruments.Core.BindingKeyword definition = panel.ModelDefinitionType;
				// SFPs Unpublished because they do not work in the app building flow without extra work on our part
				// and we don't want customers using them if they don't work.
				var metadataBuilder = new NationalInstruments.SystemModel.SoftwareMetadataBuilder(definition, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelKind.Name, panel.DefaultFileName,  true, NationalInstruments.SourceModel.CatalogAccessModifier.Unpublished);
				// The metadata is registered before the callback for the same item name.
				helper.AddMetadata(itemName, metadataBuilder);
				helper.RegisterBuildItemCallback(itemName, h =>
				                                 {
				                                 	// Each callback captures the itemName and definition
				                                 	// of its own iteration, so every registered item
				                                 	// builds its own panel. The callback creates the
				                                 	// catalog item and a root process of the soft front
				                                 	// panel kind named after that item.
				                                 	var Item = h.CreateCatalogItem(itemName);
				                                 	var process = h.CreateRootProcess<NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelKind>(Item, Item.Name);
				                                 	// Stores the panel's model definition type as the
				                                 	// process's document type.
				                                 	h.SetValue(process, NationalInstruments.SystemModel.Symbols.DocumentType, definition);
				                                 });
			}
		}
		
	}
}

namespace NationalInstruments.SoftFrontPanel.SystemModel
{
	[NationalInstruments.SourceModel.ExportKind(typeof(SoftFrontPanelKind))]
	public class SoftFrontPanelKind : NationalInstruments.SystemModel.SoftwareKind
	{
		/// <summary>
		/// Kind name that the catalog builder passes to its metadata builder for these items.
		/// </summary>
		public static readonly NationalInstruments.SourceModel.KindName Name = NationalInstruments.SourceModel.KindName.Get("Process.SoftFrontPanel", "http://www.ni.com/SoftFrontPanel/SystemModel");
	}
}

namespace NationalInstruments.SoftFrontPanel.SystemModel
{
	/// <summary>
	/// Defines the symbols that are defined in the schema.
	/// </summary>
	[NationalInstruments.SourceModel.ExportSymbols("http://www.ni.com/SoftFrontPanel/SystemModel")]
	public sealed class SoftFrontPanelSymbols : NationalInstruments.SourceModel.SymbolsExport
	{
		private static readonly System.Xml.Linq.XNamespace XmlNamespace = SoftFrontPanelSystemModelNamespaceSchema.XmlNamespace;
		
		/// <summary>
		/// The supported soft front panels list.
		/// </summary>
		public static readonly NationalInstruments.SourceModel.DynamicPropertySymbol<IEnumerable<string>> SupportedSoftFrontPanels = NationalInstruments.SourceModel.DynamicPropertySymbol.CreateBuilder<IEnumerable<string>>("SoftFrontPanelSymbols.SupportedSoftFrontPanels", XmlNamespace)
			.WithDefaultValue(new List<string>())
			.WithSerializer(NationalInstruments.SourceModel.Persistence.PropertySerializers.StringEnumerableSerializer)
			.AsSealed()
			.ToSymbol();
	}
}
