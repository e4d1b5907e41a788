/*
 * Keeps a serializable copy, on a class envoy, of settings read from the GTypeDefinition that the
 * envoy's ReferenceDefinition points at, so callers can answer member-function, appearance,
 * reference-restriction and icon questions from the cache. InitializeFromModel fills the fields
 * from the definition. After that, OnModelUpdate and the overridden change predicates inspect each
 * TransactionItem, and the matching Update methods copy only values that differ from the
 * definition and report whether anything changed. Member-function flags live in a dictionary keyed
 * by target name, which MemberFunctionsSerializer writes to and reads from nested XML elements.
 * The icon cache is a cloned Icon whose last component is this type's own template layer, stacked
 * on the layers already held.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A cache on the class Envoy of data from the GTypeDefinition in the Envoy's ReferenceDefintion
    /// </summary>
    public sealed class GTypeDefinitionCache : TypeDefinitionCache
    {
        /// <summary>
        /// Local name of the persisted element. The XmlParserFactoryMethod attribute on Create and
        /// the XmlElementName property both pair it with the MocCommon namespace, so all three must
        /// stay in step for saved files to load.
        /// </summary>
        internal const string ElementName = "TypeDefinitionCache";

        #region Static fields & properties

        /// <summary>
        /// Static TDC dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol MemberFunctionsPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(MemberFunctions),
            obj => obj.MemberFunctions,
            (obj, value) => obj.MemberFunctions = (IReadOnlyDictionary<string, MemberFunctionInfo>)value,
            new MemberFunctionsSerializer(),
            null,
            (PropertySymbolAttributes)128);

        /// <summary>
        /// Static TDC dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol TransferOverridesPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(TransferOverrides),
            obj => obj.TransferOverrides,
            (obj, value) => obj.TransferOverrides = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Static TDC dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol InheritIconFromParentPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(InheritIconFromParent),
            obj => obj.InheritIconFromParent,
            (obj, value) => obj.InheritIconFromParent = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Static GTypeDefinitionCache dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol RestrictReferencesOfThisClassTypePropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(RestrictReferencesOfThisClassType),
            _ => _.RestrictReferencesOfThisClassType,
            (_, value) => _.RestrictReferencesOfThisClassType = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Static GTypeDefinitionCache dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol RestrictReferencesOfDerivedTypesPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(RestrictReferencesOfDerivedTypes),
            _ => _.RestrictReferencesOfDerivedTypes,
            (_, value) => _.RestrictReferencesOfDerivedTypes = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Static GTypeDefinitionCache dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol PrimaryColorPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(PrimaryColor),
            _ => _.PrimaryColor,
            (_, value) => _.PrimaryColor = (SMColor)value,
            PropertySerializers.SMColorSerializer,
            StockTypeAssets.DefaultPrimaryColorOfClass);

        /// <summary>
        /// Static GTypeDefinitionCache dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol SecondaryColorPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(SecondaryColor),
            _ => _.SecondaryColor,
            (_, value) => _.SecondaryColor = (SMColor)value,
            PropertySerializers.SMColorSerializer,
            StockTypeAssets.DefaultSecondaryColorOfClass);

        /// <summary>
        /// Static GTypeDefinitionCache dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol WirePatternPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(WirePattern),
            _ => _.WirePattern,
            (_, value) => _.WirePattern = (TypeDefinitionWirePattern)value,
            PropertySerializers.CreateEnumSerializer<TypeDefinitionWirePattern>(),
            TypeDefinitionWirePattern.Default);

        /// <summary>
        /// Static GTypeDefinitionCache dynamic property symbol
        /// </summary>
        public static readonly PropertySymbol ResizeDirectionsPropertySymbol = Element.ExposeStaticProperty<GTypeDefinitionCache>(
            nameof(ResizeDirections),
            _ => _.ResizeDirections,
            (_, value) => _.ResizeDirections = (ResizeDirections)value,
            PropertySerializerHelpers.CreateSerializerForEnum<ResizeDirections>(),
            NationalInstruments.SourceModel.ResizeDirections.None);

        #endregion

        #region Private Helper Structs

        /// <summary>
        /// Per-member snapshot of the flags the cache answers queries from. As a struct it is
        /// copied into and out of the dictionary by value, so changing a retrieved copy does not
        /// change the cache.
        /// </summary>
        private struct MemberFunctionInfo
        {
            public MemberFunctionInfo(TypeDefinitionMemberFunction memberFunction)
            {
                InlineIntoCaller = memberFunction.InlineIntoCaller;
                MustOverride = memberFunction.MustOverride;
                MustCallParent = memberFunction.OverridesMustCallParent;

                // If there is no selected call target, or it has no qualified target, the type is
                // stored as BindingKeyword.Empty. GetModelDefinitionTypeAttributeValue and
                // GetMemberFunctionModelDefinitionType also return that value for absent data.
                if (memberFunction.SelectedMethodCallTarget?.QualifiedTarget is null)
                {
                    ModelDefinitionType = BindingKeyword.Empty;
                }
                else
                {
                    ModelDefinitionType = memberFunction.SelectedMethodCallTarget.QualifiedTarget.ModelDefinitionType;
                }
            }

            public bool InlineIntoCaller { get; set; }

            public bool MustOverride { get; set; }

            public bool MustCallParent { get; set; }

            public BindingKeyword ModelDefinitionType { get; set; }
        }

        /// <summary>
        /// Persists the MemberFunctions dictionary as a wrapper element holding one MemberFunction
        /// child per entry, each with its flags as attributes. TryParse rebuilds the dictionary
        /// from those attributes.
        /// </summary>
        private sealed class MemberFunctionsSerializer : BaseMocCommonPropertySerializer
        {
            private const string MemberFunctionElementName = "MemberFunction";
            private const string MemberFunctionNameAttributeName = "Name";
            private const string MemberFunctionInlineIntoCallerAttributeName = "InlineIntoCaller";
            private const string MemberFunctionMustOverrideAttributeName = "MustOverride";
            private const string MemberFunctionMustCallParentAttributeName = "MustCallParent";
            private const string MemberFunctionBindingKeyword = "ModelDefinitionType";

            /// <summary>
            /// Writes nothing for a null or empty dictionary, so no wrapper element appears in the
            /// output for a type without member functions.
            /// </summary>
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                if (value == null)
                {
                    return;
                }

                var memberFunctions = (IReadOnlyDictionary<string, MemberFunctionInfo>)value;
                if (!memberFunctions.Any())
                {
                    return;
                }

                var writer = generator.Generator.XmlWriter;
                // The wrapper element name is the nested-element prefix plus the symbol name. It
                // is written in the symbol's namespace only when that namespace is non-empty.
                if (!string.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName))
                {
                    writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name, symbol.FullyQualifiedName.NamespaceName);
                }
                else
                {
                    writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name);
                }

                // sort the keys so that we always generate the list in the same order
                foreach (var kvp in memberFunctions.OrderBy(entry => entry.Key))
                {
                    // Ordering by key makes the output independent of dictionary enumeration
                    // order. For example, keys "Read" and "Init" are always written Init first,
                    // which keeps saved files stable between saves.
                    GenerateMemberFunctionElement(writer, kvp.Key, kvp.Value);
                }

                // Closes the wrapper element opened above, after all children are written.
                writer.WriteEndElement();
            }

            private static void GenerateMemberFunctionElement(System.Xml.XmlWriter writer, string memberName, MemberFunctionInfo memberInfo)
            {
                writer.WriteStartElement(MemberFunctionElementName);

                writer.WriteAttributeString(MemberFunctionNameAttributeName, memberName);
                // Boolean.ToString writes "True" or "False". GetBooleanAttributeValue reads these
                // back with bool.TryParse, which ignores case.
                writer.WriteAttributeString(MemberFunctionInlineIntoCallerAttributeName, memberInfo.InlineIntoCaller.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(MemberFunctionMustOverrideAttributeName, memberInfo.MustOverride.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(MemberFunctionMustCallParentAttributeName, memberInfo.MustCallParent.ToString(CultureInfo.InvariantCulture));
                // Written with the keyword's own ToString; TryParse reads it back through
                // BindingKeyword.Parse.
                writer.WriteAttributeString(MemberFunctionBindingKeyword, memberInfo.ModelDefinitionType.ToString());

                writer.WriteEndElement();
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = parser.Owner.GetPropertyValue(symbol);

                // The current XML is loaded into a document. Its root is the wrapper element, and
                // its children are matched below.
                var doc = parser.Parser.XmlReader.LoadXDocumentAsReadOuterXml();
                // The children are looked up in the root's namespace, so a wrapper written with or
                // without a namespace is read consistently.
                var ns = doc.Root.Name.NamespaceName;
                var memberInfo = new Dictionary<string, MemberFunctionInfo>();
                foreach (var element in doc.Root.Elements(XName.Get(MemberFunctionElementName, ns)))
                {
                    var memberNameAttribute = element.Attribute(MemberFunctionNameAttributeName);
                    // A MemberFunction element with no Name attribute is skipped, because the name
                    // is the dictionary key.
                    if (memberNameAttribute?.Value != null)
                    {
                        var memberFunction = new MemberFunctionInfo
                        {
                            InlineIntoCaller = GetBooleanAttributeValue(element, MemberFunctionInlineIntoCallerAttributeName),
                            MustOverride = GetBooleanAttributeValue(element, MemberFunctionMustOverrideAttributeName),
                            MustCallParent = GetBooleanAttributeValue(element, MemberFunctionMustCallParentAttributeName),
                            ModelDefinitionType = GetModelDefinitionTypeAttributeValue(element, MemberFunctionBindingKeyword),
                        };

                        // Dictionary.Add throws if two elements carry the same Name value.
                        memberInfo.Add(memberNameAttribute.Value, memberFunction);
                    }
                }

                // An empty wrapper yields an empty dictionary here. GetMemberFunctionsFromModel
                // instead returns null when the model has no members, so callers must accept both
                // forms.
                value = memberInfo;
                return true;
            }

            /// <summary>
            /// Returns BindingKeyword.Empty when the attribute is missing. A present value goes
            /// straight to BindingKeyword.Parse.
            /// </summary>
            private BindingKeyword GetModelDefinitionTypeAttributeValue(XElement element, string attributeName)
            {
                var attribute = element.Attribute(attributeName);
                if (attribute?.Value != null)
                {
                    return BindingKeyword.Parse(attribute.Value);
                }

                return BindingKeyword.Empty;
            }

            /// <summary>
            /// A missing or unparsable attribute reads as false. For example, "True" gives true,
            /// while "yes" or an absent attribute gives false.
            /// </summary>
            private bool GetBooleanAttributeValue(XElement element, string attributeName)
            {
                var attribute = element.Attribute(attributeName);
                if (attribute?.Value != null)
                {
                    bool value = false;
                    if (bool.TryParse(attribute.Value, out value))
                    {
                        return value;
                    }
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Null means the model had no member functions or member properties. The query methods
        /// treat null the same as a missing key.
        /// </summary>
        private IReadOnlyDictionary<string, MemberFunctionInfo> _memberFunctions;

        /// <summary>
        /// Starts true to match the default given to InheritIconFromParentPropertySymbol.
        /// </summary>
        private bool _inheritIconFromParent = true;

        /// <summary>
        /// Xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            // Combines ElementName with the MocCommon namespace; this is the same pair the parser
            // factory attribute registers.
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            // Yields every compatibility entry from the base class first, then adds the MocCommon
            // namespace at VersionZero, so elements in either namespace are accepted when parsing.
            get
            {
                foreach (var namespaceCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return namespaceCompatibility;
                }

                yield return new ParsableNamespaceVersionCompatibility(XmlNamespaces.MocCommon, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Private, so instances come from the Create factory, which runs Initialize before the
        /// object is returned.
        /// </summary>
        private GTypeDefinitionCache()
        {
        }

        #region State


        /// <summary>
        /// Private, but reachable through the accessor lambdas of MemberFunctionsPropertySymbol,
        /// which is how the dynamic property system reads, writes and serializes it.
        /// </summary>
        private IReadOnlyDictionary<string, MemberFunctionInfo> MemberFunctions
        {
            get => _memberFunctions;
            set => _memberFunctions = value;
        }

        /// <summary>
        /// GType specialization of TransferOverrides.
        /// </summary>
        /// <remarks>
        /// Set as public independently for readability and to designate additional binding
        /// work is necessary.
        /// </remarks>
        public bool TransferOverrides { get; set; }

        /// <summary>
        /// InheritIconFromParent value.
        /// </summary>
        public bool InheritIconFromParent
        {
            get
            {
                return this._inheritIconFromParent;
            }

            set
            {
                // Skipping unchanged values keeps no-op writes out of the transaction record.
                if (value != this._inheritIconFromParent)
                {
                    bool oldValue = this._inheritIconFromParent;
                    this._inheritIconFromParent = value;
                    // The old and new values are enlisted with a callback that writes the field
                    // directly. Because the callback bypasses this setter, restoring a value does
                    // not enlist another item.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(InheritIconFromParent), oldValue, this._inheritIconFromParent, (d, _) => this._inheritIconFromParent = d, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Specifies that this "class" type's reference targets must belong to the same project as this type.
        /// </summary>
        /// <list type="table">
        /// <listheader>
        /// <term>Value</term><term>Reference Restriction</term>
        /// </listheader>
        /// <item><term><c>false</c></term><term>No restrictions</term></item>
        /// <item><term><c>true</c></term><term>Must be in same project</term></item>
        /// </list>
        public bool RestrictReferencesOfThisClassType { get; set; } = true;

        /// <summary>
        /// Specifies that all of this "class" type's derived types must reference targets belonging to the same project as the derived type.
        /// If the target is the base class, it's administrivial.
        /// </summary>
        /// <list type="table">
        /// <listheader>
        /// <term>Value</term><term>Parent Relationship Change Reference Requirement</term></listheader>
        /// </list>
        /// <item><term><c>false</c></term><term>None</term></item>
        /// <item><term><c>true</c></term><term>Reference must exist in the any child type's project, including the child type's project</term></item>
        public bool RestrictReferencesOfDerivedTypes { get; set; }

        /// <summary>
        /// Primary color
        /// </summary>
        public SMColor PrimaryColor { get; set; } = StockTypeAssets.DefaultPrimaryColorOfClass;
        /// <summary>
        /// Secondary Color
        /// </summary>
        public SMColor SecondaryColor { get; set; } = StockTypeAssets.DefaultSecondaryColorOfClass;
        /// <summary>
        /// Type Definition Wire Pattern.
        /// </summary>
        public TypeDefinitionWirePattern WirePattern { get; set; }

        /// <summary>
        /// Resize directions.
        /// </summary>
        public ResizeDirections ResizeDirections { get; set; }

        #endregion

        #region Factory Method

        /// <summary>
        /// Xml parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info.</param>
        /// <returns>GTypeDefinitionCache.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static GTypeDefinitionCache Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize must run before the cache is returned, because the parser hands it
            // element creation info.
            var cache = new GTypeDefinitionCache();
            cache.Initialize(elementCreateInfo);
            return cache;
        }

        #endregion

        /// <summary>
        /// Maps model transactions to the names of cache properties that changed, and returns them
        /// for the caller to act on. The HashSet removes duplicates: if several transactions change
        /// appearance, InheritParentTypeAppearancePropertyName is reported once.
        /// </summary>
        internal IEnumerable<string> OnModelUpdate(TransactionEventArgs e)
        {
            HashSet<string> updateReasons = new HashSet<string>();

            foreach (var transaction in e.Transactions)
            {
                // The icon reason is added only when the inherit flag really changed in the cache.
                // UpdateBaseIconLayers, as shown, returns true, so a real flag change reliably
                // adds MethodCallTargetCache.IconPropertyName.
                if (IsInheritIconFromParentChange(transaction))
                {
                    if (UpdateInheritIconFromParent())
                    {
                        if (UpdateBaseIconLayers())
                        {
                            updateReasons.Add(MethodCallTargetCache.IconPropertyName);
                        }
                    }
                }
                // The || short-circuits: if the primary color test succeeds, the secondary color
                // test is not evaluated for that transaction. Each test matches a single property
                // name, so one transaction can satisfy only one of them.
                if ((IsPrimaryColorChange(transaction) && UpdatePrimaryColor())
                    || (IsSecondaryColorChange(transaction) && UpdateSecondaryColor()))
                {
                    updateReasons.Add("TypeAppearanceProperty");
                    updateReasons.Add(InheritParentTypeAppearancePropertyName);
                }
                // A wire pattern change reports both its own name and the shared
                // appearance-inheritance name, as a color change does.
                if (IsWirePatternChange(transaction))
                {
                    if (UpdateWirePattern())
                    {
                        updateReasons.Add(nameof(WirePattern));
                        updateReasons.Add(InheritParentTypeAppearancePropertyName);
                    }
                }
            }
            return updateReasons;
        }


        /// <summary>
        /// The property names checked here and in the three predicates below are GTypeDefinition
        /// members. Transactions on any other element type never match.
        /// </summary>
        private bool IsInheritIconFromParentChange(TransactionItem transaction)
        {
            return transaction.TargetElement is GTypeDefinition && transaction.PropertyName == nameof(GTypeDefinition.InheritIconFromParent);
        }

        private bool IsPrimaryColorChange(TransactionItem transaction)
        {
            return transaction.TargetElement is GTypeDefinition && transaction.PropertyName == nameof(GTypeDefinition.PrimaryColor);
        }

        private bool IsSecondaryColorChange(TransactionItem transaction)
        {
            return transaction.TargetElement is GTypeDefinition && transaction.PropertyName == nameof(GTypeDefinition.SecondaryColor);
        }

        private bool IsWirePatternChange(TransactionItem transaction)
        {
            return transaction.TargetElement is GTypeDefinition && transaction.PropertyName == nameof(GTypeDefinition.WirePattern);
        }

        private bool UpdatePrimaryColor()
        {
            // The cast accepts null, which the following test handles, but it throws if
            // ReferenceDefinition is some other element type. The method returns true only when
            // the cached color actually differed and was replaced.
            var remoteTypeDef = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            if (remoteTypeDef != null && PrimaryColor != remoteTypeDef.PrimaryColor)
            {
                PrimaryColor = remoteTypeDef.PrimaryColor;
                return true;
            }
            return false;
        }

        private bool UpdateSecondaryColor()
        {
            // Same pattern as UpdatePrimaryColor, applied to the secondary color.
            var remoteTypeDef = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            if (remoteTypeDef != null && SecondaryColor != remoteTypeDef.SecondaryColor)
            {
                SecondaryColor = remoteTypeDef.SecondaryColor;
                return true;
            }
            return false;
        }

        private bool UpdateWirePattern()
        {
            // Same pattern for the wire pattern. It returns false when the definition is missing
            // or the value already matches.
            var remoteTypeDef = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            if (remoteTypeDef != null && WirePattern != remoteTypeDef.WirePattern)
            {
                WirePattern = remoteTypeDef.WirePattern;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the cache from the definition after the base class has initialized its own state.
        /// The icon is set up last, from the definition's icon.
        /// </summary>
        protected override void InitializeFromModel(Element model)
        {
            base.InitializeFromModel(model);

            GTypeDefinition typeDef = (GTypeDefinition)model;
            TransferOverrides = typeDef.TransferOverrides;
            RestrictReferencesOfThisClassType = typeDef.RestrictReferencesOfThisClassType;
            RestrictReferencesOfDerivedTypes = typeDef.RestrictReferencesOfDerivedTypes;
            // Builds a fresh dictionary, or null when the definition has no member functions and
            // no member properties.
            MemberFunctions = GetMemberFunctionsFromModel(typeDef);
            InitializeTypeAppearanceFromModel(typeDef);
            InitializeWirePatternFromModel(typeDef);
            ResizeDirections = typeDef.ResizeDirections;

            // Depends on the icon state at this point. If IconModel is still null, the icon cache
            // is cloned from the definition's icon rather than from an earlier cache.
            InitializeIconFromModel(typeDef);
        }

        private void InitializeTypeAppearanceFromModel(GTypeDefinition typeDefinition)
        {
            this.PrimaryColor = typeDefinition.PrimaryColor;
            this.SecondaryColor = typeDefinition.SecondaryColor;
        }

        private void InitializeWirePatternFromModel(GTypeDefinition typeDefinition)
        {
            this.WirePattern = typeDefinition.WirePattern;
        }

        /// <summary>
        /// Treats base-class data-type changes, plus the GType-specific ones below, as changes to
        /// the type's data type.
        /// </summary>
        protected override bool IsDataTypeChange(TransactionItem transaction)
        {
            if (base.IsDataTypeChange(transaction))
            {
                return true;
            }

            // On the definition itself, changes to the base type, friends, encapsulation or either
            // reference restriction count as data-type changes.
            bool retVal = transaction.TargetElement is GTypeDefinition
                && (transaction.PropertyName == nameof(GTypeDefinition.BaseType)
                || transaction.PropertyName == nameof(GTypeDefinition.Friends)
                || transaction.PropertyName == nameof(GTypeDefinition.Encapsulated)
                || transaction.PropertyName == nameof(GTypeDefinition.RestrictReferencesOfThisClassType)
                || transaction.PropertyName == nameof(GTypeDefinition.RestrictReferencesOfDerivedTypes));

            // On a member function, a change of owner or access scope also counts. The |= keeps
            // any match found earlier.
            retVal |= transaction.TargetElement is TypeDefinitionMemberFunction
                && (transaction.PropertyName == nameof(TypeDefinitionMemberFunction.Owner)
                || transaction.PropertyName == nameof(TypeDefinitionMemberFunction.AccessScope));

            // Renaming a member property counts as a data-type change too.
            retVal |= transaction.TargetElement is TypeDefinitionMemberProperty
                && (transaction.PropertyName == nameof(TypeDefinitionMemberProperty.MemberPropertyName));

            return retVal;
        }

        /// <summary>
        /// Switching TransferOverrides on the definition is handled as a must-override change, in
        /// addition to whatever the base class detects.
        /// </summary>
        protected override bool IsMustOverrideChange(TransactionItem transaction)
        {
            return base.IsMustOverrideChange(transaction)
                || (transaction.TargetElement is GTypeDefinition && transaction.PropertyName == GTypeDefinition.TransferOverridesPropertySymbol.Name);
        }

        /// <summary>
        /// A member function counts as changed when its owner or target changes, or when the
        /// definition's MemberFunctions collection changes. This drives UpdateMemberFunctions.
        /// </summary>
        protected override bool IsMemberFunctionChange(TransactionItem transaction)
        {
            return (transaction.TargetElement is TypeDefinitionMemberFunction
                    && (transaction.PropertyName == nameof(TypeDefinitionMemberFunction.Owner)
                    || transaction.PropertyName == nameof(TypeDefinitionMemberFunction.Target)))
                || (transaction.TargetElement is GTypeDefinition
                    && (transaction.PropertyName == nameof(GTypeDefinition.MemberFunctions)));
        }

        /// <summary>
        /// This method is called to check if the transaction is a setting change.
        /// If the transaction is a setting change then a string with the Setting name is returned; otherwise null is returned.
        /// GTypeDefinitionCache overrides this to add additional setting names for each setting that it handles.
        /// </summary>
        /// <param name="transaction">Transaction</param>
        /// <returns>Setting name if the transaction is a setting change: otherwise null</returns>
        protected override string CheckForSettingChange(TransactionItem transaction)
        {
            // This uses TypeDefinition, not GTypeDefinition, so any type definition whose changed
            // property carries one of these names qualifies.
            var target = transaction.TargetElement as TypeDefinition;
            if (target != null)
            {
                // Compares the property name with this cache's own property names. For example,
                // "ResizeDirections" returns "ResizeDirections", and any other name falls through
                // to null.
                switch (transaction.PropertyName)
                {
                    case nameof(RestrictReferencesOfThisClassType):
                        return nameof(RestrictReferencesOfThisClassType);
                    case nameof(RestrictReferencesOfDerivedTypes):
                        return nameof(RestrictReferencesOfDerivedTypes);
                    case nameof(ResizeDirections):
                        return nameof(ResizeDirections);
                }
            }

            return null;
        }

        /// <summary>
        /// This method cause the setting corresponding to the passed in property name. to be updated to be the latest value from the type definition
        /// If the property name does not have a corresponding setting then the function just returns.
        /// GTypeDefinitionCache overrides this to add additional setting names for each setting that it handles.
        /// </summary>
        /// <param name="changedProperties">A set of property names that describe which settings need to i.e. 'RestrictConnectionsPropertyName'</param>
        protected override void UpdateChangedSettings(HashSet<string> changedProperties)
        {
            // Each setting named in changedProperties is copied from the definition in its own
            // transaction. Names without a matching setting are ignored.
            GTypeDefinition typeDefinition = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;

            if (changedProperties.Contains(nameof(RestrictReferencesOfThisClassType)))
            {
                // The DeserializeAndSimpleUpdates purpose is shared with the other cache refreshes
                // in this class.
                TransactionManager.Transact("Update RestrictReferencesOfThisClassType", TransactionPurpose.DeserializeAndSimpleUpdates, () =>
                {
                    RestrictReferencesOfThisClassType = typeDefinition.RestrictReferencesOfThisClassType;
                });
            }
            if (changedProperties.Contains(nameof(RestrictReferencesOfDerivedTypes)))
            {
                TransactionManager.Transact("Update RestrictReferencesOfDerivedTypes", TransactionPurpose.DeserializeAndSimpleUpdates, () =>
                {
                    RestrictReferencesOfDerivedTypes = typeDefinition.RestrictReferencesOfDerivedTypes;
                });
            }
            if (changedProperties.Contains(nameof(ResizeDirections)))
            {
                TransactionManager.Transact("Update ResizeDirections", TransactionPurpose.DeserializeAndSimpleUpdates, () =>
                {
                    ResizeDirections = typeDefinition.ResizeDirections;
                });
            }
        }

        /// <summary>
        /// Is member function set as inlined into caller in the type-definition cache that corresponds to the source model template?
        /// </summary>
        /// <param name="memberName">Member name of the member function in question.</param>
        /// <returns>True/false.</returns>
        public bool IsMemberFunctionSetAsInlinedIntoCaller(string memberName)
        {
            // Returns false both when there is no dictionary and when the name is not a key. An
            // unknown member is therefore indistinguishable from one that is not inlined.
            if (MemberFunctions != null && MemberFunctions.TryGetValue(memberName, out var memberInfo))
            {
                return memberInfo.InlineIntoCaller;
            }
            return false;
        }

        /// <summary>
        /// Is member function marked as must override in the type-definition cache that corresponds to the source model template?
        /// </summary>
        /// <param name="memberName">Member name of the member function in question.</param>
        /// <returns>True/false.</returns>
        public bool IsMemberFunctionMarkedMustOverride(string memberName)
        {
            // Same lookup rule as above: a null dictionary or an unknown name gives false.
            if (MemberFunctions != null && MemberFunctions.TryGetValue(memberName, out var memberInfo))
            {
                return memberInfo.MustOverride;
            }
            return false;
        }

        /// <summary>
        /// Is member function marked 'must call parent' in the type-definition cache that corresponds to the source model template?
        /// </summary>
        /// <param name="memberName">Member name of the member function in question.</param>
        /// <returns>True/false.</returns>
        public bool IsMemberFunctionMarkedMustCallParent(string memberName)
        {
            // Same lookup rule again, this time for the must-call-parent flag.
            if (MemberFunctions != null && MemberFunctions.TryGetValue(memberName, out var memberInfo))
            {
                return memberInfo.MustCallParent;
            }
            return false;
        }

        /// <summary>
        /// Gets the member function target method names from the source model template.
        /// </summary>
        /// <returns>IEnumerable of existing member function names
        /// according to the source model template this cache was based upon.</returns>
        public IEnumerable<string> GetMemberFunctionNames()
        {
            // A null dictionary is returned as an empty sequence, so callers never receive null.
            if (MemberFunctions == null)
            {
                return Enumerable.Empty<string>();
            }

            // ToArray copies the keys, so the result is unaffected when UpdateMemberFunctions
            // later replaces the dictionary.
            return MemberFunctions.Keys.ToArray();
        }

        /// <summary>
        /// Gets the BindingKeyword from the cache.
        /// </summary>
        /// <param name="memberFunctionName">Member function name (key)</param>
        /// <returns>Binding keyword associated with the input member function name.</returns>
        public BindingKeyword GetMemberFunctionModelDefinitionType(string memberFunctionName)
        {
            // Returns BindingKeyword.Empty for a null dictionary or an unknown name, the same
            // value stored for members without a qualified target.
            if (MemberFunctions != null && MemberFunctions.TryGetValue(memberFunctionName, out var memberInfo))
            {
                return memberInfo.ModelDefinitionType;
            }
            return BindingKeyword.Empty;
        }

        /// <summary>
        /// Gets the GTypeDefinitionCache that corresponds to the parent of this type.
        /// </summary>
        /// <returns>The GTypeDefinitionCache for the parent of this type.</returns>
        public GTypeDefinitionCache GetParentCache()
        {
            //We can have Object<-Base<-Derived class hiearchy only for class hierarchy.
            //Hence we hit this code only for class objects.
            if (!DataType.IsClass() || !DataType.GetBaseType().IsClass())
            {
                return null;
            }

            // The parent is found by resolving the base type's qualified name in the scope of the
            // envoy's target. This cast throws if the target does not implement
            // IQualifiedScopeService.
            QualifiedName parentTypeName = DataType.GetBaseType().GetTypeDefinitionQualifiedName();
            // Only the first resolved envoy is used. If nothing resolves, the method returns null.
            Envoy parentEnvoy = ((IQualifiedScopeService)AssociatedEnvoy.Target).Scope.Resolve(parentTypeName).FirstOrDefault();
            if (parentEnvoy != null)
            {
                var parentCacheService = TypeDefinitionCacheService.GetCacheService(parentEnvoy);
                if (parentCacheService != null)
                {
                    // The as-cast returns null when the parent's cache is some other kind of
                    // TypeDefinitionCache.
                    return parentCacheService.TypeDefinitionCache as GTypeDefinitionCache;
                }
            }
            return null;
        }

        #region Icon Methods

        /// <summary>
        /// Does nothing unless the host supports object-oriented programming and the definition has
        /// an icon. Otherwise it builds an icon cache whose last layer is the definition's own icon
        /// template.
        /// </summary>
        internal void InitializeIconFromModel(GTypeDefinition typeDefinition)
        {
            if (typeDefinition.Host.IsObjectOrientedProgrammingSupported() && typeDefinition.Icon != null)
            {
                IconTemplateModel iconTemplateModel;
                float height;
                float width;
                // Size and the template model are read under the icon's model read lock. The
                // cloning below happens after the lock is released.
                using (typeDefinition.Icon.AcquireModelReadLock())
                {
                    height = typeDefinition.Icon.Model.Height;
                    width = typeDefinition.Icon.Model.Width;
                    var iconLayerProvider = typeDefinition.ReferencingEnvoy.QueryService<IIconLayerProvider>().FirstOrDefault();
                    Log.AssertIsNotNull(3316132892U, iconLayerProvider, "iconLayerProvider != null");
                    // The source model needs to know the name of the layer we will be adding to the Icon Cache.
                    iconTemplateModel = typeDefinition.Icon.GenerateIconTemplateModel(iconLayerProvider.TemplateLayerName);
                }
                Icon iconCache;
                // First build: the definition's icon is cloned and emptied, so the new template
                // layer becomes its only component.
                if (IconModel is null)
                {
                    iconCache = (Icon)MergeScript.CloneElement(typeDefinition.Icon);
                    // clean up icon cache to remove all child elements
                    iconCache.Model.RemoveAllChildren();
                }
                else
                {
                    // Rebuild: the existing cache is cloned. The asserts require it to hold only
                    // icon templates, with at least one present.
                    iconCache = (Icon)MergeScript.CloneElement(IconModel);
                    // clean up icon cache to remove all child elements except last one - which is icon background
                    Log.Assert(3614224685U, iconCache.Model.Components.OfType<IconTemplateModel>().Any(), "Must have at least 1 icon template");
                    Log.Assert(1179210380U, iconCache.Model.Components.FirstOrDefault(c => !(c is IconTemplateModel)) is null, "GType cached icon should only have icon templates");
                    // Drops the last component, so the new template layer added next takes that
                    // position. For example, [A, B, Old] becomes [A, B] and then [A, B, New].
                    iconCache.Model.RemoveChildAt(iconCache.Model.Components.Count() - 1);
                }
                // The template was generated under the provider's TemplateLayerName, so the layer
                // in the cache carries that name.
                iconCache.AddTemplateLayer(iconTemplateModel);
                Height = height;
                Width = width;
                IconModel = iconCache;
                // Width, height and IconModel are all set before the cached icon is invalidated,
                // so any regenerated image uses the new values.
                InvalidateCachedIcon();
            }
        }

        /// <summary>
        /// Both icon predicates need an Icon that is already in the model. They differ only in the
        /// property name: Image for the local layer, the provider's icon-layer property for the
        /// base layers.
        /// </summary>
        protected override bool IsLocalIconLayerChange(TransactionItem transaction)
        {
            var toCheck = transaction.TargetElement as Icon;
            return toCheck is not null && toCheck.State == ElementState.AddedToModel && transaction.PropertyName == nameof(NationalInstruments.SourceModel.Icon.Image);
        }

        protected override bool IsBaseIconLayerChange(TransactionItem transaction)
        {
            var toCheck = transaction.TargetElement as Icon;
            return toCheck is not null && toCheck.State == ElementState.AddedToModel && transaction.PropertyName == IconLayerProviderService.IconLayerPropertyName;
        }

        protected override bool UpdateLocalIconLayer()
        {
            // Splices the definition's current icon into the cache as its last layer and takes its
            // width and height. The method always returns true.
            var typeDefinition = (TypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            Icon localIconToSplice = typeDefinition.Icon;
            VisualModel visual = localIconToSplice.Model;
            float newWidth = visual.Width;
            float newHeight = visual.Height;
            // IconModel must already be set, because GenerateNewIconCacheWithLocalIcon clones it.
            Icon iconCache = GenerateNewIconCacheWithLocalIcon(localIconToSplice);
            Width = newWidth;
            Height = newHeight;
            IconModel = iconCache;
            InvalidateCachedIcon();
            // Enlists a property-changed notice for the icon-layer property on the envoy, so
            // listeners learn that the layers were replaced.
            AssociatedEnvoy.TransactionRecruiter.EnlistPropertyChanged(AssociatedEnvoy, IconLayerProviderService.IconLayerPropertyName);
            return true;
        }

        protected override bool UpdateBaseIconLayers()
        {
            // First() throws if the envoy has no GTypeDefinitionCacheService among its
            // IMethodCallTarget services.
            var typeDefinitionService = AssociatedEnvoy.QueryService<IMethodCallTarget>().OfType<GTypeDefinitionCacheService>().First();
            if (typeDefinitionService.BasicModelCache != null)
            {
                typeDefinitionService.InvalidateIconLayers();
                // The service's layers are invalidated first, so the IconModel copied here
                // reflects its refreshed state.
                IconModel = typeDefinitionService.IconModel;
                AssociatedEnvoy.TransactionRecruiter.EnlistPropertyChanged(AssociatedEnvoy, IconLayerProviderService.IconLayerPropertyName);
            }
            // Returns true even when BasicModelCache is null and nothing was refreshed.
            // OnModelUpdate therefore reports an icon change whenever the inherit flag changed.
            return true;
        }

        // Creates a new Icon Cache that contains all of the current layers from the props file avaliable and the local Icon.
        private Icon GenerateNewIconCacheWithLocalIcon(Icon localIcon)
        {
            // The clone keeps the base layers. The cached model is expected to hold only icon
            // templates, the last of which is the previous local layer.
            Log.Assert(3814395512u, IconModel.Model.Components.All(c => c is IconTemplateModel), "GType cached icon should only have icon templates");
            // Start with an unmerged copy of the latest props-file based iconCache
            var iconCache = (Icon)MergeScript.CloneElement(IconModel);

            // The cache takes the local icon's size so the combined layers are shown at that size.
            iconCache.Model.Width = localIcon.Model.Width;
            iconCache.Model.Height = localIcon.Model.Height;

            // Remove old icon layer, unless this is the initial basic model that has no icon templates
            if (iconCache.Model.Components.Any())
            {
                // Removes the previous local layer, which is the last component. IconModel and its
                // clone have the same component count, so either one gives the index.
                iconCache.Model.RemoveChildAt(IconModel.Model.Components.Count() - 1);
            }

            var iconLayerProvider = AssociatedEnvoy.QueryService<IIconLayerProvider>().FirstOrDefault();
            Log.AssertIsNotNull(1238190905U, iconLayerProvider, "iconLayerProvider != null");
            // The new local layer is added last, under the provider's template layer name, so a
            // later call removes this layer again rather than a base layer.
            iconCache.AddTemplateLayer(localIcon.GenerateIconTemplateModel(iconLayerProvider.TemplateLayerName));

            return iconCache;
        }

        #endregion

        #region TDC-Updates

        /// <summary>
        /// Updates if the checkbox is different
        /// </summary>
        internal bool UpdateInheritIconFromParent()
        {
            // Returns true only when the definition's flag differs from the cached one. In that
            // case the cache is updated inside its own committed transaction.
            var typeDefinition = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            var modified = typeDefinition.InheritIconFromParent != InheritIconFromParent;

            if (modified)
            {
                // Disposing the transaction at the end of the block follows Commit. The setter
                // enlists its undo item within this transaction.
                using var transaction = TransactionManager.BeginTransaction("Update inherit icon checkbox property", TransactionPurpose.DeserializeAndSimpleUpdates);
                InheritIconFromParent = typeDefinition.InheritIconFromParent;
                transaction.Commit();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the cache with new member functions.
        /// </summary>
        protected override void UpdateMemberFunctions()
        {
            // Refreshes TransferOverrides and the member-function dictionary together in one
            // transaction, and only opens the transaction when at least one of them needs writing.
            var typeDefinition = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            var newOverrideTransfer = typeDefinition.TransferOverrides;
            var updateOverrideTransfer = TransferOverrides != newOverrideTransfer;
            var newMemberFunctions = GetMemberFunctionsFromModel(typeDefinition);
            // This compares dictionary references. GetMemberFunctionsFromModel builds a new
            // dictionary on each call, so the result is true whenever the definition has any
            // members, and false only when both the old and new values are null.
            var updateMemberFunctions = MemberFunctions != newMemberFunctions;

            if (updateOverrideTransfer || updateMemberFunctions)
            {
                using var transaction = TransactionManager.BeginTransaction("Update MemberFunctions property", TransactionPurpose.DeserializeAndSimpleUpdates);
                if (updateOverrideTransfer)
                {
                    TransferOverrides = newOverrideTransfer;
                }
                if (updateMemberFunctions)
                {
                    MemberFunctions = newMemberFunctions;
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets the TDC MemberFunctions from the typeDefinition
        /// </summary>
        private static IReadOnlyDictionary<string, MemberFunctionInfo> GetMemberFunctionsFromModel(GTypeDefinition typeDefinition)
        {
            // Returns null rather than an empty dictionary when there is nothing to record, which
            // keeps the serializer from writing an element.
            if (!typeDefinition.MemberFunctions.Any() && !typeDefinition.MemberProperties.Any())
            {
                return null;
            }

            var memberInfo = new Dictionary<string, MemberFunctionInfo>();

            foreach (var memberFx in typeDefinition.MemberFunctions)
            {
                var memberFunction = new MemberFunctionInfo(memberFx);
                // Keys are the last part of each target name. Dictionary.Add throws if two member
                // functions share that last part.
                memberInfo.Add(memberFx.Target.Last, memberFunction);
            }

            foreach (var memberPropertyDefinition in typeDefinition.MemberProperties)
            {
                foreach (var accessorDefinition in memberPropertyDefinition.Accessors)
                {
                    var memberFunction = new MemberFunctionInfo(accessorDefinition);
                    // Every accessor of every member property is recorded like a member function,
                    // keyed by its own target. An accessor whose key collides with a member
                    // function or with another accessor makes Add throw.
                    memberInfo.Add(accessorDefinition.Target.Last, memberFunction);
                }
            }

            return memberInfo;
        }
        #endregion
    }
}
