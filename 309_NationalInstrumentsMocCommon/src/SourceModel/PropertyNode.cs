/*
 * Defines a property node element that is saved under its own XML element name, takes its domain
 * from stock type assets, and adds its property item terminals' documentation names to search. A
 * forward XML mutation scans saved documents for property nodes without a type definition target.
 * When a node's instance data type resolves to an attribute-specific typedef, the mutation appends
 * a TypeDefinitionTargets child naming that typedef. A connection provider and its terminal
 * selector decide which terminals to wire when a property node is inserted on a wire. A batch rule
 * recomputes type definition dependencies when a property item's Property changes, and a sub-item
 * terminal builds merge scripts from its owner's filter and its own sub-item identifier.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Describes a PropertyNode wit local defined types
    /// </summary>
    public sealed class PropertyNode : BasePropertyNode
    {
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so a saved
        /// node is parsed back through Create.
        /// </summary>
        const string ElementName = "PropertyNode";

        /// <summary>
        /// Gets the element name of the node
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // The name and namespace must also equal the mutation's PropertyNodeName, or the
            // mutation below would not find these elements in saved files.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
        }

        /// <inheritdoc/>
        public override string DomainName
        {
            // The domain is decided from the instance data type and the host, with the inherited
            // domain name passed along to StockTypeAssets.
            get
            {
                // If our type is a stock Native type.  The domain will be native.
                return StockTypeAssets.GetDomainName(InstanceDataType, Host, base.DomainName);
            }
        }

        /// <summary>
        /// Runs once before the type is first used and overrides the InstanceDataType default only
        /// for PropertyNode, so new nodes start with SolvaNia.Void rather than the inherited
        /// default.
        /// </summary>
        static PropertyNode()
        {
            PropertySymbolExtensions.OverrideDefaultValue<PropertyNode>(InstanceDataTypePropertySymbol, NationalInstruments.DataTypes.SolvaNia.Void);
        }

        /// <summary>
        /// Creates the PropertyNode from the specified Create Info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static PropertyNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Initialize must run before the node is returned so the create info, new or parsed,
            // is applied to it.
            PropertyNode propertyNode = new PropertyNode();
            propertyNode.Initialize(elementCreateInfo);
            return propertyNode;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // Moc-aware visitors get the specific VisitPropertyNode callback and the base dispatch
            // is skipped; any other visitor goes through the base implementation.
            if (visitor is IMocVisitor mocVisitor)
            {
                mocVisitor.VisitPropertyNode(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override NationalInstruments.Core.QueryResult<T> QueryService<T>()
        {
            // Only ISearchable requests are intercepted; the base's searchable service is reused
            // when there is one, otherwise a DefaultSearchableService wraps this node.
            if (typeof(T) == typeof(ISearchable))
            {
                var service = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // Adds one SearchableProperty per PropertyItemTerminal component, named by its
                // documentation's InstanceName; terminals with null Documentation are skipped.
                // Concat and Where are deferred, so the components are read when the properties
                // are enumerated, not at this point.
                service.SearchableProperties = service.SearchableProperties.Concat(
                    Components.OfType<PropertyItemTerminal>().
                        Where(propertyItemTerminal => propertyItemTerminal.Documentation != null).
                        Select(propertyItemTerminal => new SearchableProperty(propertyItemTerminal.Documentation.InstanceName)));
                // The cast succeeds because T is ISearchable on this path.
                return new NationalInstruments.Core.QueryResult<T>(service as T);
            }
            return base.QueryService<T>();
        }
    }

    /// <summary>
    /// Mutation that adds attribute-specific type definition dependencies to local property nodes when
    /// they have attribute-based types. In order to be consistent with LabVIEW, the LinkSaveQualifiedName dependency
    /// must come before the type dependency as there is a hard requirement from LabVIEW functional globals to have that <see cref="NationalInstruments.SourceModel.TypeDefinitionTarget"/>
    /// always in the first position.
    /// </summary>
    internal sealed class PropertyNodeAddMissingAttributedTypeDefinitionDependencyMutation : ForwardMutation
    {
        /// <summary>
        /// Names of elements the mutation reads or creates; the names further down have no
        /// namespace because they are XML attributes.
        /// </summary>
        static readonly System.Xml.Linq.XName PropertyNodeName = System.Xml.Linq.XName.Get("PropertyNode", "http://www.ni.com/MocCommon");
        static readonly System.Xml.Linq.XName TypeDefinitionTargetXName = System.Xml.Linq.XName.Get("TypeDefinitionTarget", "http://www.ni.com/PanelCommon");
        static readonly System.Xml.Linq.XName TypeDefinitionTargetsXName = System.Xml.Linq.XName.Get("p.TypeDefinitionTargets", "http://www.ni.com/PanelCommon");
        static readonly System.Xml.Linq.XName TypedefXName = System.Xml.Linq.XName.Get("Typedef", "http://www.ni.com/PlatformFramework");
        static readonly System.Xml.Linq.XName DataTypeReferenceTableXName = System.Xml.Linq.XName.Get("DataTypeReferenceTable", "http://www.ni.com/PlatformFramework");
        static readonly System.Xml.Linq.XName AttributeValueXName = System.Xml.Linq.XName.Get("AttributeValue", "http://www.ni.com/PlatformFramework");
        static readonly System.Xml.Linq.XName TypeReferenceXName = System.Xml.Linq.XName.Get("p.TypeReference", "http://www.ni.com/PlatformFramework");
        static readonly System.Xml.Linq.XName AttributedXName = System.Xml.Linq.XName.Get("Attributed", "http://www.ni.com/PlatformFramework");

        static readonly System.Xml.Linq.XName TargetNameXName = System.Xml.Linq.XName.Get("TargetName");
        static readonly System.Xml.Linq.XName TypedefNameXName = System.Xml.Linq.XName.Get("TypedefName");
        static readonly System.Xml.Linq.XName AttributedTypeXName = System.Xml.Linq.XName.Get("AttributedType");
        static readonly System.Xml.Linq.XName ValueXName = System.Xml.Linq.XName.Get("Value");
        static readonly System.Xml.Linq.XName TypeIdXName = System.Xml.Linq.XName.Get("TypeId");
        static readonly System.Xml.Linq.XName InstanceDataTypeName = System.Xml.Linq.XName.Get("InstanceDataType");

        const string MocCommonNamespace = "http://www.ni.com/MocCommon";
        const string PanelCommonNamespace = "http://www.ni.com/PanelCommon";
        const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";
        /// <summary>
        /// Optional prefix on the namespace attribute value; it is stripped before the qualified
        /// name is built.
        /// </summary>
        const string QualifiedNameValuePrefix = "[QualifiedName]";
        /// <summary>
        /// A type attribute starting with this refers to a p.TypeReference entry by its TypeId.
        /// </summary>
        const string TypePrefix = "@";
        /// <summary>
        /// A type attribute starting with this holds a custom-serialized UDR; the qualified name
        /// sits between its first two '|' characters.
        /// </summary>
        const string CustomUdrSerializationPrefix = ":UDR:";
        const string NamespaceName = "NationalInstruments.NamespaceName";

        public PropertyNodeAddMissingAttributedTypeDefinitionDependencyMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Returns true only when at least one property node received a new TypeDefinitionTargets
        /// element.
        /// </summary>
        public override bool MutateForward(ref System.Xml.Linq.XElement rootElement, out System.Collections.Generic.IDictionary<string, System.Version> addedNamespaces)
        {
            // This mutation never reports added namespaces.
            addedNamespaces = null;
            var dirty = false;
            // Only the first DataTypeReferenceTable in the whole document is used, and every
            // property node's type id is resolved against it.
            var dataTypeReferenceTable = rootElement.Descendants(DataTypeReferenceTableXName).FirstOrDefault();
            // The search is a lazy iterator, so each match is found and changed in turn while the
            // document is still being walked.
            foreach (var propertyNodeToMutate in FindPropertyNodesToMutate(rootElement, dataTypeReferenceTable))
            {
                var targetElement = new System.Xml.Linq.XElement(TypeDefinitionTargetXName);
                targetElement.SetAttributeValue(TargetNameXName, propertyNodeToMutate.Item2);
                // Each qualifying node gets exactly one new p.TypeDefinitionTargets element
                // holding one TypeDefinitionTarget, added as its last child, with TargetName set
                // to the resolved qualified name.
                var typeDefinitionTargetsElement = new System.Xml.Linq.XElement(TypeDefinitionTargetsXName, targetElement);
                propertyNodeToMutate.Item1.Add(typeDefinitionTargetsElement);
                dirty = true;
            }

            return dirty;
        }

        /// <summary>
        /// Yields each property node paired with the qualified name of its typedef; nodes that
        /// resolve to no name are not yielded.
        /// </summary>
        System.Collections.Generic.IEnumerable<System.Tuple<System.Xml.Linq.XElement, string>> FindPropertyNodesToMutate(System.Xml.Linq.XElement rootElement, System.Xml.Linq.XElement dataTypeReferenceTable)
        {
            foreach (var propertyNode in rootElement.Descendants(PropertyNodeName))
            {
                // A TypeDefinitionTarget at any depth counts, whatever its name, so a second run
                // of the mutation adds nothing again.
                if (propertyNode.Descendants(TypeDefinitionTargetXName).Any())
                {
                    // This PropertyNode already has a dependency, skip it.
                    continue; // goes to next propertyNode
                }

                var typeAttribute = propertyNode.Attribute(InstanceDataTypeName);
                // The custom UDR form is tried first; the type attribute form is tried only when
                // that returns null.
                var qualifiedName = GetQualifiedNameFromCustomSerializedUdr(typeAttribute);
                if (qualifiedName == null)
                {
                    qualifiedName = GetQualifiedNameFromTypeAttribute(dataTypeReferenceTable, typeAttribute);
                }
                if (qualifiedName != null)
                {
                    yield return new System.Tuple<System.Xml.Linq.XElement, string>(propertyNode, qualifiedName);
                }
            }
        }

        /// <summary>
        /// Returns the text between the first and second '|' of a custom UDR value, e.g.
        /// ":UDR:a|N::T|b" gives "N::T"; a missing attribute, another prefix or a missing second
        /// '|' gives null.
        /// </summary>
        private string GetQualifiedNameFromCustomSerializedUdr(System.Xml.Linq.XAttribute typeAttribute)
        {
            // The obfuscation of this path done through customer-serialization is not easily resolvable without potentially migrating ALL custom serializers, which we don't want to do.
            // It is highly unlikely that we need to attempt a match here anyway as it would be an attribute-specific typedef as its own enum type. The typedef semantics are to then
            // choose ONE of the options as being special, and therefore this attribute-specific approach is not supported through custom serializers.
            if (typeAttribute == null || !typeAttribute.Value.StartsWith(CustomUdrSerializationPrefix))
            {
                return null;
            }
            // The +1 makes the substring start just after the first delimiter, and the second
            // search starts from there.
            var firstDelimiterIndex = typeAttribute.Value.IndexOf('|', 0) + 1;
            if (firstDelimiterIndex < 0)
            {
                return null;
            }
            var secondDelimiterIndex = typeAttribute.Value.IndexOf('|', firstDelimiterIndex);
            if (secondDelimiterIndex < 0)
            {
                return null;
            }
            // The length is the distance between the two delimiters, so neither '|' is included.
            return typeAttribute.Value.Substring(firstDelimiterIndex, secondDelimiterIndex - firstDelimiterIndex);
        }

        /// <summary>
        /// Follows the type id through the reference table to an Attributed element, finds its
        /// typedef either inside it or through the UDR it names, and joins the attributed namespace
        /// with the escaped typedef name; any missing piece returns null.
        /// </summary>
        private string GetQualifiedNameFromTypeAttribute(System.Xml.Linq.XElement dataTypeReferenceTable, System.Xml.Linq.XAttribute typeAttribute)
        {
            if (typeAttribute == null || !typeAttribute.Value.StartsWith(TypePrefix))
            {
                // Not an attribute-specific type
                return null;
            }
            // Strips the single leading "@", e.g. "@12" gives the id "12".
            var typeId = typeAttribute.Value.Remove(0, TypePrefix.Length);
            var typeData = GetTypeReference(dataTypeReferenceTable, typeId);
            if (typeData == null)
            {
                // Not a valid type reference
                return null;
            }
            // Attributed must be a direct child of the type reference; other references are not
            // attribute-specific.
            var attributedXmlNode = typeData.Element(AttributedXName);
            if (attributedXmlNode == null)
            {
                // Not attributed type
                return null;
            }
            // A Typedef at any depth under Attributed is accepted, and the first one wins.
            var typedefXmlNode = attributedXmlNode.Descendants(TypedefXName).FirstOrDefault();
            if (typedefXmlNode == null)
            {
                // TypeReference is a UDR
                var attributedTypeAttribute = attributedXmlNode.Attribute(AttributedTypeXName);
                if (attributedTypeAttribute != null)
                {
                    // AttributedType holds another "@id" reference; TrimStart removes every
                    // leading '@', not only one.
                    var udrTypeId = attributedTypeAttribute.Value.TrimStart('@');
                    var udrTypeData = GetTypeReference(dataTypeReferenceTable, udrTypeId);
                    // The UDR's Typedef must be a direct child of its type reference, and an id
                    // with no entry leaves the typedef null.
                    typedefXmlNode = udrTypeData?.Element(TypedefXName);
                }
            }
            if (typedefXmlNode == null) // Neither attribute-specific typedef nor UDR
            {
                return null;
            }
            // The namespace always comes from the attributed node's first AttributeValue named
            // NationalInstruments.NamespaceName, even when the typedef was found through the
            // referenced UDR.
            var namespaceValue = attributedXmlNode.Descendants(AttributeValueXName).FirstOrDefault(v => v.Attribute(System.Xml.Linq.XName.Get("Name"))?.Value == NamespaceName)?.Attribute(ValueXName)?.Value;
            if (namespaceValue == null)
            {
                // Attributed namespace not defined, not a valid attribute-specific typedef
                return null;
            }
            // Remove the [QualifiedName] prefix as we will be making a new escaped path soon so wewill lose the prefix during that process.
            if (namespaceValue.StartsWith(QualifiedNameValuePrefix, System.StringComparison.Ordinal))
            {
                // The prefix is removed with an ordinal comparison, so only an exact match is
                // stripped.
                namespaceValue = namespaceValue.Substring(QualifiedNameValuePrefix.Length);
            }
            var typedefName = typedefXmlNode.Attribute(TypedefNameXName);
            if (typedefName == null || typedefName.Value == null)
            {
                // Bad Typedef
                return null;
            }
            // Only the typedef name is escaped; the namespace value is used as it stands.
            var escapedTypedefName = MutationHelpers.EscapeQualifiedName(typedefName.Value);
            // Invariant formatting joins the parts with "::", e.g. namespace N and escaped name E
            // give "N::E".
            return System.FormattableString.Invariant($"{namespaceValue}::{escapedTypedefName}");
        }

        /// <summary>
        /// Linear scan of all type references; with duplicate ids the first match wins, and no
        /// match returns null.
        /// </summary>
        private System.Xml.Linq.XElement GetTypeReference(System.Xml.Linq.XElement dataTypeReferenceTable, string dataTypeId)
        {
            foreach (var element in dataTypeReferenceTable.Descendants(TypeReferenceXName))
            {
                if (element.Attribute(TypeIdXName)?.Value == dataTypeId)
                {
                    return element;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Support for terminal wiring on PropertyNode
    /// </summary>
    [NationalInstruments.SourceModel.ExportConnectionProviderForInsert(null, null)]
    internal sealed class PropertyNodeTerminalProvider : NationalInstruments.SourceModel.ConnectionProviderForInsertBase
    {
        /// <inheritdoc/>
        public override double GetMatchScoreForTerminals(NationalInstruments.SourceModel.Node node)
        {
            // Any BasePropertyNode scores 1, not only this PropertyNode; every other node scores
            // 0.
            return node is BasePropertyNode ? 1 : 0;
        }

        /// <inheritdoc/>
        protected override NationalInstruments.SourceModel.ITerminalSelector GetTerminalSelectorStrategies()
        {
            // A new strategy instance is returned on each call.
            return new PropertyNodeTerminalSelectorStrategy();
        }
    }

    /// <summary>
    /// PropertyNodeTerminalSelectorStrategy
    /// </summary>
    internal sealed class PropertyNodeTerminalSelectorStrategy : TypeDistanceTerminalSelectorStrategy
    {
        /// <inheritdoc/>
        public override bool TrySelectTerminal(NationalInstruments.SourceModel.Node node, NationalInstruments.DataTypes.ValriTor type, NationalInstruments.SourceModel.Direction direction, out NationalInstruments.SourceModel.NodeTerminal terminal)
        {
            // First looks for an unconnected terminal of the requested direction whose data type
            // equals the wire type exactly.
            terminal = node.NodeTerminals.FirstOrDefault(t =>
                t.Direction == direction && !t.Connected && t.DataType == type);
            // The base type-distance selection runs only when no exact match exists, and it then
            // sets the out terminal.
            return terminal != null || base.TrySelectTerminal(node, type, direction, out terminal);
        }

        /// <inheritdoc/>
        public override bool TrySelectInputOutputTerminalPair(NationalInstruments.SourceModel.Node node, NationalInstruments.DataTypes.ValriTor type, out NationalInstruments.SourceModel.InputOutputTerminalPair terminalPair)
        {
            // For property nodes the instance pair is preferred whatever the wire type; the error
            // pair is chosen only for error-typed wires; all other cases use the base selection.
            if (node is BasePropertyNode propertyNode)
            {
                if (ShouldSelectInstanceTerminals(propertyNode))
                {
                    terminalPair = new InputOutputTerminalPair(propertyNode.InstanceInTerminal, propertyNode.InstanceOutTerminal);
                    return true;
                }
                if (ShouldSelectErrorTerminals(type, propertyNode))
                {
                    terminalPair = new InputOutputTerminalPair(propertyNode.ErrorInTerminal, propertyNode.ErrorOutTerminal);
                    return true;
                }
            }
            return base.TrySelectInputOutputTerminalPair(node, type, out terminalPair);
        }

        /// <summary>
        /// Checks whether it should select instanceInTerminal and instanceOutTerminal.
        /// </summary>
        private static bool ShouldSelectInstanceTerminals(BasePropertyNode propertyNode)
        {
            // HasInstanceTerminals is checked first so the instance terminals are not touched on
            // nodes without them; if either end is already wired, the pair is rejected.
            return propertyNode.HasInstanceTerminals && !propertyNode.InstanceInTerminal.Connected && !propertyNode.InstanceOutTerminal.Connected;
        }

        /// <summary>
        /// Checks whether it should select errorInTerminal and errorOutTerminal.
        /// </summary>
        private static bool ShouldSelectErrorTerminals(NationalInstruments.DataTypes.ValriTor type, BasePropertyNode propertyNode)
        {
            // Same rule as the instance pair, with the additional requirement that the wire type
            // is an error type.
            return propertyNode.HasErrorTerminals && type.IsError() && !propertyNode.ErrorInTerminal.Connected && !propertyNode.ErrorOutTerminal.Connected;
        }
    }

    /// <summary>
    /// Batch rule for setting up the dependency on the type definition for local variables
    /// </summary>
    public class PropertyNodeTypeDefinitionDependencyUpdateBatchRule : BatchRule
    {
        /// <inheritdoc />
        protected override void Execute(NationalInstruments.SourceModel.TransactionItem item, NationalInstruments.SourceModel.IRuleExecuteContext context)
        {
            // Reacts only to a change of the Property member on a PropertyItemTerminal; a terminal
            // with no PropertyNode is ignored.
            if (item.TargetElement is PropertyItemTerminal terminal && item.PropertyName == "Property")
            {
                // Recalculate the dependency.
                terminal.PropertyNode?.SetTypeDefinitionDependencies();
            }
        }
    }

    ///<summary>
    ///  Describes a PropertyNode Sub Item,
    ///</summary>
    [System.Diagnostics.DebuggerDisplay("PropertySubItemTerminal, Id = {TerminalIdentifier}, Hotspot = [{Hotspot.X}, {Hotspot.Y}], DataType = {DataType}")]
    public class PropertySubItemTerminal : PropertyItemTerminalBase
    {
        /// <summary>
        /// Fixed at construction and used only to build the merge script.
        /// </summary>
        string SubItemIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// New PropertySubItemTerminal
        /// </summary>
        /// <param name="direction">Direction</param>
        /// <param name="dataType">Data type.</param>
        /// <param name="identifier">Identifier.</param>
        /// <param name="subItem">Selected Subitem identifier.</param>
        public PropertySubItemTerminal(NationalInstruments.SourceModel.Direction direction, NationalInstruments.DataTypes.ValriTor dataType, string identifier, string subItem)
            : base(direction, dataType, identifier)
        {
            SubItemIdentifier = subItem;
        }

        /// <inheritdoc />
        protected override string GetMergeScript(string paletteIdentifier)
        {
            // The read lock is held while the owner's type and filter are read and the script is
            // built.
            using (AcquireModelReadLock())
            {
                // Assumes the owner is a PropertyNode; any other owner makes the cast throw
                // InvalidCastException.
                var owner = (PropertyNode)Owner;
                // The stock type assets for the owner's instance type build the script from the
                // owner's filter identifier, this terminal's sub-item identifier and the palette
                // identifier.
                return StockTypeAssets.GetTypeAssets(owner.InstanceDataType, Host).
                    GetMergeScriptForFilterSubItem(owner.FilterIdentifier, SubItemIdentifier, paletteIdentifier);
            }
        }
    }
}
