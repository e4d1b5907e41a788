using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EnumHelper = NationalInstruments.EnumerableHelper;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.SourceModel;
using Controls = NationalInstruments.Controls;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Radio Button group is a special case of the EnumSelectorModel.
    /// Each item has a fixed radio button appearance and supports multiline items.
    /// </summary>
    public class RadioButtonGroupModel : EnumSelectorModelBase, IRadioButtonSelectorModel, IDescribePropertyType
    {
        #region Constructor

        /// <summary>
        /// Name of the RadioButtonGroup element.
        /// </summary>
        private const string RadioButtonGroupName = "RadioButtonGroup";

        /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the ShowBackground of the <see cref="RadioButtonGroupModel"/>.
        /// </summary>
        public static readonly PropertySymbol ShowBackgroundSymbol;

        /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the WrapRadioButtonText of the <see cref="RadioButtonGroupModel"/>.
        /// </summary>
        public static readonly PropertySymbol WrapRadioButtonTextSymbol;

        /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the Orientation of the <see cref="RadioButtonGroupModel"/>.
        /// </summary>
        public static readonly PropertySymbol OrientationSymbol;

        /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the AllowDifferentText of the <see cref="RadioButtonGroupModel"/>.
        /// </summary>
        public static readonly PropertySymbol AllowDifferentTextSymbol;

        /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the SelectedButtonBackground of the <see cref="RadioButtonGroupModel"/>.
        /// </summary>
        public static readonly PropertySymbol SelectedButtonBackgroundSymbol;

        /// <summary>
        /// <see cref="PropertySymbol"/> that identifies the UnselectedButtonBackground of the <see cref="RadioButtonGroupModel"/>.
        /// </summary>
        public static readonly PropertySymbol UnselectedButtonBackgroundSymbol;

        /// <summary>
        /// Name of the ShowBackground symbol.
        /// </summary>
        public const string ShowBackgroundName = "ShowBackground";

        /// <summary>
        /// Name of the WrapRadioButtonText symbol.
        /// </summary>
        public const string WrapRadioButtonTextName = "WrapRadioButtonText";

        /// <summary>
        /// Name of the Orientation symbol.
        /// </summary>
        public const string OrientationName = "Orientation";

        /// <summary>
        /// Name of the AllowDifferentText symbol.
        /// </summary>
        public const string AllowDifferentTextName = "AllowDifferentText";

        /// <summary>
        /// Name of the SelectedButtonBackground symbol.
        /// </summary>
        public const string SelectedButtonBackgroundName = "SelectedButtonBackground";

        /// <summary>
        /// Name of the UnselectedButtonBackground symbol.
        /// </summary>
        public const string UnselectedButtonBackgroundName = "UnselectedButtonBackground";

        /// <summary>
        /// Theme brush keys that the selected and unselected background overrides are written
        /// against during XAML generation.
        /// </summary>
        internal const string SelectedButtonBackgroundBrushKey = "true_dynamic";
        internal const string UnselectedButtonBackgroundBrushKey = "brush_false";

        /// <summary>
        /// Constructor.
        /// </summary>
        protected RadioButtonGroupModel()
            : base()
        {
        }

        /// <summary>
        /// Static Constructor.
        /// </summary>
        static RadioButtonGroupModel()
        {
            ShowBackgroundSymbol = UIModel.ExposePropertySymbol<RadioButtonGroupModel>(
                ShowBackgroundName,
                false);

            WrapRadioButtonTextSymbol = UIModel.ExposePropertySymbol<RadioButtonGroupModel>(
                WrapRadioButtonTextName,
                false);

            OrientationSymbol = UIModel.ExposePropertySymbol<RadioButtonGroupModel>(
                OrientationName,
                SMOrientation.Vertical);

            AllowDifferentTextSymbol = UIModel.ExposePropertySymbol<RadioButtonGroupModel>(
                AllowDifferentTextName,
                false);

            SelectedButtonBackgroundSymbol = UIModel.ExposePropertySymbol<RadioButtonGroupModel>(
                SelectedButtonBackgroundName,
                null,
                SMBrushPropertyExpressionSerializer.StaticInstance);

            UnselectedButtonBackgroundSymbol = UIModel.ExposePropertySymbol<RadioButtonGroupModel>(
                UnselectedButtonBackgroundName,
                null,
                SMBrushPropertyExpressionSerializer.StaticInstance);

            // The Foreground default is overridden for RadioButtonGroupModel here.
            VisualModel.ForegroundSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(SMColors.NIBlack), typeof(RadioButtonGroupModel));
        }

        /// <summary>
        /// Create an instance of the RadioButtonGroupModel.
        /// </summary>
        /// <param name="info">The element create info.</param>
        [XmlParserFactoryMethod(RadioButtonGroupName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static RadioButtonGroupModel Create(IElementCreateInfo info)
        {
            RadioButtonGroupModel model = new RadioButtonGroupModel();
            model.Init(info);

            return model;
        }

        #endregion

        #region Persistence methods

        /// <summary>
        /// Property for the xml element name of the <see cref="RadioButtonGroupModel"/> class.
        /// </summary>
        public override XName XmlElementName => XName.Get(RadioButtonGroupName,
            "http://www.ni.com/Controls.LabVIEW.Design");
        #endregion

        #region Properties

        /// <summary>Gets the element design parts of this selector control</summary>
        /// <value>The element design parts.</value>
        public override IEnumerable<NationalInstruments.SourceModel.PartInformation> ControlDesignParts
        {
            get
            {
                return new NationalInstruments.SourceModel.PartInformation[]
                {
                    new NationalInstruments.SourceModel.PartInformation(CommonRenderProperties.BackgroundImageProperty,   LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new NationalInstruments.SourceModel.PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, NationalInstruments.SourceModel.PartBehaviors.IsImage | NationalInstruments.SourceModel.PartBehaviors.IsDefaultCopy),
                };
            }
        }

        /// <summary>
        /// Gets the transaction hints for the supplied symbol.
        /// </summary>
        /// <param name="identifier">The <see cref="PropertySymbol"/> identifying the property of the control for
        /// which the transaction hints value is requested.</param>
        /// <param name="newValue">The new value which requires transaction hints.</param>
        /// <returns>
        /// TransactionHints.Visual if <see cref="RadioButtonGroupModel.WrapRadioButtonText"/> is false and
        /// the specified symbol is the Width or Height. Otherwise, the transaction hints
        /// are the same as the base class.
        /// </returns>
        /// <remarks>If WrapRadioButtonText is false, changes to the Width and Height properties
        /// are injected rather than committed, to maintain a consistent appearance.</remarks>
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            // When text does not wrap, a Width or Height change is returned as a visual-only
            // transaction so it is not committed.
            if (!WrapRadioButtonText && (identifier.Name.Equals("Width") || identifier.Name.Equals("Height")))
            {
                return TransactionHints.Visual;
            }

            return base.TransactionHintsForSymbol(identifier, newValue);
        }

        /// <summary>
        /// Gets a value indicating whether the property symbol has any values set in any layer.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>True if the property has any values set.</returns>
        /// <remarks>We want to ensure nothing gets persisted due to a Width/Set intentional change,
        /// as the rendering system will just restore its own default, and we want to avoid side
        /// effects.</remarks>
        public override bool IsSet(PropertySymbol symbol)
        {
            // Paired with the transaction hints above: a size change made without wrapping is
            // never reported as set, so it is not persisted.
            if (!WrapRadioButtonText && (symbol.Name.Equals("Width") || symbol.Name.Equals("Height")))
            {
                return false;
            }

            return base.IsSet(symbol);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the radio button group shows its background.
        /// </summary>
        public bool ShowBackground
        {
            get
            {
                return ImmediateValueOrDefault<bool>(ShowBackgroundSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ShowBackgroundSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the child option buttons are permitted to have contents
        /// which span more than one line of text or else their own independent multi-line text.
        /// </summary>
        public bool WrapRadioButtonText
        {
            get
            {
                return ImmediateValueOrDefault<bool>(WrapRadioButtonTextSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(WrapRadioButtonTextSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the option buttons are arranged vertically
        /// or else horizontally.
        /// </summary>
        public SMOrientation Orientation
        {
            get
            {
                return ImmediateValueOrDefault<SMOrientation>(OrientationSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(OrientationSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the adornment text for all child
        /// option buttons is allowed to be independently set. sets to a new value
        /// if set to true".
        /// </summary>
        public bool AllowDifferentText
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowDifferentTextSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(AllowDifferentTextSymbol, value);
            }
        }

        /// <summary>
        /// The color displayed as the background of an item that is currently selected in the group.
        /// </summary>
        public SMBrush SelectedButtonBackground
        {
            get
            {
                return ImmediateValueOrDefault<SMBrush>(SelectedButtonBackgroundSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(SelectedButtonBackgroundSymbol, value);
            }
        }

        /// <summary>
        /// The color displayed as the background of an item that is unselected in the group.
        /// </summary>
        public SMBrush UnselectedButtonBackground
        {
            get
            {
                return ImmediateValueOrDefault<SMBrush>(UnselectedButtonBackgroundSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(UnselectedButtonBackgroundSymbol, value);
            }
        }

        #endregion

        #region IControlModel Members

        /// <summary>
        /// Queries an extended service of ControlModel.
        /// Override of the <see cref="M:LVSelector.QueryService"/> method.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <returns>QueryResult object that indicates success or failure of the query and the result if successful.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                // The radio button group returns its own provider, which reports the same enum
                // type as the base provider.
                return new QueryResult<T>(new RadioButtonGroupModelTypeProvider() as T);
            }
            return base.QueryService<T>();
        }

        private class RadioButtonGroupModelTypeProvider : IControlModelTypeProvider
        {
            ValriTor IControlModelTypeProvider.GetControlType(UIModel controlModel)
            {
                return ((RadioButtonGroupModel)controlModel).EnumType;
            }
        }

        /// <summary>
        /// Get the type of the property represented by the supplied PropertySymbol.
        /// </summary>
        /// <param name="identifier">The symbol.</param>
        /// <returns>The type, if the symbol is valid.</returns>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ShowBackgroundName:
                case WrapRadioButtonTextName:
                case AllowDifferentTextName:
                    return typeof(bool);
                case OrientationName:
                    return typeof(SMOrientation);
                case SelectedButtonBackgroundName:
                case UnselectedButtonBackgroundName:
                    // Both background brushes default to null, which DefaultValue leaves to the
                    // base.
                    return typeof(SMBrush);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Gets the default value for the supplied symbol.
        /// </summary>
        /// <param name="identifier">The symbol.</param>
        /// <returns>The default value.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ShowBackgroundName:
                    return false;
                case WrapRadioButtonTextName:
                    return false;
                case OrientationName:
                    return SMOrientation.Vertical;
                case AllowDifferentTextName:
                    return false;
            }
            return base.DefaultValue(identifier);
        }

        /// <summary>
        /// Creates a <see cref="RadioButtonGroupInfoModel"/> with default values.
        /// </summary>
        /// <returns>A <see cref="RadioButtonGroupInfoModel"/>.</returns>
        public override ISelectorInfoModel CreateInfoModel()
        {
            // 'override' replaces the base method, so a call through an
            // EnumSelectorModelBase reference, including the base's AddNewInfosFromType, also
            // creates RadioButtonGroupInfoModel items.
            return RadioButtonGroupInfoModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Property exists only to support existing bindable code, which only supports getting the types for a
        /// limited set of classes. When this code is upgraded, this can/should be removed.
        /// </summary>
        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                // An unset representation type yields an empty sequence rather than a single unset
                // type.
                if (!RepresentationType.IsUnset())
                {
                    return EnumHelper.ToEnumerable(EnumType);
                }
                return Enumerable.Empty<ValriTor>();
            }
        }

        /// <summary>
        /// Get the a type of the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the canonical property.</param>
        /// <param name="moderatedName">The name as described by the underlying property model.</param>
        /// <returns>The <see cref="ValriTor"/> of the property or <see cref="ValriTor.Unset"/> if the property is not recognized.</returns>
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            return GetValriTorOfProperty(propertyName, moderatedName, EnumType.GetDataType());
        }

        private static ValriTor GetValriTorOfProperty(string propertyName, string moderatedName, ValriTor propertyType)
        {
            // Currently, the renderer does not provide reflective access to most of the object model.
            // If data binding cannot directly resolve the type, we must do so here. This method gives
            // the data binding mechanism the hints it needs regardless of what control will be generated.
            // When moderation is moved here and more independent of the renderer, these should be split up.
            if (moderatedName == RadioButtonGroupModel.ValueName)
            {
                return propertyType;
            }
            return ValriTor.Unset;
        }

        private static System.Type GetControlType()
        {
            return typeof(Controls.RadioButtonGroup);
        }

        /// <summary>
        /// Gets the XAML generation helper for this control.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new RadioButtonGroupXamlHelper(this);
            }
        }

        /// <summary>
        /// Override of the DisplayValueOverride for the RadioButtonGroupModel.
        /// </summary>
        protected override void HandleDisplayValueOverride(ISelectorInfoModel infoModel)
        {
            // If the override is not a string, the 'as' cast makes it null, so it is treated as
            // empty.
            string displayValueOverride = infoModel.DisplayValueOverride as string;
            // An item with a null or empty display value is left unchanged.
            if (!string.IsNullOrEmpty((string)infoModel.DisplayValue))
            {
                // With no separate text allowed, each override simply mirrors the display value.
                if (AllowDifferentText == false)
                {
                    // Use the DisplayValue because the DisplayValueOverride may be considered as the same
                    // item via ItemEquals
                    infoModel.DisplayValueOverride = infoModel.DisplayValue;
                }
                else if (string.IsNullOrEmpty(displayValueOverride))
                {
                    // Initialize the DipslayValueOverride value to a new unique value
                    // based on the new DisplayValue
                    infoModel.DisplayValueOverride = SelectorHelpers.GetNextUniqueDisplayValue(
                        SelectorInfos, infoModel.DisplayValue.ToString(), true);
                }
            }
        }

        #endregion

        #region Type Moderation

        /// <summary>
        /// Create a new instance of the PropertyTypeModerator associated with this type
        /// representation.
        /// </summary>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new RadioButtonGroupPropertyTypeModerator(this);
        }

        private class RadioButtonGroupPropertyTypeModerator : EnumSelectorPropertyTypeModerator
        {
            public RadioButtonGroupPropertyTypeModerator(EnumSelectorModelBase model)
                : base(model)
            {
            }

            /// <summary>
            /// The value property type follows the new data type passed in, not the model's current
            /// enum type.
            /// </summary>
            public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
            {
                return RadioButtonGroupModel.GetValriTorOfProperty(propertyName, moderatedName, newtype);
            }

            public override System.Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // The radio button group control is used whatever the data type.
                return GetControlType();
            }
        }
        #endregion

        #region Xaml Generation
        /// <summary>
        /// Specialized helper for generating XAML for a radio button group.
        /// </summary>
        public class RadioButtonGroupXamlHelper : LVSelectorXamlHelper
        {
            private readonly RadioButtonGroupModel _radioButtonGroupModel;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="model"></param>
            public RadioButtonGroupXamlHelper(RadioButtonGroupModel model)
            {
                _radioButtonGroupModel = model;
            }

            /// <summary>
            /// AttributeName override for radio button group XAML gen.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var symbolName = propertyName.Name;
                // These symbols use their plain names as XAML attributes instead of any mapping in
                // the base helper.
                if (symbolName == RadioButtonGroupModel.ShowBackgroundName
                    || symbolName == RadioButtonGroupModel.WrapRadioButtonTextName
                    || symbolName == RadioButtonGroupModel.OrientationName
                    || symbolName == RadioButtonGroupModel.SelectedButtonBackgroundName
                    || symbolName == RadioButtonGroupModel.UnselectedButtonBackgroundName)
                {
                    return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }

            /// <summary>
            /// Visits an individual property value.
            /// </summary>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case RadioButtonGroupModel.ShowBackgroundName:
                        // The value is read from the model, not from propertyValue.
                        uiElement.AttributePropertyValues.Add(
                            new NameWithNamespace(RadioButtonGroupModel.ShowBackgroundName, string.Empty),
                            _radioButtonGroupModel.ShowBackground);
                        break;
                    case RadioButtonGroupModel.WrapRadioButtonTextName:
                        uiElement.AttributePropertyValues.Add(
                            new NameWithNamespace(RadioButtonGroupModel.WrapRadioButtonTextName, string.Empty),
                            _radioButtonGroupModel.WrapRadioButtonText);
                        break;
                    case RadioButtonGroupModel.OrientationName:
                        uiElement.AttributePropertyValues.Add(
                            new NameWithNamespace(RadioButtonGroupModel.OrientationName, string.Empty),
                            _radioButtonGroupModel.Orientation);
                        break;
                    case "InteractionMode":
                        // The flags are compared for exact equality, so the attribute is skipped
                        // only when these two hints, and no others, are set.
                        if (context.Hints != (XamlGeneratingHints.GenerateRunTime | XamlGeneratingHints.SuppressRebindingIfSame)) // Do not generate multi value enums for selective rebinding - This should actually always be a selector
                        {
                            uiElement.AttributePropertyValues.Add(
                                new NameWithNamespace("InteractionMode", string.Empty),
                                (SelectorInteractionModes)propertyValue.CurrentValue);
                        }
                        break;
                    case SelectedButtonBackgroundName:
                        // The brush is written as a theme colour override under its fixed key, not
                        // as a plain attribute.
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            SelectedButtonBackgroundBrushKey,
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    case UnselectedButtonBackgroundName:
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            UnselectedButtonBackgroundBrushKey,
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <summary>
            /// Gets the Type of control represented by the model for XAML gen.
            /// </summary>
            public override System.Type ControlType => RadioButtonGroupModel.GetControlType();

            #endregion
        }
    }
}
