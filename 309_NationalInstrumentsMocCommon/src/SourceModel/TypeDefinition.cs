using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using ControlPanelModel = NationalInstruments.PanelCommon.SourceModel.ControlPanelModel;
using IPanelDefinition = NationalInstruments.PanelCommon.SourceModel.IPanelDefinition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Base class for a wide array of type definitions.
    /// </summary>
    public abstract class TypeDefinition : MergeableDefinition, IDataItemOwner, IDataItemPanelOwner, IPanelDefinition,
        IExportsChangedDeferralApprover, ITypeDefinition
    {
        /// <summary>
        /// The Data Type of the UserTypeDefinition.
        /// </summary>
        public const string DataTypePropertyName = "DataType";

        /// <summary>
        /// Static constructor
        /// </summary>
        static TypeDefinition()
        {
            // An empty custom title falls back to the element's Title.
            ElementLocalizationHelpers.UseAlternateValueIfEmpty<TypeDefinition>(
                CustomTitlePropertySymbol,
                (e, s) => e.Title);
        }

        /// <summary>
        /// Returns the type of the type definition or <see cref="ValriTor.None"/> if the type cannot be created due to either the missing fitting with the scope or the data item having an invalid type.
        /// </summary>
        /// <remarks>Create, store, and use the result of this where needed. For avoiding the rebuild of the type from the .tyvi, use method <see cref="CreateTypeAfterNameChanged"/> for access to <see cref="CreateType"/> prior to saving.</remarks>
        /// <seealso cref="CreateType"/>
        /// <seealso cref="CreateTypeAfterNameChanged"/>
        [Obsolete("See the notes on CreateType for alternatives to this property; call CreateType in the uncommon case where you need to rebuild the type from the current source model state.", false)]
        public abstract ValriTor DataType { get; }

        /// <summary>
        /// Creates the data type the type definition represents.
        /// </summary>
        /// <returns>The type of the type definition or <see cref="ValriTor.None"/> if the type cannot be created due to either the missing fitting with the scope or the data item having an invalid type.</returns>
        /// <remarks>NOTE: only use this method for building the type when it's necessary. Prefer using <see cref="DataType"/> for storage and usage.
        /// There can be an issue with dirty flags if using this outside of <see cref="DataType"/> during updates to the type-def. 
        /// Especially for subsequent TypeDefinitionScriptableMergeAgent model loads caused by script execution during model edits.
        /// </remarks>
        /// <seealso cref="DataType"/>
        /// <seealso cref="CreateTypeAfterNameChanged"/>
        public abstract ValriTor CreateType();

        /// <summary>
        /// Does the same as <see cref="CreateType"/>, however, type names which are created before the type definition has a name,
        /// will be updated after the type-def is named. If your type name is a huge string built from all the parameter names like
        /// dynamic event settings, you should call <see cref="CreateType"/> for the names for cases outside happening during load and don't 
        /// want the name to change after saving.
        /// Both methods do the same for the data type and only the naming of the enum-underlying class will differ.
        /// This has been split in two methods to avoid a binary breaking change where the default behavior has to change to treat events
        /// like userevents and use the type-name as the event-name after naming. Before this change, the
        /// enum-underlying class name for dynamic event signature types was the <see cref="TypeDefinition.InstanceName"/> but must be the name of the overridden
        /// behavior of this method, which is the result combined with other parameters from the dynamic event settings.
        /// </summary>
        /// <returns>The result of <see cref="CreateType"/>.</returns>
        public virtual ValriTor CreateTypeAfterNameChanged()
        {
            // The base implementation makes no distinction; overrides change only the naming of
            // the enum-underlying class.
            return CreateType();
        }

        /// <summary>
        /// Returns if the type definition panel should be valid.
        /// <see cref="ValriTor"/> member can be used for testing if type is valid.
        /// </summary>
        public abstract bool ProvidesControlDefinition { get; }

        /// <summary>
        /// Returns whether the type definition is valid, including its <see cref="DataType"/> and the icon used by the <see cref="DiagramType"/>.
        /// </summary>
        public abstract bool IsValid { get; }

        /// <summary>
        /// If true, the control that becomes part of the type definition model will be the first component of its parent typedef model
        /// that is an interface request. If no control is added yet by the concrete subclass S, one will be added via
        /// <see cref="NationalInstruments.PanelCommon.SourceModel.ControlPanelModel.AddProxiedInterfaceRequest" /> and the PanelDefinition for S will become
        /// embedded by the <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/> created for S.
        /// If false, the control that becomes part of the type definition model will preferably become embedded by the <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/> for S but can
        /// also just reference the first control of its parent typedef model that is an interface request. In the later case the envoy typelink
        /// might be <see cref="NationalInstruments.SourceModel.Envoys.TypeLinks.TypeLink.Embedded"/> or <see cref="NationalInstruments.SourceModel.Envoys.TypeLinks.TypeLink.Implements"/> and S must add its own
        /// interface request via <see cref="NationalInstruments.PanelCommon.SourceModel.ControlPanelModel.AddRemoteInterfaceRequest" />. 
        /// This setting doesn't effect <see cref="PanelCommon.SourceModel.ControlPanelModel.TypeDefTerminalOwners"/> of other PanelDefinitions which should be explicitly added or removed
        /// if the control is created/removed. This should be done in the override of <see cref="PanelCommon.SourceModel.ControlPanelModel.InitializeTypeDefTerminalOwners"/>
        /// </summary>
        public abstract bool RequiresRootControl { get; }

        /// <summary>
        /// The underlying type of the Type Definition
        /// </summary>
        public abstract ValriTor UnderlyingType { get; set; }

        /// <summary>
        /// The scope this type definition allows as underlying types. This enforces a uniform scope across all datr types and possibly
        /// user type definitions.
        /// </summary>
        public abstract Envoy Scope { get; }

        /// <summary>
        /// Creates a UI model to be written to disk as TypeDefinition.ucon. The UI model must be in terms of the control's
        /// language, e.g. ControlPanel, Numeric, Boolean, String, Composite, Dependent, or Unknown. The UI model may be
        /// null if no UI model is to be stored.
        /// </summary>
        [Obsolete("Use CreateControlModelForMergeScript")]
        public virtual System.Func<ValriTor, UIModel> ControlModelOverride
        {
            get { return null; }
        }

        /// <summary>
        /// Creates a UI model to be written to disk as TypeDefinition.ucon. The UI model must be in terms of the control's
        /// language, e.g. ControlPanel, Numeric, Boolean, String, Composite, Dependent, or Unknown. The UI model may be
        /// null if no UI model is to be stored.
        /// </summary>
        /// <param name="typeDefinitionType">The data type on the wire</param>
        /// <param name="forChecksum">True if this will be used in the checksum calculation.</param>
        /// <returns>The new <see cref="UIModel"/> or null.</returns>
        public virtual UIModel CreateControlModelForMergeScript(ValriTor typeDefinitionType, bool forChecksum)
        {
            return null;
        }

        /// <summary>
        /// <see cref="ExportsChangedDeferralEnabled"/>
        /// </summary>
        private static bool _exportsChangedDeferralEnabled = true;

        /// <summary>
        /// Indicates whether exports changed deferral should be enabled for this <see cref="TypeDefinition"/>
        /// </summary>
        public static bool ExportsChangedDeferralEnabled
        {
            get { return _exportsChangedDeferralEnabled; }
            set { _exportsChangedDeferralEnabled = value; }
        }

        /// <inheritdoc />
        public bool ShouldDeferExportsChangedNotifications =>
            ExportsChangedDeferralEnabled
            && (TransactionManager?.IsDirty ?? false)
            && (UIAttached
                || ReferencingEnvoy.LinkedEnvoys
                    .Where(envoy => !ReferenceEquals(envoy.ReferenceDefinition, null))
                    .Any(envoy => envoy.ReferenceDefinition.UIAttached));

        /// <summary>
        /// Gets the associated controls for the given typedef.
        /// </summary>
        public IEnumerable<GTypeControlDefinition> AssociatedControls
        {
            get
            {
                // Despite the local name, this walks the scope's envoys and yields the first
                // control definition of each.
                var envoy = this.Scope;

                if (envoy != null)
                {
                    foreach (var referencer in envoy.Envoys)
                    {
                        var controlDef = referencer.Components.OfType<GTypeControlDefinition>().FirstOrDefault();
                        if (controlDef != null)
                        {
                            yield return controlDef;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the default value of the type that this type definition is for.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                if (this.IsValid)
                {
                    IEnumerable<DataItem> dataItems = this.Components.OfType<DataItem>();
                    return GetDefaultValueCore(dataItems);
                }

                return DataValueSerializer.UnsetValue;
            }
        }

        /// <summary>
        /// Returns the default value of the type that the type definition is for, given its <see cref="DataItem">DataItems</see>.
        /// </summary>
        /// <returns>The default value of the type.</returns>
        protected virtual object GetDefaultValueCore(IEnumerable<DataItem> dataItems)
        {
            // Values are only given for exactly one unbuffered data item; zero, several, or a
            // buffered one returns UnsetValue.
            if (dataItems.HasExactly(1))
            {
                DataItem dataItem = dataItems.First();
                if (!dataItem.IsBuffered)
                {
                    return dataItem.DefaultValue;
                }
            }

            return DataValueSerializer.UnsetValue;
        }

        /// <summary>
        /// GetCurrentValue returns the value on the wire indicating the type of the type definition. For example, a double precision waveform wire would return an array of voltage objects.
        /// </summary>
        /// <returns>The value on the wire indicating the type of the type definition.</returns>
        public object CurrentValue
        {
            get
            {
                if (this.IsValid)
                {
                    IEnumerable<DataItem> dataItems = this.Components.OfType<DataItem>();
                    return GetCurrentValueCore(dataItems);
                }

                return DataValueSerializer.UnsetValue;
            }
        }

        /// <summary>
        /// GetCurrentValue returns the value on the wire indicating the type of the type definition. For example, a double precision waveform wire would return an array of voltage objects.
        /// </summary>
        /// <returns>The value on the wire indicating the type of the type definition.</returns>
        protected virtual object GetCurrentValueCore(IEnumerable<DataItem> dataItems)
        {
            // Uses the same single-unbuffered-item rule as the default value.
            if (dataItems.HasExactly(1))
            {
                DataItem dataItem = dataItems.First();
                if (!dataItem.IsBuffered)
                {
                    return dataItem.CurrentValue;
                }
            }

            return DataValueSerializer.UnsetValue;
        }

        /// <summary>
        /// Returns the preferred control provided by the type definition. e.g. NumericTypeDefinition could return either the Numeric or DBL-Numeric control depending on user preference.
        /// </summary>
        public GTypeControlDefinition DefaultControl
        {
            get
            {
                return this.AssociatedControls.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the compares against other instances in the model
        /// should uniquely identify the element instance. This is used in parts of the system that
        /// assume element equality is reference equality (e.g. element lookup tables). When false,
        /// the default comparer will return a hash code of zero and perform reference equality comparison.
        /// </summary>
        protected override bool UsesUniqueIdentifier => true;

        /// <inheritdoc />
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // All four batch rules are registered on every type definition.
            rules.Add(new CoreBatchRule());
            rules.Add(new UIModelContextBatchRule());
            rules.Add(new MocCommonBatchRule());
            rules.Add(new DirectionalityBatchRule());
        }

        /// <summary>
        /// Adds element to the parsed model.
        /// </summary>
        /// <param name="component">element assumed to have been created from calls to CreateParsed</param>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed Icon is stored in component slot 0 through the Icon setter, and parsed data
            // items go through AddDataItem so their adapt flag is cleared.
            if (component is Icon icon)
            {
                this.Icon = icon;
            }
            else if (component is DataItem dataItem)
            {
                this.AddDataItem(dataItem);
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Performes late initialization of the element.
        /// </summary>
        /// <param name="info">Provides information about how the element is being constructed.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // When parsing, the icon comes from the file through AddParsedComponent, so one is
            // created only for new elements.
            if (!info.ForParse)
            {
                this.Icon = Icon.Create(info);
            }

            // The unplaced-items component is added before base initialization, so it is present
            // whichever path the element was created by.
            DiagramUnplacedItems = new EmptyDiagramUnplacedItems();
            AddComponent(DiagramUnplacedItems);
            base.Initialize(info);
        }

        /// <summary>
        /// Gets or sets the <see cref="Icon" />.
        /// </summary>
        public Icon Icon
        {
            get
            {
                // The icon is expected in component slot 0; if slot 0 holds something else, the
                // result is null.
                TryGetComponent(0, out Icon icon);
                return icon;
            }
            set
            {
                Icon icon = this.Icon;

                // Removing first and then inserting at 0 keeps the new icon in slot 0. Assigning
                // null only removes the old icon.
                if (!ReferenceEquals(icon, value))
                {
                    if (!ReferenceEquals(icon, null))
                    {
                        RemoveComponent(icon);
                    }

                    if (!ReferenceEquals(value, null))
                    {
                        InsertComponent(0, value);
                    }
                }
            }
        }

        /// <summary>
        /// Bind scales the data item to concrete types due to e.g. umbrella types.
        /// </summary>
        public DataItemBindingManager BindingManager
        {
            get
            {
                // Created lazily on first access; nothing here guards against concurrent first
                // access.
                if (_bindingManager == null)
                {
                    _bindingManager = new DataItemBindingManager(this);
                }

                return _bindingManager;
            }
        }

        #region IDataItemOwner

        /// <summary>
        /// Gets the model element to be used in evaluations etc. needing the qualified element rooted in a model.
        /// </summary>
        public Element LogicalModel
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the connector pane of the diagram type.
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get { return null; }
        }

        /// <summary>
        /// Enumerates the <see cref="DataItem"/>s of this type definition.
        /// </summary>
        public IEnumerable<DataItem> DataItems
        {
            get { return Components.OfType<DataItem>(); }
        }
        #endregion IDataItemOwner
        #region DiagramUnplacedItems

        /// <summary>
        /// The associated unplaced items.
        /// </summary>
        public DiagramUnplacedItems DiagramUnplacedItems { get; private set; }

        #endregion

        /// <summary>
        /// Returns the envoy referencing this owner.
        /// </summary>
        Envoy IDataItemOwner.Envoy { get { return this.ReferencingEnvoy; } }

        /// <summary>
        /// The panel unplaced items; a type definition has none.
        /// </summary>
        public PanelUnplacedItems PanelUnplacedItems
        {
            get { return null; }
        }

        /// <summary>
        /// Whether a diagram is supported; a type definition has none.
        /// </summary>
        public bool SupportsDiagram
        {
            get { return false; }
        }

        /// <summary>
        /// The palette identifier of the default control's panel.
        /// </summary>
        public string PanelPaletteIdentifier
        {
            // This throws if there is no default control, or if the default control is not a
            // PanelDefinition. The explicit Panel property below instead returns null when no
            // control exists.
            get { return ((PanelDefinition)DefaultControl).ControlPanel.PaletteIdentifier; }
        }

        /// <summary>
        /// Gets the connector pane element's placement.
        /// </summary>
        /// <param name="element">The element in the connector pane.</param>
        /// <returns>Always false.</returns>
        public bool IsUnplaced(Element element)
        {
            return false;
        }

        /// <summary>
        /// Instantiates instances of <see cref="DataItem" /> for this type definition.
        /// </summary>
        /// <param name="dataItem">The <see cref="DataItem"/> being created.</param>
        public void AddDataItem(DataItem dataItem)
        {
            // Data items of a type definition never adapt to a diagram type; this is set before
            // the item is added.
            dataItem.AdaptToDiagramType = false;
            AddComponent(dataItem);
        }

        /// <summary>
        /// Removes <see cref="MocCommon.SourceModel.DataItem" />.
        /// </summary>
        /// <param name="dataItem">The <see cref="DataItem"/> being removed.</param>
        public void RemoveDataItem(DataItem dataItem)
        {
            RemoveComponent(dataItem);
        }

        /// <summary>
        /// <c>true</c> if the typedef supports user type definitions, <c>false</c> otherwise.
        /// </summary>
        public virtual bool SupportsUserTypeDefinitions => true;

        private DataItemBindingManager _bindingManager;

        /// <summary>
        /// The transaction recruiter for this element.
        /// </summary>
        ITransactionRecruiter IDataItemOwner.TransactionRecruiter
        {
            get { return base.TransactionRecruiter; }
        }

        #region IPanelDefinition members

        /// <inheritdoc cref="IPanelDefinition" />
        ControlPanelModel IPanelDefinition.Panel
        {
            // The null-conditional yields null when no default control exists, though the cast
            // still throws for a control that is not a PanelDefinition.
            get { return ((PanelDefinition)DefaultControl)?.ControlPanel; }
        }

        #endregion


        #region ITypeDefinition members

        /// <inheritdoc />
        string ITypeDefinition.Title
        {
            get { return base.Title; }
        }
        Message ITypeDefinition.ReportError(string category, Element originatingSource, MessageDescriptor descriptor, string[] arguments)
        {
            return base.ReportError(category, originatingSource, descriptor, arguments);
        }
        #endregion
    }
}
