using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base class for LabVIEW selector-type models.  NOTE: Be sure to implement the
    /// interface 'ISelectorStackModel' if you add SubPanels to this model.
    /// </summary>
    public abstract class LVSelectorModel : PanelControlModel, IProvidePropertyBindingBehavior, IDataTypeReferenceOwner, ISelectorModel,
        IControlModel, IDirectionalControl, IConfigurationPaneControl, IUIModelReplacementService, ITextAlignmentModel
    {
        /// <summary>
        /// Raised only for the duration of SetOwnedDataType, so the ValueType setter can tell an
        /// outside type change from one made by editing this model.
        /// </summary>
        bool _settingOwnedDataType;
        #region Constants
        /// <summary>
        /// All flags set for valid interaction modes.
        /// </summary>
        public const SelectorInteractionModes AllInteractionModes =
            SelectorInteractionModes.Keyboard |
            SelectorInteractionModes.MouseScroll |
            SelectorInteractionModes.MouseClicks |
            SelectorInteractionModes.MouseWheelScroll |
            SelectorInteractionModes.DropDown;

        /// <summary>
        /// Nothing in this class reads this name.
        /// </summary>
        private const string LVSelectorName = "LVSelector";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.AllowUndefinedValueEntry"/> property.
        /// </summary>
        public const string AllowUndefinedValueEntryName = "AllowUndefinedValueEntry";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.IsTypeAheadEnabled"/> property.
        /// </summary>
        public const string IsTypeAheadEnabledName = "IsTypeAheadEnabled";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.VisualMode"/> property.
        /// </summary>
        public const string VisualModeName = "VisualMode";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.InteractionMode"/> property.
        /// </summary>
        public const string InteractionModeName = "InteractionMode";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.ValueType"/> property.
        /// </summary>
        public const string ValueTypeName = "ValueType";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.Value"/> property.
        /// </summary>
        public const string ValueName = "Value";
        /// <summary>
        /// The name of the <see cref="PropertySymbol"/> exposed by <see cref="LVSelectorModel"/>
        /// identifying the <see cref="LVSelectorModel.TextAlignment"/> property.
        /// </summary>
        public const string TextAlignmentName = "TextAlignment";

        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.AllowUndefinedValueEntry"/>.
        /// </summary>
        public static readonly PropertySymbol AllowUndefinedValueEntrySymbol = ExposePropertySymbol<LVSelectorModel>(AllowUndefinedValueEntryName, false);
        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.IsTypeAheadEnabled"/>.
        /// </summary>
        public static readonly PropertySymbol IsTypeAheadEnabledSymbol = ExposePropertySymbol<LVSelectorModel>(IsTypeAheadEnabledName, true);
        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.VisualMode"/>.
        /// </summary>
        public static readonly PropertySymbol VisualModeSymbol = ExposePropertySymbol<LVSelectorModel>(VisualModeName, SelectorVisualMode.None);
        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.InteractionMode"/>.
        /// </summary>
        public static readonly PropertySymbol InteractionModeSymbol = ExposePropertySymbol<LVSelectorModel>(InteractionModeName, AllInteractionModes);
        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.ValueType"/>.  This <see cref="PropertySymbol"/>'s metadata is
        /// overridable, which allows subclasses to specify a different default value.
        /// </summary>
        public static readonly PropertySymbol ValueTypeSymbol = ExposePropertySymbol<LVSelectorModel>(ValueTypeName, PFTypes.String).WithOverridableMetadata();
        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.Value"/>.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<LVSelectorModel>(ValueName, "");
        /// <summary>
        /// The <see cref="PropertySymbol"/> that identifies <see cref="LVSelectorModel.TextAlignment"/>.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<LVSelectorModel>(TextAlignmentName, SMTextAlignment.Left);

        #endregion

        #region Properties
        /// <summary>
        /// The current value chosen by the selector.
        /// </summary>
        // We need to set the value to an empty string explicitly, rather than relying on the default due to CAR 855870
        public object Value
        {
            // Value defaults to an empty string through DefaultValue, not null, so a fresh
            // selector reads back String.Empty while ValueType is String.
            get { return ImmediateValueOrDefault<object>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }
        /// <summary>
        /// Determines the available interactions with the selector.
        /// </summary>
        public SelectorInteractionModes InteractionMode
        {
            get { return ImmediateValueOrDefault<SelectorInteractionModes>(InteractionModeSymbol); }
            set
            {
                // Directionality is derived from InteractionMode, so it is captured before the
                // write to detect whether it flipped between Input and Output.
                var originalDirectionality = Directionality;
                SetOrReplaceImmediateValue(InteractionModeSymbol, value);
                // Listeners of Directionality get a change notice only when the mode crosses to or
                // from None; switching between two non-None modes stays Input and raises nothing
                // extra.
                if (originalDirectionality != Directionality)
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
            }
        }
        /// <summary>
        /// Sets or gets whether the control is simply an enum or a combobox.
        /// </summary>
        public SelectorVisualMode VisualMode
        {
            get { return ImmediateValueOrDefault<SelectorVisualMode>(VisualModeSymbol); }
            set { SetOrReplaceImmediateValue(VisualModeSymbol, value); }
        }
        /// <summary>
        /// Specifies if the control allows that the text for custom values should be edited.
        /// </summary>
        public bool AllowUndefinedValueEntry
        {
            get { return ImmediateValueOrDefault<bool>(AllowUndefinedValueEntrySymbol); }
            set { SetOrReplaceImmediateValue(AllowUndefinedValueEntrySymbol, value); }
        }
        /// <summary>
        /// Specifies if the user can search for content in the control.
        /// </summary>
        public bool IsTypeAheadEnabled
        {
            get { return ImmediateValueOrDefault<bool>(IsTypeAheadEnabledSymbol); }
            set { SetOrReplaceImmediateValue(IsTypeAheadEnabledSymbol, value); }
        }

        #region ISelectorStackModel

        /// <summary>
        /// Gets or sets the alignment of the text shown by the selector.
        /// </summary>
        public SMTextAlignment TextAlignment
        {
            get { return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol); }
            set { SetOrReplaceImmediateValue(TextAlignmentSymbol, value); }
        }

        /// <summary>
        /// This UIModel supports text alignment.
        /// </summary>
        public bool SupportsTextAlignment { get { return true; } }


        #endregion

        #endregion
        /// <summary>
        /// Gets the representation of the data type Value of this selector should be.
        /// </summary>
        /// <returns>List of valid data type.</returns>
        public abstract IList<ValriTor> GetValidValueTypes();
        /// <summary>
        /// Sets the defaults for the Source model.  This avoids the need for the deserializer to persist this information.
        /// </summary>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These cases must agree with the defaults passed to ExposePropertySymbol above; the
            // deserializer relies on them, so a value equal to its default need not be persisted.
            switch (identifier.Name)
            {
                case IsTypeAheadEnabledName:
                    return true;
                case InteractionModeName:
                    return AllInteractionModes;
                case VisualModeName:
                    return SelectorVisualMode.None;
                case AllowUndefinedValueEntryName:
                    return false;
                // Subclasses may override the ValueType symbol metadata, but this method still
                // returns String unless they also override DefaultValue.
                case ValueTypeName:
                    return PFTypes.String;
                case ValueName:
                    return String.Empty;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        /// <summary>
        /// Gets the Type of the property with the given name or null if the Type is not known for the given name.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Each case must return the runtime type the stored value really has, or typed reads
            // of that property will not match.
            switch (identifier.Name)
            {
                case AllowUndefinedValueEntryName:
                case IsTypeAheadEnabledName:
                    return typeof(bool);
                case VisualModeName:
                    return typeof(SelectorVisualMode);
                case InteractionModeName:
                    return typeof(SelectorInteractionModes);
                case ValueTypeName:
                    return typeof(ValriTor);
                case ValueName:
                    // The Value property type follows the current ValueType, so it changes
                    // whenever the selector is retyped.
                    return PFTypes.ValriTorToRuntimeType(ValueType);
                case TextAlignmentName:
                    return typeof(SMTextAlignment);

                default:
                    return base.GetPropertyType(identifier);
            }
        }
        #region IDataTypeOwner events

        /// <summary>
        /// Implementation of the ILVDataDisplay's TypeChanged event handler.  This will pass notification to
        /// whomever has listening to the owner's ValueChanged event.
        /// </summary>
        public event TypeChangeEventHandler TypeChanged;

        /// <summary>
        /// Raises the event related to when the data type has changed.
        /// </summary>
        /// <param name="oldType"></param>
        /// <param name="newType"></param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            TypeChangeEventHandler handler = TypeChanged;
            if (handler != null)
                handler(this, new TypeChangeEventArgs(oldType, newType));
        }

        #endregion

        #region UIModel Overrides

        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Post-parse fixups are executed in the reverse order they are registered, hence the Order definition for those
            // which must happen after the others.
            if (info.ForParse)
            {
                info.FixupRegistrar.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, "UpdateSelectorInfoDataTypeFixup");
                info.FixupRegistrar.RegisterPostParseFixup(this, UpdateSelectorInfoDataTypeFixup, "UpdateSelectorInfoDataTypeFixup");
            }
        }

        /// <summary>
        /// Static so the same delegate serves every selector; the element is cast back because the
        /// registrar passes it as a plain Element.
        /// </summary>
        static void UpdateSelectorInfoDataTypeFixup(NationalInstruments.SourceModel.Element element, IElementServices services)
        {
            LVSelectorModel selector = element as LVSelectorModel;
            if (selector != null)
                SelectorHelpers.UpdateSelectorInfosDataType(selector, selector.ValueType);
        }

        public override XamlGenerationHelper XamlGenerationHelper { get { return new LVSelectorXamlHelper(); } }

        #endregion

        public class LVSelectorXamlHelper : PanelControlXamlGenerationHelper
        {
            private const string SelectorInfoName = "SelectorInfoItemsSource";

            /// <summary>
            /// The helper instance holds one shared Array element for all SelectorInfo children.
            /// Each model visit therefore needs a fresh helper, which is why the
            /// XamlGenerationHelper property creates a new one on every read.
            /// </summary>
            private TypelessXamlElement _selectorInfoCollection;

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case AllowUndefinedValueEntryName:
                    case IsTypeAheadEnabledName:
                    case InteractionModeName:
                    case VisualModeName:
                    case ValueName:
                        // These properties are written under their plain attribute names rather
                        // than the name mapping of the base helper.
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Only SelectorInfoModel components are emitted; every other component is skipped
                // here, and base is not called for them.
                if (component is SelectorInfoModel)
                {
                    TypelessXamlElement item = XamlGenerationHelper.GenerateXamlForModel(component, context);

                    //we are only going to generate this if we have the SelectorInfoModels
                    if (_selectorInfoCollection == null)
                    {
                        _selectorInfoCollection = new TypelessXamlElement(new NameWithNamespace("Array", "http://schemas.microsoft.com/winfx/2006/xaml"));
                        var typeNameAttribute = new NameWithNamespace("Type", string.Empty);
                        string prefix = ReflectionHelpers.GetXmlnsFromType(typeof(SelectorInfo));
                        // The Type value is resolved against the namespace prefix map at write
                        // time, which yields a prefix-qualified "SelectorInfo" name.
                        var valueToQualify = NamespaceQualifiedValue.Create(dict => dict[ReflectionHelpers.GetXmlnsFromType(typeof(SelectorInfo))] + ":SelectorInfo", new[] { prefix });
                        _selectorInfoCollection.AttributePropertyValues.Add(typeNameAttribute, valueToQualify);
                    }

                    var itemAttributeName = new NameWithNamespace(SelectorInfoName, uiElement.ParsedType.Namespace);
                    // The collection is attached to the control once; later infos only append to
                    // the shared Array.
                    if (!uiElement.ElementPropertyValues.ContainsKey(itemAttributeName))
                    {
                        uiElement.ElementPropertyValues.Add(itemAttributeName, _selectorInfoCollection);
                    }

                    _selectorInfoCollection.ContentObjects.Add(item);
                }
            }

            public override void VisitProperty(NationalInstruments.SourceModel.UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // This applies only when the hints are exactly GoingToDesignMode plus
                // SkipInvalidMouseE; any other combination falls through to the normal path.
                if (propertySymbol.Name == InteractionModeName &&
                    context.Hints == (XamlGeneratingHints.GoingToDesignMode | XamlGeneratingHints.SkipInvalidMouseE) &&
                    (SelectorInteractionModes)propertyValue.CurrentValue == SelectorInteractionModes.None)
                {
                    // Workaround missing support for dragging and dropping "none-interaction" mode selectors.
                    uiElement.AttributePropertyValues.Add(DefaultAttributeName(propertySymbol), SelectorInteractionModes.Keyboard | SelectorInteractionModes.MouseClicks |
                        SelectorInteractionModes.MouseScroll | SelectorInteractionModes.MouseWheelScroll);
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace("ViewAppearance.RenderIndicator", ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance))), true);
                }
                else if (propertySymbol.Name == LVSelectorModel.TextAlignmentName)
                {
                    ((LVSelectorModel)model).SetAttachedTextAlignmentPropertyOnXaml(uiElement);
                    //Note: no need to call base to generate text alignment.
                }
                else
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }

            public override Type ControlType { get { return typeof(LVSelector); } }
        }

        #region IDataTypeOwner methods

        /// <summary>
        /// The flag stops the ValueType setter from retyping the selector infos, because the caller
        /// already owns this type change. An exception from the setter would leave the flag set.
        /// </summary>
        public virtual void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            _settingOwnedDataType = true;
            ValueType = dataType;
            _settingOwnedDataType = false;
        }

        public virtual ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ValueType;
        }

        #endregion

        /// <summary>
        /// This method enumerates entangled properties on this model.
        /// </summary>
        public virtual IList<string> EntangledProperties
        {
            get { return _entangledProperties; }
        }
        /// <summary>
        /// Only "Value" is entangled; its type depends on ValueType.
        /// </summary>
        readonly string[] _entangledProperties = new[] { "Value" };

        #region IProvidePropertyModerator members

        /// <summary>
        /// The value type of the data to be displayed.
        /// </summary>
        public ValriTor ValueType
        {
            get { return ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol); }
            set
            {
                var originalType = ValueType;
                // The old type is read before the write so that it can be passed to TypeChanged
                // and compared with the new one.
                SetOrReplaceImmediateValue(ValueTypeSymbol, value);
                // Whenever the value type changes, we need to attempt to update the type on all the selector infos
                // unless the operation is initiated by an outside source.
                if (originalType != value && !_settingOwnedDataType)
                    SelectorHelpers.UpdateSelectorInfosDataType(this, value);
                // TypeChanged is raised even when the type did not change, and even while the
                // caller sets the owned type.
                OnTypeChanged(originalType, value);
            }
        }
        /// <summary>
        /// Implementation of <see cref="CreateModerator"/>.  This method should be implemented by subclasses.
        /// </summary>
        /// <returns>An instance of <see cref="PropertyTypeModerator"/>.</returns>
        protected abstract PropertyTypeModerator CreateModeratorCore();

        #endregion
        #region IProvidePropertyBindingBehavior Members
        /// <summary>
        /// Creates an instance of the moderator class for this UIModel.
        /// </summary>
        /// <returns>An instance of a child class that implements <see cref="PropertyTypeModerator"/>.</returns>
        public PropertyTypeModerator CreateModerator()
        {
            return CreateModeratorCore();
        }

        /// <summary>
        /// Model class used for changing the value type of the LabVIEW selector.
        /// </summary>
        protected abstract class LVSelectorPropertyTypeModerator : PropertyTypeModerator
        {
            private ValriTor _valueType;
            /// <summary>
            /// The constructor for the class.
            /// </summary>
            /// <param name="model">An instance of a <see cref="LVSelectorModel"/>.</param>
            public LVSelectorPropertyTypeModerator(LVSelectorModel model)
                : base(model)
            {
                // The type is captured once when the moderator is built; later ValueType changes
                // do not reach this moderator.
                _valueType = model.ValueType;
            }
            /// <summary>
            /// Specifies the default property of this control.
            /// </summary>
            public override string DefaultProperty
            {
                get { return LVSelectorModel.ValueSymbol.Name; }
            }
            /// <summary>
            /// Specifies the default property binding behavior based on the Value Type.
            /// </summary>
            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
            {
                get
                {
                    // An unknown value type yields no default binding behavior.
                    if (_valueType.IsUnknown())
                        return null;
                    return new PropertyBindingBehavior(_valueType, true);
                }
            }
            /// <summary>
            /// Determines the type change value.
            /// </summary>
            /// <param name="propertyName">Property name</param>
            /// <param name="moderatedName">Moderated property name.</param>
            /// <param name="newtype">Type change.</param>
            /// <returns></returns>
            public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
            {
                if (moderatedName == LVSelectorModel.ValueName)
                {
                    return newtype;
                }
                // Only Value follows the new type; every other moderated property reports Unset.
                return ValriTor.Unset;
            }

            /// <summary>
            /// Gets the control type associated with the data type.
            /// </summary>
            /// <param name="type">The data type to get the control for.</param>
            /// <returns>The Type of the control to use for the given data type</returns>
            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // As of LV2013, the TypedValuePresenter does not fall back to the default template if binding the type to
                // the given type fails.  This always uses the default selector.
                return typeof(LVSelector);
            }
        }
        #endregion

        #region ISelectorModel Members
        /// <summary>
        /// Gets the collection of selector infos present on this model.
        /// </summary>
        public IEnumerable<ISelectorInfoModel> SelectorInfos
        {
            // Reflects the current components each time it is read; nothing is cached.
            get { return this.Components.OfType<ISelectorInfoModel>(); }
        }
        /// <summary>
        /// Clears all of the selector infos on this model.
        /// </summary>
        public void ClearSelectorInfos()
        {
            // Removes only info components and leaves every other component in place.
            this.ComponentsForModify.RemoveFromEndWhere(t => t is ISelectorInfoModel);
        }
        /// <summary>
        /// Removes the selector infos from this model if they are present.
        /// </summary>
        /// <param name="infosToRemove">The collection of <see cref="ISelectorInfoModel"/> to remove.</param>
        public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove)
        {
            // The model is passed as an Element, so an info that is not an Element arrives as
            // null.
            infosToRemove.ForEach(info => this.RemoveComponent(info as NationalInstruments.SourceModel.Element));
        }
        /// <summary>
        /// Adds a <see cref="ISelectorInfoModel"/> to the components of this model and possibly fires the transaction events.
        /// </summary>
        /// <param name="info">The <see cref="ISelectorInfoModel"/> to add.</param>
        public void AddSelectorInfo(ISelectorInfoModel info)
        {
            this.ComponentsForModify.Add(info as NationalInstruments.SourceModel.Element);
        }
        /// <summary>
        /// Removes a <see cref="ISelectorInfoModel"/> from the components of this model if it is present and 
        /// possibly fires the transaction events.
        /// </summary>
        /// <param name="info">The <see cref="ISelectorInfoModel"/> to remove.</param>
        public void RemoveSelectorInfo(ISelectorInfoModel info)
        {
            this.ComponentsForModify.Remove(info as NationalInstruments.SourceModel.Element);
        }
        /// <summary>
        /// Updates the type of the underlying control's dataItem(Value Property) without updating the control's TargetType to the new given type.
        /// </summary>
        /// <param name="type">The data type.</param>
        public virtual void UpdateDataItemType(ValriTor type)
        {
            this.ToBindable().UpdateSelectorType(ValueSymbol, type);
        }
        /// <summary>
        /// Creating an <see cref="ISelectorInfoModel"/> is not supported by this model.
        /// </summary>
        /// <returns>Never returns.</returns>
        public ISelectorInfoModel CreateInfoModel()
        {
            // Callers must build info models themselves; this model always throws here.
            throw new NotSupportedException();
        }

        #endregion
        #region UIModel Overrides
        /// <summary>
        /// Transfers the components from this model to the given Content.
        /// </summary>
        /// <param name="destination">The destination for the transfer.</param>
        protected override void TransferComponents(Content destination)
        {
            // Only selector infos move to the destination; a destination that is not an
            // ISelectorModel arrives as null.
            SelectorHelpers.TransferSelectorInfoComponents(this, destination as ISelectorModel);
        }
        protected override System.Collections.Generic.IList<IDiagramEvent> SetupDiagramEvents()
        {
            var events = base.SetupDiagramEvents();
            events.Add(new ValueChangedDiagramEvent(this));
            return events;
        }
        #endregion
        #region IDirectionalControl Members

        /// <summary>
        /// Gets or sets the directionality of the underlying value.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // Any non-None mode counts as Input, even a single flag such as DropDown.
                switch (InteractionMode)
                {
                    case SelectorInteractionModes.None:
                        return Directionality.Output;
                    default:
                        return Directionality.Input;
                }
            }
            set
            {
                switch (value)
                {
                    case Directionality.Input:
                        // Setting Input restores every interaction mode, so a custom subset of
                        // modes is lost.
                        InteractionMode = AllInteractionModes;
                        break;
                    case Directionality.Output:
                        InteractionMode = SelectorInteractionModes.None;
                        break;
                    default:
                        // Only Input and Output map to interaction modes.
                        throw new NotSupportedException();
                }
            }
        }

        #endregion
        /// <summary>
        /// Gets the parsable namespace version compatabilities.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.DynamicProperties.ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Adds this design namespace at version zero to the namespaces inherited from the
                // base class, so files that use it still parse.
                return base.ParsableNamespaceVersionCompatibility.Concat(new NationalInstruments.DynamicProperties.ParsableNamespaceVersionCompatibility
                (
                    "http://www.ni.com/Controls.LabVIEW.Design",
                    NamespaceSchema.VersionZero
                ).ToEnumerable());
            }
        }

        #region IUIModelReplacementService Members
        /// <summary>
        /// Determines if components on our UIModel to be replaced should be transferred to our replacement based on the mode.
        /// </summary>
        /// <param name="replaced">The UIModel being replaced.</param>
        /// <param name="replacement">The UIModel to replace with.</param>
        /// <returns>True if components should be transferred, false otherwise.</returns>
        public virtual bool ShouldTransferComponents(NationalInstruments.SourceModel.UIModel replaced, NationalInstruments.SourceModel.UIModel replacement)
        {
        	// Components are never transferred to a replacement by this model.
        	return false;
        }
        /// <summary>
        /// Transfers compatible properties to our replacement.
        /// </summary>
        /// <param name="replaced">The UIModel to be replaced.</param>
        /// <param name="replacement">The UIModel to replace with.</param>
        /// <param name="options">The <see cref="IUIModelReplacementOptions"/> for configuring optional operations during the replace operation.</param>
        public void TransferProperties(NationalInstruments.SourceModel.UIModel replaced, NationalInstruments.SourceModel.UIModel replacement, IUIModelReplacementOptions options)
        {
            replaced.TransferPropertiesForReplace(replacement, options);
        }
        /// <summary>
        /// This method is called once we have transferred the components from the replaced model to this replacment and we need to 
        /// perform any additional transfer of data.  If implemented, be sure to check to see if components should be transfered
        /// before transferring them. For example, remote panels.
        /// </summary>
        /// <param name="replaced">The UIModel that was replaced.</param>
        /// <param name="replacement">The UIModel that replaced other UIModel.</param>
        public void OnComponentsTransferred(NationalInstruments.SourceModel.UIModel replaced, NationalInstruments.SourceModel.UIModel replacement)
        {
            replaced.OnComponentsTransferredForReplace(replacement);
        }
        #endregion
    }
}
