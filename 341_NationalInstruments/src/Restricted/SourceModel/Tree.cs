using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Represents a tree of system model content whose roots are processes or channels.
    /// </summary>
    internal class Tree : SystemModelContent, ITree, IMergeTarget
    {
        private const string ElementName = "Tree";

        /// <summary>
        /// Constructs a new tree.
        /// </summary>
        /// <param name="name">The name of the new tree</param>
        public Tree(string name)
            : base(name, KindInfo.DegenerateKind)
        {
        }

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, SystemModelNamespaces.SystemModelCore);

        #region Parsing

        /// <summary>
        /// Creates an empty Tree.
        /// </summary>
        /// <param name="elementCreateInfo">Describes the creation</param>
        /// <returns>Tree element.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelNamespaces.SystemModelCore)]
        public static Tree Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser supplies the name later through Init, so the tree starts unnamed.
            Tree tree = new Tree(null);
            tree.Init(elementCreateInfo);
            return tree;
        }
        #endregion
        
        /// <summary>
        /// Enumerable of model content at the top level of this tree
        /// </summary>
        public IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> Roots => Components.OfType<NationalInstruments.SourceModel.ISystemModelContent>();
        
        /// <summary>
        /// Gets the processes at the leaves of the tree
        /// </summary>
        public IEnumerable<NationalInstruments.SourceModel.IProcess> DescendantProcesses => Traverse(x => true, false).OfType<NationalInstruments.SourceModel.IProcess>();
        
        /// <inheritdoc />
        public override IEnumerable<SystemModelContent> Traverse(Func<SystemModelContent, bool> predicate, bool prefilter)
        {
            // A tree is only a container, so the traversal yields its roots and their descendants
            // but never the tree itself, and an empty tree yields nothing.
            return Roots.Cast<SystemModelContent>().SelectMany(x => x.Traverse(predicate, prefilter));
        }
        
        /// <summary>
        /// Adds a new model content to this tree as a root
        /// </summary>
        /// <param name="modelContent">Model to add</param>
        public void AddRoot(SystemModelContent modelContent)
        {
            // Only processes and channels may be roots; anything else is refused before it is
            // attached, so the tree is left unchanged on bad input.
            if (!(modelContent is Process) && !(modelContent is Channel))
                throw new ArgumentException("Must be Process or Channel", "modelContent");

            AddComponent(modelContent);
        }

        /// <summary>
        /// Removes a process from this tree
        /// </summary>
        /// <param name="process">Process to remove</param>
        public void RemoveRoot(Process process)
        {
            RemoveComponent(process);
        }

        /// <inheritdoc />
        public override NationalInstruments.SourceModel.IProcess Parent => null;

        /// <summary>
        /// Creates new instances of all the content in given tree, and adds them
        /// to this tree.
        /// </summary>
        /// <param name="sourceTree">Tree to clone</param>
        /// <param name="link"><c>true</c> if the original symbols should have their
        /// clone parameters set to new clone symbols.  <c>false</c> if they should
        /// be left alone entirely.</param>
        /// <param name="symbolCopySelector">Selector to filter which symbols should be copied</param>
        public IDictionary<SystemModelContent, SystemModelContent> CloneContent(Tree sourceTree, bool link, SymbolCopySelector symbolCopySelector)
        {
            // Every element of the source tree is cloned, whether or not it was cloned before,
            // because the traversal filter accepts everything.
            return CloneContent(sourceTree.Traverse(x => true, false), link, symbolCopySelector);
        }

        /// <summary>
        /// Creates new instances of the content in given list, and adds them
        /// to this tree.  Note that it assumes that the given list is cloneable,
        /// meaning that all parents are before their children and that the children
        /// are complete (i.e. if a process is listed as depending on a process state,
        /// the process state is in the enumerable).
        /// </summary>
        /// <param name="depthFirstTraversal">List of content inside this tree to clone</param>
        /// <param name="link"><c>true</c> if the original symbols should have their
        /// clone parameters set to new clone symbols.  <c>false</c> if they should
        /// be left alone entirely.</param>
        /// <param name="symbolCopySelector">Selector to filter which symbols should be copied</param>
        public IDictionary<SystemModelContent, SystemModelContent> CloneContent(IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> depthFirstTraversal, bool link, SymbolCopySelector symbolCopySelector)
        {
            // Passing null here leaves the clone without an extra owner argument; the given order
            // must put parents before children or a child would have no parent clone to attach to.
            return CloneContentInternal(depthFirstTraversal, link, null, symbolCopySelector);
        }

        #region SystemModelContentBase

        /// <inheritdoc />
        protected override SystemModelContent CreateNewInstance(string name)
        {
            // A tree is the cloning container, never a cloned item, so reaching this means a
            // traversal yielded a tree, which Traverse above never does.
            throw new InvalidOperationException("Tried to clone a Tree.");
        }

        /// <inheritdoc />
        protected override void AddClonedChild(SystemModelContent child)
        {
            // Cloned roots land directly in this tree's components, which is what Roots reads
            // back.
            AddComponent(child);
        }

        /// <summary>
        /// Returns this tree followed by all system model content contained as components in any child content,
        /// if the predicate includes this tree's descendants.
        /// </summary>
        /// <param name="includeDescendants">The predicate used to filter only the selected model content</param>
        /// <returns>An enumeration of this tree and the descendant content included in the predicate.</returns>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> GetSelfAndDescendantContent(System.Func<NationalInstruments.SourceModel.ISystemModelContent, bool> includeDescendants)
        {
            // The tree itself is always returned first, even when its descendants are excluded.
            var returnValue = new NationalInstruments.SourceModel.ISystemModelContent[1] { this };

            // The predicate is asked once about the tree; if it says no, none of the roots are
            // visited.
            if (includeDescendants(this))
            {
                IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> descendantContent = Components.OfType<NationalInstruments.SourceModel.ISystemModelContent>()
                    .SelectMany(component => component.GetSelfAndDescendantContent(includeDescendants));

                return returnValue.Concat(descendantContent);
            }

            return returnValue;
        }     
        
        #endregion

        #region IMergeTarget
        /// <summary>
        /// Merges the given elements into this tree.  Only processes are added as roots;
        /// other elements are ignored.
        /// </summary>
        /// <param name="resolver">Merge script resolver used to resolve actions.</param>
        /// <param name="toMerge">Elements to merge into this element</param>
        /// <returns>MergeResult describing the effects of the merge.</returns>
        public NationalInstruments.SourceModel.MergeResult Merge(NationalInstruments.SourceModel.MergeScriptResolver resolver, IEnumerable<NationalInstruments.SourceModel.Element> toMerge)
        {
            List<NationalInstruments.SourceModel.Element> elementsAdded = new List<NationalInstruments.SourceModel.Element>();
            // Only processes are taken; channels and other elements in the merge set are skipped
            // silently and are not reported as added.
            foreach (Process process in toMerge.OfType<Process>())
            {
                // AddRoot throws for a non-process or non-channel, which cannot happen here
                // because of the filter above.
                AddRoot(process);
                elementsAdded.Add(process);
            }

            return new NationalInstruments.SourceModel.MergeResult()
            {
                ElementsAdded = elementsAdded,
            };
        }
        #endregion

        /// <summary>
        /// The explicit interface member forwards to the base identifier so both views of the tree
        /// report the same id.
        /// </summary>
        NationalInstruments.Core.ContentId NationalInstruments.SourceModel.ISystemModelContent.Identifier =>
            base.Identifier;
    }
}
