using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

using ContentId = NationalInstruments.Core.ContentId;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Abstract representation of a function definition.
    /// Adds a property that specifies whether a function must be inlined.
    /// </summary>
    public abstract class FunctionDefinition : DiagramDefinition, ICacheableDiagramMethod, IDependencyTargetExportChanged, IDataItemOwner, IDataItemPanelOwner, IPanelDefinition, IQualifiedSource, NationalInstruments.Restricted.SourceModel.IOverloadGroupMetadataView
    {
        /// <summary>
        /// PropertySymbol for the IsTopLevel property.
        /// </summary>
        public static readonly PropertySymbol IsTopLevelPropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "IsTopLevel",
            obj => obj.IsTopLevel,
            (obj, value) => obj.IsTopLevel = (Boolean)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// PropertySymbol for the IsReentrant property.
        /// </summary>
        public static readonly PropertySymbol ReentrancyPropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "Reentrancy",
            obj => obj.Reentrancy,
            (obj, value) => obj.Reentrancy = (FunctionReentrancy)value,
            PropertySerializers.CreateEnumSerializer<FunctionReentrancy>(),
            FunctionReentrancy.None);

        /// <summary>
        /// PropertySymbol for the InlineIntoCaller property.
        /// </summary>
        public static readonly PropertySymbol InlineIntoCallerPropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "InlineIntoCaller",
            obj => obj.InlineIntoCaller,
            (obj, value) => obj.InlineIntoCaller = (Boolean)value,
            PropertySerializers.BooleanSerializer,
            false);


        /// <summary>
        /// PropertySymbol for the FixedPointParameters property.
        /// </summary>
        public static readonly PropertySymbol FixedPointParametersPropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "FixedPointParameters",
            obj => obj.FixedPointParameters,
            (obj, value) => obj.FixedPointParameters = (FixedPointParameters)value,
            new FixedPointParametersSerializer(),
            new FixedPointParameters(),
            PropertySymbolAttributes.DisallowCopyPaste);

        /// <summary>
        /// PropertySymbol for the LicenseIdentifier property.
        /// </summary>
        public static readonly PropertySymbol LicenseIdentifierPropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "LicenseIdentifier",
            obj => obj.LicenseIdentifier,
            (obj, value) => obj.LicenseIdentifier = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        /// <summary>
        /// PropertySymbol for the OverloadGroup property.
        /// </summary>
        public static readonly PropertySymbol OverloadGroupPropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "OverloadGroup",
            obj => obj.OverloadGroup,
            (obj, value) => obj.OverloadGroup = (string)value,
            PropertySerializers.StringSerializer,
            defaultValue: null);

        /// <summary>
        /// PropertySymbol for the ActAsPrimitive property.
        /// </summary>
        public static readonly PropertySymbol ActAsPrimitivePropertySymbol = ExposeStaticProperty<FunctionDefinition>(
            "ActAsPrimitive",
            obj => obj.ActAsPrimitive,
            (obj, value) => obj.ActAsPrimitive = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);
        
        private readonly bool _hasFrontPanel;
        private bool _isActivatedForTheFirstTime = true;
        private bool _actAsPrimitive;
        private DataItemBindingManager _bindingManager;
        private bool _isTopLevel;
        private FunctionReentrancy _reentrancy;
        private bool _inlineIntoCaller;

        private FixedPointParameters _fixedPointParameters = new FixedPointParameters();
        private DependencyCollection _dependencies;
        private ValriTor _declaringType;
        private ThrallMap _thrallMap;
        private QualifiedName _licenseIdentifier = QualifiedName.Empty;
        private string _overloadGroup;
        private DateTime? _modDate;
        private ControlPanelModel _panel;

        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (s, d) => ((FunctionDefinition)s)._dependencies = d;
        
        /// <summary>
        /// Initialization code common between primary and secondary constructors.
        /// </summary>
        /// <param name="root">
        /// The root diagram of the function definition.
        /// </param>
        protected FunctionDefinition(RootDiagram root, bool hasFrontPanel)
        {
            Verifier.VerifyArgumentIsNotNull(root, "root");
            _hasFrontPanel = hasFrontPanel;
            ConstructorInitialize(false, root);
        }
        /// <summary>
        /// Initialization code common between primary and secondary 
        /// constructors.
        /// </summary>
        /// <param name="forLoad">
        /// Whether or not the function definition is being initialized
        /// for a tagged file load.
        /// </param>
        /// <param name="root">
        /// The root diagram of the function definition.
        /// </param>
        private void ConstructorInitialize(Boolean forLoad, RootDiagram root)
        {
            if (!forLoad)
            {
                RootDiagram = root;
            }
            InitializeUnplacedItems();
        }

        /// <summary>
        /// Gets the namespace versions this element can parse.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (ParsableNamespaceVersionCompatibility compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/MocCommon", NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Creates a new root diagram for this function definition.
        /// </summary>
        protected abstract RootDiagram CreateNewRootDiagram();
        
        /// <summary>
        /// Creates the binding manager for this function.
        /// </summary>
        protected virtual DataItemBindingManager CreateBindingManager()
        {
            return new DataItemBindingManager(this);
        }

        /// <summary>
        /// This function customizes the construction of new blocks in
        /// accordance with what Function blocks want.
        /// </summary>
        /// <param name="info"> Create information object. </param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // When parsing, no root diagram is created, because the parsed RootDiagram component
            // arrives later through AddParsedComponent. Unplaced items are still initialized in
            // both cases.
            ConstructorInitialize(info.ForParse, info.ForParse ? null : CreateNewRootDiagram());
            if (!info.ForParse)
            {
                // The panel, icon and connector pane are built only for new functions. Parsed ones
                // receive these as components.
                PlatformInitializeNew();

                Icon = Icon.Create(info);
                ConnectorPane = ConnectorPane.CreateDefault(info);

                // The icon and every icon template are sized to match the connector pane, so the
                // icon fills the pane's footprint.
                Icon.Model.Width = ConnectorPane.Width;
                Icon.Model.Height = ConnectorPane.Height;
                foreach (var iconTemplate in Icon.Model.Components.OfType<IconTemplateModel>())
                {
                    iconTemplate.Height = ConnectorPane.Height;
                    iconTemplate.Width = ConnectorPane.Width;
                }

                // The owning definition is the main definition of the file whose envoy references
                // the new owner. The declaring type is set only when that definition is a
                // GTypeDefinition.
                Definition owningDefinition = ((info.NewOwner as SourceFileBase)?.ReferencingEnvoy)?.EnvoyManager.File.MainDefinition;
                SetDeclaringTypeForScope(owningDefinition);
            }

            // Base initialization runs last, after the components and declaring type above have
            // been set up.
            base.Initialize(info);
        }
        
        /// <summary>
        /// Should be overridden by derived classes to specify whether or not the "create default namespace" item should appear
        /// as part of a new item dialog.
        /// </summary>
        public override Boolean CreateDefaultParentNamespace { get { return false; } }

        /// <summary>
        /// For each definition that is a different kind than VIs, override the property and add this new kind.
        /// Do not override to false if you will keep the unique identifier! For example, GlobalVariable is saved with
        /// unique identifier, but still comes from the same thing that saves VIs.
        /// </summary>
        protected override bool UsesUniqueIdentifier { get { return true; } }

        /// <summary>
        /// Returns true if this class supports MC2 style linking.
        /// </summary>
        public override bool SupportsMCLinking { get { return true; } }

        // we need to do this when a file finishes loading
        /// <summary>
        /// OnSourceFileBackgroundLoadComplete is called after the source file has completed its background load.
        /// </summary>
        protected override void OnSourceFileBackgroundLoadComplete()
        {
            base.OnSourceFileBackgroundLoadComplete();

            // After a background load, the declaring type is recomputed from the owning type file.
            // This runs in its own discarded top-level transaction, so it does not leave an
            // undoable edit.
            SetDeclaringTypeDependencyOnLoad();
        }

        /// <summary>
        /// Set it to true for the VI owned by LibraryMember.for the other Iblocks on a diagram this property is false
        /// </summary>
        public bool IsTopLevel
        {
            get { return _isTopLevel; }
            set
            {
                if (IsTopLevel != value)
                {
                    _isTopLevel = value;
                    // The undo action writes the field directly instead of going through the
                    // setter, so restoring the old value does not enlist again. The old value is
                    // !value because the setter only runs on a change.
                    TransactionRecruiter.EnlistPropertyItem(this, "IsTopLevel", !value, value,
                        (f, _) => _isTopLevel = f, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Marks whether this function definition has been activated for the first time, that is,
        /// whether it has just been set as some diagram's DiagramMethodApp's DiagramMethodContext.
        /// Scripting and Editing Activation are the true users of this property because they, rather than
        /// the Compilation actavtion, need to know whether some changes should be made only the first time
        /// </summary>
        public bool IsActivatedForTheFirstTime
        {
            get { return _isActivatedForTheFirstTime; }
            set { _isActivatedForTheFirstTime = value; }
        }

        /// <summary>
        /// If reentrant, support for preserving execution state across calls is enabled.
        /// </summary>
        public bool IsReentrant
        {
            get { return _reentrancy != FunctionReentrancy.None; }
        }

        /// <summary>
        /// Specifies whether and how execution state is preserved across calls. If this function
        /// is set not to preservereentrant type, it will not preserve execution state at call time.
        /// Note: when node is inlined into the caller, the reentrancy type is none since the node is part of the caller function(not a callee).
        /// </summary>
        public FunctionReentrancy Reentrancy
        {
            get { return _reentrancy; }
            set
            {
                if (_reentrancy != value)
                {
                    var oldReentrancy = _reentrancy;
                    // IsReentrant is derived from Reentrancy. The property change for it is raised
                    // only when the value crosses between None and any other mode. For example,
                    // switching between two non-None modes raises nothing for IsReentrant.
                    bool wasReentrant = IsReentrant;
                    _reentrancy = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "Reentrancy", oldReentrancy, value, (f, _) => _reentrancy = f, TransactionHints.Semantic);
                    if (wasReentrant != IsReentrant)
                    {
                        TransactionRecruiter.EnlistPropertyChanged(this, "IsReentrant");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this function is inlined into its callers.
        /// </summary>
        public bool InlineIntoCaller
        {
            get
            {
                return _inlineIntoCaller;
            }
            set
            {
                if (_inlineIntoCaller != value)
                {
                    var oldValue = _inlineIntoCaller;
                    _inlineIntoCaller = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "InlineIntoCaller", oldValue, value,
                        (f, _) => _inlineIntoCaller = f, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the function type dependecy collection
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                // The dependency collection is created lazily on first access. The static setter
                // delegate lets the collection store its replacement back into this field.
                if (_dependencies == null)
                {
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection,
                         this.GetTypeDefinitionTargets());
                }

                return _dependencies;
            }
        }

        /// <summary>
        /// Gets the full type name of the class that contains this function.
        /// Non-empty for member functions.
        /// </summary>
        public ValriTor DeclaringType
        {
            get { return _declaringType; }
            private set
            {
                // ValriTor values are interned, so Equals is enough to detect a real change before a
                // transaction is enlisted.
                if (!_declaringType.Equals(value)) // Interned struct; can compare with .Equals().
                {
                    ValriTor oldDeclaringType = _declaringType;
                    _declaringType = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "DeclaringType", oldDeclaringType, value, (val, _) => _declaringType = val, TransactionHints.Semantic);
                }
            }
        }
        
        private void SetDeclaringTypeDependencyOnLoad()
        {
            if (!(this.ReferencingEnvoy?.EnvoyManager?.File?.MainDefinition is GTypeDefinition owningGType))
            {
                return;
            }

            // The transaction is discarded, so the load-time update sets the state without being
            // recorded as a user change.
            TransactionManager.TransactTopLevelAndDiscard("Set declaring type dependency",
                () => SetDeclaringTypeForScope(owningGType));
        }

        private void SetDeclaringTypeForScope(Definition owningDefinition)
        {
            if (!(owningDefinition is GTypeDefinition gType))
            {
                return;
            }

            UpdateDeclaringTypeName(gType);
        }

        /// <summary>
        /// Update the declaring type dependency and cached data.
        /// </summary>
        public void UpdateDeclaringTypeName(Definition owningDefinition)
        {
            // The declaring type is read from the owning envoy's signature cache. The
            // type-definition dependencies are then replaced with a set holding only the owning
            // definition's relative name.
            DeclaringType = owningDefinition.ReferencingEnvoy.GetTypeFromSignatureCache();
            
            this.SetTypeDefinitionDependencies(new HashSet<QualifiedName>() { owningDefinition.ReferencingEnvoy.MakeRelativeDependencyName() });            
        }

        /// <summary>
        /// the setters for the Fixed point parameters.
        /// </summary>
        public FixedPointParameters FixedPointParameters
        {
            get { return _fixedPointParameters; }
            // This setter enlists no transaction, so changes to it are not undoable through the
            // transaction manager.
            set { _fixedPointParameters = value; }
        }


        /// <summary>
        /// ThrallMap accessor. ThrallMap holds information about the the code generation of the thrall diagrams created
        /// for this function definition.
        /// </summary>
        public ThrallMap ThrallMap
        {
            get { return _thrallMap; }
            set
            {
                // Equality goes through the helper, so replacing the map with an equivalent one
                // does not enlist an undo item.
                if (!ThrallMapHelper.AreThrallMapsEqual(_thrallMap, value))
                {
                    ThrallMap oldThrallMap = _thrallMap;
                    _thrallMap = value;

                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ThrallMap",
                        oldThrallMap,
                        _thrallMap,
                        (d, _) => _thrallMap = d,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the licence identifier's.
        /// </summary>
        public QualifiedName LicenseIdentifier
        {
            get { return _licenseIdentifier; }
            set
            {
                if (_licenseIdentifier != value)
                {
                    var oldValue = _licenseIdentifier;
                    _licenseIdentifier = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "LicenseIdentifier", oldValue, value, (f, _) => _licenseIdentifier = f, TransactionHints.Semantic);
                }
            }
        }

        #region Data Items

        /// <summary>
        /// Checks if the unplaced items are initialized and adds them to the function if not.
        /// </summary>
        private void InitializeUnplacedItems()
        {
            // Functions without a front panel never keep unplaced-item containers; any that exist
            // are removed. With a front panel, missing ones are created. CreatePanelUnplacedItems
            // may return null, and the PanelUnplacedItems setter then adds nothing.
            if (_hasFrontPanel)
            {
                if (DiagramUnplacedItems == null)
                {
                    DiagramUnplacedItems = new DiagramUnplacedItems();
                }
                if (PanelUnplacedItems == null)
                {
                    PanelUnplacedItems = CreatePanelUnplacedItems();
                }
            }
            else
            {
                DiagramUnplacedItems = null;
                PanelUnplacedItems = null;
            }
        }

        /// <summary>
        /// Creates platform specific panel unplaced items object.
        /// </summary>
        protected virtual PanelUnplacedItems CreatePanelUnplacedItems()
        {
            return null;
        }

        #endregion
        #region IDataItemOwner Members

        /// <summary>
        /// Gets the TransactionRecruiter of this element.
        /// </summary>
        ITransactionRecruiter IDataItemOwner.TransactionRecruiter
        {
            get { return base.TransactionRecruiter; }
        }

        #endregion

        #region IDataItemPanelOwner

        /// <summary>
        /// The function definition performs as the LogicalModel.
        /// </summary>
        public Element LogicalModel { get { return this; } }

        /// <summary>
        /// The Function Definition should always support diagram.
        /// </summary>
        public bool SupportsDiagram => true;

        /// <summary>
        /// Gets the palette identifier of the panel to which items will be added.
        /// </summary>
        /// <remarks> 
        /// if the owning item has FP, then this property should be overriden.
        /// For example, the Function definition, GlobalVariable and  the type definition override this property.
        /// </remarks>
        public virtual string PanelPaletteIdentifier { get { return string.Empty; } }

        #endregion

        #region Non-placed Elements

        /// <summary>
        /// Gets the root element for unplaced elements on the panel.
        /// </summary>
        public Element UnplacedControls { get { return PanelUnplacedItems; } }

        /// <summary>
        /// Determines whether an element is an unplaced item.
        /// </summary>
        /// <param name="element">The element.</param>
        public bool IsUnplaced(Element element)
        {
            return element.IsUnplacedItem();
        }

        #endregion

        /// <summary>
        /// Gets whether the front panel, if any, supports user type definitions.
        /// </summary>
        public virtual bool SupportsUserTypeDefinitions
        {
            get
            {
                return Panel?.QueryService<ITypeDefinitionPanelService>().FirstOrDefault()?.SupportsUserTypeDefinitions ?? false;
            }
        }
        
        /// <summary>
        /// Gets or sets Overload Group.
        /// </summary>
        public string OverloadGroup
        {
            get { return _overloadGroup; }
            set
            {
                if (_overloadGroup != value)
                {
                    string oldValue = _overloadGroup;
                    _overloadGroup = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "OverloadGroup", oldValue, value, (f, _) => _overloadGroup = f, TransactionHints.Semantic);
                }
            }
        }
        /// <summary>
        /// Gets or sets whether this function is a primitive or not.
        /// </summary>
        public bool ActAsPrimitive
        {
            get { return _actAsPrimitive; }
            protected set
            {
                if (_actAsPrimitive != value)
                {
                    var oldValue = _actAsPrimitive;
                    _actAsPrimitive = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ActAsPrimitive",
                        oldValue,
                        value,
                        (val, _) => _actAsPrimitive = val,
                        TransactionHints.None);
                }
            }
        }
        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <remarks>Presumably only used for centrally stored types.</remarks>
        public NationalInstruments.SourceModel.Icon Icon
        {
            get
            {
                NationalInstruments.SourceModel.Icon value;
                // The icon is expected at component index 0 and the connector pane at index 1. The
                // setters insert at those positions so the getters can find them.
                TryGetComponent(0, out value);
                return value;
            }
            set
            {
                NationalInstruments.SourceModel.Icon oldValue = Icon;
                // When the instance is different, the old component is removed before the new one
                // is inserted. Assigning null only removes it.
                if (!ReferenceEquals(oldValue, value))
                {
                    if (oldValue != null)
                    {
                        RemoveComponent(oldValue);
                    }
                    if (value != null)
                    {
                        InsertComponent(0, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the connector pane.
        /// </summary>
        /// <remarks>Presumably only used for centrally stored types.</remarks>
        public ConnectorPane ConnectorPane
        {
            get
            {
                ConnectorPane value;
                TryGetComponent(1, out value);
                return value;
            }
            set
            {
                ConnectorPane oldValue = ConnectorPane;
                if (!ReferenceEquals(oldValue, value))
                {
                    if (oldValue != null)
                    {
                        RemoveComponent(oldValue);
                    }
                    if (value != null)
                    {
                        InsertComponent(1, value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the set of ways a particular parameter is allowed to be called
        /// </summary>
        /// <param name="parameter">parameter to inspect</param>
        /// <returns>an enumeration of the allowed parameter usages</returns>
        public IEnumerable<ParameterCallUsage> GetAllowedParameterCallUsages(IDiagramParameter parameter)
        {
            // A parameter of the declaring class's own type must be wired; it cannot be a
            // constant. Every other parameter may be a constant, a reset value or a static constant.
            if (DeclaringType.IsClass() && parameter.DataType == DeclaringType)
            {
                yield return ParameterCallUsage.UseWireOnly;
                yield break;
            }
            yield return ParameterCallUsage.AllowConstant;
            yield return ParameterCallUsage.AllowResetValue;
            yield return ParameterCallUsage.AllowStaticConstant;
        }

        /// <summary>
        /// Accepts the MocVisitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A MOC visitor gets the function-specific callback and skips the base visit.
            if (visitor is IMocVisitor theVisitor)
            {
                theVisitor.VisitFunctionDefinition(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Overrides the <see cref="Element.AddParsedComponent" /> function to enable parsing of function
        /// specific components like root diagram, panels etc..
        /// </summary>
        /// <param name="component">The component being added.</param>
        protected override void AddParsedComponent(Element component)
        {
            RootDiagram root;
            // Parsed components are routed to their typed setters, so they occupy the same slots a
            // new function would use.
            if ((root = component as RootDiagram) != null)
            {
                RootDiagram = root;
            }
            else if (component is DiagramUnplacedItems)
            {
                DiagramUnplacedItems = (DiagramUnplacedItems)component;
            }
            else if (component is PanelUnplacedItems)
            {
                PanelUnplacedItems = (PanelUnplacedItems)component;
            }
            else if (component is ControlPanelModel)
            {
                Panel = (ControlPanelModel)component;
            }
            else if (component is ConnectorPane)
            {
                ConnectorPane = (ConnectorPane)component;
            }
            else if (component is NationalInstruments.SourceModel.Icon)
            {
                Icon = (NationalInstruments.SourceModel.Icon)component;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        #region Data Item Management

        /// <summary>
        /// Adds a given data item to this function.
        /// </summary>
        /// <param name="dataItem">
        /// The given data item.
        /// </param>
        public void AddDataItem(DataItem dataItem)
        {
            AddComponent(dataItem);
        }

        /// <summary>
        /// Inserts a given data item in a given position into this function.
        /// </summary>
        /// <param name="index">
        /// The index at which to insert the given data item.
        /// </param>
        /// <param name="dataItem">
        /// The given data item.
        /// </param>
        public void InsertDataItem(int index, DataItem dataItem)
        {
            ComponentsForModify.InsertTyped(index, dataItem);
        }

        /// <summary>
        /// Removes a given data item from this function.
        /// </summary>
        /// <param name="dataItem">
        /// The given data item.
        /// </param>
        public void RemoveDataItem(DataItem dataItem)
        {
            RemoveComponent(dataItem);
        }

        /// <summary>
        /// The number of parameters for the function.
        /// </summary>
        public int NumberOfParameters
        {
            get
            {
                return GetParameterDataItems().Count;
            }
        }

        #endregion /// Data Item Management

        #region Indirect Composition

        /// <summary>
        /// Gets or sets an <see cref="ICompositionHost"/> used by the application to obtain
        /// composition data from anywhere on the system. This composition data is then used
        /// to fill in all the ImportAttribute's which reside on the class.
        /// </summary>
        [Import]
        public override ICompositionHost Host { get; set; }

        #endregion /// Indirect Composition

        #region Properties

        /// <summary>
        /// An IEnumerable wrapper around the managed list of DataItems contained inside
        /// this function.
        /// </summary>
        public IEnumerable<DataItem> DataItems
        {
            get
            {
                return Components.OfType<DataItem>();
            }
        }

        /// <summary>
        /// Gets the binding manager.
        /// </summary>
        public DataItemBindingManager BindingManager
        {
            get
            {
                // A function without a front panel has no binding manager, so callers must handle
                // null. Otherwise the manager is created once and then reused.
                if (!_hasFrontPanel) { return null; }
                return _bindingManager ?? (_bindingManager = CreateBindingManager());
            }
        }

        /// <summary>
        /// Gets the data items that qualify as function parameters.
        /// </summary>
        public IList<DataItem> GetParameterDataItems()
        {
            // Only data items marked ForCall count as parameters.
            var parameterDataItems = DataItems.Where(di => di.ForCall);

            // if there is no connector pane defined yet, or if none of the data items are parameters yet, return a list sorted on the direction;
            if (ConnectorPane == null || parameterDataItems.All(di => ConnectorPane.FindTerminalForParameter(di) == null))
            {
                // This function is also called in resolution, and the connector 
                // pane might not be set up yet. In that case, give a very basic order: inputs, inout, outputs, retvals, returns.
                return OrderByDirectionThenByCallIndex(parameterDataItems).ToList();
            }
            return parameterDataItems.CanonicalFunctionParameterOrder().ToList();
        }

        /// <summary>
        /// A helper method that arranges an arbitrary set of function parameter data items into a canonical ordering. The order is based
        /// on explicitdirection choices, and then CallIndex. This helper method does not rely on Connector Pane existing, but it is not consistent with the "FP Column
        /// order" as it always puts Return values after other output parameters.
        /// </summary>
        private static IEnumerable<DataItem> OrderByDirectionThenByCallIndex(IEnumerable<DataItem> list)
        {
            // Return values always come after the other outputs here, so this order can differ
            // from the canonical connector-pane order.
            return list.OrderBy(di => di.FunctionParameterDirectionOrder()).ThenBy(x => x.CallIndex);
        }

        /// <summary>
        /// An IEnumerable wrapper around the managed list of Inputs contained inside
        /// this function.
        /// </summary>
        public IEnumerable<DataItem> Inputs
        {
            get { return this.SelectInputs(); }
        }

        /// <summary>
        /// An IEnumerable wrapper around the managed list of Outputs contained inside
        /// this function.
        /// </summary>
        public IEnumerable<DataItem> Outputs
        {
            get { return this.SelectOutputs(); }
        }

        /// <summary>
        /// Gets the envoy to which this element belongs.
        /// </summary>
        public Envoy Envoy
        {
            get { return this.ElementServices.ReferencingEnvoy; }
        }

        /// <summary>
        /// Gets the referenced file service for the envoy to which this definition belongs.  
        /// </summary>
        /// <returns>The referenced file service.  May be null.</returns>
        public IReferencedFileService ReferencedFileService
        {
            get { return ReferencedFileServiceHelpers.GetReferencedFileService(this.Envoy); }
        }

        /// <summary>
        /// The diagram(s) of this Function.
        /// This should be a platform-dependent implementation. A function could have 0-many.
        /// </summary>
        public RootDiagram RootDiagram
        {
            get
            {
                var components = Components;
                return components.OfType<RootDiagram>().FirstOrDefault();
            }
            protected set
            {
                IOwnerComponentCollection components = ComponentsForModify;
                // Only one root diagram is kept. Any existing one is removed before the new value
                // is added.
                var existingDiagram = components.OfType<RootDiagram>().FirstOrDefault();
                if (existingDiagram != null)
                {
                    components.Remove(existingDiagram);
                }

                components.Add(value);
            }
        }

        /// <summary>
        /// A place to stow diagram elements that are currently not attached to any container.  Typically this is things
        /// like the dcos that are currently attached to a terminal on its element.
        /// </summary>
        public DiagramUnplacedItems DiagramUnplacedItems
        {
            get
            {
                return Components.OfType<DiagramUnplacedItems>().FirstOrDefault();
            }
            set
            {
                var components = ComponentsForModify;
                var unplacedItems = components.OfType<DiagramUnplacedItems>().FirstOrDefault();
                if (unplacedItems != null)
                {
                    components.Remove(unplacedItems);
                }

                // Assigning null only removes the existing container.
                if (value != null)
                {
                    components.Add(value);
                }
            }
        }

        /// <summary>
        /// A place to stow panel elements that are currently not attached to any container. Typically, these are things
        /// like the controls that are either acting as data items on a diagram, or they are controls that have been kept for future copy/paste
        /// operations. At the low level, this is really just holds extra information that can be retrieved and cleared.
        /// </summary>
        public PanelUnplacedItems PanelUnplacedItems
        {
            get
            {
                return Components.OfType<PanelUnplacedItems>().FirstOrDefault();
            }
            set
            {
                var components = ComponentsForModify;
                var unplacedItems = components.OfType<PanelUnplacedItems>().FirstOrDefault();
                if (unplacedItems != null)
                {
                    components.Remove(unplacedItems);
                }

                if (value != null)
                {
                    components.Add(value);
                }
            }
        }

        #endregion // Properties

        #region Helpers

        /// <summary>
        /// Returns the last segment of the name of this function.
        /// </summary>
        /// <returns>The short name of this function.</returns>
        public override string ToString()
        {
            // Name.Last is the final segment of the qualified name.
            return Name.Last;
        }

        /// <summary>
        /// Finds the first data item with the given name.
        /// </summary>
        /// <param name="name">
        /// The name to search for.
        /// </param>
        /// <returns>
        /// The first data item whose name matches the given value, or null.
        /// </returns>
        public DataItem GetDataItem(string name)
        {
            // A null or empty name returns null without searching.
            if (!string.IsNullOrEmpty(name))
            {
                return this.MatchingDataItems(name).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// When this function was last touched, in UTC (not converted to local time).
        /// Computed as the last write time of the source file, or the current time if there is no stored file.
        /// </summary>
        public DateTime ModDate
        {
            get
            {
                // The value is cached on first read: the file's last write time if there is a
                // storage path, otherwise the current UTC time. It is not refreshed until it is
                // set again.
                if (_modDate != null)
                {
                    return _modDate.Value;
                }

                if (ReferencedFileService != null && !string.IsNullOrEmpty(ReferencedFileService.StoragePath))
                {
                    _modDate = LongPathFile.GetLastWriteTime(ReferencedFileService.StoragePath).ToUniversalTime();
                }
                else
                {
                    _modDate = DateTime.UtcNow;
                }

                return _modDate.Value;
            }
            set
            {
                _modDate = value;
            }
        }

        /// <summary>
        /// Updates <see cref="ModDate"/> based on the current system date and time, in UTC.
        /// </summary>
        public void UpdateModDate()
        {
            ModDate = DateTime.UtcNow;
        }

        #endregion

        #region Property Helpers for Express

        /// <summary>
        /// This helper class can manage the property "glue" for getting and setting current data and 
        /// default data.  This class does not use compiled identifiers, not legacy identifiers, however,
        /// so it should only be used in the context where data name spaces will not conflict (such as a
        /// dialog that is only shown in Edit mode).
        /// </summary>
        /// <returns> Returns a dataspace over the current values of the data items. </returns>
        public IEditDataspace GetCurrentDataSet()
        {
            return new FunctionCurrentOrDefaultDataSet(this, true, GetTargetSemanticInfo());
        }
        
        /// <summary>
        /// This helper class can manage the property "glue" for getting and setting current data and 
        /// default data.  This class does not use compiled identifiers, not legacy identifiers, however,
        /// so it should only be used in the context where data name spaces will not conflict (such as a
        /// dialog that is only shown in Edit mode).
        /// </summary>
        /// <returns> Returns a dataspace over the default values of the data items. </returns>
        public IEditDataspace GetDefaultDataSet()
        {
            return new FunctionCurrentOrDefaultDataSet(this, false, GetTargetSemanticInfo());
        }

        /// <summary>
        /// Gets the semantic analysis information of the target compiler of this function, if any.
        /// </summary>
        private ISemanticAnalysisTargetInfo GetTargetSemanticInfo()
        {
            // A detached or detaching envoy, or one with no compiler service, yields null. The
            // data set then reads compiled names directly.
            ITargetCompilerServices compilerServices = Envoy != null && !Envoy.IsDetachedOrDetaching()
                ? Envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault()
                : null;
            if (compilerServices == null)
            {
                return null;
            }
            return compilerServices.Compiler;
        }

        private class FunctionCurrentOrDefaultDataSet : IEditDataspace
        {
            private FunctionDefinition _function;
            private Boolean _useCurrent;
            private Dictionary<string, string> _compiledNameToNameMap;

            public FunctionCurrentOrDefaultDataSet(FunctionDefinition function, Boolean useCurrent, ISemanticAnalysisTargetInfo semanticInfo)
            {
                _function = function;
                _useCurrent = useCurrent;
                // A compiled-name map is built only when semantic info exists and no data item has
                // a compiled name yet. Otherwise the items' own compiled names are used as the
                // property names.
                if (semanticInfo != null &&
                    (function.DataItems.All(item => string.IsNullOrEmpty(item.CompiledName))))
                {
                    _compiledNameToNameMap = SemanticAnalysisTools.BuildCompiledNameToNameMap(_function.DataItems.Select(item => item.Name), semanticInfo);
                }
            }

            #region EditDataset Members
            /// <summary>
            /// The list of data items on the running instance. If the compiled names have not 
            /// been assigned, (only for Interpreter scenario), we iterate 
            /// thru the plain names instead. 
            /// </summary>
            /// <returns>An IEnumerable of the PropertyNames.</returns>
            public IEnumerable<string> PropertyNames
            {
                get
                {
                    return _compiledNameToNameMap != null ? _compiledNameToNameMap.Keys : _function.DataItems.Select(item => item.CompiledName);
                }
            }

            /// <summary>
            /// Gets the type of the property on the running instance.
            /// </summary>
            /// <param name="propertyName">The name of the property required.</param>
            /// <returns> Returns the type of the given property in this dataset. </returns>
            public ValriTor GetPropertyType(string propertyName)
            {
                DataItem dataItem = FindDataItemForPropertyName(propertyName);
                if (dataItem != null)
                {
                    return dataItem.GetBindingType();
                }

                // Unknown property names yield ValriTor.Unset. GetPropertyValue returns null for
                // them, and setting one is ignored.
                return ValriTor.Unset;
            }

            private string GetNameFromCompiledNameFromMap(string compiledName)
            {
                string name;
                // A name missing from the map is returned unchanged, so it is then looked up as a
                // plain data item name.
                return _compiledNameToNameMap.TryGetValue(compiledName, out name)
                       ? name
                       : compiledName;
            }

            private DataItem FindDataItemForPropertyName(string propertyName)
            {
                
                if (_compiledNameToNameMap != null)
                {
                    string editName = GetNameFromCompiledNameFromMap(propertyName);
                    return _function.DataItems.FirstOrDefault(d => d.Name == editName);
                }
                else
                {
                    return _function.DataItems.FirstOrDefault(d => d.CompiledName == propertyName);
                }
            }


            /// <summary>
            /// Gets the current or default value of the property on the running instance.
            /// </summary>
            /// <param name="propertyName">The name of the property required.</param>
            /// <returns> Returns the value of the property in this dataset. </returns>
            public object GetPropertyValue(string propertyName)
            {
                DataItem dataItem = FindDataItemForPropertyName(propertyName);
                if (dataItem != null)
                {
                    return _useCurrent ? dataItem.CurrentValue : dataItem.DefaultValue;
                }

                return null;
            }

            /// <summary>
            /// Sets the current or default value of the property on the running instance.
            /// </summary>
            /// <param name="propertyName">The name of the property to set.</param>
            /// <param name="value">The value of the property to set.</param>
            public void SetPropertyValue(string propertyName, object value)
            {
                DataItem dataItem = FindDataItemForPropertyName(propertyName);
                if (dataItem != null)
                {
                    if (_useCurrent)
                    {
                        // The value is deep-copied, so the caller's object is not shared with the
                        // data item.
                        dataItem.CurrentValue = DataCopyHelper.DeepCopy(value);
                    }
                    else
                    {
                        dataItem.DefaultValue = DataCopyHelper.DeepCopy(value);
                    }
                }
            }
            #endregion

            #region IPeriodicUpdate
            /// <summary>
            /// PeriodicUpdate implementation.
            /// </summary>
            /// <param name="condition">The periodic update conditions.</param>
            public void Update(PeriodicUpdateCondition condition)
            {
            }

            #endregion
        }

        /// <summary>
        /// Serializes the data item bindings of a function and removes the bindings that were not saved when parsing.
        /// </summary>
        private sealed class DataItemBindingsSerializer : BaseMocCommonPropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                var bindings = (IEnumerable<DataItemBinding>)value;
                var builder = new StringBuilder();
                foreach (DataItemBinding binding in bindings)
                {
                    builder.Append('{');
                    builder.Append((object)binding.DataItem.Identifier).Append(',');
                    builder.Append((object)((Content)binding.Bindable.Control).Identifier).Append(',');
                    builder.Append(binding.PropertyName).Append('}').Append(';');
                }
                // Every binding appended one trailing ';' after its closing brace, so dropping the
                // last character gives "{a,b,p};{c,d,q}". With no bindings the length would be
                // zero and this line would throw, which is why IsSet only reports the property as
                // set when at least one binding exists.
                builder.Length = builder.Length - 1;
                ((IPropertyGenerator)generator).WriteValue(builder.ToString());
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                var functionDefinition = parser.Owner as FunctionDefinition;
                // A function without a front panel has no binding manager, so the saved value is
                // consumed and nothing is registered.
                if (functionDefinition != null && functionDefinition.BindingManager == null)
                {
                    return true;
                }

                // Bindings are grouped by data item id, because one data item may be bound to
                // several control properties.
                var parsedBindings = new Dictionary<ContentId, List<Tuple<string, ContentId>>>();
                foreach (string entry in parser.Parser.XmlReader.Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each entry has the form "{dataItemId,controlId,propertyName}". Substring(1,
                    // Length - 2) strips the braces, so "{a,b,p}" becomes "a,b,p". Splitting on
                    // ',' assumes none of the three fields contains a comma.
                    string[] parts = entry.Substring(1, entry.Length - 2).Split(',');
                    ContentId dataItemId = ContentId.Parse(parts[0]);
                    ContentId controlId = ContentId.Parse(parts[1]);
                    string propertyName = parts[2];
                    List<Tuple<string, ContentId>> bindingInfos;
                    if (!parsedBindings.TryGetValue(dataItemId, out bindingInfos))
                    {
                        bindingInfos = new List<Tuple<string, ContentId>>();
                        parsedBindings[dataItemId] = bindingInfos;
                    }
                    bindingInfos.Add(Tuple.Create(propertyName, controlId));
                }

                // Pruning is deferred until the parse completes, so that every data item, control
                // and binding the manager creates while loading already exists. Only bindings that
                // were not listed in the saved value are then removed.
                parser.FixupRegistrar.RegisterParseCompleteFixup(
                    functionDefinition,
                    new Action<Element, IElementServices>((element, services) => RemoveUnusedDataItemBindings(functionDefinition, parsedBindings)));
                return true;
            }

            private static void RemoveUnusedDataItemBindings(FunctionDefinition definition, Dictionary<ContentId, List<Tuple<string, ContentId>>> parsedBindings)
            {
                // The bindings are copied with ToList before the loop, because RemoveBinding
                // changes the manager's collection while it is being enumerated.
                foreach (DataItemBinding binding in definition.BindingManager.GetBindings().ToList())
                {
                    List<Tuple<string, ContentId>> bindingInfos;
                    // A binding is kept only when its data item id was saved and some saved pair
                    // matches both its property name and its control id. Anything else did not
                    // come from the file.
                    if (!parsedBindings.TryGetValue(binding.DataItem.Identifier, out bindingInfos))
                    {
                        definition.BindingManager.RemoveBinding(binding.Bindable, binding.PropertySymbol);
                    }
                    else if (bindingInfos.Find(info => info.Item1 == binding.PropertyName && info.Item2 == ((Content)binding.Bindable.Control).Identifier) == null)
                    {
                        definition.BindingManager.RemoveBinding(binding.Bindable, binding.PropertySymbol);
                    }
                }
            }

            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                var bindings = currentValue as IEnumerable<DataItemBinding>;
                return bindings != null && bindings.Any();
            }
        }

        /// <summary>
        /// Method to get the function definition instance for a given Element
        /// </summary>
        public static FunctionDefinition GetFunctionDefinition(Element child)
        {
            if (child == null)
            {
                return null;
            }

            // For definition itself, this function returns itself as the answer. 
            // But for its children, it just returns the parent vi.  
            // An element just removed from its file has no element services (a case's removed event data).
            Definition def = child.ElementServices?.Definition;
            if (def != null)
            {
                return def as FunctionDefinition;
            }

            return child.GetFirstSelfAndAncestorOfType<FunctionDefinition>();
        }

        /// <summary>
        /// Gets an indication if the element contains large data.
        /// </summary>
        public virtual bool ContainsLargeData
        {
            get
            {
                return DataItems.Any(dataItem => dataItem.ContainsLargeDataValues());
            }
        }

        /// <summary>
        /// Helper for the WPF version which supplies support for Searchable.
        /// This function customizes handling of specific services objects.
        /// </summary>
        /// <typeparam name="T"> The type of service object being queried for.</typeparam>
        /// <returns> Returns the information about the query result. </returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // The base searchable service is reused when one exists. Its children are always
                // reset to the panel and the root diagram, either of which may be null.
                var searchable = base.QueryService<ISearchable>().FirstOrDefault() ??
                                    new DefaultSearchableService(this);

                searchable.ChildElements = new List<Element>() { Panel, RootDiagram };
                searchable.FullDisplayName = Envoy?.MakeRelativeDependencyName().ToUserVisibleString();

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        #endregion // Helpers
        #region State Change Notifications

        /// <summary>
        /// Responds to evidence that a dependency targeted by this element has changed. Called by an MC dependency service.
        /// This method should only be called by <see cref="DependencyTargetExportChangedHelpers.ProcessExportsChanged"/>.
        /// </summary>
        /// <param name="envoy">The envoy this element was notified about.</param>
        /// <param name="data">The type and details on what changed from the envoy.</param>
        /// <returns>Asyncronous task the represents the running operation to process the export changed notification.</returns>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Unresolve notifications are skipped. Property-change notifications are handled only
            // when the cached signature property changed, because that is the only thing the
            // declaring type reads.
            if (!this.ShouldProcessExportChange(envoy, data) || !ExportChangedRequiresHandling(data))
            {
                return AsyncHelpers.CompletedTask;
            }

            // When handling is deferred, the deferred handler takes over the notification and no
            // transaction is opened here.
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }

            // beLax is passed through to the dependency update helper. The declaring type is set
            // immediately and then set again after the transaction, as the notes below explain.
            this.TransactUpdateFromDependency(envoy, data, "SetDeclaringType", beLax: true, operation: () =>
            {
                Action cachedAction = () =>
                {
                    // Both runs check Rooted and the target envoy again, because by the time the
                    // post-transaction action runs the element or the envoy may no longer be
                    // rooted.
                    if (Rooted)
                    {
                        if (IsDeclaringTypeDependencyTarget(envoy))
                            DeclaringType = envoy.GetTypeFromSignatureCache();
                    }
                };
                cachedAction();
                // In order to reduce preload required when editing (due to meta code refs), the recursive dependency
                // pruning may move this dependency up a level once the signature is embedded in the local cache.
                // Ensure that the change to the dependency from the signature cache is seen now by using a post action.
                // Note: The first time a signature is embedded in a cache, the dependency change must be deferred (prune check overrides ModifyDeferred setting).
                TransactionManager.AttachAnonymousPostTransactionSideEffect(this, cachedAction);
            });

            return AsyncHelpers.CompletedTask;
        }

        private static bool ExportChangedRequiresHandling(ExportsChangedData data)
        {
            return !data.IsForUnresolve
                && !(data.IsForPropertyChange && !data.HasAnyChangedProperty(BasicModelCache.CacheSignaturePropertyName));
        }

        private bool IsDeclaringTypeDependencyTarget(Envoy envoy)
        {
            return envoy.Rooted && this.GetTypeDefinitionTargets().Any(d => d.SelectedTargetEnvoy == envoy);
        }


        #endregion

        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // Type definition targets are not written as a property here. They are rebuilt from
            // the owning type on load, by UpdateDeclaringTypeName.
            return base.PropertiesForGenerate(options).Where(kv => kv.Key != TypeDefinitionSupport.TypeDefinitionTargetsSymbol);
        }

        /// <summary>
        /// Performs the platform specific initialization of a new function.
        /// </summary>
        private void PlatformInitializeNew()
        {
            InitializePanel();
        }

        /// <summary>
        /// Creates and sets the Panel property to a new instance of the platform specific panel model object.
        /// </summary>
        protected virtual void InitializePanel()
        {
        }

        /// <summary>
        /// Gets or sets the panel for this function
        /// </summary>
        public ControlPanelModel Panel
        {
            get { return _panel; }
            set
            {
                // The previous panel is removed from the components before the new one is added,
                // so at most one panel set through this property is a component.
                if (!ReferenceEquals(_panel, value))
                {
                    if (_panel != null)
                    {
                        RemoveComponent(_panel);
                    }
                    _panel = value;
                    if (_panel != null)
                    {
                        AddComponent(_panel);
                    }
                }
            }
        }

        ControlPanelModel IPanelDefinition.Panel => Panel;

        /// <summary>
        /// Gets the parameters of this function.
        /// </summary>
        public abstract IEnumerable<IDiagramParameter> Parameters { get; }
        #region ICacheableDiagramMethod members

        Envoy ICacheableDiagramMethod.ServiceScopingEnvoy => this.ServiceScopingEnvoy;

        #endregion

    }
}
