using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.ContextualHelp;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Compiler;
using NationalInstruments.Restricted.Dfir;
using NationalInstruments.Dfir;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.Linking;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Base class for PropertyNode source-model elements.
    /// </summary>
    public abstract class BasePropertyNode : VerticalGrowNode, IDataTypeReferenceOwner, IDependencyTargetExportChanged, IQualifiedSource
    {
        #region Static

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="IgnoreErrorsInsideNode"/>.
        /// </summary>
        public static readonly PropertySymbol IgnoreErrorsInsideNodePropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "IgnoreErrorsInsideNode",
                obj => obj.IgnoreErrorsInsideNode,
                (obj, value) => obj.IgnoreErrorsInsideNode = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="NameFormat"/>.
        /// </summary>
        public static readonly PropertySymbol NameFormatPropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "NameFormat",
                obj => obj.NameFormat,
                (obj, value) => obj.NameFormat = (FieldNameFormat)value,
                PropertySerializers.CreateEnumSerializer<FieldNameFormat>(),
                FieldNameFormat.Short);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="HasErrorTerminals"/>.
        /// </summary>
        public static readonly PropertySymbol HasErrorTerminalsPropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "HasErrorTerminals",
                obj => obj.HasErrorTerminals,
                (obj, value) => obj.HasErrorTerminals = (bool)value,
                PropertySerializers.BooleanSerializer,
                true).WithOverridableMetadata();

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="HasSubItemTerminal"/>.
        /// </summary>
        public static readonly PropertySymbol HasSubItemTerminalPropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "HasSubItemTerminal",
                obj => obj.HasSubItemTerminal,
                (obj, value) => obj.HasSubItemTerminal = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="Filter"/>.
        /// </summary>
        public static readonly PropertySymbol FilterPropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "Filter",
                obj => obj.FilterIdentifier,
                (obj, value) => obj.UpdateFilterIdentifier((string)value, false),
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="FilterData"/>.
        /// </summary>
        public static readonly PropertySymbol FilterDataPropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "FilterData",
                obj => obj.FilterData,
                (obj, value) => obj.FilterData = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="SubItems"/>.
        /// </summary>
        public static readonly PropertySymbol SubItemsPropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "SubItems",
                obj => obj.SubItems,
                (obj, value) => obj.SubItems = (string)value,
                PropertySerializers.NullDifferentiatingStringSerializer,
                null);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="InstanceDataType"/>.
        /// </summary>
        public static readonly PropertySymbol InstanceDataTypePropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "InstanceDataType",
                owner => owner.InstanceDataType,
                (owner, value) => owner.UpdateDataType((ValriTor)value, false, false),
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset).WithOverridableMetadata();

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="IsPlaceholder"/>.
        /// </summary>
        public static readonly PropertySymbol IsPlaceholderSymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "IsPlaceholderNodeForConversion",
                owner => owner.IsPlaceholder,
                (owner, value) => owner.IsPlaceholder = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// The <see cref="PropertySymbol"/> for <see cref="Mode"/>.
        /// </summary>
        public static readonly PropertySymbol ModePropertySymbol =
            ExposeStaticProperty<BasePropertyNode>(
                "Mode",
                obj => obj.Mode,
                (obj, value) => obj.Mode = (PropertyNodeMode)value,
                PropertySerializers.CreateEnumSerializer<PropertyNodeMode>(),
                PropertyNodeMode.Reference).WithOverridableMetadata();

        /// <summary>
        /// The NodeTerminals property symbol: each wired terminal, by its content identifier, with the wire end it is wired
        /// to (the item terminals are read back with their identifiers, and the fixed ones through <see cref="ReadSavedFixedTerminal"/>).
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<BasePropertyNode>(PropertySerializers.NodeTerminalsWhereTerminalsUseContentId);

        // How many of the saved fixed terminal elements have been read into the node's own fixed terminals.
        private int _savedFixedTerminalsRead;

        private const string InstanceInTerminalIdentifier = "instance in";
        private const string InstanceOutTerminalIdentifier = "instance out";
        private const string ErrorInTerminalIdentifier = "error in";
        private const string ErrorOutTerminalIdentifier = "error out";
        private const string SubItemTerminalIdentifier = "#si";
        private const string PropertyItemTerminalBaseIdentifier = "item";

        /// <summary>
        /// Name of documentation resource for terminal formats.
        /// </summary>
        private const string NamedTypeFormatResource = "NamedTypeFormat";

        /// <summary>
        /// Name of documentation resource for default In terminal.
        /// </summary>
        private const string DefaultTerminalInResource = "DefaultTerminalIn";

        /// <summary>
        /// Name of documentation resource for default Out terminal.
        /// </summary>
        private const string DefaultTerminalOutResource = "DefaultTerminalOut";

        /// <summary>
        /// Name of documentation resource for retrieving localized resource for the instance in terminals.
        /// </summary>
        private const string InstanceInFormatResource = "InstanceInFormat";

        /// <summary>
        /// Name of documentation resource for retrieving localized resource for the instance out terminal.
        /// </summary>
        private const string InstanceOutFormatResource = "InstanceOutFormat";

        #endregion

        /// <summary>
        /// Initializes the node with its default property values, or registers a fixup that arranges the terminals after parsing.
        /// </summary>
        /// <param name="info">The element creation information.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            InstanceDataType = (ValriTor)InstanceDataTypePropertySymbol.GetDefaultValue(this);
            Mode = (PropertyNodeMode)ModePropertySymbol.GetDefaultValue(this);
            HasErrorTerminals = (bool)HasErrorTerminalsPropertySymbol.GetDefaultValue(this);

            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (parsedElement, services) =>
                {
                    // A parsed list view narrower than its minimum is widened before arranging,
                    // since output hotspots are placed at Width.
                    if (Template == ViewElementTemplate.ListView && Width < MinimumSize.Width)
                    {
                        SetWidth();
                    }

                    // One property item terminal per vertical chunk, so the chunk count after
                    // parsing equals the number of property item terminals.
                    VerticalChunkCount = PropertyItemTerminalsInSourceModelOrder.Count();

                    // The terminal order can only be preserved when no two terminals share a hotspot.
                    var hotspots = Terminals.Select(terminal => terminal.Hotspot).ToList();
                    // Example: hotspots at Y 5, 20, 20 give 3 items but 2 distinct values, so the
                    // saved order is ambiguous and the terminals are laid out afresh.
                    var preserveOrder = hotspots.Count == hotspots.Distinct().Count();

                    ArrangeTerminals(preserveOrder, true);
                    // Property item terminals are initialized after arranging because semantic
                    // order is derived from hotspot positions.
                    InitializePropertyItemTerminals();
                });
                // Parsed nodes skip the default sizing below; their size and terminals come from
                // the file and the fixup.
                return;
            }

            SetWidth();
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Bottom);
            this.RecalculateNodeHeight();
            EnsureView(EnsureViewHints.Template);
        }

        #region Properties

        /// <summary>
        /// The data type of the instance terminals.
        /// </summary>
        public ValriTor InstanceDataType
        {
            get
            {
                // With instance terminals the terminal's type wins over _instanceDataType, so a
                // type changed on the terminal is reported here even if the field was not updated.
                return HasInstanceTerminals
                    ? InstanceInTerminal.DataType
                    : _instanceDataType;
            }
            set
            {
                UpdateDataType(value, true, true);
            }
        }
        
        internal void SetTypeDefinitionDependencies()
        {
            var types = new HashSet<ValriTor>();
            types.Add(InstanceDataType);

            foreach (var terminal in PropertyItemTerminalsInSemanticOrder)
            {
                foreach (var pathElement in terminal.Property.Path)
                {
                    types.Add(pathElement.Member);
                }
            }

            PanelCommon.SourceModel.TypeDefinitionSupport.SetTypeDefinitionDependencies(types, this, false);
        }

        private ValriTor _instanceDataType;

        private void UpdateDataType(ValriTor value, bool updateTypeDefinitionDependencies, bool updateFilterIdentifier)
        {
            // Equal values return before enlisting, so repeated sets create no undo entries and do
            // not reinitialize the property item terminals.
            if (_instanceDataType == value)
                return;

            TransactionRecruiter.EnlistPropertyItem(
                this,
                "InstanceDataType",
                _instanceDataType,
                value,
                (v, r) =>
                {
                    _instanceDataType = v;
                },
                TransactionHints.Semantic);

            // The field is written directly after enlisting so the new value is live immediately;
            // the enlisted lambda is only used to restore either value on undo or redo.
            _instanceDataType = value;

            if (HasInstanceTerminals)
            {
                // While instance terminals exist, the getter reads the type from
                // InstanceInTerminal, so both terminals must be updated to keep the getter and the
                // field in agreement.
                InstanceInTerminal.DataType = value;
                InstanceOutTerminal.DataType = value;
            }

            if (updateTypeDefinitionDependencies)
            {
                SetTypeDefinitionDependencies();
            }

            // Used by scripting to update the child element's datatype.
            InitializePropertyItemTerminals();

            if (updateFilterIdentifier)
            {
                // Call setter of property so that it updates SubItems in relation to the new InstanceDataType.
                FilterIdentifier = Filter.Identifier;
            }
        }

        internal void UpdateTypeAppearanceDependencies()
        {
            TypeAppearanceDependency.SetTypeAppearanceDependencies(this, PropertyItemTerminalsInSemanticOrder
                .Select(terminal => terminal.DataType));
        }

        /// <summary>
        /// When overridden in the derived class, determines whether the node can have instance terminals.
        /// </summary>
        protected virtual bool CanHaveInstanceTerminals => true;

        /// <summary>
        /// The mode in which the node operates, either in Value or Reference.
        /// </summary>
        public PropertyNodeMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                if (_mode == value)
                {
                    return;
                }

                var oldValue = _mode;
                _mode = value;

                if (CanHaveInstanceTerminals)
                {
                    switch (value)
                    {
                        case PropertyNodeMode.Reference:
                            // The flag is set before inserting, because InstanceInTerminalIndex
                            // throws while it is false.
                            HasInstanceTerminals = true;
                            // Reference mode inserts the instance in/out pair at indices 0 and 1,
                            // ahead of any error and sub-item terminals, which is the layout the
                            // index properties below assume.
                            InsertComponent(InstanceInTerminalIndex, new NodeTerminal(Direction.Input, _instanceDataType, InstanceInTerminalIdentifier));
                            InsertComponent(InstanceOutTerminalIndex, new NodeTerminal(Direction.Output, _instanceDataType, InstanceOutTerminalIdentifier));
                            break;
                        case PropertyNodeMode.Value:
                            // Output is removed before input: deleting index 1 first leaves the
                            // input still at index 0, whereas deleting the input first would shift
                            // the output down to index 0.
                            Log.Assert(1648627415, Terminals.ElementAt(InstanceOutTerminalIndex).TerminalIdentifier == InstanceOutTerminalIdentifier, "Tried to remove Instance Out that wasn't actually Instance Out");
                            Terminals.ElementAt(InstanceOutTerminalIndex).Delete();
                            Log.Assert(266212209, Terminals.ElementAt(InstanceInTerminalIndex).TerminalIdentifier == InstanceInTerminalIdentifier, "Tried to remove Instance In that wasn't actually Instance In");
                            Terminals.ElementAt(InstanceInTerminalIndex).Delete();
                            // The flag is cleared only after both deletions, because
                            // InstanceInTerminalIndex and InstanceOutTerminalIndex throw while
                            // HasInstanceTerminals is false.
                            HasInstanceTerminals = false;
                            break;
                        default:
                            // An unknown mode restores the old value before throwing, so a
                            // rejected value never leaves _mode out of step with the terminals.
                            _mode = oldValue;
                            throw new ArgumentOutOfRangeException(nameof(value));
                    }
                }

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "Mode",
                    oldValue,
                    _mode,
                    (f, r) =>
                    {
                        _mode = f;
                        // The undo action restores only the flag; the terminal components
                        // themselves are expected to be restored by the same transaction that
                        // recorded their insertion or deletion.
                        HasInstanceTerminals = f == PropertyNodeMode.Reference && CanHaveInstanceTerminals;
                    },
                    TransactionHints.Semantic);

                ArrangeTerminals(true, true);
            }
        }
        private PropertyNodeMode _mode = PropertyNodeMode.Value;

        internal IPropertyNodeTypeBehaviorProvider TypeBehaviorProvider
        {
            get
            {
                // The provider is cached only once a host is present; until then the default
                // singleton is returned without caching, so a later host can still supply its own.
                if (_typeBehaviorProviderBacking == null && Host != null)
                {
                    _typeBehaviorProviderBacking = Host.GetSharedExportedValueOrDefault<IPropertyNodeTypeBehaviorProvider>();
                }

                return _typeBehaviorProviderBacking ?? DefaultPropertyNodeTypeBehaviorProvider.Singleton;
            }
        }

        IPropertyNodeTypeBehaviorProvider _typeBehaviorProviderBacking;

        /// <summary>
        /// The node instance's type behavior.
        /// </summary>
        public IPropertyNodeTypeBehavior TypeBehavior => TypeBehaviorProvider.GetTypeBehavior(InstanceDataType);

        /// <summary>
        /// All properties this node defines.
        /// </summary>
        public IEnumerable<PropertyItem> Properties => PropertyNodeSemanticAnalysis.GetProperties(Instance);

        /// <summary>
        /// Gets or sets the property node instance associated with the block.
        /// The getter creates a new instance while the setter reads from the instance, but never retains it.
        /// Setting an instance with a different type behavior is only legal if the type behaviors are the same.
        /// </summary>
        public PropertyNodeInstance Instance
        {
            get
            {
                // A new instance is built on every read, so callers that change it must assign it
                // back for the change to reach this node.
                return new PropertyNodeInstance(
                    InstanceDataType,
                    OwnerDeclaringType,
                    OwnerName,
                    CreateFilterProvider(TypeBehaviorProvider),
                    Mode,
                    new PropertyNodeSourceModelInfo(
                        ElementServices?.ReferencingEnvoy?.BindingKeywords,
                        ((IQualifiedScopeService)this.GetOwningTrueTargetScope())?.Envoy?.BindingKeywords));
            }
            set
            {
                // Providers are compared by reference; two wrapping providers count as equal when
                // they wrap the same helper provider.
                var typeBehaviorsAreTheSame = TypeBehaviorProvider == value.FilterProvider.TypeBehaviorProvider;

                if (!typeBehaviorsAreTheSame &&
                    TypeBehaviorProvider is WrappedPropertyNodeTypeHelperProvider oldProvider &&
                    value.FilterProvider.TypeBehaviorProvider is WrappedPropertyNodeTypeHelperProvider newProvider)
                {
                    typeBehaviorsAreTheSame = oldProvider.HelperProvider == newProvider.HelperProvider;
                }

                if (!typeBehaviorsAreTheSame)
                {
                    throw new InvalidOperationException("Type helper provider should match.");
                }

                // The type is applied first so the filter identifier and sub-items set next are
                // evaluated against the new type's filters.
                InstanceDataType = value.Type;
                FilterIdentifier = value.FilterProvider.FilterIdentifier;
                FilterData = value.FilterProvider.FilterData;
                SubItems = value.FilterProvider.SubItems;
                Mode = value.Mode;
                ArrangeTerminals(true, true);
            }
        }

        /// <summary>
        /// Creates a filter provider that merges this instance with its type behavior.
        /// </summary>
        public virtual PropertyNodeFilterProviderBase CreateFilterProvider(IPropertyNodeTypeBehaviorProvider typeBehaviorProvider)
        {
            return new DefaultPropertyNodeFilterProvider(
                typeBehaviorProvider,
                FilterIdentifier,
                FilterData,
                SubItems);
        }

        /// <summary>
        /// All properties this node defines that are selected by the filter.
        /// </summary>
        public IEnumerable<PropertyItem> PropertiesInFilter => Properties.Where(p => p.Options.IsInFilter());

        /// <summary>
        /// Gets or sets the display format of generated labels.
        /// </summary>
        public FieldNameFormat NameFormat
        {
            get
            {
                return _nameFormatBacking;
            }
            set
            {
                if (value == _nameFormatBacking)
                {
                    return;
                }

                var oldValue = _nameFormatBacking;
                _nameFormatBacking = value;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "NameFormat",
                    oldValue,
                    _nameFormatBacking,
                    (v, _) =>
                    {
                        _nameFormatBacking = v;
                    },
                    TransactionHints.Visual);
            }
        }
        private FieldNameFormat _nameFormatBacking = FieldNameFormat.Short;

        /// <summary>
        /// Specifies whether the Structure node should ignore an error in from its structure node,
        /// while continuing with all other property items.
        /// If this property is false and the structure node has an error in, all property items will
        /// contain the error in.
        /// </summary>
        public bool IgnoreErrorsInsideNode
        {
            get
            {
                return _ignoreErrorsInsideNodeBacking;
            }
            set
            {
                if (value == _ignoreErrorsInsideNodeBacking)
                {
                    return;
                }

                var oldValue = _ignoreErrorsInsideNodeBacking;
                _ignoreErrorsInsideNodeBacking = value;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "IgnoreErrorsInsideNode",
                    oldValue,
                    _ignoreErrorsInsideNodeBacking,
                    (v, _) =>
                    {
                        _ignoreErrorsInsideNodeBacking = v;
                    },
                    TransactionHints.Semantic);
            }
        }
        bool _ignoreErrorsInsideNodeBacking;

        /// <summary>
        /// Gets or sets a string which specifies items the node should include in the filter results.
        /// If the sub item string is null and the current filter requires a sub item, then an error will be
        /// generated at analysis time. The new filter will require a constant sub item string to set a new
        /// default, unless the old values are valid.
        /// </summary>
        public string SubItems
        {
            get
            {
                return _subItemsBacking;
            }
            set
            {
                if (value == _subItemsBacking)
                {
                    return;
                }

                var oldValue = _subItemsBacking;
                _subItemsBacking = value;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "SubItems",
                    oldValue,
                    _subItemsBacking,
                    (v, _) =>
                    {
                        _subItemsBacking = v;
                    },
                    TransactionHints.Semantic);
            }
        }
        string _subItemsBacking;

        /// <summary>
        /// Gets or sets the filter identifier.
        /// Setting a new filter identifier will set SubItems to the new filter's default constant sub item
        /// string unless the old value is valid and there is no sub item terminal.
        /// </summary>
        public string FilterIdentifier
        {
            get
            {
                return _filterIdentifierBacking;
            }
            set
            {
                UpdateFilterIdentifier(value, true);
            }
        }

        private void UpdateFilterIdentifier(string filterIdentifier, bool resetSubItemString)
        {
            if (filterIdentifier == _filterIdentifierBacking)
            {
                return;
            }

            var oldValue = _filterIdentifierBacking;
            // Null is stored as the empty string, so the getter never returns null; note that the
            // equality check above compares the raw value, so null against an empty backing still
            // proceeds.
            _filterIdentifierBacking = filterIdentifier ?? string.Empty;

            // Sub-items are reset only when the new filter has a sub-item kind; Filter here
            // already reflects the new identifier because the backing field was written first.
            if (resetSubItemString && Filter.SubItemKind != null)
            {
                // A connected sub-item terminal supplies the sub-items on the diagram, so the
                // constant string is cleared to null instead of taking the filter default.
                if (HasSubItemTerminal && SubItemTerminal.Connected && Filter.CanSpecifySubItemsOnDiagram())
                {
                    SubItems = null;
                }
                else
                {
                    SubItems = Filter.DefaultSubItemString;
                }
            }

            TransactionRecruiter.EnlistPropertyItem(
                this,
                "FilterIdentifier",
                oldValue,
                _filterIdentifierBacking,
                (f, r) =>
                {
                    _filterIdentifierBacking = f;
                },
                TransactionHints.Semantic);
        }

        /// <summary>
        /// Gets or sets a string that specifies additional data for property node filters to interpret.
        /// </summary>
        public string FilterData
        {
            get
            {
                return _filterDataBacking;
            }
            set
            {
                if (_filterDataBacking == value)
                {
                    return;
                }

                var oldValue = _filterDataBacking;
                // Null is normalized to the empty string, matching the serializer default of
                // string.Empty.
                _filterDataBacking = value ?? string.Empty;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "FilterData",
                    oldValue,
                    _filterDataBacking,
                    (d, r) =>
                    {
                        _filterDataBacking = d;
                    },
                    TransactionHints.Semantic);
            }
        }
        private string _filterIdentifierBacking = string.Empty;
        private string _filterDataBacking = string.Empty;

        /// <summary>
        /// The property node filter currently in use by the node.
        /// </summary>
        public IPropertyNodeFilter Filter
        {
            get
            {
                bool dummy;
                // The out flag from GetFilter is discarded; the returned filter is used
                // regardless.
                return TypeBehavior.GetFilter(InstanceDataType, FilterIdentifier, out dummy);
            }
        }

        /// <summary>
        /// Gets or sets whether the error terminals are available.
        /// </summary>
        public bool HasErrorTerminals
        {
            get
            {
                return _hasErrorTerminals;
            }
            set
            {
                if (value == _hasErrorTerminals)
                {
                    return;
                }

                if (value)
                {
                    // The flag is set before inserting, because ErrorInTerminalIndex and
                    // ErrorOutTerminalIndex throw while it is false.
                    _hasErrorTerminals = true;
                    InsertComponent(ErrorInTerminalIndex, new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalIdentifier));
                    InsertComponent(ErrorOutTerminalIndex, new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalIdentifier));
                }
                else
                {
                    // Output is deleted before input for the same reason as the instance pair: the
                    // input's index does not move when the higher index goes first.
                    Log.Assert(3739817828, Terminals.ElementAt(ErrorOutTerminalIndex).TerminalIdentifier == ErrorOutTerminalIdentifier, "Tried to remove Error Out that wasn't actually Error Out");
                    Terminals.ElementAt(ErrorOutTerminalIndex).Delete();
                    Log.Assert(1875910393, Terminals.ElementAt(ErrorInTerminalIndex).TerminalIdentifier == ErrorInTerminalIdentifier, "Tried to remove Error In that wasn't actually Error In");
                    Terminals.ElementAt(ErrorInTerminalIndex).Delete();
                    _hasErrorTerminals = false;
                }

                // The old value is derived as the negation of the new one, which holds because the
                // setter returns early when the value is unchanged.
                TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "HasErrorTerminals",
                        !_hasErrorTerminals,
                        _hasErrorTerminals,
                        (v, r) =>
                        {
                            _hasErrorTerminals = v;
                        },
                        TransactionHints.Semantic);

                ArrangeTerminals(true, true);
            }
        }
        private bool _hasErrorTerminals;

        /// <summary>
        /// The declaring type of the owning function, if any.
        /// If this property node is not owned by a function or the function has invalid declaring type,
        /// ValriTor.Unset is returned.
        /// </summary>
        public ValriTor OwnerDeclaringType
        {
            get
            {
                if (!HasOwner || !(Owner.Definition is FunctionDefinition))
                {
                    return ValriTor.Unset;
                }

                return ((FunctionDefinition)Owner.Definition).DeclaringType;
            }
        }

        /// <summary>
        /// The name of the owning function.
        /// </summary>
        public QualifiedName OwnerName
        {
            get
            {
                var envoy = ElementServices?.ReferencingEnvoy;
                return envoy == null ? QualifiedName.Empty : envoy.MakeRelativeDependencyName();
            }
        }

        /// <summary>
        /// Gets or sets whether the sub item terminal is available.
        /// </summary>
        public bool HasSubItemTerminal
        {
            get
            {
                return _hasSubItemTerminalBacking;
            }
            set
            {
                if (value == _hasSubItemTerminalBacking)
                {
                    return;
                }

                if (value)
                {
                    // The flag is set first so SubItemTerminalIndex can be computed; the sub-item
                    // terminal sits right after the instance and error pairs.
                    _hasSubItemTerminalBacking = true;
                    InsertComponent(SubItemTerminalIndex, new PropertySubItemTerminal(Direction.Input,
                        PropertyNodeSemanticAnalysis.DetermineSubItemTerminalType(Filter),
                        SubItemTerminalIdentifier,
                        Filter.SubItemKind == null ? string.Empty : Filter.SubItemKind.Identifier));
                }
                else
                {
                    // This deletion is not guarded by an identifier assertion, unlike the instance
                    // and error pairs.
                    Terminals.ElementAt(SubItemTerminalIndex).Delete();
                    _hasSubItemTerminalBacking = false;
                }

                TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "HasSubItemTerminal",
                        !_hasSubItemTerminalBacking,
                        _hasSubItemTerminalBacking,
                        (v, r) =>
                        {
                            _hasSubItemTerminalBacking = v;
                        },
                        TransactionHints.Semantic);

                ArrangeTerminals(true, true);
            }
        }
        private bool _hasSubItemTerminalBacking;

        /// <summary>
        /// Arranges node terminals in optimal positions, optionally preserving the relative order of terminals.
        /// </summary>
        /// <remarks>
        /// When requested, this implementation sets the fixed terminal positions first, because they depend on the Width and ListViewHeaderHeight.
        /// Because the size of the list view header depends on the existence of the terminals themselves,
        /// it also starts by determining that position.
        /// </remarks>
        public void ArrangeTerminals(bool preserveOrder, bool arrangeFixed)
        {
            // First set fixed terminal positions, since they depend on the HeaderHeight.
            if (arrangeFixed)
            {
                // Fixed terminals are placed first because the sub-item hotspot depends on
                // ListViewHeaderHeight, which in turn depends on which fixed terminals exist.
                ArrangeFixedTerminals();
            }

            float y;

            if (preserveOrder)
            {
                // Sorting by the current Y keeps the user's relative order while positions are
                // recomputed from TopMargin down.
                var remainingTerminals = NodeTerminals.Skip(FixedTerminalCount).OrderBy(t => t.Hotspot.Y).ToList();

                y = TopMargin;
                for (int i = 0; i < VerticalChunkCount; i++)
                {
                    y = TerminalHotspots.ArrangeTerminalsVertically(remainingTerminals.Take(GetNumberOfTerminalsInVerticalChunk(i)), y, TerminalHotspots.TerminalSizeFromHeight(TerminalHeight), TerminalVerticalPlacement.Odd);
                    // Each chunk consumes exactly the terminals it arranged; with one terminal per
                    // chunk, this removes one per iteration, and it throws if VerticalChunkCount
                    // exceeds the remaining terminals.
                    remainingTerminals.RemoveRange(0, GetNumberOfTerminalsInVerticalChunk(i));
                }
            }
            else
            {
                y = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Odd);
            }

            // The list view adds its footer; the diagram template ends at the last terminal.
            Height = y + (Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0);
        }

        #endregion

        #region NodeTerminals

        /// <summary>
        /// Determines whether the <see cref="BasePropertyNode"/> has instance terminals currently.
        /// </summary>
        public bool HasInstanceTerminals { get; private set; }

        /// <summary>
        /// Gets or sets whether terminals attached to the node should not be wired yet to be used with property node conversion.
        /// Placeholder terminals should be wired after the conversion occurs.
        /// </summary>
        public bool IsPlaceholder
        {
            get
            {
                return _isPlaceholderBacking;
            }
            set
            {
                if (value == _isPlaceholderBacking)
                {
                    return;
                }

                var oldValue = _isPlaceholderBacking;
                _isPlaceholderBacking = value;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "IsPlaceholder",
                    oldValue,
                    _isPlaceholderBacking,
                    (v, r) =>
                    {
                        _isPlaceholderBacking = v;
                    },
                    TransactionHints.Semantic);
            }
        }

        bool _isPlaceholderBacking;

        /// <summary>Whether the filter configuration has more than one result</summary>
        public bool ShowFilterConfiguration => TypeBehavior.GetFilters(InstanceDataType, false).HasMoreThan(1);

        /// <summary>Whether the sub item configuration should be displayed</summary>
        public bool ShowSubItemConfiguration
        {
            get { return HasSubItemTerminal || Filter.SubItemKind != null; }
        }

        private int InstanceInTerminalIndex
        {
            get
            {
                if (!HasInstanceTerminals)
                {
                    throw new InvalidOperationException();
                }

                return 0;
            }
        }

        private int InstanceOutTerminalIndex
        {
            get
            {
                if (!HasInstanceTerminals)
                {
                    throw new InvalidOperationException();
                }

                return 1;
            }
        }

        private int ErrorInTerminalIndex
        {
            get
            {
                if (!HasErrorTerminals)
                {
                    throw new InvalidOperationException();
                }

                // Error terminals follow the instance pair when it exists: indices 2 and 3 with
                // instance terminals, 0 and 1 without.
                return HasInstanceTerminals ? 2 : 0;
            }
        }

        private int ErrorOutTerminalIndex
        {
            get
            {
                if (!HasErrorTerminals)
                {
                    throw new InvalidOperationException();
                }

                return HasInstanceTerminals ? 3 : 1;
            }
        }

        private int SubItemTerminalIndex
        {
            get
            {
                if (!HasSubItemTerminal)
                {
                    throw new InvalidOperationException();
                }

                // The sub-item terminal follows every present pair, e.g. instance and error pairs
                // both present give index 4, only error gives 2, neither gives 0.
                return (HasInstanceTerminals ? 2 : 0) + (HasErrorTerminals ? 2 : 0);
            }
        }

        /// <summary>
        /// The node terminal on the left-hand side of the node that accepts instance input, if available.
        /// </summary>
        public NodeTerminal InstanceInTerminal => !HasInstanceTerminals ? null : NodeTerminals.ElementAt(InstanceInTerminalIndex);

        /// <summary>
        /// The node terminal on the right-hand side of the node that outputs the instance, if available.
        /// </summary>
        public NodeTerminal InstanceOutTerminal => !HasInstanceTerminals ? null : NodeTerminals.ElementAt(InstanceOutTerminalIndex);

        /// <summary>
        /// The node terminal on the left-hand side of the node that accepts subitem input, if available.
        /// </summary>
        public NodeTerminal SubItemTerminal => !HasSubItemTerminal ? null : NodeTerminals.ElementAt(SubItemTerminalIndex);

        /// <summary>
        /// The node terminal on the left-hand side of the node that accepts error input, if available.
        /// </summary>
        public NodeTerminal ErrorInTerminal => !HasErrorTerminals ? null : NodeTerminals.ElementAt(ErrorInTerminalIndex);

        /// <summary>
        /// The node terminal on the right-hand side of the node that outputs the error, if available.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => !HasErrorTerminals ? null : NodeTerminals.ElementAt(ErrorOutTerminalIndex);

        /// <summary>
        /// The terminals that have a property item terminal.
        /// </summary>
        public IEnumerable<PropertyItemTerminal> PropertyItemTerminalsInSemanticOrder =>
                    Terminals.Skip(FixedTerminalCount)
                    .OrderBy(t => t.Hotspot.Y)
                    .ThenBy(t => t.Hotspot.X)
                    .OfType<PropertyItemTerminal>();

        /// <summary>
        /// The terminals that have a property item terminal, ordered in the order of the source model
        /// This allows for the property item to be iterated in the same way as the compile model.
        /// </summary>
        public IEnumerable<PropertyItemTerminal> PropertyItemTerminalsInSourceModelOrder =>
                    Terminals.Skip(FixedTerminalCount).OfType<PropertyItemTerminal>();

        /// <summary>
        /// Whether the node's current instance type's documentation should be used for the node.
        /// </summary>
        /// <remarks>
        /// Today this is just set for typedefs and classes because those dynamically change their documentation.
        /// </remarks>
        public bool UseSpecificInstanceTypeDocumentation => PropertyNodeSemanticAnalysis.IsInstanceTypeTraversable(InstanceDataType);
        #endregion

        #region Documentation

        private IDocumentation GetSpecialDocumentation(string key)
        {
            var resourceKey = ResourceBasedDocumentation.GetResourceBaseName(this) + "_" + key;
            return ResourceBasedDocumentation.Retrieve(Host, this, resourceKey);
        }

        /// <summary>
        /// Creates the documentation object list for this element.
        /// </summary>
        /// <returns>The documentation object.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Type-specific documentation is only built when rooted, since it needs the host's
            // asset and resource lookups.
            if (!UseSpecificInstanceTypeDocumentation || State != ElementState.Attached)
                return base.CreateDocumentation();

            var fromAssetProvider = GetDocumentationFromAssetProvider();
            if (fromAssetProvider != null)
                return fromAssetProvider;

            // Special lookup is skipped here because the special documentation is merged just
            // below, field by field, with the format result as the fallback.
            var documentationBase = GetInstanceDataTypeDocumentation(true, false);
            var formatDoc = new StringFormatReplacementDocumentation(
                GetSpecialDocumentation(NamedTypeFormatResource),
                documentationBase.Name,
                documentationBase.Description);

            IDocumentation baseDoc;
            if (TryGetSpecialInstanceDataTypeDocumentation(out baseDoc))
            {
                return new Documentation
                {
                    Name = string.IsNullOrEmpty(baseDoc.Name) ? formatDoc.Name : baseDoc.Name,
                    Description = string.IsNullOrEmpty(baseDoc.Description) ? formatDoc.Description : baseDoc.Description,
                    InstanceName = string.IsNullOrEmpty(baseDoc.InstanceName) ? formatDoc.InstanceName : baseDoc.InstanceName
                };
            }

            return formatDoc;
        }

        private IDocumentation GetDocumentationFromAssetProvider()
        {
            var assetProvider = GetTypeAssetProvider(InstanceDataType);
            var name = assetProvider?.GetPropertyNodeName(InstanceDataType);
            if (!string.IsNullOrEmpty(name))
            {
                return new Documentation
                {
                    Name = name,
                    InstanceName = name,
                    Description = assetProvider.DescribeType(InstanceDataType)
                };
            }

            return null;
        }

        /// <summary>
        /// Creates the documentation object list for this terminal.
        /// </summary>
        /// <param name="terminal">The terminal to create the documentation for.</param>
        /// <returns>The documentation object.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal == InstanceInTerminal || terminal == InstanceOutTerminal)
            {
                if (!UseSpecificInstanceTypeDocumentation || Rooted == false)
                    return GetDefaultDocumentation(terminal);

                return GetTerminalDocumentationFromAssetProvider(terminal) ??
                       GetTerminalDocumentationByFormattingName(terminal);
            }
            else if (terminal == SubItemTerminal)
            {
                return new Documentation { Name = SubItemKindName.WiredName };
            }
            else if (terminal is PropertyItemTerminal)
            {
                return terminal.Documentation;
            }

            return base.CreateDocumentationForTerminal(terminal);
        }

        private IDocumentation GetTerminalDocumentationFromAssetProvider(Terminal terminal)
        {
            var assetProvider = GetTypeAssetProvider(InstanceDataType);
            var terminalDocumentationName =
                terminal == InstanceInTerminal ? assetProvider?.GetPropertyNodeTerminalInName(InstanceDataType) :
                assetProvider?.GetPropertyNodeTerminalOutName(InstanceDataType);

            if (!string.IsNullOrEmpty(terminalDocumentationName))
            {
                return new Documentation { Name = terminalDocumentationName };
            }

            return null;
        }

        private IDocumentation GetTerminalDocumentationByFormattingName(Terminal terminal)
        {
            var instanceDataTypeDocumentation = GetInstanceDataTypeDocumentation(false, false);
            // Find the resource, and perform the string substitution.
            var specificFormatResource = terminal == InstanceInTerminal ? InstanceInFormatResource : InstanceOutFormatResource;
            var lowerName = ToLowerIgnoringAcronyms(instanceDataTypeDocumentation.Name, CultureInfo.InvariantCulture);
            var lowerDescription = ToLowerIgnoringAcronyms(instanceDataTypeDocumentation.Description, CultureInfo.InvariantCulture);
            return new StringFormatReplacementDocumentation(
                GetSpecialDocumentation(specificFormatResource),
                lowerName,
                lowerDescription);
        }

        private IDocumentation GetDefaultDocumentation(Terminal terminal)
        {
            // Find the resource, and perform the string substitution.
            var specificFormatResource = terminal == InstanceInTerminal ? DefaultTerminalInResource : DefaultTerminalOutResource;
            return GetSpecialDocumentation(specificFormatResource);
        }

        private static string ToLowerIgnoringAcronyms(string s, CultureInfo cultureInfo)
        {
            if (s == null)
            {
                return null;
            }

            // Words that contain any lowercase letter are lowered; all-caps words are kept.
            // Example: "Error Cluster IO" becomes "error cluster IO".
            return string.Join(" ", s.Split(' ').Select(w => w.Any(char.IsLower) ? w.ToLower(cultureInfo) : w));
        }

        /// <summary>
        /// Gets a documentation object definining the name and description of the current instance data type
        /// </summary>
        /// <param name="formal">
        ///     <see langword="true"/> to get the formal name of the <see cref="InstanceDataType"/>.
        ///     <see langword="false"/> to get an informal name of the <see cref="InstanceDataType"/>. 
        /// </param>
        public IDocumentation GetInstanceDataTypeDocumentation(bool formal)
        {
            return GetInstanceDataTypeDocumentation(formal, true);
        }
        
        private IDocumentation GetInstanceDataTypeDocumentation(bool formal, bool lookupSpecial)
        {
            var typeAssets = GetTypeAssetProvider(InstanceDataType);
            var doc = new Documentation
                        {
                            Name = formal ? typeAssets.GetLongName(InstanceDataType) : typeAssets.GetShortName(InstanceDataType),
                        };

            if (lookupSpecial && TryGetSpecialInstanceDataTypeDocumentation(out var documentationRetrievalResult))
            {
                return new Documentation
                {
                    Name = string.IsNullOrEmpty(documentationRetrievalResult.Name) ? doc.Name : documentationRetrievalResult.Name,
                    Description = documentationRetrievalResult.Description
                };
            }

            return doc;
        }

        /// <summary>
        /// Gets the documentation defined for this property node that is specific to the data type of the instance terminal.
        /// </summary>
        /// <param name="doc">The retrieved documentation.</param>
        /// <returns>
        ///     <see langword="true"/> if a name or description was retrieved, otherwise <see langword="false"/>.
        /// </returns>
        private bool TryGetSpecialInstanceDataTypeDocumentation(out IDocumentation doc)
        {
            string specificKey = ResourceBasedDocumentation.GetResourceBaseName(this) + "_" + GetTypeSpecificResourceName(InstanceDataType);
            doc = ResourceBasedDocumentation.RetrieveForTerminal(Host, this, specificKey);
            // Only the name and description count as a hit; an instance name alone does not.
            return !string.IsNullOrEmpty(doc.Name) || !string.IsNullOrEmpty(doc.Description);
        }

        /// <summary>
        /// Gets the name of the filter based on the filter identifier
        /// </summary>
        /// <param name="filterIdentifier">The filter identifier to use to get the name associated with the filter</param>
        /// <returns>The name of the filter.</returns>
        public string GetNameForFilter(string filterIdentifier)
        {
            var assetProvider = GetPropertyNodeAssetProviderForType(InstanceDataType);
            return assetProvider.GetPropertyFilterName(filterIdentifier);
        }

        /// <summary>
        /// Gets the name of a sub item of the filter based on the filter identifier
        /// </summary>
        /// <param name="filterIdentifier">The filter identifier to use to get the name associated with the filter</param>
        /// <param name="subItemIdentifier">The sub item to get the name of</param>
        /// <returns>The name of the sub item.</returns>
        public string GetNameForSubItem(string filterIdentifier, string subItemIdentifier)
        {
            var assetProvider = GetPropertyNodeAssetProviderForType(InstanceDataType);
            return assetProvider.GetPropertyFilterSubItemName(filterIdentifier, subItemIdentifier);
        }

        /// <summary>
        /// Returns a documentation object containing the name and description of the node's current FilterIdentifier
        /// </summary>
        public IDocumentation FilterDocumentation =>
            new Documentation
            {
                Name = GetNameForFilter(FilterIdentifier),
                Description = GetNameForFilter(FilterIdentifier)
            };

        /// <summary>
        /// Returns the property filter subitem kind name current SubItem Kind. If there is no subitem kind, the PropertyFilterSubItemKindName object is set to string.Empty with a WiredName
        /// </summary>
        public PropertyFilterSubItemKindName SubItemKindName
        {
            get
            {
                if (Filter.SubItemKind != null)
                {
                    var assetProvider = GetPropertyNodeAssetProviderForType(InstanceDataType);
                    return assetProvider.GetPropertyFilterSubItemKindName(FilterIdentifier, Filter.SubItemKind.Identifier);
                }
                return new PropertyFilterSubItemKindName(string.Empty, string.Empty);
            }
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// Returns the type asset provider for the given type.
        /// </summary>
        /// <param name="type"> The type for which the assets are required. </param>
        /// <returns> The type asset provider. </returns>
        public ITypeAssetProvider GetTypeAssetProvider(ValriTor type)
        {
            return type.GetTypeAssets(Host);
        }

        private IPropertyNodeAssetProviderForType GetPropertyNodeAssetProviderForType(ValriTor type)
        {
            return GetTypeAssetProvider(type).GetPropertyNodeAssetProviderForType();
        }

        /// <summary>
        /// Returns the resource name for the type: the last segment of the type's base resource name if it has one,
        /// otherwise the file name of the typedef or the name of the type.
        /// </summary>
        /// <param name="type">The type whose resource name is being determined</param>
        private string GetTypeSpecificResourceName(ValriTor type)
        {
            return GetTypeSpecificName(type, true);
        }

        private string GetTypeSpecificName(ValriTor type) => GetTypeSpecificName(type, false);

        private string GetTypeSpecificName(ValriTor type, bool truncateResourceName)
        {
            // Prefix the base resource name for the current type of the instance terminals to enable use of the documentation editor UI to
            // update these resources later.
            var specificResourceName = string.Empty;
            if (!type.IsVoid())
            {
                var assets = GetTypeAssetProvider(type);
                // The instance data still has the full path as its typedef name so we're using the typedef's asset provider base resource to infer the
                // short form of the name. The base resource name is more reliable than the type name because a local typedef's name is deterministic in the
                // base resource name property.
                if (assets.BaseResourceName != null)
                    specificResourceName = truncateResourceName ? assets.BaseResourceName.Split('/').LastOrDefault() : assets.BaseResourceName;
            }

            // In the case of a local typedef, the assets only have one name. So while we want to use the base resource name of the typedef
            // it is unset in this common case.
            if (string.IsNullOrEmpty(specificResourceName))
                specificResourceName = type.IsTypedef() ? LongPath.GetFileNameWithoutExtension(type.GetTypedefName()) : type.GetName();
            return specificResourceName;
        }

        #endregion

        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // The base already generates every component (terminals included): the item terminals are added only once.
            return base.ComponentsForGenerate(options)
                .Union(Components.OfType<PropertyItemTerminal>());
        }

        /// <summary>
        /// Gets the node's own fixed terminal that the next saved fixed terminal element is read into (so that it takes
        /// the saved identifier, which the node's terminals property names), or null once they are all read.
        /// </summary>
        internal NodeTerminal ReadSavedFixedTerminal() => NodeTerminals.Take(FixedTerminalCount).ElementAtOrDefault(_savedFixedTerminalsRead);

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // A saved fixed terminal was read into the node's own, which is a component already.
            if (Components.Contains(component))
            {
                _savedFixedTerminalsRead++;
                return;
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Hooks up property item terminals when they are first added.
        /// </summary>
        /// <param name="component">The component that was added.</param>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            if (component is PropertyItemTerminal propertyItemTerminal)
            {
                InitializePropertyItemTerminal(propertyItemTerminal);
            }
        }

        /// <summary>
        /// Updates dependencies to the type definition when the component terminals are deleted.
        /// </summary>
        /// <param name="component">The component that was removed.</param>
        protected override void OnComponentRemoved(Element component)
        {
            // Removal only refreshes dependencies for property item terminals, since only their
            // paths contribute types.
            if (component is PropertyItemTerminal)
            {
                SetTypeDefinitionDependencies();
                UpdateTypeAppearanceDependencies();
            }
        }

        /// <summary>
        /// The default property item terminal access for the property item terminal that
        /// has no source property.
        /// </summary>
        protected virtual NIFieldAccessPolicies DefaultPropertyPathAccessPolicy => NIFieldAccessPolicies.ReadOnly;

        /// <summary>
        /// Initializes the data type, SM location, and access for a property item terminal.
        /// </summary>
        /// <param name="propertyItemTerminal">The property item terminal to initialize</param>
        private void InitializePropertyItemTerminal(PropertyItemTerminal propertyItemTerminal)
        {
            var property = propertyItemTerminal.Property;
            DfirMessage message;
            if (property.HasPath())
            {
                // Update the property terminals using its own path.
                message = UpdatePropertyFromPropertyItemTerminal();
            }
            else
            {
                var succeedingTerminal = FindPropertyToInitializeFrom(
                    PropertyItemTerminalsInSemanticOrder,
                    propertyItemTerminal);

                var precedingProperty = succeedingTerminal?.Property ??
                                        PropertyItem.InvalidProperty;

                // For the first terminal the neighbour is the next one, so the new property is the
                // one before it; otherwise it is the one after the preceding terminal.
                if (PropertyItemTerminalsInSemanticOrder.HasMoreThan(1) && PropertyItemTerminalsInSemanticOrder.First().Equals(propertyItemTerminal))
                {
                    //This item is the first terminal so we will take the property before the terminal succeeding it.
                    property =
                        PropertyNodeSemanticAnalysis.FindPreviousProperty(Properties, precedingProperty);
                }
                else
                {
                    //This item is not the first terminal so we will take its the property after the terminal preceding it.
                    property =
                        PropertyNodeSemanticAnalysis.FindNextProperty(Properties, precedingProperty);
                }

                //Try to update the property from the property item.
                message = UpdatePropertyFromPropertyItemTerminal();

                var previousAction = (succeedingTerminal != null)
                    ? succeedingTerminal.Action
                    : DefaultPropertyPathAccessPolicy;

                var typeService = Host?.GetSharedExportedValue<ITypeServiceQueryable>();
                // We need to traverse to the new property and also check to see if there are permission issues.
                propertyItemTerminal.InitializeAction(typeService, propertyItemTerminal.PropertyNode.InstanceDataType, message, previousAction);
            }

            // We have a successfully updated property item but still want
            // the datatype to update if its still valid despite a property that may be wrong.
            if (message == null)
            {
                // The data type is recomputed only when the traversal produced no message.
                propertyItemTerminal.DataType = PropertyNodeSemanticAnalysis.GetPropertyItemType(property, propertyItemTerminal.OwnerDeclaringType, message);
            }

            DfirMessage UpdatePropertyFromPropertyItemTerminal()
            {
                // A fresh PropertyItem is built from the path and options before traversal, and it
                // is then assigned to the terminal.
                property = new PropertyItem(property.Path, property.Options);

                DfirMessage traverseMessage = PropertyNodeSemanticAnalysis.TraverseAndUpdateProperty(Instance, property,
                    NIFieldAccessPolicies.ReadOnly | NIFieldAccessPolicies.WriteOnly | NIFieldAccessPolicies.Reset);

                propertyItemTerminal.Property = property;
                return traverseMessage;
            }
        }

        private static T FindPropertyToInitializeFrom<T>(IEnumerable<T> enumerable, T value)
        {
            if (enumerable != null)
            {
                // For the first element the second one is returned; otherwise the element before
                // the match, or default when the value is absent or the sequence has one element.
                if (enumerable.HasMoreThan(1) && enumerable.First().Equals(value))
                {
                    return enumerable.ElementAt(1);
                }
                else
                {
                    var current = default(T);
                    foreach (var possiblePreceder in enumerable)
                    {
                        if (possiblePreceder.Equals(value))
                        {
                            return current;
                        }

                        current = possiblePreceder;
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Assures that all the property item terminals have a valid property item, datatype and access.
        /// Property Item Terminals run this method after they are connected and the access is changed.
        /// </summary>
        internal void InitializePropertyItemTerminals()
        {
            foreach (var terminal in PropertyItemTerminalsInSemanticOrder)
            {
                InitializePropertyItemTerminal(terminal);
            }
        }

        /// <summary>
        /// Visible terminals are every terminal that is not a property item terminal with a reset action.
        /// </summary>
        public override IEnumerable<NodeTerminal> VisibleTerminals => Terminals.Where(IsNotResetPropertyTerminal).Cast<NodeTerminal>();

        private bool IsNotResetPropertyTerminal(Terminal t)
        {
            var result = false;
            if (!(t is PropertyItemTerminal))
            {
                result = true;
            }
            else if (((PropertyItemTerminal)t).Action != NIFieldAccessPolicies.Reset)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Gets the height of the zone in a Header etc that does not contain the terminals of the view.
        /// </summary>
        public override float ListViewHeaderHeight
        {
            get
            {
                // Get close the old hardcoded value and then vary it with known cases
                var baseHeight = TerminalHotspots.SmallTerminalSize;

                // The header grows one small slot for the error row or placeholder row, and one
                // large slot each for the filter and sub-item configuration rows.
                if (HasErrorTerminals || IsPlaceholder)
                {
                    baseHeight += TerminalHotspots.SmallTerminalSize;
                }

                if (ShowFilterConfiguration)
                {
                    baseHeight += TerminalHotspots.LargeTerminalSize;
                }

                if (ShowSubItemConfiguration)
                {
                    baseHeight += TerminalHotspots.LargeTerminalSize;
                }

                return baseHeight;
            }
        }

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // On top of base node kind, append name of the instance terminal type (if any).
                return base.SpecificKind + "." + GetTypeSpecificName(InstanceDataType);
            }
        }

        /// <summary>
        /// Ensures the view is up-to-date with model changes.
        /// </summary>
        /// <param name="hints">A set of hints describing the changes that may need to be reflected, or None to request that the view should update all it can.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                SetWidth();
                // Node names happen at 1 per VerticalChunk, so the terminals get arranged here.
                ArrangeTerminals(false, true);
            }

            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
                ArrangeFixedTerminals();
            }
        }

        private void SetWidth()
        {
            if (Template == ViewElementTemplate.Diagram)
            {
                Width = 30;
            }
            else
            {
                Width = StockDiagramGeometries.ListViewNoMatchedTerminalsDefaultWidth;
            }
        }

        private void ArrangeFixedTerminals()
        {
            if (HasInstanceTerminals)
            {
                InstanceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                InstanceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
            }

            if (HasErrorTerminals)
            {
                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
            }

            if (HasSubItemTerminal)
            {
                // The sub-item terminal sits in the last large slot of the header, so it moves
                // whenever the header height changes.
                SubItemTerminal.Hotspot = new SMPoint(0, ListViewHeaderHeight - TerminalHotspots.LargeTerminalSize + TerminalHotspots.LargeTerminalHotspotOffset);
            }
        }

        /// <summary>
        /// Adds a prefix based on the element to the help Id.
        /// This is useful because in cases where the same property is on two different types in the same pallet, the true instance
        /// information will be lost without the pre-appending.
        /// </summary>
        /// <param name="fullHelpId"> The help id to be prefixed.</param>
        /// <returns>Help id prefixed with the name of the node.</returns>
        public string PrefixHelpIdWithPropertyNode(string fullHelpId)
        {
            string resourceId;
            string namespaceId;
            string helpId;

            HelpCommonHelpers.RetrieveHelpIdComponents(fullHelpId, out resourceId, out namespaceId, out helpId);
            // The element's local name is prepended to the namespace part so the same property on
            // different node types yields distinct help ids.
            return (HelpCommonHelpers.CreateFullHelpId(resourceId, (XmlElementName.LocalName + "." + namespaceId), helpId));
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            string domainName;
            string subKind = null;
            var propertyItemTerminal = terminal as PropertyItemTerminal;

            if (propertyItemTerminal != null)
            {
                // Non-error clusters use the node-level "_(property)" kind rather than a per-field
                // help id.
                var isTerminalCluster = InstanceDataType.IsCluster() && !InstanceDataType.IsError();
                if (!propertyItemTerminal.Property.HasPath() || isTerminalCluster)
                {
                    domainName = DomainName;
                    subKind = GetTypeSpecificName(InstanceDataType) + "_(property)";
                }
                else
                {
                    var immediateParentType = propertyItemTerminal.Property.Path.Last().DeclaringType;
                    var typeAssetProvider = GetTypeAssetProvider(immediateParentType);
                    var context = propertyItemTerminal.Property.Path.Last().MemberName.ToEnumerable();

                    var helpIdService = typeAssetProvider.GetPropertyNodeHelpIdService();
                    subKind = helpIdService.GetFieldHelpId(context);

                    // If the help id was retrieved, prefix it with the node name to get the full help Id
                    if (!string.IsNullOrEmpty(subKind))
                    {
                        return PrefixHelpIdWithPropertyNode(subKind);
                    }

                    // Otherwise, revert to the old method of retrieving the help Id
                    domainName = immediateParentType.GetDomainName(Host, this.DomainName);
                    subKind = GetTypeSpecificName(immediateParentType) + "_" + propertyItemTerminal.Property.Path.Last().MemberName;
                }
            }
            else
            {
                domainName = DomainName;

                var classId = GetClassId() ?? GetTypeSpecificName(InstanceDataType);

                if (terminal == InstanceInTerminal || terminal == InstanceOutTerminal)
                {
                    string kind;

                    if (InstanceDataType.IsNumericCluster())
                    {
                        kind = "numeric cluster";
                    }
                    else if (InstanceDataType.IsDigitalWaveform())
                    {
                        kind = "digital waveform";
                    }
                    else if (InstanceDataType.IsDigitalTable())
                    {
                        kind = "digital data";
                    }
                    else if (InstanceDataType.IsWaveform())
                    {
                        kind = "waveform";
                    }
                    else if (InstanceDataType.IsError())
                    {
                        kind = "error";
                    }
                    else if (InstanceDataType.IsCluster())
                    {
                        kind = "cluster";
                    }
                    else
                    {
                        // Fallback kind for instance types not matched above.
                        kind = classId.ToLowerInvariant(); // not the best value, but it is not seen by the customer anyway
                    }

                    subKind = classId + "." + kind + (terminal == InstanceInTerminal ? " in" : " out");
                }
                else if (terminal == ErrorInTerminal || terminal == ErrorOutTerminal)
                {
                    subKind = classId + "." + (terminal == ErrorInTerminal ? ErrorInTerminalIdentifier : ErrorOutTerminalIdentifier);
                }
                else if (terminal == SubItemTerminal)
                {
                    subKind = classId + "_subitem";
                }
            }

            if (!string.IsNullOrEmpty(subKind))
            {
                return HelpCommonHelpers.CreateFullHelpId(domainName, XmlElementName.LocalName + "." + subKind, null);
            }
            return base.TerminalSpecificKind(terminal);
        }

        private string GetClassId()
        {
            var assets = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, InstanceDataType);
            var helpId = assets.HelpId;

            if (!string.IsNullOrEmpty(helpId))
            {
                string resourceId;
                string subKind;

                HelpCommonHelpers.RetrieveHelpIdComponents(helpId, out resourceId, out subKind);

                if (!string.IsNullOrEmpty(subKind))
                {
                    return subKind;
                }
                else
                {
                    return helpId;
                }
            }

            return null;
        }

        /// <inheritdoc />
        protected override ViewElementTemplate DefaultTemplate => ViewElementTemplate.ListView;

        /// <summary>
        /// Accepts a visitor and invokes the appropriate Visit method.
        /// </summary>
        /// <param name="visitor">The visitor to be accepted.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IMocVisitor mocVisitor)
            {
                mocVisitor.VisitBasePropertyNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region IVerticalGrowNode Implementation
        /// <inheritdoc />
        public override float TopMargin => ListViewHeaderHeight;

        /// <inheritdoc />
        public override float BottomMargin => Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0;

        /// <inheritdoc />
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <inheritdoc />
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <inheritdoc />
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <inheritdoc />
        public override float TerminalHeight => Template == ViewElementTemplate.ListView ? 15 : 10;

        /// <inheritdoc />
        public override float TerminalHotspotVerticalOffset => Template == ViewElementTemplate.ListView ? TerminalHotspots.LargeTerminalHotspotOffset : TerminalHotspots.SmallTerminalHotspotOffset;
        #endregion

        #region IGrowNode Implementation
        /// <inheritdoc />
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // The initial hotspot is provisional; ArrangeTerminals repositions the terminal
            // afterwards.
            var hotspot = new SMPoint(Width, 5);
            var terminal = PropertyItemTerminal.CreatePropertyItemTerminal(PropertyItemTerminalBaseIdentifier, hotspot);
            return new List<WireableTerminal>() { terminal };
        }

        /// <inheritdoc />
        public override int FixedTerminalCount
        {
            get
            {
                var count = 0;
                // Fixed terminals always precede property item terminals, so this count is how
                // many leading terminals Skip must pass over; the maximum is 5.
                count += HasInstanceTerminals ? 2 : 0; //Instance in/out
                count += HasErrorTerminals ? 2 : 0; //Error in/out
                count += HasSubItemTerminal ? 1 : 0;
                return count;
            }
        }

        /// <inheritdoc />
        public override int MinimumVerticalChunkCount => 1;

        /// <inheritdoc />
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
        #endregion

        #region OwnedTypeDataAccessor Implementation
        /// <inheritdoc />
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            UpdateDataType(dataType, false, false);
        }

        /// <inheritdoc />
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return InstanceDataType;
        }
        #endregion

        #region Envoy To Typedef Binding
        /// <inheritdoc/>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (!this.ShouldProcessExportChange(envoy, data) || data.IsForUnresolve)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Class definitions announce appearance changes on resolve or when the appearance
            // property changed, even when the rest of the handling stops below.
            if (envoy.ReferenceDefinition is GTypeDefinition && ((GTypeDefinition)envoy.ReferenceDefinition).IsClass)
            {
                if (data.IsForResolve || data.HasChangedProperty(nameof(TypeAppearanceDependency.TypeAppearanceProperty)))
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(TypeAppearanceDependency.TypeAppearanceProperty));
                }
            }

            // Property changes are ignored unless the cache signature changed.
            if (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
            {
                return AsyncHelpers.CompletedTask;
            }

            // A wired instance input takes its type from the wire, so updating from the definition
            // here would update the node twice.
            if (IsInstanceInTerminalWired)
            {
                // PropertyNode output may be updated by terminal change - don't double update it
                NotifyForTypeAssetProvidersOnResolve(data);
                return AsyncHelpers.CompletedTask;
            }

            if (this.DeferHandling(envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }

            this.TransactUpdateFromDependency(envoy, data, "Updating PropertyNode from TypeDefinition", () =>
            {
                if (!Rooted || !envoy.Rooted)
                {
                    return;
                }

                Action updateFromDefinition =
                    () =>
                    {
                        // The !Rooted check protects us against the wierd ordering where we get the export changed call but the TransactionManager is shutting down so we aren't rooted instead of attaching to the transaction.
                        // The envoy.Rooted check protects us against frequent batching operations (~< 1000ms), such as when user cycles Enum items multiple times in the editor UI.
                        if (Rooted && envoy.Rooted)
                        {
                            TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, this,
                                InstanceDataType, data, t => UpdateDataType(t, false, true));
                        }
                    };

                // The update runs now and again as a post-transaction side effect, since the
                // definition may still change later in the same transaction; both runs recheck
                // Rooted.
                updateFromDefinition();

                NotifyForTypeAssetProvidersOnResolve(data);

                TransactionManager.AttachAnonymousPostTransactionSideEffect(
                    this,
                    updateFromDefinition);
            });

            return AsyncHelpers.CompletedTask;
        }

        private void NotifyForTypeAssetProvidersOnResolve(ExportsChangedData data)
        {
            if (data.IsForResolve)
            {
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(InstanceDataType));
            }
        }

        private bool IsInstanceInTerminalWired => InstanceInTerminal?.Connected ?? false;

        /// <inheritdoc />
        /// <remarks>
        /// PropertyNodes either have a TargetDependency to a typedef or typeDefinition,
        /// or they have a Dependency for each type in their Path.
        /// </remarks>
        public Linking.DependencyCollection Dependencies
        {
            get
            {
                if (_dependencies == null)
                {
                    // The collection is created lazily; the setter delegate lets it replace itself
                    // on this node.
                    _dependencies = Linking.DependencyCollection.Create(this,
                        _setDependencyCollection,
                        PanelCommon.SourceModel.TypeDefinitionSupport.GetTypeDefinitionTargets(this));
                }
                return _dependencies;
            }
        }
        private Linking.DependencyCollection _dependencies;

        private static readonly Action<IQualifiedSource, Linking.DependencyCollection> _setDependencyCollection =
            (s, d) => ((BasePropertyNode)s)._dependencies = d;
        #endregion
    }
}
