using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// The top level diagram class. The document root is a SystemDiagramRootDiagram.
    /// </summary>
    /// <KeepFilteredAttributesInGatewayInterop>false</KeepFilteredAttributesInGatewayInterop>
    public partial class SystemDiagramRootDiagram : RootDiagram, ISystemDocumentContentContainer, IParticipatesInSelectAll
    {
        #region Element Names

        /// <summary>
        /// Element name.
        /// </summary>
        private const string ElementName = "SystemDiagramRootDiagram";

        #endregion Element Names

        #region Properties

        /// <summary>
        /// A task with which to await the current diagram layout. Once this completes there's no guarantee the diagram won't move again - so it should only be used as a close approximate gate, not
        /// a strict guarantee.
        /// </summary>
        public Task CurrentLayoutTask { get; private set; } = Task.CompletedTask;

        #endregion Properties

        /// <summary>
        /// This is raised only after a layout requested through RefreshDiagramLayoutAsync
        /// completes, not after other layout passes.
        /// </summary>
        public event EventHandler DiagramLayoutRefreshed;

        /// <inheritdoc />
        public override MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // Only ElementsAdded is filled in; every other field of the result keeps its default.
            var mergeResult = new MergeResult
            {
                ElementsAdded = new List<Element>()
            };

            // An empty toMerge yields a result with an empty ElementsAdded list.
            foreach (Element child in toMerge)
            {
                // We do not add NestedDiagram to the SystemDiagram, because the root diagram only contains one child that is marked as Nested.
                if (child is NestedDiagram)
                {
                    // Skipped nested diagrams are also left out of ElementsAdded, so callers see
                    // only what was really added.
                    continue;
                }

                // add the component
                AddComponent(child);

                // remember what was added
                mergeResult.ElementsAdded.Add(child);
            }

            return mergeResult;
        }

        /// <summary>
        /// Gets the XName of the element to be persisted to disk.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Factory method for create instances of the <see cref="SystemDiagramRootDiagram"/> class at parse.  Element parsers created automatically by the 
        /// infrastructure (as opposed to being explicitly written as these manual parsers) use factory methods rather than constructors.  The parser infrastructure 
        /// locates the factory method by the parser attribute.  For this reason, the name must be the same as the element name.  (Actually, the name can be any valid C# 
        /// identifier; but this is just asking for trouble.) 
        /// 
        /// Once an instance of this class is created from the factory method, the parser calls the Initialize method; the actual properties are initialized either with
        /// overriden Initialize method or implicitly by later parser actions.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information necessary to do parsing.</param>
        /// <returns>New <see cref="SystemDiagramRootDiagram"/> instance.</returns>
        [XmlParserFactoryMethod(
            ElementName,
            SystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static SystemDiagramRootDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            // Creation for parsing always goes through Initialize, so the parser infrastructure
            // can configure the instance before its properties are read.
            var fixture = new SystemDiagramRootDiagram();
            fixture.Initialize(elementCreateInfo);
            return fixture;
        }

        /// <summary>
        /// This overload takes an Element and skips the ISystemDocumentContent cast used by the
        /// public overload.
        /// </summary>
        internal void RemoveSystemDocumentContent(Element element)
        {
            RemoveComponent(element);
        }

        /// <summary>
        /// Adds the given <see cref="ISystemDocumentContent"/> to the the model.
        /// </summary>
        public void AddSystemDocumentContent(ISystemDocumentContent content)
        {
            // The cast throws if the content is not an Element.
            var element = (Element) content;
            // Adding content that is already a component is a no-op, so repeated calls do not add
            // duplicates.
            if (!Components.Contains(element))
            {
                AddComponent(element);
            }
        }

        /// <summary>
        /// Removes the given <see cref="ISystemDocumentContent"/> from the model.
        /// </summary>
        public void RemoveSystemDocumentContent(ISystemDocumentContent content)
        {
            // The cast throws for content that is not an Element.
            RemoveComponent((Element) content);
        }

        /// <summary>
        /// Removes all nodes associated with a given <see cref="ISystemModelContent"/>.
        /// </summary>
        public void RemoveSystemModelContent(ISystemModelContent content)
        {
            // The cast assumes the owner is always a SystemDiagramDefinition; content with no
            // diagram nodes returns without doing anything.
            if (((SystemDiagramDefinition)Owner).TryGetSystemDocumentContent(content, out var diagramContentElements))
            {
                foreach (var diagramContentElement in diagramContentElements.Cast<ISystemDiagramContent>())
                {
                    // The layout manager is cleared before removal so that the removed node no
                    // longer holds the manager assigned by OnComponentInserted.
                    diagramContentElement.LayoutManager = null;
                    this.RemoveComponent((Element)diagramContentElement);
                }
            }
        }

        /// <summary>
        /// Occurs when a new <see cref="NationalInstruments.SourceModel.IProcess"/> is added to a <see cref="SystemDiagramRootDiagram"/>.
        /// </summary>
        /// <param name="childProcess">The new <see cref="IProcess"/>.</param>
        public void OnChildProcessAdded(IProcess childProcess)
        {
        }

        /// <summary>
        /// This tells the <see cref="ISystemDocumentNodeContainer"/> that it may be necessary to adopt a new child process
        /// <para>This happens, for example, when a node in 'Hidden' state is moved to a different container.</para>
        /// </summary>
        /// <param name="content">The content to be moved.</param>
        /// <param name="oldContainer">The old containing container.</param>
        /// <param name="newContainer">The new containing container.</param>
        public void OnSystemModelContentMoved(
            ISystemDocumentContent content,
            ISystemDocumentContentContainer oldContainer,
            ISystemDocumentContentContainer newContainer)
        {
            // Only SystemHardware nodes handle moves; any other content is ignored.
            if (content is SystemHardware behavioralDeviceNode)
            {
                behavioralDeviceNode.OnSystemModelContentMoved(behavioralDeviceNode, oldContainer, newContainer);
            }
        }

        /// <summary>
        /// Searches for a process in the <see cref="SystemDiagramRootDiagram"/> that is suitable parent the <paramref name="childProcess"/>.
        /// </summary>
        /// <param name="childProcess">The <see cref="IProcess"/> to be adopted.</param>
        /// <param name="appropriateParent">The suitable parent process.</param>
        public bool FindProcessThatCanAdopt(IProcess childProcess, out IProcess appropriateParent)
        {
            // This always reports success with a null parent, so the root diagram itself acts as
            // the parent for adopted processes.
            appropriateParent = null;
            return true;
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            // Any diagram content inserted without a layout manager gets its own, which makes each
            // top-level node the root of its layout.
            if (component is ISystemDiagramContent element &&  element.LayoutManager == null)
            {
                element.LayoutManager = new LayoutManager(element);
            }
        }

        #region IParticipatesInSelectAll Members

        /// <summary>
        /// Returns the diagram's content that are eligible for select all and copy selection.
        /// </summary>
        public IEnumerable<Element> SelectableContent => Children.Cast<Element>();

        #endregion IParticipatesInSelectAll Members

        /// <summary>
        /// Responds to a service query requesting a specific service for this element.
        /// </summary>
        /// <typeparam name="T">Type of service queried.</typeparam>
        /// <returns>A query result containing the service type requested or null if this service type is not supported.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // An existing searchable service is reused if a base class supplies one; otherwise
                // a default service is created, and either way it is configured below.
                ISearchable searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    searchableService = new DefaultSearchableService(this);
                }

                // Tell the "searching framework" that the root element for the editor will be the rootDiagram element.
                searchableService.IsRootElementForEditor = true;
                // The root diagram is only a search container; its children, not the diagram
                // itself, are matched.
                searchableService.Searchable = false;               // we can not search this element type.
                searchableService.SearchStyle = SearchStyleTypes.ElementTypeBeingSearched | SearchStyleTypes.CountSearchElementTypes;
                searchableService.ChildElements = GetSearchableElements();
                // T is ISearchable here, so the as-cast cannot yield null for a non-null service.
                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }

        private IEnumerable<Element> GetSearchableElements()
        {
            IEnumerable<ISystemModelContent> diagramContentElements = DiagramContents.Select(c=> c.SystemModelContent);
            // Visible table rows whose content has no diagram node are added so that search also
            // finds content that is not drawn on the diagram.
            IEnumerable<ISystemModelContent> contentsNotInDiagram = GetAllVisibleContentsInTable((SystemDiagramDefinition)this.Definition).Except(diagramContentElements);

            // Diagram nodes come first, followed by content that appears only in the table.
            return DiagramContents.Cast<Element>()
                    .Concat(contentsNotInDiagram.Cast<Element>());
        }

        /// <summary>
        /// The predicate accepts every element, so the whole subtree is walked and nested content
        /// is found as well.
        /// </summary>
        private IEnumerable<ISystemDiagramContent> DiagramContents =>
            GetDescendantsBreadthFirst(e => true).OfType<ISystemDiagramContent>();

        private IEnumerable<ISystemModelContent> GetAllVisibleContentsInTable(SystemDiagramDefinition systemDiagramDefinition)
        {
            // Hidden rows and rows with null Content are excluded, so they never appear in search
            // results.
            return systemDiagramDefinition.SctDataSource.UnderlyingRows.Cast<SystemDocumentSctRowContent>()
                                        .Where(r => r.Hidden == false && r.Content != null)
                                        .Select(r => r.SystemModelContent);
        }
    }
}
