using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// property item terminal
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "By design.")]
    [DebuggerDisplay("PropertyItemTerminal, Id = {TerminalIdentifier}, Hotspot = [{Hotspot.X}, {Hotspot.Y}], DataType = {DataType}, Property = {Property}")]
    public class PropertyItemTerminal : PropertyItemTerminalBase
    {
        /// <summary>
        /// Element name for Xml serialization.
        /// </summary>
        private const string PropertyItemTerminalName = "PropertyItemTerminal";

        /// <summary>
        /// The separator used to join the path elements.
        /// </summary>
        public static readonly string PathElementSeparator = ":";

        /// <summary>
        /// The resource name to use for terminals that have no path attached.
        /// </summary>
        private const string NoPropertyPathTerminalDocumentationResourceName = "NoPropertyPath";

        private NIFieldAccessPolicies _actionBacking;

        private PropertyItem _propertyBacking;

        /// <summary>
        /// Default constructor for reflection use.
        /// </summary>
        protected PropertyItemTerminal()
        {
        }

        /// <summary>
        /// Constructor for use by PropertyItemTerminalFactory.
        /// </summary>
        /// <param name="identifier">The unique string identifier for this terminal within the owner's TerminalIdentifierMap.</param>
        /// <param name="hotspot">The hotspot.</param>
        protected PropertyItemTerminal(string identifier, SMPoint hotspot)
            : base(identifier, hotspot)
        {
        }

        #region IXmlPersistableElement Members

        /// <summary>
        /// Xml element name for this instance of IXmlPersistableElement.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(PropertyItemTerminal.PropertyItemTerminalName, XmlNamespaces.MocCommon);
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Method used to create an IXmlPersistableElement from its Xml
        /// </summary>
        /// <param name="elementCreateInfo">This Xml</param>
        /// <returns>The created PropertyItemTerminal</returns>
        [XmlParserFactoryMethod(PropertyItemTerminalName, XmlNamespaces.MocCommon)]
        public static PropertyItemTerminal CreatePropertyItemTerminal(IElementCreateInfo elementCreateInfo)
        {
            PropertyItemTerminal terminal = new PropertyItemTerminal();
            terminal.Initialize(elementCreateInfo);
            return terminal;
        }

        /// <summary>
        /// Creates new PropertyItemTerminal
        /// </summary>
        /// <param name="identifier">The unique string identifier for this terminal within the owner's TerminalIdentifierMap.</param>
        /// <param name="hotspot">The terminal hotspot.</param>
        /// <returns>the New PropertyItemTerminal</returns>
        public static PropertyItemTerminal CreatePropertyItemTerminal(string identifier, SMPoint hotspot)
        {
            PropertyItemTerminal terminal = new PropertyItemTerminal(identifier, hotspot);
            terminal.Initialize(ElementCreateInfo.ForNew);
            return terminal;
        }

        #endregion

        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="info">The information needed to initialize this instance.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            this.Action = NIFieldAccessPolicies.Read;
        }

        /// <summary>
        /// Gets or sets the ValriTor for this terminal.
        /// </summary>
        /// <remarks>
        /// If the Type has changed as a result of calling this setter, UpdateTypeAppearanceDependencies will be called to update dependent appearances.
        /// </remarks>
        public override ValriTor DataType
        {
            get { return base.DataType; }
            set
            {
                if (!base.DataType.Equals(value))
                {
                    base.DataType = value;
                    this.PropertyNode?.UpdateTypeAppearanceDependencies();
                }
            }
        }

        #region Host Values

        /// <summary>
        /// The element property symbol registered for the "Path" property, which describes what member we will bind to.
        /// </summary>
        // Declared before PathElementMemberKindsProperty: the properties are written in the order they are declared, and the
        // member kinds are set on the path already read.
        public static readonly PropertySymbol PathProperty = Element.ExposeStaticProperty<PropertyItemTerminal>(
            "Path",
            (obj) => obj.Property,
            PathPropertySetter,
            new PropertySerializer(),
            null);

        /// <summary>
        /// Only the path is taken from the parsed item; the terminal's existing options and other
        /// data on its PropertyItem are kept.
        /// </summary>
        private static void PathPropertySetter(PropertyItemTerminal obj, object value)
        {
            PropertyItem item = obj.Property;
            item.Path = ((PropertyItem)value).Path;
            obj.Property = item;
        }

        /// <summary>
        /// The element property symbol registered for the "PathElementMemberKinds" property, which is used by XML parsing to set PathElement's MemberKind value.
        /// </summary>
        public static readonly PropertySymbol PathElementMemberKindsProperty = Element.ExposeStaticProperty<PropertyItemTerminal>(
        "PathElementMemberKinds",
        (obj) => obj.Property,
        PathElementMemberKindSetter,
        new PropertyMemberKindsSerializer(),
        null);

        /// <summary>
        /// Rebuilds the path keeping each element's declaring type, member and name, replacing only
        /// the member kind. It assumes the current path has at least as many elements as the kinds
        /// list, because ElementAt throws once the count runs past the path. Extra path elements
        /// beyond the list are dropped from the new path.
        /// </summary>
        private static void PathElementMemberKindSetter(PropertyItemTerminal propertyItemTerminal, object value)
        {
            PropertyItem item = propertyItemTerminal.Property;
            List<ValriTorKind> memberKinds = (List<ValriTorKind>)value;
            int count = 0;
            var newPathElements = new List<PropertyPathElement>();
            foreach (var memberKind in memberKinds)
            {
                // Positional pairing: the nth parsed kind goes onto the nth existing element, so
                // the Path property must already be set before member kinds are applied.
                PropertyPathElement oldElement = item.Path.ElementAt(count);
                PropertyPathElement newElement = new PropertyPathElement(oldElement.DeclaringType, oldElement.Member, oldElement.MemberName, memberKind);
                newPathElements.Add(newElement);
                count++;
            }
            // PropertyItem is handled as a value that is read, changed, then assigned back, so the
            // Property setter runs and the change is enlisted in the transaction.
            item.Path = new PropertyPath(newPathElements);
            propertyItemTerminal.Property = item;
        }

        #region Serialization

        internal sealed class PropertyMemberKindsSerializer : BaseMocCommonPropertySerializer
        {
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out Object value)
            {
                string pathString = DataValueSerializer.UnescapeStringFromXmlContent(parser.PropertyValue);
                value = ParseDelimitedMemberKinds(pathString);

                return true;
            }

            // internal for testability
            internal static List<ValriTorKind> ParseDelimitedMemberKinds(string inputString)
            {
                var memberKinds = new List<ValriTorKind>();
                StringBuilder memberKindNameBuilder = new StringBuilder();

                using (StringReader reader = new StringReader(inputString))
                {
                    int chr;
                    while ((chr = reader.Read()) != -1)
                    {
                        if (chr == ':')
                        {
                            // Enum.Parse throws on an unknown name, so a bad kind in the middle of
                            // the list fails the whole parse.
                            var memberKind = (ValriTorKind)Enum.Parse(typeof(ValriTorKind), memberKindNameBuilder.ToString());
                            memberKinds.Add(memberKind);
                            memberKindNameBuilder.Clear();
                        }
                        else
                        {
                            memberKindNameBuilder.Append((char)chr);
                        }
                    }
                }

                // last member kind will not have the trailing ":"
                if (Enum.TryParse(memberKindNameBuilder.ToString(), out ValriTorKind lastMemberKind))
                {
                    memberKinds.Add(lastMemberKind);
                }

                return memberKinds;
            }

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, Object value)
            {
                // Written as kinds joined by the separator, for example "Property:Field", then
                // escaped for XML content.
                generator.WriteValue(DataValueSerializer.EscapeStringForXmlContent(GenerateDelimitedMemberKinds((PropertyItem)value)));
            }

            public override bool AreEqual(Object sourceValue, Object targetValue)
            {
                if (sourceValue is PropertyItem && targetValue is PropertyItem)
                {
                    var sourcePropertyItem = (PropertyItem)sourceValue;
                    var targetPropertyItem = (PropertyItem)targetValue;

                    // Compares only the member kinds element by element; names and declaring types
                    // are ignored here and handled by the Path serializer.
                    return sourcePropertyItem.Path.Select(p => p.MemberKind).SequenceEqual(targetPropertyItem.Path.Select(p => p.MemberKind));
                }

                return false;
            }

            internal static string GenerateDelimitedMemberKinds(PropertyItem value)
            {
                StringBuilder sb = new StringBuilder();
                var item = value;
                foreach (var element in item.Path)
                {
                    ValriTorKind kind = element.MemberKind;
                    sb.Append(kind);
                    sb.Append(PropertyItemTerminal.PathElementSeparator);
                }

                // Removes the separator appended after the last kind; when the path is empty
                // nothing was appended, so the guard keeps the length from going negative.
                if (item.Path.Any())
                {
                    // trim last ":"
                    sb.Length -= 1;
                }

                return sb.ToString();
            }
        }

        #endregion


        /// <summary>
        /// Gets the owning node.
        /// </summary>
        public BasePropertyNode PropertyNode
        {
            get { return (BasePropertyNode)this.Owner; }
        }

        /// <summary>
        /// Gets or sets whether the terminal can output or input.
        /// </summary>
        public override Direction Direction
        {
            get { return base.Direction; }
            // Input maps to Write, and every other direction maps to Read, so Reset can only be
            // set through Action.
            set { SetActionAndDirection(value == Direction.Input ? NIFieldAccessPolicies.Write : NIFieldAccessPolicies.Read, value); }
        }

        /// <summary>
        /// What action does this property terminal do / how is it directed?
        /// </summary>
        public NIFieldAccessPolicies Action
        {
            // Each action maps to exactly one direction. Reset has no wire direction, so it gets
            // Direction.Unknown. Combined flag values throw, so only a single action is ever
            // stored.
            get { return _actionBacking; }
            set
            {
                Direction direction;
                switch (value)
                {
                    case NIFieldAccessPolicies.Read:
                        direction = Direction.Output;
                        break;
                    case NIFieldAccessPolicies.Write:
                        direction = Direction.Input;
                        break;
                    case NIFieldAccessPolicies.Reset:
                        direction = Direction.Unknown;
                        break;
                    default:
                        throw new InvalidOperationException("Invalid FieldAccessPolicy for property item");
                }
                SetActionAndDirection(value, direction);
            }
        }

        /// <summary>
        /// Helper method to set the action and direction in a single transaction.
        /// </summary>
        /// <param name="action">Action for the terminal.</param>
        /// <param name="direction">Direction for the action.</param>
        private void SetActionAndDirection(NIFieldAccessPolicies action, Direction direction)
        {
            // The action is enlisted in the transaction only when it changes, so undo restores the
            // old value through the callback. Direction is still pushed to the base on every call.
            if (action != _actionBacking)
            {
                NIFieldAccessPolicies oldAction = _actionBacking;
                _actionBacking = action;
                this.TransactionRecruiter.EnlistPropertyItem(this, nameof(Action), oldAction, _actionBacking,
                    delegate (NIFieldAccessPolicies value, TransactionItemCallbackReason reason)
                    {
                        _actionBacking = value;
                    }, TransactionHints.Semantic);
            }

            bool directionHasChanged = base.Direction != direction;

            base.Direction = direction;

            // Moves the terminal to the node's left edge (x = 0) for inputs and to the right edge
            // (x = node width) otherwise. This happens only on a real direction change and only
            // once the terminal has an owner.
            if (directionHasChanged && this.PropertyNode != null)
            {
                this.SetHotspotX(direction == Direction.Input ? 0 : this.PropertyNode.Width);
            }
        }

        /// <summary>
        /// Gets the top path element's type.
        /// </summary>
        public ValriTor OwnerDeclaringType => this.PropertyNode.OwnerDeclaringType;

        /// <summary>
        /// What are the allowed actions for this property terminal.
        /// based on permissions and whether it is resettable etc.
        /// </summary>
        public NIFieldAccessPolicies PossibleActions
        {
            get
            {
                // If the member does not resolve, all three actions are offered, because nothing
                // can yet be ruled out.
                var propType = Property.GetMember(this.OwnerDeclaringType);
                if (propType.IsUnset())
                {
                    return NIFieldAccessPolicies.Read | NIFieldAccessPolicies.Write | NIFieldAccessPolicies.Reset;
                }
                // Fields report their policy directly. Properties are reduced to Read and/or
                // Write, and Reset is never offered for a resolved property.
                if (propType.GetKind() != ValriTorKind.Property)
                {
                    return propType.GetFieldAccessPolicy();
                }
                var isReadableProperty = propType.IsReadableProperty();
                var isWritableProperty = propType.IsWritableProperty();
                if (isReadableProperty && isWritableProperty)
                {
                    return NIFieldAccessPolicies.Read | NIFieldAccessPolicies.Write;
                }
                if (isWritableProperty)
                {
                    return NIFieldAccessPolicies.Write;
                }
                if (isReadableProperty)
                {
                    return NIFieldAccessPolicies.Read;
                }
                // A property that is neither readable nor writable falls back to every action, the
                // same as an unresolved member.
                return NIFieldAccessPolicies.Read | NIFieldAccessPolicies.Write | NIFieldAccessPolicies.Reset;
            }
        }
        #endregion

        #region Property

        /// <summary>
        /// Gets the data backing for the Property property.  This is used so the Property can be created as a transactional API.
        /// </summary>
        public PropertyItem Property
        {
            get { return _propertyBacking; }
            set
            {
                // This is a reference or equality check on the item, so assigning an equal value
                // does not enlist a transaction entry.
                if (value == _propertyBacking)
                {
                    return;
                }

                var oldValue = _propertyBacking;
                _propertyBacking = value;

                this.TransactionRecruiter.EnlistPropertyItem(this, nameof(Property), oldValue, _propertyBacking,
                    delegate (PropertyItem enlistedValue, TransactionItemCallbackReason reason)
                    {
                        _propertyBacking = enlistedValue;
                    }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Property for Action
        /// </summary>
        public static readonly PropertySymbol ActionProperty = Element.ExposeStaticProperty<PropertyItemTerminal>(
            nameof(Action),
            obj => obj.Action,
            delegate (PropertyItemTerminal obj, object value) { obj.Action = (NIFieldAccessPolicies)value; },
            PropertySerializers.CreateEnumSerializer<NIFieldAccessPolicies>(),
            NIFieldAccessPolicies.Read);

        /// <summary>
        /// Property that exposes the IsPlaceholder property
        /// </summary>
        public static readonly PropertySymbol IsPlaceholderProperty = Element.ExposeStaticProperty<PropertyItemTerminal>(
            "IsPlaceholderNodeForConversion",
            obj => obj.Property.Options.IsPlaceholder(),
            (obj, value) =>
            {
                // OR-ing in None when the value is false leaves the flag as it is, so this setter
                // can turn the placeholder flag on but never clear it.
                var item = obj.Property;
                item.Options |= ((bool)value) ? PropertyItemOptions.Placeholder : PropertyItemOptions.None;
                obj.Property = item;
            },
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Method that returns the Index of this Item In the PropertyItemTerminalsInSemanticOrder List in Base Property Node
        /// </summary>
        public int ItemIndexInSemanticOrder => this.PropertyNode.PropertyItemTerminalsInSemanticOrder.ToList().IndexOf(this);

        #endregion Property

        #region Initialization

        /// <summary>
        /// Registers Direction as an output-serializable property for this type, so the saved
        /// direction goes with the terminal.
        /// </summary>
        static PropertyItemTerminal()
        {
            // Set the direction of the wire appropriately
            WireableTerminal.DirectionProperty.OverrideMetadata(new SerializablePropertySymbolMetadata(PropertySymbolAttributes.OutputSerializableProperty), typeof(PropertyItemTerminal));
        }

        /// <summary>
        /// Initializes the action (and direction) of the property item terminal
        /// </summary>
        /// <param name="typeServiceQueryable">ITypeServiceQueryable context (ICompositionHost)</param>
        /// <param name="instanceDataType">DataType of the property</param>
        /// <param name="message">The message for this terminal. Can be used to determine if the property type is read only etc.</param>
        /// <param name="defaultAction">The action to use if the message doesn't force an action based on the property's behavior</param>
        public void InitializeAction(ITypeServiceQueryable typeServiceQueryable, ValriTor instanceDataType, DfirMessage message, NIFieldAccessPolicies defaultAction)
        {
            // the reason for this special list is that there are permission messages that we do not want
            // to ignore as well those permissions must be heard only for instance data
            // for example a file instance data is readable but permissions for ByRef deny read/write
            if (message != null &&
                message != PropertyNodeSpecificUserMessages.PropertyIsWriteOnly &&
                message != PropertyNodeSpecificUserMessages.PropertyIsReadOnly &&
                message != PropertyNodeSpecificUserMessages.PropertyIsNotResettable)
            {
                // Ignore the message
                this.Action = defaultAction;
                // Any message other than the three permission messages, or no message at all,
                // makes the terminal use the caller's default action unchanged.
                return;
            }

            // In this case we take the advice offered by the message
            if (!InitializeActionUsingTypeBehaviorService(typeServiceQueryable, instanceDataType, message, defaultAction))
            {
                Action = GetValidDefaultActionForTerminal(instanceDataType, message, defaultAction);
            }
        }

        private bool InitializeActionUsingTypeBehaviorService(ITypeServiceQueryable typeServiceQueryable, ValriTor instanceDataType, DfirMessage message, NIFieldAccessPolicies defaultAction)
        {
            // Only the first registered type behavior is consulted. If typeServiceQueryable is
            // null, the lookup is skipped and the method returns false.
            var typeBehavior = typeServiceQueryable?.QueryTypeService<IPropertyNodeTypeBehavior>(instanceDataType).FirstOrDefault();
            if (typeBehavior != null)
            {
                var preferredAction = typeBehavior.GetPreferredTerminalDirection(Property, instanceDataType);
                // When the behavior returns all three flags together, it means "no preference",
                // and the decision falls through to the member-based rules.
                if (preferredAction != (NIFieldAccessPolicies.Read | NIFieldAccessPolicies.Write | NIFieldAccessPolicies.Reset))
                {
                    this.Action = preferredAction;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the default action when the member permits it. Otherwise it chooses Read, then
        /// Write, then Reset, in that order of preference.
        /// </summary>
        private NIFieldAccessPolicies GetValidDefaultActionForTerminal(ValriTor instanceDataType, DfirMessage message, NIFieldAccessPolicies defaultAction)
        {
            // The message tells us that we should change the action.
            var member = Property.GetMember(instanceDataType);
            // Must have a properly resolved type
            if (member.IsUnset())
            {
                // We'll assume the default is correct for now. will get corrected later once terminal is hooked up and has valid path
                return defaultAction;
            }

            bool readable;
            bool writeable;
            bool resettable = false;
            // For properties, only Read and Write defaults are kept, and only when that access is
            // allowed. A Reset default on a property always falls through to the readable/writable
            // choice.
            if (member.GetKind() == ValriTorKind.Property)
            {
                readable = member.IsReadableProperty();
                // Bug - received message for write action on read only property
                // If we our default guess of the action was to write and it is already write only - don't change it to read action
                // under trust and permissions - terminal does not want to get changed to read because of permissions
                if (readable && defaultAction == NIFieldAccessPolicies.Read)
                {
                    return defaultAction;
                }

                writeable = member.IsWritableProperty();
                // Bug - received message for read action on write only property
                // similar to above case
                if (writeable && defaultAction == NIFieldAccessPolicies.Write)
                {
                    return defaultAction;
                }
            }
            else
            {
                // If we our default guess of the action is valid for the field as per the permission/type of the field - don't change it
                if ((member.GetFieldAccessPolicy() & defaultAction) != NIFieldAccessPolicies.None)
                {
                    return defaultAction;
                }

                readable = member.IsReadableField();
                writeable = member.IsWritableField();
                resettable = member.IsResettableField();
            }

            // In most cases, we can safely assume that since field permissions were denied, we can set our action to whats permitted
            if (readable)
            {
                return NIFieldAccessPolicies.Read;
            }

            if (writeable)
            {
                return NIFieldAccessPolicies.Write;
            }

            if (resettable)
            {
                return NIFieldAccessPolicies.Reset;
            }

            // Reached when the member permits no action at all, including any property that is
            // neither readable nor writable.
            throw new InvalidOperationException("Invalid field on property item");
        }
        #endregion Initialization

        #region Serialization

        private sealed class PropertySerializer : BaseMocCommonPropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, Object value)
            {
                generator.WriteValue(EscapePath((PropertyItem)value));
            }

            private static string EscapePath(PropertyItem property)
            {
                PropertyPath path = property.Path;
                if (path == null || !path.Any())
                {
                    return string.Empty;
                }

                // encode each atoms before writing
                StringBuilder sb = new StringBuilder();
                // Inside a member name, ':' is written as "\:" and '\' as "\\", so the unescaped
                // ':' stays reserved for separating path elements. For example, the names a:b and
                // c are saved as "a\:b:c".
                foreach (var atom in path.Select(element => element.MemberName))
                {
                    for (int i = 0; i < atom.Length; i++)
                    {
                        char c = atom[i];
                        switch (c)
                        {
                            case ':':
                                sb.Append("\\:");
                                break;
                            case '\\':
                                sb.Append("\\\\");
                                break;
                            default:
                                sb.Append(c);
                                break;
                        }
                    }
                    sb.Append(PathElementSeparator[0]);
                }
                // Drops the final separator. The path is non-empty here, so the builder always
                // holds at least one character.
                sb.Length--;

                return DataValueSerializer.EscapeStringForXmlContent(sb.ToString());
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out Object value)
            {
                var pathAtoms = UnescapePath(parser.PropertyValue);
                value = new PropertyItem(pathAtoms);

                return true;
            }

            /// <summary>
            /// Unescape the property path based on mnemonics in xml file
            /// </summary>
            /// <param name="path">Path atom items</param>
            /// <returns>Unescaped List of path elements</returns>
            private static IEnumerable<string> UnescapePath(string path)
            {
                string unescapedPath = DataValueSerializer.UnescapeStringFromXmlContent(path);
                var result = new List<string>();
                // An empty or missing value gives an empty list; otherwise the result always has
                // at least one atom.
                if (string.IsNullOrEmpty(unescapedPath))
                {
                    return result;
                }

                // Scan through the text character by character unescaping ':' and '\' as needed, copying the
                // resulting characters into separate atoms.
                StringBuilder pathAtomText = new StringBuilder();
                using (StringReader reader = new StringReader(unescapedPath))
                {
                    int chr;
                    while ((chr = reader.Read()) != -1)
                    {
                        if (chr == ':')
                        {
                            // Parsed an un-escaped ':' reference separator.  Copy the atom and reset.
                            result.Add(pathAtomText.ToString());
                            pathAtomText.Clear();
                        }
                        else
                        {
                            // an escaped character, either '\\' or '\:'.  Skip the '\' and read the next character.
                            if (chr == '\\')
                            {
                                // A trailing lone '\' makes Read return -1, which is then appended
                                // as the character U+FFFF.
                                chr = reader.Read();
                            }

                            pathAtomText.Append((char)chr);
                        }
                    }
                }

                // were there any terminating characters left to add to a path atom?
                result.Add(pathAtomText.ToString());

                return result;
            }

            /// <summary>
            /// Method to check if two property items have the same name
            /// 
            /// Bug 906461
            /// 
            /// When type mismatches are free, permissions are the last piece of the terminal resurrection in compiled upgrades puzzle. This bug results when:
            /// - a direct property node has a permission failure on its property node, causing it to resolve to another property node type, and the other property node has the same property path
            /// - any type mismatch-free upgrade (causing different resurrection of code values) that fails due to permissions for other, perhaps totally unrelated reasons. The nonresurrablility is exactly how we found it.
            /// If something like a permtest fails on a upgrade, re-run compiled upgrades source comparison tests.
            /// 
            /// For the bug, essentially, because the node got converted to an equals node (and its port changed), equal operations were introduced by compiled upgrades, and source comparison failed. This was handled by the callback writers, which resurrect terminals from parent ids.  They currently resurrect by terminal Names, so this bug can not be fully fixed, at least until the callback writer is changed.  This is why property path, instead of name, is used for name comparison.
            /// </summary>
            public override bool AreEqual(Object sourceValue, Object targetValue)
            {
                if (sourceValue is PropertyItem && targetValue is PropertyItem)
                {
                    var sourcePropertyItem = (PropertyItem)sourceValue;
                    var targetPropertyItem = (PropertyItem)targetValue;
                    // Compares the string forms of the paths, so member kinds and other item data
                    // do not affect equality here.
                    return sourcePropertyItem.Path.ToString() == targetPropertyItem.Path.ToString();
                }
                return false;
            }

            /// <summary>
            /// Perform a deep copy of the value stored by the specified property for the owner.
            /// </summary>
            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                // Copies the path's elements into a new list, giving the copy its own list of
                // elements. A null value copies to null and still counts as success.
                var storedValue = owner.GetPropertyValue(symbol);
                if (!(storedValue is PropertyItem))
                {
                    copiedValue = null;
                    return true;
                }

                var item = (PropertyItem)storedValue;
                if (item.Path != null)
                {
                    item.Path = new PropertyPath(item.Path.ToList());
                }

                copiedValue = item;
                return true;
            }
        }

        #endregion Serialization

        /// <summary>
        /// Returns the display name of this element
        /// </summary>
        public string DisplayName
        {
            // Display names use localizable member display names, while the documentation created
            // for the node uses raw member names in the node's name format.
            get { return CreateDocumentation(FieldNameFormat.Localizable, e => e.MemberDisplayName).Name; }
        }

        /// <summary>
        /// Creates the terminal documentation.
        /// </summary>
        /// <returns><see cref="IDocumentation"/> of the terminal.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            return CreateDocumentation(this.PropertyNode.NameFormat, e => e.MemberName);
        }

        /// <summary>
        /// Creates the terminal documentation.
        /// </summary>
        /// <returns><see cref="IDocumentation"/> of the terminal.</returns>
        private IDocumentation CreateDocumentation(FieldNameFormat format, Func<PropertyPathElement, String> getPropertyPathElementName)
        {
            // cheaper to check for path existence without trying to get resource from provider
            if (!Property.HasPath())
            {
                var noPropertyPathResourceKey = ResourceBasedDocumentation.GetResourceBaseName(this) + "_" + NoPropertyPathTerminalDocumentationResourceName;
                return ResourceBasedDocumentation.Retrieve(Host, this, noPropertyPathResourceKey);
            }

            // if host's not there we may be in VI Editor property dialog
            if (Host == null)
            {
                // name the terminal after the path
                // NOTE!  If we don't put the path, the name is ""
                return new Documentation { Name = Property.Path.ToString(), InstanceName = Property.Path.ToString() };
            }

            // to get actual inline property path elements ( gets member display names )
            var pathElementList = new List<string>(this.Property.Path.Count);

            // to get path elements from TypeAssetProvider ( gets user defined names if present )
            var pathProviderList = new List<string>(this.Property.Path.Count);

            ITypeAssetProvider taProvider = null;
            // This is the 1-based length of the path prefix handed to the provider lookup, so each
            // element is resolved against its own prefix.
            int taERIndex = 1;
            // go through all members in the path
            foreach (var element in this.Property.Path)
            {
                // trim path to work with last type asset provider
                var memberAssetProvider = this.Property.Path.Take(taERIndex).GetTypeAssetProviderForPath(Host, this);

                // if provider field was never set because of problems loading declaring type for the first element in path
                // ( that is only the case when vi is lvclass, try to fetch type asset again after each member
                // that has declaring type thats not set
                if (memberAssetProvider != taProvider)
                {
                    taProvider = memberAssetProvider;
                    pathProviderList.Clear();
                }

                string elementName = getPropertyPathElementName(element);
                pathProviderList.Add(elementName);

                if (taProvider != null)
                {
                    // GEt documentation from asset provider ( could show user defined name and/or description )
                    // for current path element
                    var documentation = taProvider.GetFieldDocumentation(pathProviderList, format);

                    // append to path
                    pathElementList.Add(!string.IsNullOrEmpty(documentation.Documentation.Name) ? documentation.Documentation.Name : elementName);
                }
                else
                {
                    pathElementList.Add(elementName);
                }
                taERIndex++;
            }

            // join path and add to docs
            var sPath = PropertyPath.JoinStringsAsPath(pathElementList);
            return new Documentation { Name = sPath, InstanceName = sPath };
        }


        /// <summary>
        /// Gets the context help for the property terminal.
        /// </summary>
        /// <returns><see cref="String"/> representing the context help associated with this terminal.</returns>
        public string GetContextHelp()
        {
            // Without a path or a host, no help is available and an empty string is returned.
            if (!Property.HasPath() || Host == null)
            {
                return string.Empty;
            }

            // to get actual inline property path elements
            var pathElementList = new List<string>(this.Property.Path.Count);

            ITypeAssetProvider taProvider = null;
            int taERIndex = 1;
            string contextHelp = string.Empty;

            // go through all members in the path
            foreach (var element in Property.Path)
            {
                // trim path to work with last type asset provider
                var memberAssetProvider = this.Property.Path.Take(taERIndex).GetTypeAssetProviderForPath(Host, this);
                // If no provider is found for this prefix, memberAssetProvider is null, and that
                // null is used as the receiver of this extension-method call.
                var contextHelpService = memberAssetProvider.GetPropertyNodeContextHelpService();

                // if provider field was never set because of problems loading declaring type for the first element in path
                // ( that is only the case when vi is lvclass, try to fetch type asset again after each member
                // that has declaring type thats not set
                if (memberAssetProvider != taProvider)
                {
                    taProvider = memberAssetProvider;
                    pathElementList.Clear();
                }

                pathElementList.Add(element.MemberDisplayName);

                var elementHelp = contextHelpService?.GetFieldContextHelp(pathElementList);
                // Help is taken from the deepest element that has any, so later path elements
                // override earlier ones.
                if (!String.IsNullOrEmpty(elementHelp))
                {
                    contextHelp = elementHelp;
                }

                taERIndex++;
            }

            return contextHelp;
        }

        /// <summary>
        /// Get a formatted script resource representing the resulting code mapping.
        /// </summary>
        /// <param name="paletteIdentifier">The name of the palette the parent terminal is located on.</param>
        /// <returns>A string containing the merge script represented by this terminal.</returns>
        protected override string GetMergeScript(string paletteIdentifier)
        {
            using (AcquireModelReadLock())
            {
                // The provider is looked up for the whole path under a read lock. If no provider
                // is found, the result is null.
                ITypeAssetProvider assetProvider = this.Property.Path.GetTypeAssetProviderForPath(Host, this);
                return assetProvider?.GetMergeScriptForField(this.Property.Path.Select(e => e.MemberName), paletteIdentifier);
            }
        }
    }
}
