using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    #region Debug Proxy

    /// <summary>
    /// A helper node used for debugging.  When placed on the diagram, this
    /// will turn on breakpoints.
    /// </summary>
    public class DebugProxy : BaseContent
    {
        private const string ElementName = "DebugProxy";

        /// <summary>
        /// The property symbols below persist AssociatedNodeId and SubpartId under these names.
        /// </summary>
        private const string AssociatedNodeIdPropertyName = "NodeId";
        private const string SubpartIdPropertyName = "SubpartId";

        /// <summary>
        /// Subpart ID that is invalid.
        /// </summary>
        public const int UndefinedSubpartId = -1;

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="associatedNode">The associated node</param>
        /// <param name="subpartId">The associated node's subparts ID</param>
        public DebugProxy(Content associatedNode, int subpartId)
        {
            // Only the identifier is kept, not the node reference. FindDebugProxy matches on this
            // id.
            AssociatedNodeId = associatedNode.Identifier;
            SubpartId = subpartId;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DebugProxy()
        {
            // Used for deserialization; Init then overwrites both values from the element.
            AssociatedNodeId = ContentId.EmptyId;
            SubpartId = UndefinedSubpartId;
        }

        /// <summary>
        /// Constructor taking element creation information.  Called during deserialization.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static DebugProxy Create(IElementCreateInfo elementCreateInfo)
        {
            DebugProxy debugProxy = new DebugProxy();
            // Init reads the persisted properties. A property absent from the element keeps the
            // constructor defaults.
            debugProxy.Init(elementCreateInfo);
            return debugProxy;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The associated node ID
        /// </summary>
        public ContentId AssociatedNodeId { get; set; }

        /// <summary>
        /// Associated subpart ID
        /// </summary>
        public int SubpartId { get; private set; }

        /// <summary>
        /// Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace); }
        }

        #endregion

        #region Searchable

        /// <summary>
        /// Queries this element for a service. The search locations are in this
        /// order: this element, this element's direct components, target element.
        /// </summary>
        /// <typeparam name="T">Service to which to cast each queried service</typeparam>
        /// <returns>The service query.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Proxies are hidden from search. If no searchable service is registered, a
                // default one is created so the flag can still be set.
                var searchable = base.QueryService<ISearchable>().FirstOrDefault();
                searchable = searchable ?? new DefaultSearchableService(this);
                searchable.Searchable = false;
                // The 'as T' cast succeeds because T is ISearchable in this branch.
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// AssociatedNodeId Property
        /// </summary>
        public static readonly PropertySymbol AssociatedNodeIdProperty = Element.ExposeStaticProperty(AssociatedNodeIdPropertyName,
            (DebugProxy obj) => obj.AssociatedNodeId,
            (obj, value) => obj.AssociatedNodeId = (ContentId)value,
            PropertySerializers.IdentifierSerializer);

        /// <summary>
        /// SubpartId Property
        /// </summary>
        public static readonly PropertySymbol SubpartIdProperty = Element.ExposeStaticProperty(SubpartIdPropertyName,
            (DebugProxy obj) => obj.SubpartId,
            (obj, value) => obj.SubpartId = (int)value,
            PropertySerializers.IntegerSerializer,
            UndefinedSubpartId);

        #endregion

        #region Helpers

        /// <summary>
        /// Helper and simplified method for creating instances of DebugProxy that
        /// can be used to configure a pre-viously added node for debugging.
        /// </summary>
        /// <param name="associatedNode">The associated node</param>
        /// <param name="subpartId">The associated node's part</param>
        /// <returns> A new debug proxy object that is configured to debug a specific node.</returns>
        public static DebugProxy Create(Content associatedNode, int subpartId)
        {
            return new DebugProxy(associatedNode, subpartId);
        }

        /// <summary>
        /// Indicates whether or not a debug proxy element is associated with the specified node
        /// </summary>
        /// <param name="node">The input node</param>
        /// <returns>True if the debug proxy element is associated with the node</returns>
        public static bool HasDebugProxy(Content node)
        {
            return FindDebugProxy(node) != null;
        }

        /// <summary>
        /// Tries to find a debug proxy for the specified node
        /// </summary>
        /// <param name="node">The input node</param>
        /// <returns>The debug proxy or null if not found</returns>
        public static DebugProxy FindDebugProxy(Content node)
        {
            // This matches only proxies whose SubpartId is -1, not proxies for any subpart of the
            // node.
            return FindDebugProxy(node, UndefinedSubpartId);
        }

        /// <summary>
        /// Find a particular debug proxy associated with the input node and part
        /// </summary>
        /// <param name="node">The node</param>
        /// <param name="subpartId">The node's subparts ID</param>
        /// <returns>The associated debug proxy or null if none is found</returns>
        public static DebugProxy FindDebugProxy(Content node, int subpartId)
        {
            //  Look for a debug proxy that has an associated node of the input
            //  node and subpart Id.  If node is null, don't find any debug proxies
            //  as we cannot create a useful association with a null node.
            //
            //  If the node is a Debug Proxy, we report null.
            if (node == null || node is DebugProxy)
            {
                return null;
            }

            // Proxies are searched among the components of the node's Definition, so a node
            // without one never has a proxy.
            var container = (Element)node.Definition;
            if (container == null)
            {
                return null;
            }

            // OfType also yields StepOutDebugProxy, which derives from DebugProxy. When several
            // proxies match, the first in component order is returned.
            return container.Components.OfType<DebugProxy>()
                .FirstOrDefault(dp => dp.AssociatedNodeId == node.Identifier && dp.SubpartId == subpartId);
        }
        #endregion
    }
    #endregion

    #region StepOut Debug Proxy

    /// <summary>
    /// Helper node used for debugging that causes a step out of a subvi to stop the
    /// VI debugger.
    /// </summary>
    public class StepOutDebugProxy : DebugProxy
    {
        /// <summary>
        /// A separate element name lets saved files tell step-out proxies apart from plain ones.
        /// Both load through their own factory method.
        /// </summary>
        private const string ElementName = "StepOutDebugProxy";

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="associatedNode">Associated node</param>
        /// <param name="subpartId">Associated node's part</param>
        public StepOutDebugProxy(Content associatedNode, int subpartId)
            : base(associatedNode, subpartId)
        {
        }

        /// <summary>
        /// Default construtoctor
        /// </summary>
        public StepOutDebugProxy()
        {
        }

        /// <summary>
        /// Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace); }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Constructor taking element creation information.  Called during deserialization.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static new StepOutDebugProxy Create(IElementCreateInfo elementCreateInfo)
        {
            StepOutDebugProxy debugProxy = new StepOutDebugProxy();
            debugProxy.Init(elementCreateInfo);
            return debugProxy;
        }

        /// <summary>
        /// Helper and simplified method for creating instances of StepOutDebugProxy that
        /// can be used to configure a previously added node for debugging.
        /// </summary>
        /// <param name="associatedNode">The associated node</param>
        /// <param name="subpartId">The associated node's part</param>
        /// <returns> A new debug proxy object that is configured to debug a specific node.</returns>
        public static new StepOutDebugProxy Create(Content associatedNode, int subpartId)
        {
            // 'new' hides the base Create. DebugProxy.Create always builds a plain proxy, even
            // when called through this type's name.
            return new StepOutDebugProxy(associatedNode, subpartId);
        }
        #endregion
    }
    #endregion
}
