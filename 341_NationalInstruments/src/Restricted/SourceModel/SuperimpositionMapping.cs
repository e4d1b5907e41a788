/*
 * A mapping whose product tree collects clones of content taken from other mappings' products,
 * linked back to their sources. Reparent and AddProcess place single cloned processes and channels
 * in the product. The CopySubtreeFrom methods rebuild content from another superimposition: each
 * underlying instance mapping is copied, its content is recloned here, nested instance roots are
 * copied recursively and reparented, and channel endpoints are rewired to the matching new ports.
 * For parsing, Create requires a Name attribute, Init requires an Id and registers with the owning
 * MappingManager, and the UpdateSources serializer later drops any source not listed in the saved
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
internal class SuperimpositionMapping : Mapping, IMergeTarget
{
	private const string ElementName = "Superimposition";

	private const string VendorNamespace = "http://vendor.example/SystemDesigner/SystemModelCore";

	#region XmlPersistance
	/// <summary>
	/// The setter does nothing. The name is always read from ProductName, with an empty string as
	/// the default.
	/// </summary>
	public static readonly PropertySymbol NameProperty = Element.ExposeStaticProperty<SuperimpositionMapping>(
			"Name",
			owner => owner.ProductName,
			(owner, name) => { }, /* For serialization only */
			PropertySerializers.StringSerializer,
			string.Empty);
	
	/// <summary>
	/// This property is used to record the CatalogItemIds and Roots for serialization.
	/// It is not currently wired up to any feature that allows the user to make changes at runtime.
	/// </summary>
	public static readonly PropertySymbol UpdateSourcesProperty = Element.ExposeStaticPropertyForLinkedContextPropagation<SuperimpositionMapping>(
			"UpdateSources",
			owner => owner.Sources.Select(x => x.Identifier),
			(owner, value) => { }, /* For serialization only */
			new UpdateSourceMappingSerializer(),
			null);
	#endregion XmlPersistance
	protected internal SuperimpositionMapping(string name) : base(name)
	{
	}
	
	/// <summary>
	/// The tree's cloned content is removed before the base removes the source. The returned trees
	/// are every tree that removal took out, which must include the tree itself.
	/// </summary>
	public IEnumerable<Tree> RemoveSource(Tree tree)
	{
		var removedTrees = RemoveClonedContent(tree);
		Log.Assert(2745931556u, removedTrees.Contains(tree), "SuperimpositionMapping assertion failed");
		
		base.RemoveSource(tree);
		return removedTrees;
	}

	#region Superimposition Support

	/// <summary>
	/// Accepts only a Process or a Channel. A null parent makes the child a root of Product, and
	/// nothing moves when the child already has the requested parent.
	/// </summary>
	public void Reparent(ISystemModelContent superimpositionChild, Process superimpositionParent)
	{
		var childProcess = superimpositionChild as Process;
		var channel = superimpositionChild as Channel;
		Log.Assert(371443060, (channel != null || childProcess != null), "SuperimpositionMapping assertion failed");
		IProcess originalParent = childProcess != null ? childProcess.Parent : channel.Parent;

		//This assertion is to make sure that this channel is not orphaned and its endpoints exists
		//otherwise one can't add new clone it. Description : we can't have a orphan channel in superimposition
		//The owning process should existing inside its compatriot process in the tree(app/superimposotion).
		if (childProcess != null)
		{
			// Only a process whose source has no parent, meaning a root of its source tree, may be
			// reparented.
			Log.Assert(3324324144, ToSource(childProcess).Parent == null, "SuperimpositionMapping assertion failed");
		}
		else if (superimpositionParent != null)
		{
			// A channel may only move under a parent that contains every one of its endpoint
			// processes, so that none of its ports is left outside the new parent.
			foreach (IPort port in channel.Endpoints)
			{
				Log.Assert(327075836, port.Process.SelfAndAncestorProcesses.Contains(superimpositionParent), "SuperimpositionMapping assertion failed");
			}
		}
	
		if (originalParent != superimpositionParent)
		{
			if (superimpositionParent != null)
			{
				if (childProcess != null)
				{
					superimpositionParent.AddSubprocess(childProcess);
				}
				else
				{
					superimpositionParent.AddChannel(channel);
				}
			}
			else
			{
				Product.AddRoot((SystemModelContent)superimpositionChild);
			}
		}
	}
	
	/// <summary>
	/// The process's tree becomes a source on first use. Only that process is cloned into Product,
	/// and the clone is looked up by the original process in the returned map and then linked back
	/// to it.
	/// </summary>
	public Process AddProcess(Process sourceProcess)
	{
		var sourceTree = (Tree)sourceProcess.Tree;
		if (!Sources.Contains(sourceTree))
		{
			AddSource(sourceTree);
		}
		
		var cloneProcess = (Process)Product.CloneContent(sourceProcess.ToEnumerable(), true, null)[sourceProcess];
		LinkContent(sourceProcess, cloneProcess);
		return cloneProcess;
	}
	#endregion Superimposition Support
	#region SymbolCopying
	
	public Tree Superimposition
	{
		get { return Product; }
	}

	public IEnumerable<ISystemModelContent> CopySubtreeFrom(SuperimpositionMapping originalSuperimpositionMapping, SystemModelContent originalSuperimposedProcess)
	{
		// Starts with an empty instance map and no excluded roots. Passing null content copies
		// every root of the original superimposition.
		return CopySubtreeFrom(originalSuperimpositionMapping, originalSuperimposedProcess, new Dictionary<InstanceMapping, InstanceMapping>(), new List<ISystemModelContent>(), null);
	}

	/// <summary>
	/// Selected contents without a parent count as selected roots. Every other root of the same
	/// tree goes into rootsNotBeingCopied, so that channel endpoints on processes under those roots
	/// are not recreated.
	/// </summary>
	public IEnumerable<ISystemModelContent> CopyMultipleSubtreesFrom(SuperimpositionMapping originalSuperimpositionMapping, IEnumerable<SystemModelContent> originalSuperimposedContents, SymbolCopySelector symbolCopySelector)
	{
		var originalToNewInstanceMap = new Dictionary<InstanceMapping, InstanceMapping>();
		var origRoots = new List<ISystemModelContent>();
		var channels = new List<SystemModelContent>();
		var processes = new List<SystemModelContent>();
		foreach (var originalSuperimposedContent in originalSuperimposedContents)
		{
			if (originalSuperimposedContent.Parent == null)
			{
				origRoots.Add(originalSuperimposedContent);
			}
			if (originalSuperimposedContent is Channel)
			{
				channels.Add(originalSuperimposedContent);
			}
			else
			{
				processes.Add(originalSuperimposedContent);
			}
		}
		var rootsNotBeingCopied = new List<ISystemModelContent>();
		if (!origRoots.IsEmpty())
		{
			// The tree is taken from the first selected root, so all selected contents are
			// expected to come from one tree.
			var tree = origRoots[0].Tree;
			rootsNotBeingCopied.AddRange(tree.Roots.Except(origRoots));
		}

		// Copy Processes first so that channel endpoints are also copied.
		return processes.Concat(channels).SelectMany(x =>
			CopySubtreeFrom(originalSuperimpositionMapping, x, originalToNewInstanceMap, rootsNotBeingCopied, symbolCopySelector));
	}

	private IEnumerable<ISystemModelContent> CopySubtreeFrom(SuperimpositionMapping originalSuperimpositionMapping, SystemModelContent originalSuperimposedContent, Dictionary<InstanceMapping, InstanceMapping> originalToNewInstanceMap, List<ISystemModelContent> rootsNotBeingCopied, SymbolCopySelector symbolCopySelector)
	{
		// If originalSuperimposedContent is null, copy every root of the
		// original superimposition.
		if (originalSuperimposedContent == null)
		{
			// This branch is deferred as well, unlike the non-null path below, which copies at
			// once and defers only its final projection.
			return originalSuperimpositionMapping.Superimposition.Roots.Cast<SystemModelContent>().SelectMany(root =>
				CopySubtreeFrom(originalSuperimpositionMapping, root, originalToNewInstanceMap, rootsNotBeingCopied, symbolCopySelector));
		}

		// Make sure originalSuperimposedContent still exists.  The caller is responsible
		// for walking the tree from top to bottom and removing any subtrees that have
		// been previously copied.
		Log.Assert(1464475460, originalSuperimpositionMapping.Superimposition == originalSuperimposedContent.Tree, "SuperimpositionMapping assertion failed");

		// Find corresponding InstanceMapping in the application model.
		var originalSuperimposedSource = originalSuperimpositionMapping.ToSource(originalSuperimposedContent);
		// The source content belongs to a Tree, and that tree's owner is the InstanceMapping that
		// was superimposed.
		var originalInstance = (InstanceMapping)((Tree)originalSuperimposedSource.Owner).Owner;

		var newInstance = originalInstance.Copy(Manager, symbolCopySelector);
		var newInstanceSource = newInstance.Instance;
		// Recording the pair lets the later lookups for children, channels and ports resolve to
		// this copy.
		originalToNewInstanceMap[originalInstance] = newInstance;

		// Call CloneContent on this superimposition for the new instance mapping.
		// This will create appropriate links between the new V2E Mapping and the new
		// instance RootContents.
		CloneContent(newInstanceSource, symbolCopySelector);
		
		// A node counts as already copied when it is the starting node or is not an instance root.
		// Non-root nodes arrive with their instance's cloned content, so only other instance roots
		// need their own recursive copy.
		Func<SystemModelContent, bool> isInstanceRoot = x => originalSuperimpositionMapping.ToSource(x).Parent == null;
		Func<SystemModelContent, bool> isAlreadyCopied = x => x == originalSuperimposedContent || !isInstanceRoot(x);

		// Find and copy any children of this originalSuperimposedContent that have
		// not previously been copied.
		foreach (SystemModelContent childContent in
			originalSuperimposedContent.Traverse(isAlreadyCopied, false).Where(x => !isAlreadyCopied(x)))
		{
			// The new child is placed under the counterpart of its original parent. That parent's
			// instance has already been copied, so the instance map lookup succeeds.
			var originalSuperimposedParent = (Process)childContent.Parent;
			var newSuperimposedParent = FindCorrespondingNewSuperimposedContent(
				originalSuperimpositionMapping, originalSuperimposedParent, originalToNewInstanceMap);

			var newSuperimposedChild = CopySubtreeFrom(
				originalSuperimpositionMapping, childContent, originalToNewInstanceMap, rootsNotBeingCopied, symbolCopySelector).First();
			Reparent(newSuperimposedChild, (Process)newSuperimposedParent);
		}

		// If a channel was added, create new ports for it.
		Channel originalSuperimposedChannel = originalSuperimposedContent as Channel;
		if (originalSuperimposedChannel != null)
		{
			var newSuperimposedChannel = (Channel)FindCorrespondingNewSuperimposedContent(
				originalSuperimpositionMapping, originalSuperimposedChannel, originalToNewInstanceMap);
			// An endpoint is skipped when its topmost process, the last of
			// SelfAndAncestorProcesses, is a root left out of this copy.
			foreach (var originalSuperimposedPort in
				originalSuperimposedChannel.Endpoints.Where(x => 
					!rootsNotBeingCopied.Contains(x.Process.SelfAndAncestorProcesses.Last())).Cast<Port>())
			{
				var newSuperimposedPort = FindCorrespondingNewPort(
					originalSuperimpositionMapping, originalSuperimposedPort, originalToNewInstanceMap);
				newSuperimposedChannel.AddEndpoint(newSuperimposedPort);
			}
		}

		// We copy all roots, so that we can call Reparent, etc. on any of them.
		return newInstanceSource.Roots.Cast<SystemModelContent>().Select(FromSource);
	}

	/// <summary>
	/// Follows the content from the original superimposition to its source in the original instance
	/// product, then to that instance's own source, then forward through the copied instance to
	/// this superimposition. Throws KeyNotFoundException if the instance has not been copied yet.
	/// </summary>
	private SystemModelContent FindCorrespondingNewSuperimposedContent(SuperimpositionMapping originalSuperimpositionMapping, SystemModelContent originalSuperimposedContent, Dictionary<InstanceMapping, InstanceMapping> originalToNewInstanceMap)
	{
		var originalSourceContent = originalSuperimpositionMapping.ToSource(originalSuperimposedContent);
		var originalInstance = (InstanceMapping)((Tree)originalSourceContent.Tree).Owner;
		var originalInstanceSourceContent = originalInstance.ToSource(originalSourceContent);
		var newInstanceMapping = originalToNewInstanceMap[originalInstance];
		var newSuperimposedContent = newInstanceMapping.FromSource(originalInstanceSourceContent);
		return FromSource(newSuperimposedContent);
	}

	private Port FindCorrespondingNewPort(SuperimpositionMapping originalSuperimpositionMapping, Port originalSuperimposedPort, Dictionary<InstanceMapping, InstanceMapping> originalToNewInstanceMap)
	{
		// Find the port in the new Superimposition that has the same kind and 
		// name as the original superimposed port.
		var originalSuperimposedProcess = (Process)originalSuperimposedPort.Process;
		var processWithNewPort = (Process)FindCorrespondingNewSuperimposedContent(originalSuperimpositionMapping, originalSuperimposedProcess, originalToNewInstanceMap);
		// Ports are matched by kind and name. First throws if the new process has no such port.
		return (Port)processWithNewPort.Ports.First(p => p.Kind == originalSuperimposedPort.Kind && p.Name == originalSuperimposedPort.Name);
	}
	#endregion SymbolCopying
	#region Initialization

	public override XName XmlElementName
	{
		get
		{
			return System.Xml.Linq.XName.Get(ElementName, VendorNamespace);
		}
	}
	
	[XmlParserFactoryMethod(ElementName, VendorNamespace)]
	public static SuperimpositionMapping Create(IElementCreateInfo elementCreateInfo)
	{
		// A missing or empty Name attribute aborts parsing before any mapping is created.
		string mappingName = elementCreateInfo.XmlReader.GetAttribute("Name");
		if (string.IsNullOrEmpty(mappingName))
		{
			throw new ModelParserException("Name is invalid");
		}

		var superimposition = new SuperimpositionMapping(mappingName);
		superimposition.Init(elementCreateInfo);
		return superimposition;
	}
	
	protected override void Init(IElementCreateInfo info)
	{
		base.Init(info);
		if (info.ForParse)
		{
			// The cast throws if the new owner is some other type. The null check only catches a
			// missing owner.
			MappingManagerAtParse = (MappingManager)info.NewOwner;
			if (MappingManagerAtParse == null)
			{
				throw new ModelParserException("Failed to find owning Mapping Manager during parse");
			}
			
			// The id is required because other parsed elements look this mapping up by it through
			// FindParsedMapping.
			string id = info.XmlReader.GetAttribute("Id");
			if (string.IsNullOrEmpty(id))
			{
				throw new ModelParserException("Missing id");
			}
			
			((IParsedMappings)MappingManagerAtParse).AddParsedMapping(id, this);
			
			info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
			{
				// The reference to the manager is only needed while parsing, so it is dropped once
				// parsing completes.
				MappingManagerAtParse = null;
			});
		}
	}
	#endregion Initialization
	#region Serialization
	
	public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
	{
		foreach (var command in SuperimposeCommand.GenerateComponents(this))
		{
			yield return command;
		}
	}
	
	/// <summary>
	/// These two component kinds are accepted and dropped here. Any other parsed component throws.
	/// </summary>
	protected override void AddParsedComponent(Element component)
	{
		if (component is SuperimpositionBaseSerializer || component is SymbolsProxy)
		{
			return;
		}
		throw new InvalidOperationException("Unexpected component is added to SuperimpositionMapping");
	}
	
	private sealed class UpdateSourceMappingSerializer : BaseSystemModelPropertySerializer
	{
		private IEnumerable<string> SplitStringIntoList(string serializedList, IElementPropertyParser parser)
		{
			// For example, "a, b,,c " yields a, b and c, because empty entries and whitespace-only
			// entries are both discarded.
			return serializedList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).Where(item => !string.IsNullOrEmpty(item));
		}

		
		public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
		{
			// A null value, or one that is not a sequence of ContentId, writes an empty string.
			var sources = value as IEnumerable<ContentId>;
			if (sources != null)
			{
				var serializedValue = string.Join(",", sources.Select(content => content.IdToString()));
				generator.WriteValue(serializedValue);
			}
			else
			{
				generator.WriteValue(string.Empty);
			}
		}

		public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			// The value is split at the first colon only, and just the part before it is read. For
			// example, "x,y:rest" yields ids x and y, and a value with no colon is read whole.
			string[] serializationTuple = parser.PropertyValue.Trim().Split(new[] { ':' }, 2);
			var updateSources = new List<ContentId>();
			
			foreach (var item in SplitStringIntoList(serializationTuple[0], parser))
			{
				updateSources.Add(ContentId.Parse(item));
			}
			value = updateSources;

			// The fixup runs after parsing, when the sources exist. ToList takes a snapshot
			// because RemoveSource changes Sources during the loop.
			parser.Parser.RegisterParseCompleteFixup(parser.Owner, (owner, services) =>
			{
				var mapping = (Mapping)owner;
				// Remove all sources that are no longer valid
				foreach (var source in mapping.Sources.ToList())
				{
					if (!updateSources.Contains(source.Identifier))
					{
						mapping.RemoveSource(source);
					}
				}
			});
			return true;
		}
	}

	#endregion Serialization

	#region IMergeTarget

	/// <summary>
	/// Nothing is added here. The method only reports the parsed contents of each
	/// MergeSuperimpositionCommand, and other elements are ignored.
	/// </summary>
	public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
	{
		List<Element> addedElements = new List<Element>();
		foreach (var command in toMerge.OfType<MergeSuperimpositionCommand>())
		{
			addedElements.AddRange(command.ParsedSystemModelContents);
		}
		return new MergeResult { ElementsAdded = addedElements };
	}

	#endregion IMergeTarget

	/// <summary>
	/// Set in Init during parsing and cleared by the parse-complete fixup, so it is null outside a
	/// parse.
	/// </summary>
	internal MappingManager MappingManagerAtParse
	{
		get;
		private set;
	}
}

}
