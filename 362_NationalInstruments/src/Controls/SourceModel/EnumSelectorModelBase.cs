using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using PSM = NationalInstruments.SourceModel;
using System.Collections;
using CM = NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.LabVIEW;
using System.Globalization;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Generic base class for EnumSelector models
    /// </summary>
    public abstract class EnumSelectorModelBase : LVSelectorModel, IEnumSelectorModel
    {
            /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the EnumType of the <see cref="EnumSelectorModelBase"/>.
        /// </summary>
        public static readonly PropertySymbol EnumTypeSymbol;

        /// <summary>
        /// Name of the EnumTypeSymbol symbol.
        /// </summary>
        public const string EnumTypeName = "EnumType";

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        protected EnumSelectorModelBase()
            : base()
        {
        }

        /// <summary>
        /// This method invokes base.Init and adds any needed fixups.
        /// </summary>
        /// <param name="info">The element creation info from which to initialize this model.</param>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialisation runs first so the element is fully set up before any fixup is
            // registered against it.
            base.Init(info);
            // The enum type is not persisted, so only an element being parsed from XML needs it
            // rebuilt; a new element keeps the default empty enumeration.
            if (info.ForParse)
            {
                // The fixup runs after parsing so that all persisted selector items exist before
                // the enum type is regenerated from them.
                info.FixupRegistrar.RegisterPostParseFixup(this, FixupEnumType);
            }
        }

        /// <summary>
        /// Post-parse fixup that rebuilds the enum type from the loaded selector items; elements of
        /// any other type are ignored.
        /// </summary>
        private static void FixupEnumType(Element element, IElementServices services)
        {
            if (element is EnumSelectorModelBase enumSelector)
            {
                // Assigning through the property also raises OnTypeChanged, so listeners see the
                // regenerated type.
                enumSelector.EnumType = SelectorHelpers.RegenerateEnumType(enumSelector);
            }
        }
        #endregion

        /// <summary>
        /// Static constructor
        /// </summary>
        static EnumSelectorModelBase()
        {
            // The default is an enumeration over UInt16 with no members, matching the UInt16 value
            // type and zero default value returned by DefaultValue.
            var defaultEnum = PFTypes.UInt16.DefineEnumeration().CreateType();
            // EnumType is exposed as non-persisted, so it never reaches the XML and must be
            // regenerated on load by FixupEnumType.
            EnumTypeSymbol = UIModel.ExposeNonPersistedPropertySymbol<EnumSelectorModelBase>(EnumTypeName, defaultEnum)
                .WithService(new EnumSelectorModelTypeProvider(), typeof(EnumSelectorModelBase));
            // The value type symbol gets the same provider, so a query through either symbol
            // reports the enum type as the control type.
            ValueTypeSymbol.AttachService(new EnumSelectorModelTypeProvider(), typeof(EnumSelectorModelBase));
        }

        #region Properties
        /// <summary>Gets the element design parts of this selector control</summary>
        /// <value>The element design parts.</value>
        public override IEnumerable<NationalInstruments.SourceModel.PartInformation> ControlDesignParts
        {
            get
            {
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(NumericRenderProperties.IncrementBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_IncrementBackgroundImageName),
                    new PartInformation(NumericRenderProperties.DecrementBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_DecrementBackgroundImageName),
                    new PartInformation(LVSelectorRenderProperties.DropDownPopupBackgroundImageProperty, LocalizedStrings.LVSelectorRenderProperties_DropDownPopupBackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.IsImage | PartBehaviors.IsDefaultCopy),
                };
            }
        }

        /// <summary>
        /// Gets or sets the enumeration value of the control.
        /// </summary>
        public ValriTor EnumType
        {
            get
            {
                return ImmediateValueOrDefault<ValriTor>(EnumTypeSymbol);
            }
            set
            {
                // The old value is read before the set so OnTypeChanged gets both the previous and
                // the new type.
                var old = EnumType;
                SetOrReplaceImmediateValue(EnumTypeSymbol, value);
                OnTypeChanged(old, value);
            }
        }
        #endregion

        #region IControlModel Members

        /// <summary>
        /// Queries an extended service of ControlModel.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <returns>QueryResult object that indicates success or failure of the query and the result if successful.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // The provider reports the enum type rather than the underlying integer type as the
            // control's type.
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                return new QueryResult<T>(new EnumSelectorModelTypeProvider() as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets the default value for the given symbol.
        /// </summary>
        /// <param name="identifier">Symbol identifying a property of the <see cref="EnumSelectorModelBase"/>.</param>
        /// <returns>Default value of the given symbol.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueName:
                    // The boxed ushort matches the UInt16 default value type; a plain int literal
                    // would box as Int32.
                    return (ushort)0;
                case ValueTypeName:
                    return PFTypes.UInt16;
                case EnumTypeName:
                    // A fresh empty UInt16 enumeration, the same as the static default for
                    // EnumTypeSymbol.
                    return PFTypes.UInt16.DefineEnumeration().CreateType();
            }
            return base.DefaultValue(identifier);
        }

        #endregion

        /// <summary>
        /// Returns a list of valid types that can be used for the value.
        /// </summary>
        public override IList<ValriTor> GetValidValueTypes()
        {
            return SelectorHelpers.ValidEnumTypes;
        }

        private void AddNewInfosFromType(ValriTor newEnumType)
        {
            // An unchanged type returns early, so the selector items and their display values are
            // left alone.
            if (newEnumType.Equals(EnumType))
            {
                return;
            }

            // Item count is synchronised by member count, not by the largest enum value.
            int currentCount = EnumType.GetMembers().Count;
            int newCount = newEnumType.GetMembers().Count;
            // Example: going from 3 to 5 members adds 2 new info models; going from 5 to 3 removes
            // the items above index 2.
            if (currentCount < newCount)
            {
                // Existing enum is smaller, so we need to create new container models until
                // we have the correct amount.
                int addCount = newCount - currentCount;
                for (int i = 0; i < addCount; ++i)
                {
                    // CreateInfoModel is virtual, so a subclass adds its own kind of info model
                    // here.
                    AddSelectorInfo(CreateInfoModel());
                }
            }
            else if (currentCount > newCount)
            {
                // Existing enum is bigger, so we need to just cut off all the models with index
                // greater than our new biggest enum value.
                SelectorHelpers.RemoveExtraInfoItems(SelectorInfos, this, (ulong)Convert.ChangeType(newCount - 1, typeof(UInt64), CultureInfo.InvariantCulture));
            }

            // We now iterate through the enumType members and update all new child models accordingly.
            ValriTor enumDataType = newEnumType.GetDataType();
            // Enum values are read as uint, then converted to the runtime type of the enum's data
            // type so that each item value matches its ValueType.
            var runtimeType = PFTypes.ValriTorToRuntimeType(enumDataType);
            // The members of the enumeration are ordered to match the consistent ordering of the
            // selector item model containers, so we can just iterate over both in parallel.
            foreach (var member in EnumerableHelper.Zip(newEnumType.GetMembers(), SelectorInfos))
            {
                // Zip stops at the shorter sequence; the count adjustment above makes both
                // sequences the same length.
                var model = member.Value;
                model.ValueType = enumDataType;
                model.Value = Convert.ChangeType(member.Key.GetEnumerationValue<uint>(), runtimeType, CultureInfo.InvariantCulture);
                model.DisplayValue = member.Key.GetName();
                // Called after DisplayValue is set, because overrides base the override text on
                // the new display value.
                HandleDisplayValueOverride(model);
            }
        }

		/// <summary>
		/// Overridable method for EnumSelector implementations that need to update the DisplayValueOverride
		/// value when a new EnumType is set.
		/// </summary>
		/// <param name="infoModel">The model for which display value has been updated.</param>
		protected virtual void HandleDisplayValueOverride(ISelectorInfoModel infoModel)
		{ 
			// do nothing in the base;
		}

        /// <summary>
        /// Creates an <see cref="EnumSelectorInfoModel"/> with default values.
        /// </summary>
        /// <returns>An <see cref="EnumSelectorInfoModel"/>.</returns>
        public virtual ISelectorInfoModel CreateInfoModel()
        {
            // ForNew creates the item with default values, not as part of a parse.
            return EnumSelectorInfoModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Updates the enumeration type of this selector from the type of the data item.
        /// </summary>
        /// <param name="type">The type of the data item.</param>
        public override void UpdateDataItemType(ValriTor type)
        {
            // The data item's type is converted to an enum type for this selector before it is
            // applied.
            ValriTor newEnumType = SelectorHelpers.ConvertEnumType(this, EnumType, type);
            UpdateDataType(this, newEnumType);
        }

        /// <summary>
        /// Sets a new enumeration type and updates the bindings of the value accordingly.
        /// </summary>
        /// <param name="selectorModel">The selector model.</param>
        /// <param name="newEnumType">The new enumeration type.</param>
        public void UpdateDataType(ISelectorModel selectorModel, ValriTor newEnumType)
        {
            // The old type is captured before the set, so the bindings on the value can be moved
            // from the old type to the new one.
            var old = EnumType;
            EnumType = newEnumType;
            // Unlike RepresentationType, this does not resize or refill the selector items.
            this.ToBindable().UpdateEnumSelectorType(ValueSymbol, old, newEnumType);
        }

        /// <summary>
        /// Sets the data type owned by the property identified by the given symbol.
        /// </summary>
        /// <param name="dataType">The new data type.</param>
        /// <param name="symbol">The symbol identifying the property.</param>
        public override void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Only the enum type symbol is handled here; every other symbol goes to the base.
            if (symbol == EnumTypeSymbol)
            {
                EnumType = dataType;
                return;
            }
            base.SetOwnedDataType(dataType, symbol);
        }

        /// <summary>
        /// Gets the data type owned by the property identified by the given symbol.
        /// </summary>
        /// <param name="symbol">The symbol identifying the property.</param>
        /// <returns>The owned data type.</returns>
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            if (symbol == EnumTypeSymbol)
            {
                return EnumType;
            }
            return base.GetOwnedDataType(symbol);
        }

        /// <summary>
        /// Gets or sets the enumeration type represented by this selector. Setting it adjusts the
        /// selector items to the members of the new enumeration.
        /// </summary>
        public ValriTor RepresentationType
        {
            get
            {
                return EnumType;
            }
            set
            {
                // The items are synchronised first, while EnumType still holds the old type,
                // because AddNewInfosFromType compares against it and sizes from it.
                AddNewInfosFromType(value);
                // The value type becomes the enum's underlying integer type.
                ValueType = value.GetDataType();
                var old = EnumType;
                SetOrReplaceImmediateValue(EnumTypeSymbol, value);
                // The value is stored directly, so OnTypeChanged is raised only once, below, after
                // the bindings are updated.
                this.ToBindable().UpdateEnumSelectorType(ValueSymbol, old, value);
                OnTypeChanged(old, value);
            }
        }
		
        #region Type Moderation

        /// <summary>
        /// Create a new instance of the PropertyTypeModerator associated with this type
        /// representation.
        /// </summary>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new EnumSelectorPropertyTypeModerator(this);
        }

        /// <summary>
        /// Created a type moderator specifically for enum selector model base.
        /// </summary>
        protected class EnumSelectorPropertyTypeModerator : LVSelectorPropertyTypeModerator
        {
            public EnumSelectorPropertyTypeModerator(EnumSelectorModelBase model)
                : base(model)
            {
                // The enum type is taken once when the moderator is created; later changes to the
                // model do not reach this moderator.
                _enumType = model.EnumType;
            }

            private readonly ValriTor _enumType;

            protected override CM.PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, CM.PropertyBindingBehavior newBehavior)
            {
                // Only bindings to the "Default" property are compatible.
                if (propertyName != DefaultProperty)
                {
                    // Only the Default property can bind, so any other property is reported as an
                    // incompatible data item.
                    return new CM.PropertyTypeCompatibilityResult(CM.PropertyTypeCompatibility.IncompatibleDataItem);
                }

                // A binding to Default must carry an enumeration type; a plain numeric type is
                // rejected.
                if (!newBehavior.DataType.IsEnumeration())
                {
                    return new CM.PropertyTypeCompatibilityResult(CM.PropertyTypeCompatibility.EnumTypeIncompatibility);
                }
                return new CM.PropertyTypeCompatibilityResult(CM.PropertyTypeCompatibility.Compatible);
            }

            protected override CM.PropertyBindingBehavior GetPreferredBehaviorCore(string propertyName)
            {
                if (propertyName != DefaultProperty)
                {
                    return null;
                }

                // With no known enum type, there is no preferred behaviour to offer.
                if (!_enumType.IsUnknown())
                {
                    // The preferred binding uses the model's own enum type.
                    return new CM.PropertyBindingBehavior(_enumType, false);
                }
                return null;
            }
        }

        private class EnumSelectorModelTypeProvider : IControlModelTypeProvider
        {
            ValriTor IControlModelTypeProvider.GetControlType(UIModel controlModel)
            {
                // The cast assumes the provider is only queried for an EnumSelectorModelBase.
                return ((EnumSelectorModelBase)controlModel).EnumType;
            }
        }
        #endregion
    }
}
