using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new (no part declares it): the node that VisualDefinitionMergeScriptDataService puts in the merge script
    // of a visual definition that can't be dropped, so that parsing the script stops with the message to the user.

    /// <summary>
    /// A node that stands in a merge script for content that can't be made: when the script is parsed, the parse
    /// stops with a <see cref="UserVisibleException"/> carrying the node's message.
    /// </summary>
    public class ThrowUserVisibleExceptionWhenParsedNode : Node
    {
        private const string ElementName = "ThrowUserVisibleExceptionWhenParsedNode";

        /// <summary>The message the parse stops with.</summary>
        public static readonly PropertySymbol MessageSymbol = ExposeStaticProperty<ThrowUserVisibleExceptionWhenParsedNode>(
            "Message", node => node.Message, (node, value) => node.Message = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>Gets the message the parse stops with.</summary>
        public string Message { get; private set; } = string.Empty;

        /// <summary>
        /// Creates the node when a script is parsed.
        /// </summary>
        /// <param name="elementCreateInfo">How the node is created.</param>
        /// <returns>The node.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static ThrowUserVisibleExceptionWhenParsedNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ThrowUserVisibleExceptionWhenParsedNode();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Creates the node to be written into a merge script.
        /// </summary>
        /// <param name="elementCreateInfo">How the node is created.</param>
        /// <param name="message">The message the parse of the script stops with.</param>
        /// <returns>The node.</returns>
        public static ThrowUserVisibleExceptionWhenParsedNode CreateForMergeScript(IElementCreateInfo elementCreateInfo, string message)
        {
            var node = Create(elementCreateInfo);
            node.Message = message;
            return node;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // Thrown once the node's message is read, when the parse completes.
                info.FixupRegistrar?.RegisterParseCompleteFixup(this, (element, services) =>
                    throw new UserVisibleException(((ThrowUserVisibleExceptionWhenParsedNode)element).Message));
            }
        }
    }
}
