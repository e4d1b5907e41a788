using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;
using System;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The mapping whose product is the superimposed tree. It also parses and generates the XML for
    /// it and merges in pasted content.
    /// </summary>
    internal class SuperimpositionMapping : Mapping, IMergeTarget
    {
        private const string ElementName = "Superimposition";

        /// <summary>
        /// The name is read-only through this property: the setter ignores the value, because the
        /// name is set only by the constructor.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NameProperty = ExposeStaticProperty<SuperimpositionMapping>("Name",
            owner => owner.ProductName, (owner, name) => { }, PropertySerializers.StringSerializer, string.Empty);

        public override XName XmlElementName => XName.Get(ElementName, SystemModelSerializationUtilities.Namespace);

        internal SuperimpositionMapping(string name) : base(name)
        {

        }

        public IEnumerable<Tree> RemoveSource(Tree tree)
        {
            // The cloned content is removed before the source is unregistered, and the tree itself
            // is expected to be among the removed items.
            var removed = RemoveClonedContent(tree);
            Log.Assert(2745931556u, removed.Contains(tree), "SuperimpositionMapping assertion failed");
            base.RemoveSource(tree);
            return removed;
        }

        /// <summary>
        /// Reparents the supplied channel or process.
        /// 
        /// May only be called within a transaction!
        /// </summary>
        /// 
        /// <param name="superimpositionChild">
        /// The superimposed channel or process whose reparenting within the superimposition 
        /// is being requested.
        /// </param>
        /// 
        /// <param name="superimpositionParent">
        /// The superimposed process to which the reparenting is being requested, or null to 
        /// indicate that the root portion of the child should be promoted.
        /// </param>
        /// 
        public void Reparent(ISystemModelContent superimpositionChild, Process superimpositionParent)
        {
            Process processChild = superimpositionChild as Process;
            Channel channelChild = superimpositionChild as Channel;
            Log.Assert(371443060u, channelChild != null || processChild != null, "SuperimpositionMapping assertion failed");
            // When the parent is unchanged the method returns early, after the consistency checks
            // have run.
            IProcess oldSuperimpositionParent = processChild != null ? processChild.Parent : channelChild.Parent;

            // Do a consistency check -- child must be either in the superimposition 
            // or in the product
            if (processChild != null)
            {
                Log.Assert(3324324144u, ToSource(processChild).Parent == null, "SuperimpositionMapping assertion failed");
            }
            else if (superimpositionParent != null)
            {
                foreach (IPort port in channelChild.Endpoints)
                {
                    // Every endpoint's process must sit at or below the new parent, so the channel
                    // never spans processes outside it.
                    Log.Assert(327075836u,
                        port.Process.SelfAndAncestorProcesses.Contains((IProcess)superimpositionParent),
                        "SuperimpositionMapping assertion failed");
                }
            }

            if (oldSuperimpositionParent == superimpositionParent)
            {
                return;
            }

            if (superimpositionParent != null)
            {
                if (processChild != null)
                {
                    superimpositionParent.AddSubprocess(processChild);
                }
                else
                {
                    superimpositionParent.AddChannel(channelChild);
                }
            }
            else
            {
                // Add the content as a root of the superimposition 
                // if superimpositionParent is null
                Product.AddRoot((SystemModelContent)superimpositionChild);
            }
        }

        public Process AddProcess(Process sourceProcess)
        {
            Tree sourceTree = (Tree)sourceProcess.Tree;
            // The source is registered at most once, so adding several processes from the same
            // tree does not duplicate it.
            if (!Sources.Contains(sourceTree))
            {
                AddSource(sourceTree);
            }
            Process superimposedProcess = (Process)Product.CloneContent(sourceProcess.ToEnumerable<SystemModelContent>(), true, null)[sourceProcess];
            LinkContent(sourceProcess, superimposedProcess);
            return superimposedProcess;
        }

        public Tree Superimposition => Product;

        public IEnumerable<ISystemModelContent> CopySubtreeFrom(SuperimpositionMapping originalSuperimpositionMapping, SystemModelContent originalSuperimposedProcess)
        {
            return CopySubtreeFrom(originalSuperimpositionMapping, originalSuperimposedProcess, new Dictionary<InstanceMapping, InstanceMapping>(), new List<ISystemModelContent>(), null);
        }
        /// <summary>
        /// Roots are noted so that endpoints on roots left out of the copy can be skipped. Channels
        /// are copied after other content so that their endpoint processes already exist in this
        /// mapping.
        /// </summary>
        public IEnumerable<ISystemModelContent> CopyMultipleSubtreesFrom(SuperimpositionMapping originalSuperimpositionMapping, IEnumerable<SystemModelContent> originalSuperimposedContents, SymbolCopySelector symbolCopySelector)
        {
            var originalToNewInstanceMap = new Dictionary<InstanceMapping, InstanceMapping>();
            var rootProcesses = new List<ISystemModelContent>();
            var channels = new List<SystemModelContent>();
            var otherContents = new List<SystemModelContent>();
            foreach (var originalSuperimposedContent in originalSuperimposedContents)
            {
                if (originalSuperimposedContent.Parent == null)
                {
                    rootProcesses.Add(originalSuperimposedContent);
                }
                if (originalSuperimposedContent is Channel)
                {
                    channels.Add(originalSuperimposedContent);
                }
                else
                {
                    otherContents.Add(originalSuperimposedContent);
                }
            }

            var rootsNotBeingCopied = new List<ISystemModelContent>();
            if (!rootProcesses.IsEmpty())
            {
                var tree = rootProcesses[0].Tree;
                // Takes the tree of the first root only, so all selected roots are assumed to
                // share one tree.
                rootsNotBeingCopied.AddRange(tree.Roots.Except(rootProcesses));
            }

            return otherContents.Concat(channels).SelectMany(x => CopySubtreeFrom(originalSuperimpositionMapping, x, originalToNewInstanceMap, rootsNotBeingCopied, symbolCopySelector));
        }

        private IEnumerable<ISystemModelContent> CopySubtreeFrom(SuperimpositionMapping originalSuperimpositionMapping, SystemModelContent originalSuperimposedContent, Dictionary<InstanceMapping, InstanceMapping> originalToNewInstanceMap, List<ISystemModelContent> rootsNotBeingCopied, SymbolCopySelector symbolCopySelector)
        {
            // A null content means copying every root of the original superimposition.
            if (originalSuperimposedContent == null)
            {
                return originalSuperimpositionMapping.Superimposition.Roots.Cast<SystemModelContent>().SelectMany(
                    root => CopySubtreeFrom(originalSuperimpositionMapping, root, originalToNewInstanceMap, rootsNotBeingCopied, symbolCopySelector));
            }

            // Check that this subtree belongs to a superimposition managed by the original mappingManager.
            Log.Assert(1464475460u,
                originalSuperimpositionMapping.Superimposition ==
                originalSuperimposedContent.Tree, "SuperimpositionMapping assertion failed");

            // Locate the instance tree for the original superimposed tree.
            var originalInstanceMapping = (InstanceMapping)((Tree)originalSuperimpositionMapping.ToSource(
                originalSuperimposedContent).Owner).Owner;

            // Create an equivalent InstanceMapping in this MappingManager.
            var newInstancemapping = originalInstanceMapping.Copy(Manager, symbolCopySelector);
            var instanceTree = newInstancemapping.Instance;

            // Keep track of the correspondence between the two MappingManagers
            originalToNewInstanceMap[originalInstanceMapping] = newInstancemapping;

            // The new superimposition needs to get any new content from the
            // clone of the newInstance corresponding to the original instance,
            // since the original superimposition may have new content since this
            // process was first imported.
            CloneContent(instanceTree, symbolCopySelector);

            // If a process is considered a part of an instance, it gets copied as part 
            // of the instance cloning above. Otherwise, it needs to be copied by itself.
            // Other types of content -- IChannel in particular -- though come along with 
            // the processes they belong to.
            bool IsInstanceRoot(SystemModelContent x) => originalSuperimpositionMapping.ToSource(x).Parent == null;
            // Descendants that are instance roots from another source are copied separately below
            // and then reparented, since the instance clone does not carry them.
            bool IsAlreadyCopied(SystemModelContent x) => x == originalSuperimposedContent || !IsInstanceRoot(x);

            foreach (var root in originalSuperimposedContent.Traverse(IsAlreadyCopied, false).Where(x => !IsAlreadyCopied(x)))
            {
                var originalParentProcess = (Process)root.Parent;
                var newParentProcess = FindCorrespondingNewSuperimposedContent(originalSuperimpositionMapping, originalParentProcess, originalToNewInstanceMap);
                // First() assumes that the recursive copy yields at least one root for that
                // instance.
                var newProcess = CopySubtreeFrom(originalSuperimpositionMapping, root, originalToNewInstanceMap, rootsNotBeingCopied, symbolCopySelector).First();
                Reparent(newProcess, (Process)newParentProcess);
            }

            // retrieve the result of copying
            if (originalSuperimposedContent is Channel originalChannel)
            {
                var newChannel = (Channel)FindCorrespondingNewSuperimposedContent(originalSuperimpositionMapping, originalChannel, originalToNewInstanceMap);
                // Endpoints whose top-level process is a root not being copied are skipped,
                // because no counterpart exists in this mapping.
                foreach (var originalPort in originalChannel.Endpoints.Where(p => !rootsNotBeingCopied.Contains((ISystemModelContent)p.Process.SelfAndAncestorProcesses.Last())).Cast<Port>())
                {
                    var newPort = FindCorrespondingNewPort(originalSuperimpositionMapping, originalPort, originalToNewInstanceMap);
                    newChannel.AddEndpoint(newPort);
                }
            }

            return instanceTree.Roots.Cast<SystemModelContent>().Select(FromSource);
        }

        private SystemModelContent FindCorrespondingNewSuperimposedContent(SuperimpositionMapping originalSuperimpositionMapping, SystemModelContent originalSuperimposedContent, Dictionary<InstanceMapping, InstanceMapping> originalToNewInstanceMap)
        {
            var originalSource = originalSuperimpositionMapping.ToSource(originalSuperimposedContent);
            var originalSourceTree = (InstanceMapping)((Tree)originalSource.Tree).Owner; // Get the instance owning the original source
            // Both instance mappings must have identical source trees, or the lookup through the
            // copy map finds the wrong content.
            var matchingContent = originalSourceTree.ToSource(originalSource); // Get the matching element in the source tree of the OTHER product. NOTE: The tree between the 2 mappings must MATCH.
            var newSource = originalToNewInstanceMap[originalSourceTree].FromSource(matchingContent);
            var newSuperimposedContent = FromSource(newSource); // Get the matching element in the new superimposition
            return newSuperimposedContent;
        }

        private Port FindCorrespondingNewPort(SuperimpositionMapping originalSuperimpositionMapping, Port originalSuperimposedPort, Dictionary<InstanceMapping, InstanceMapping> originalToNewInstanceMap)
        {
            var originalOwnerProcess = (Process)originalSuperimposedPort.Process;
            var newOwnerProcess = (Process)FindCorrespondingNewSuperimposedContent(originalSuperimpositionMapping, originalOwnerProcess, originalToNewInstanceMap);
            // The port is matched by kind and name. First() throws if the copied process has no
            // such port.
            var newPort = (Port)newOwnerProcess.Ports.First(p => ((ISystemModelContent)p).Kind == originalSuperimposedPort.Kind && ((ISystemModelContent)p).Name == originalSuperimposedPort.Name);
            return newPort;
        }

        /// <summary>
        /// Creates a superimposition mapping based on the supplied xml reader.
        /// </summary>
        /// <param name="elementCreateInfo">Information used to create the mapping.</param>
        /// <returns>A new <see cref="SuperimpositionMapping"/>.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
        public static SuperimpositionMapping Create(IElementCreateInfo elementCreateInfo)
        {
            var name = elementCreateInfo.XmlReader.GetAttribute("Name");
            if (string.IsNullOrEmpty(name))
            {
                throw new ModelParserException("Name is invalid");
            }
            var created = new SuperimpositionMapping(name);
            created.Initialize(elementCreateInfo);
            return created;
        }

        /// <summary> Initializes the object. The object is ready to use after this is called. </summary>
        /// <param name="info">The information needed to initialize a SourceModel ElementBase.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                MappingManagerAtParse = (MappingManager)info.NewOwner;
                if (MappingManagerAtParse == null)
                {
                    throw new ModelParserException("Failed to find owning Mapping Manager during parse");
                }

                string id = info.XmlReader.GetAttribute("Id");
                if (string.IsNullOrEmpty(id))
                {
                    throw new ModelParserException("Missing id");
                }

                // The id is registered so that commands parsed later can find this mapping through
                // FindParsedMapping.
                ((IParsedMappings)MappingManagerAtParse).AddParsedMapping(id, this);
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
                {
                    // The parse-only manager reference is cleared once parsing completes, so it is
                    // non-null only while loading.
                    MappingManagerAtParse = null;
                });
            }
        }

        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return SuperimposeCommand.GenerateComponents(this, options);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Commands and proxies act during their own Initialize and are not stored as
            // components; any other kind of child is rejected.
            if (component is SuperimpositionBaseSerializer || component is SymbolsProxy)
            {
                return;
            }

            throw new System.InvalidOperationException(
                "Unexpected component is added to SuperimpositionMapping");
        }

        internal MappingManager MappingManagerAtParse { get; private set; }

        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var mappingsAdded = new List<Element>();
            foreach (var command in toMerge.OfType<MergeSuperimpositionCommand>())
            {
                mappingsAdded.AddRange(command.ParsedSystemModelContents);
            }
            return new MergeResult
            {
                ElementsAdded = mappingsAdded
            };
        }
    }
}
